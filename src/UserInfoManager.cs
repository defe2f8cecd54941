/*
 * Plain C# singleton, created on the first GetInstance under a lock, that carries player and game
 * settings between scenes. These include the chosen mode, blocks per line, bomb switch and ratio,
 * level data, the player's record and the server base address. szUDID reads Unity's device
 * identifier on each access.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;


public class UserInfoManager {


    public int CurrentCarrier = 3;

    /// <summary>
    /// MenuStarter loads the record and level XML only while this is true.
    /// </summary>
    public bool bFirst = true;

    public bool bBomb;

    public bool bMute;
    
    public float fBombRatio = 0.2f;

    public string serverIP = "https://scores.example/mmaspx/";
    public int nBlocksPerLine = 6;

   public bool bGoogleLogin;

    public List<Level> listLevelData = new List<Level>();

    public GameMode _gameMode;
    public Record MyRecord = new Record();

    public Competitor myCompetitor = new Competitor();
	
    public Difficulty difficulty;

    public string szFolderName;

    
    static UserInfoManager instance = null;
    static readonly object padlock = new object();
    public static UserInfoManager GetInstance
    {
        get
        {
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new UserInfoManager();
                }
                return instance;
            }
        }
    }

    public string szUDID
    {
        get
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }

    void InitPath()
    {

        //유저가 장난을 쳐도 온전한 경로를 가져오기위해 세팅한다.
        szFolderName = Application.dataPath + "/../Data";

        Debug.Log(szFolderName + " Current Activated Path");
        // Android and iOS replace the default Data folder beside the data path; every other
        // platform keeps that default.
        if (Application.platform == RuntimePlatform.Android)
        {
            szFolderName = Application.persistentDataPath + "/Data";
            Debug.Log(szFolderName + " Android file Path");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            szFolderName = Application.dataPath + "/../../Library/Caches/Data";
        }

    }
}
