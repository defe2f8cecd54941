/*
 * Receiver for messages sent by name, as ButtonSoundManager does; each method plays its clip once
 * on this object's AudioSource. BlockClick and OpenPopup set the source's pitch first, and that
 * pitch also stays for later clips.
 */
using UnityEngine;

public class SoundEffect: MonoBehaviour
{
    public AudioClip g_acBlockClick;
    public AudioClip g_acOpenPopup;
    public AudioClip g_acRankingChange;
    public AudioClip g_acButtonClick;


    void Awake()
    { 
       
    }

    void BlockClick(float fPitch)
    {
        GetComponent<AudioSource>().pitch = fPitch;
        GetComponent<AudioSource>().PlayOneShot(g_acBlockClick);
    }


    void OpenPopup(float fPitch)
    {
        GetComponent<AudioSource>().pitch = fPitch;
        GetComponent<AudioSource>().PlayOneShot(g_acOpenPopup);
    }

    void RankingChange()
    {
        GetComponent<AudioSource>().PlayOneShot(g_acRankingChange);
    }

    void ButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(g_acButtonClick);
    }

}
