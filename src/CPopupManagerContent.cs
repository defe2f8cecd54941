/*
 * Holds a popup's title, message and optional image texture. The two-argument constructor leaves
 * the image null.
 */
using UnityEngine;

public class CPopupManagerContent
{
	public string strTitle = string.Empty;
	public string strMessage = string.Empty;
	public Texture2D texImage;

	public CPopupManagerContent( string p_strTitle, string p_strMessage )
	{
		strTitle = p_strTitle;
		strMessage = p_strMessage;
	}

	public CPopupManagerContent( string p_strTitle, string p_strMessage, Texture2D p_texImage )
	{
		strTitle = p_strTitle;
		strMessage = p_strMessage;
		texImage = p_texImage;
	}
}
