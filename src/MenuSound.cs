/*
 * Plays g_acVoice once at start, then about 1.6 seconds later starts the AudioSource's own clip,
 * timed by adding frame deltas in Update until the flag stops the count.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour 
{

    public AudioClip g_acVoice;
    public float g_fStartTime;
    public bool g_bStartBGM;

    void Awake()
    {
        g_fStartTime = 0.0f;
        g_bStartBGM = false;
    }
	void Start () 
    {

        this.GetComponent<AudioSource>().PlayOneShot(g_acVoice);
	}
	
	void Update () 
    {

        if (g_bStartBGM == false)
        {
            g_fStartTime += Time.deltaTime;
            if (g_fStartTime > 1.6)
            {


                g_bStartBGM = true;
                this.GetComponent<AudioSource>().Play();
            }
        }
	}
}
