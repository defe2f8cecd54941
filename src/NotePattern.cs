public enum NotePattern
{
    /// <summary>
    /// The only named value, and the default (0) for fields of this type.
    /// </summary>
    None
}
