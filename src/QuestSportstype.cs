public enum QuestSportstype
{
    /// <summary>
    /// Sole member; ToString of any other cast value prints the number.
    /// </summary>
    None
}
