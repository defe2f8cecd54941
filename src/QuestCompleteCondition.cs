public enum QuestCompleteCondition
{
}
