// Stand-in for the ad service. No ads can be had here: it keeps and logs the state the game asks
// for (banner shown, interstitial loaded or shown) and shows nothing.
using System.Collections;
using UnityEngine;

public class AdsManager
{
	static AdsManager instance;

	public bool bInitialized;
	public bool bBannerShown;
	public bool bInterstitialLoaded;

	public static AdsManager GetInstance
	{
		get
		{
			if (instance == null)
				instance = new AdsManager();
			return instance;
		}
	}

	public void Init()
	{
		bInitialized = true;
		Debug.Log("Ads: initialised");
	}

	public void LoadInterstitial()
	{
		bInterstitialLoaded = true;
		Debug.Log("Ads: interstitial loaded");
	}

	public void ShowBanner(TextAnchor anchor)
	{
		bBannerShown = true;
		Debug.Log("Ads: banner shown at " + anchor);
	}

	public void HideBanner()
	{
		bBannerShown = false;
		Debug.Log("Ads: banner hidden");
	}

	public IEnumerator ShowInterstitial(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		if (bInterstitialLoaded)
		{
			bInterstitialLoaded = false;
			Debug.Log("Ads: interstitial shown");
		}
	}
}
