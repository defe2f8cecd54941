/*
 * Lazily created MonoBehaviour singleton holding loading and locale labels, with offline and
 * loaded flags kept as statics. ClearAll drops both label references when the app quits or the
 * object is destroyed. HideLogo deactivates this object and the loading label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.Security;

public class UserInfoNetwork : MonoBehaviour
{
    public UILabel labelLoading;
    public UILabel labelLocale;
    public string szFolderName;
    public bool bAccountExist;
   
    private static UserInfoNetwork instance = null;

    static readonly object padlock = new object();
    /// <summary>
    /// Static, so these flags keep their values across scenes and instances.
    /// </summary>
    public static bool bOffLine = false;
    public static bool bLoadedUserInfo = false;



    public static UserInfoNetwork GetInstance
    {
        get
        {
            lock (padlock)
            {
                if (null == instance)
                {
                    // First access makes a new GameObject and names it UserInfoNetwork; the lock
                    // keeps that to a single creation.
                    instance = new GameObject().AddComponent(typeof(UserInfoNetwork)) as UserInfoNetwork;
                    
                    instance.gameObject.name = "UserInfoNetwork";
                }

                return instance;
            }
        }
    }


    public void Awake()
    {
       

    }
    IEnumerator Start()
    {
        yield return true;
    }

    void OnApplicationQuit()
    {
        ClearAll();
    }

    void OnDestroy()
    {
        ClearAll();
    }

    void ClearAll()
    {
        labelLoading = null;
        labelLocale = null;
    }


    public void HideLogo()
    {
        gameObject.SetActive(false);
        labelLoading.gameObject.SetActive(false);


    }

    void Update()
    {

    }
}
