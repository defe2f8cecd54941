public enum QuestSportstype
{
}
