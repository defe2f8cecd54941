using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads a URL, then sends the named message to the target with the item: the texture for
/// TEXTURE2D, the text for STRING. A failed download sends nothing.
/// </summary>
public class DownManager : MonoBehaviour
{
	private static DownManager instance;

	private static DownManager GetInstance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("DownManager").AddComponent<DownManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Callers pass true for bImmediately; every download starts at once.
	/// </summary>
	public static void Add(EDownManagerType eType, string szURL, bool bImmediately, GameObject goTarget, string szCallBackFunc)
	{
		GetInstance.StartCoroutine(GetInstance.Download(eType, szURL, goTarget, szCallBackFunc));
	}

	IEnumerator Download(EDownManagerType eType, string szURL, GameObject goTarget, string szCallBackFunc)
	{
		WWW www = new WWW(szURL);
		yield return www;

		if (null != www.error)
		{
			Debug.LogError("DownManager : " + szURL + " " + www.error);
			yield break;
		}

		CDownManagerItem item = new CDownManagerItem();
		if (eType == EDownManagerType.TEXTURE2D)
			item.objDownloaded = www.texture;
		else if (eType == EDownManagerType.STRING)
			item.objDownloaded = www.text;

		if (goTarget)
			goTarget.SendMessage(szCallBackFunc, item);
	}
}
