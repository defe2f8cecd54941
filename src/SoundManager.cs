/*
 * Singleton for background music that reuses a SoundManager found in the scene or builds one. On
 * Awake it instantiates the MainMusic prefab from Resources as a looping audio object, and Start
 * plays it. PlayMusic swaps in a clip loaded by the enum name from Sound/BGM, and the other
 * methods play, pause or stop that one source when it exists. Update copies the playback time into
 * fAudiotime each frame.
 */
using UnityEngine;

//배경음악은 배경음악 매니저를 통해서 통제
public class SoundManager : MonoBehaviour
{
    #region BGM 리스트
    /// <summary>
    /// Names must match clip file names under Sound/BGM, since PlayMusic loads by the enum's text;
    /// e.g. MenuBGM loads Sound/BGM/MenuBGM.
    /// </summary>
    public enum BGMList
    {
        BattleBGM,
        MenuBGM,
        DungeonBGM,
    }

    #endregion
    private static SoundManager instance = null;
    private static readonly object padlock = new object();

    public GameObject g_SoundBGM;
    public float fAudiotime;
    public static SoundManager GetInstance
    {
        get
        {
            lock (padlock)
            {
                if (null == instance)
                {
                    instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
                }
                if (null == instance)
                {
                    // Built on a GameObject of its own, so that it wakes and loads the music.
                    instance = new GameObject("SoundManager").AddComponent(typeof(SoundManager)) as SoundManager;
                }
                return instance;
            }
        }
    }

    public void Init()
    {
        g_SoundBGM = Instantiate(Resources.Load("Sound/SoundPrefab/MainMusic")) as GameObject;
        g_SoundBGM.GetComponent<AudioSource>().loop = true;
    }
    public void PlayMusic(BGMList eTitle)
    {
        AudioClip audioClip = Resources.Load("Sound/BGM/"+ eTitle.ToString()) as AudioClip;

        g_SoundBGM.GetComponent<AudioSource>().clip = audioClip;
        g_SoundBGM.GetComponent<AudioSource>().Play();
    }

    public void Awake()
    {
        Debug.Log("awake");
        Init();
    }

    public void Start()
    {
        Debug.Log("사운드 시작");

        PlayBGM();
    }

    public void Update()
    {
        // Unity objects test false once destroyed, so these checks also cover a music object
        // removed with its scene.
        if (g_SoundBGM)
        {
            fAudiotime = g_SoundBGM.GetComponent<AudioSource>().time;
        }
    }
    public void PlayBGM()
    {
        if (g_SoundBGM)
        {
            g_SoundBGM.GetComponent<AudioSource>().Play();
        }
    }

    public void PlayAll()
    {
        if (g_SoundBGM)
        {
            g_SoundBGM.GetComponent<AudioSource>().Play();
        }
    }

    public void PauseAll()
    {
        if (g_SoundBGM)
        {
            g_SoundBGM.GetComponent<AudioSource>().Pause();
        }
    }

    public void StopAll()
    {
        if (g_SoundBGM)
        {
            g_SoundBGM.GetComponent<AudioSource>().Stop();
        }
    }
}
