/*
 * Lazily built singleton that plays sounds by sending named messages to a scene object called
 * SoundEffect, so that object needs receivers with those names. The lookup runs in Start and again
 * in each play call while the reference is null. A SoundEffect that appears only in a later scene
 * is still picked up, and with none present the calls do nothing.
 */
using UnityEngine;

public class ButtonSoundManager : MonoBehaviour
{
    GameObject SoundObject;
    static ButtonSoundManager instance = null;
    static readonly object padlock = new object();

    public static ButtonSoundManager GetInstance
    {
        get
        {
            lock (padlock)
            {
                
                if (null == instance)
                {
                    // First access makes a new GameObject that carries this component and names
                    // it; the lock keeps two callers from each making one.
                    instance = new GameObject().AddComponent(typeof(ButtonSoundManager)) as ButtonSoundManager;
                    instance.gameObject.name = "ButtonSoundManager";
                }


                return instance;
            }
        }
    }

    void Start()
    {
        SoundObject = GameObject.Find("SoundEffect");
        Debug.Log(SoundObject + "사운드 오브직트");
    }
    public void PlayButtonSound()
    {
        // A destroyed SoundEffect also tests as null in Unity, which sends this back to a fresh
        // lookup.
        if (null == SoundObject)
        {
            Debug.Log(SoundObject + "사운드오브젝트");
            SoundObject = GameObject.Find("SoundEffect");
        }
        if(null == SoundObject)
        {
            return;
        }
        SoundObject.SendMessage("ButtonClick", string.Empty);
    }

    public void PlayEffectSound(ESoundType eType, float fPitch)
    {
        if (null == SoundObject)
        {
            SoundObject = GameObject.Find("SoundEffect");
        }
        // A scene without SoundEffect plays nothing, as in PlayButtonSound. Any other sound type is
        // ignored.
        if (null == SoundObject)
        {
            return;
        }
        switch (eType)
        {
            case ESoundType.Blocktouch:
                SoundObject.SendMessage("BlockClick", fPitch);
                break;
            case ESoundType.OpenPopup:
                SoundObject.SendMessage("OpenPopup", fPitch);
                break;
            case ESoundType.RankingChange:
                SoundObject.SendMessage("RankingChange", fPitch);
                break;
        }
    }
    

}
