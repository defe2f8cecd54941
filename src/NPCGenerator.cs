/*
 * Loads a list of NPCInfo entries from NpcData.xml at the server address in UserInfoManager, then
 * spawns one goblin wizard prefab per entry. Start runs the two coroutines in that order so
 * spawning sees the loaded list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class NPCInfo
{
    public int nPositionX;
    public string szMonsterName;
    public int nMonsterLevel;
    public string szMonsterSword;
    public int nHP;
}

public class NPCGenerator : MonoBehaviour 
{
    List<NPCInfo> lMonsterList = new List<NPCInfo>();
	IEnumerator Start ()
    {
        Debug.Log("몬스터 가져옵니까?");
        yield return StartCoroutine(ReadMonsterXml());
        yield return StartCoroutine(CreateMonsters());
	}
	
	void Update () 
    {
	
	}

    void Awake()
    {

    }

    public IEnumerator ReadMonsterXml()
    {

        WWW www = new WWW(UserInfoManager.GetInstance.serverIP + "NpcData.xml");
        yield return www;
        // On a failed download the list keeps its old contents, empty at start, so no monsters are
        // made.
        if (www.error == null)
        {


            MemoryStream streamRead = new MemoryStream(www.bytes);
            XmlTextReader textReader = new XmlTextReader(streamRead);
            // With no resolver the reader does not fetch external resources the XML refers to.
            textReader.XmlResolver = null;
            XmlSerializer ser = new XmlSerializer(typeof(List<NPCInfo>));
            lMonsterList = ser.Deserialize(textReader) as List<NPCInfo>;

            textReader.Close();
            streamRead.Close();
        }
        else
        {
            Debug.Log(www.text);
        }
        www.Dispose();
        www = null;
        yield return true;
    }

    public IEnumerator CreateMonsters()
    {
        for(int i =0; i < lMonsterList.Count; i++)
        {
            // Only nPositionX is used: each monster is placed on the x axis at that value and
            // turned 270 degrees about y.
            Instantiate(Resources.Load("Prefab/NPC/mon_goblinWizard"), new Vector3( lMonsterList[i].nPositionX,0,0), Quaternion.Euler(0, 270, 0));
        }
        yield return true;
    }


}
