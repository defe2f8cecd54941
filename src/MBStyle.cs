/// <summary>
/// Button layouts of a message box.
/// </summary>
public enum MBStyle
{
	Wait,
	OK,
	OK_Cancel
}
