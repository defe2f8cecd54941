/*
 * Sets up the menu scene. Awake finds or creates the GooglePlayService object, initializes ads,
 * shows the Korean or default title and points the service's message fields at the CatHead object.
 * The Start coroutine loads user and level XML only while UserInfoManager.bFirst is set and starts
 * Android device registration. It then refreshes the menu buttons and level label and begins the
 * Google connection. The expand-menu methods swap two panels by playing their scale tweens in
 * opposite directions, and StartGameMode hands the chosen mode's settings to UserInfoManager
 * before loading the game scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml.Serialization;

public class MenuStarter : MonoBehaviour 
{
    public static string szDebug;
    public GameObject[] button_for_login;
    public GameObject goWaiting;
    private GameObject goGooglePlayService;
    private GooglePlayService _GooglePlayService;
    public GameObject[] goTitle;

    public UIPanel BasicBtnPanel;
    public UIPanel ExpandPanel;
    public buttononoff _buttononoff;
    public UILabel CurrentLevel;
    public void Awake()
    {

       

        goGooglePlayService = GameObject.Find("GooglePlayService");

        // An existing GooglePlayService object is reused; the prefab is only spawned when none is
        // found, and it is renamed so later Find calls match it.
        if (goGooglePlayService == null)
        {
            goGooglePlayService = Instantiate(Resources.Load("Prefab/GooglePlayService")) as GameObject;
            goGooglePlayService.name = "GooglePlayService";
        }

		AdsManager.GetInstance.Init();
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            // goTitle index 1 holds the Korean title, index 0 the one for all other languages.
            goTitle[1].SetActive(true);
        }
        else
        {
            goTitle[0].SetActive(true);
        }

       


        _GooglePlayService = goGooglePlayService.GetComponent<GooglePlayService>();
        _GooglePlayService.goMessageBackground = GameObject.Find("CatHead");
        // CatHead must hold its UILabel at the first child of its first child.
        _GooglePlayService.labelMessage = _GooglePlayService.goMessageBackground.transform.GetChild(0).GetChild(0).GetComponent<UILabel>();

       

       
    }

    void OnApplicationPause()
    {
     

    }
    void OnGUI()
    {

    }
	
    public IEnumerator Start()
	{
        Debug.Log("start");
        if (UserInfoManager.GetInstance.bFirst == true)
        {
            // The loads run one after the other, user records before level data; the level label
            // below reads MyRecord.Level only after both finish.
            yield return StartCoroutine(FileManager.GetInstance.ReadUserRecordXml());
            yield return StartCoroutine(FileManager.GetInstance.ReadLevelXML());
            
            if (Application.platform == RuntimePlatform.Android)
            {
                // Device registration is started without waiting for it to finish.
                StartCoroutine(NorviVel.SBTargetAndroidManager.GetInstance().Initialize("YOUR_CUSTOMER_ID", "TouchTouch", UserInfoManager.GetInstance.szUDID));
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {

            }
        }
        Debug.Log("start2");
        _buttononoff.UpdateMenuvisibility();
        CurrentLevel.text = "Current Level : " + UserInfoManager.GetInstance.MyRecord.Level.ToString();

        _GooglePlayService.GoogleConnectStart();

        yield return true;
	}
	
	void Update ()
	{
	
	}

    public void ShowExpandMenu()
    {
        ExpandPanel.gameObject.GetComponent<TweenScale>().PlayForward();
        BasicBtnPanel.gameObject.GetComponent<TweenScale>().PlayReverse();
     
    }

    public void HideExpandMenu()
    {
        ExpandPanel.gameObject.GetComponent<TweenScale>().PlayReverse();
		BasicBtnPanel.gameObject.GetComponent<TweenScale>().PlayForward();

    }

    /// <summary>
    /// A mode button's click: a mode still locked at the player's level starts nothing. Otherwise it
    /// stores the mode with its grid (6, 7, 8, 8, 8 blocks per line) and bombs (the two bomb modes,
    /// at 20% and 30%), then changes to GameScene.
    /// </summary>
    public void StartGameMode(GameMode mode)
    {
        if (!_buttononoff.CheckEnoughLevel((int)mode))
            return;
        int[] arBlocksPerLine = { 6, 7, 8, 8, 8 };
        UserInfoManager.GetInstance._gameMode = mode;
        UserInfoManager.GetInstance.nBlocksPerLine = arBlocksPerLine[(int)mode];
        UserInfoManager.GetInstance.bBomb = mode == GameMode.mode8x8bomb20 || mode == GameMode.mode8x8mobm30;
        UserInfoManager.GetInstance.fBombRatio = mode == GameMode.mode8x8mobm30 ? 0.3f : 0.2f;
        StartCoroutine(SBSceneManager.GetInstance.ChangeScene(SceneType.GameScene));
    }
}
