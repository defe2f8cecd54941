/// <summary>
/// What DownManager hands to its target: the downloaded texture.
/// </summary>
public class CDownManagerItem
{
	public object objDownloaded;
}
