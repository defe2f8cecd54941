/// <summary>
/// What DownManager hands to its target: the downloaded texture or text.
/// </summary>
public class CDownManagerItem
{
	public object objDownloaded;
}
