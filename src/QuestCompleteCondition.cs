public enum QuestCompleteCondition
{
    /// <summary>
    /// Only None is defined; any other cast number has no name.
    /// </summary>
    None
}
