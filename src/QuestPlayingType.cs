public enum QuestPlayingType
{
}
