public enum NotePattern
{
}
