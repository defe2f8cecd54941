/*
 * Keeps game-wide state in one lazily created GameDataManager: a running progress counter plus
 * coupon and download-texture lists that any caller can read or change. SportsData is a separate
 * plain holder of text, image and icon names.
 */
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

public class SportsData
{
    public string szTitle;
    public string szTitleEn;
    public string szTitleJa;
    public string szComment;
    public string szImageName;
    public string szIconName;
    public string szCommentEn;
    public string szCommentJa;
}

public class GameDataManager
{
	public int nProgress;

    public List<AmazonCoupon> ListCoupon = new List<AmazonCoupon>();

    public List<DownloadTextureInfo> listDownloadTextures = new List<DownloadTextureInfo>();
    #region SINGLETON

    private static GameDataManager instance = null;
    private static readonly object padlock = new object();

    public static GameDataManager GetInstance
    {
        get
        {
            lock (padlock)
            {
                // Creation happens inside the lock, so simultaneous first calls still make one
                // instance; every later access also takes the lock.
                if (instance == null)
                {
                    instance = new GameDataManager();
                }
                return instance;
            }
        }
    }
    #endregion
	public void AddProgress(int nAdd)
	{
		// No bounds are applied, so negative amounts lower the total.
		nProgress += nAdd;
	}
}
