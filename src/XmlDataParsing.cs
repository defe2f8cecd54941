/*
 * Defines data shapes that XmlSerializer fills from XML: a player profile, tutorial and quest
 * entries, per-quest goal conditions and timed note patterns. Each keeps a public parameterless
 * constructor, which XmlSerializer needs to create instances while reading.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class PlayerInfo
{
    public PlayerInfo()
    {

    }

    public int UserID { get; set; }
    public string UserName { get; set; }
    public DateTime Birthday { get; set; }
    public int Gender { get; set; }
    public string Nickname { get; set; }
    public int Level { get; set; }
    public int Exp { get; set; }
    public int Agi { get; set; }
}

public class TutorialInfo
{
    /// <summary>
    /// Being a public field, it is read and written by XmlSerializer along with the properties.
    /// </summary>
    public int nStatus;

    public TutorialInfo()
    {

    }

    public int nPriority { get; set; }
    public int nIndex { get; set; }
    public string szTitle { get; set; }
    public int nOfferCharacter { get; set; }
    public string szDescription { get; set; }
    public int nRewardCharacter { get; set; }
    public string szResultDescription { get; set; }
    public int nCoinRewards { get; set; }
    public int nCashRewards { get; set; }
    public int nItemID { get; set; }
    public bool bComplete { get; set; }
}

/// <summary>
/// Adds quest counters and a start and end date to every tutorial member; the serializer reads both
/// sets from the same element.
/// </summary>
public class QuestInfo : TutorialInfo
{
    public QuestInfo()
    {

    }

    public int nQuestID { get; set; }
    public int nRequiredLevel { get; set; }
    public int nDoneCount { get; set; }
    public int nRequiredCount { get; set; }
    public DateTime dtStartDate { get; set; }
    public DateTime dtEndDate { get; set; }
}

public class QuestDetail
{
    public QuestDetail()
    {

    }

    public int nQuestID { get; set; }
    public QuestPlayingType ePlayingType { get; set; }
    public QuestSportstype eSportsType { get; set; }
    public QuestCompleteCondition eCompleteCondition { get; set; }
    /// <summary>
    /// Element text for the three enum properties must match member names of those enums, or
    /// deserialization fails.
    /// </summary>
    public double fGoalValue { get; set; }
}

public class XMLDeserializeData {
    public XMLDeserializeData () {

    }
}

/// <summary>
/// Holds up to four pattern slots, each a NotePattern framed by a start and an end float, plus
/// shared BGM, level, beat and touch-line values.
/// </summary>
public class NoteSection
{
    public NoteSection()
    { }
    public int ID { get; set; }
    public string BGM { get; set; }
    public int Level { get; set; }
    public float Beat { get; set; }
    public float StartPattern1 { get; set; }
    public NotePattern Pattern1 { get; set; }
    public float EndPattern1 { get; set; }
    public float StartPattern2 { get; set; }
    public NotePattern Pattern2 { get; set; }
    public float EndPattern2 { get; set; }
    public float StartPattern3 { get; set; }
    public NotePattern Pattern3 { get; set; }
    public float EndPattern3 { get; set; }
    public float StartPattern4 { get; set; }
    public NotePattern Pattern4 { get; set; }
    public float EndPattern4 { get; set; }
    public float TouchLine { get; set; }
}
