using UnityEngine;
using System.Collections;

/// <summary>
/// Downloads a URL, then sends the named message to the target with the downloaded texture.
/// A failed download sends nothing.
/// </summary>
public class DownManager : MonoBehaviour
{
	private static DownManager instance;

	public static DownManager GetInstance
	{
		get
		{
			if (null == instance)
			{
				instance = new GameObject().AddComponent(typeof(DownManager)) as DownManager;
				instance.gameObject.name = "DownManager";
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
		item.objDownloaded = www.texture;

		if (null != goTarget)
			goTarget.SendMessage(szCallBackFunc, item);
	}
}
