/// <summary>
/// Layouts of the speech-bubble popup.
/// </summary>
public enum PopupStyle
{
	Label,
	LabelButton
}
