public enum QuestPlayingType
{
    /// <summary>
    /// None is 0, the value a new field of this type holds.
    /// </summary>
    None
}
