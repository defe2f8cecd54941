/// <summary>
/// One texture download that TextureManager has recorded.
/// </summary>
public class DownloadTextureInfo
{
	public int nState;
	public string szURL;
	public UITexture texImage;
}
