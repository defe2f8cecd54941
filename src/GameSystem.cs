/*
 * Drives one game round. A coroutine counts down on a label, then clears leftover effects and
 * blocks and starts timing touches. Each frame Update copies nScore to its label and into
 * BestScore's labelCurrentScore whenever the score is higher than the number shown there. After
 * the countdown it also adds up time since the last touch, dropping nPitchLevel to zero after
 * fTouchInterval and asking BlockManager to show clickable blocks after fHintInterval.
 * ShowMultiplierLabel spawns floating score labels under EffectLabelParent, and ResetTouchTime
 * restarts the touch timer while raising the pitch level for quick touches.
 */
using UnityEngine;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class GameSystem : MonoBehaviour 
{
	public UILabel lScore;

	public int nScore;
	public int nMultiplier;
    public GameObject ResultPanel;

    public int nPitchLevel;

	public BestRecordWindow _bestRecordWindow;
	public UILabel labelShowingBestRecord;

	BestScore _BestScore;

    public float fTouchInterval;
    public float fHintInterval;
    /// <summary>
    /// Seconds since the last ResetTouchTime call; it only grows once bFinishCountdown is set.
    /// </summary>
    float fLastTouch;

    BlockManager _BlockManager;
    public GameObject EffectLabelParent;
    public GameObject goCountdown;
    UILabel _labelCountdown;
    float countdown;
    public bool bFinishCountdown = false;
	void Awake ()
    {
		if(Application.genuine==false)
		{
			Application.Quit();
		}

		_BestScore = GetComponent<BestScore>();




        // The countdown label, BestScore and BlockManager references are used directly by Update
        // and StartCountdown, so goCountdown and this object must carry those components.
        _labelCountdown = goCountdown.GetComponent<UILabel>();

        _BlockManager = GetComponent<BlockManager>();
    }

    public IEnumerator StartCountdown(int nCountdown)
    {
        goCountdown.SetActive(true);
        countdown = nCountdown;
        // Shows whole seconds from nCountdown down to 1, one per second; e.g. 3 shows 3, 2, 1 and
        // ends after about three seconds, while zero or less skips the loop and finishes at once.
        while (countdown > 0)
        {
            _labelCountdown.text = countdown.ToString();
            yield return new WaitForSeconds(1);
            countdown--;
        }

        // The flag lets Update start timing touches, and ResetTouchTime sets the timer to zero so
        // the first interval counts from the end of the countdown.
        bFinishCountdown = true;
        goCountdown.SetActive(false);
        ResetTouchTime();
        ResetEffectList();
        _BlockManager.DeleteBlocks();
         

        yield return true;
    }
    void OnGUI()
    {
        // Buttons to hide and show the best record window, drawn only in the Windows editor or in
        // debug builds.
        if (Application.platform == RuntimePlatform.WindowsEditor || Debug.isDebugBuild)
        {
            if (GUI.Button(new Rect(20, 40, 80, 20), "Hide"))
            {
                _bestRecordWindow.CloseBestscoreWindow();

            }
            if (GUI.Button(new Rect(20, 60, 80, 20), "Show"))
            {
                _bestRecordWindow.OpenBestscoreWindow();

            }
        }
      
    }

    void Start()
    {


    }

	void Update ()
	{
		lScore.text = nScore.ToString();

		// The shown number is parsed every frame; Convert.ToInt32 throws on text that is not an
		// integer.
		if(nScore>Convert.ToInt32(_BestScore.labelCurrentScore.text ))
		{
			_BestScore.labelCurrentScore.text =  lScore.text;
		}



        if (bFinishCountdown)
        {
            fLastTouch += Time.deltaTime;

            // fLastTouch keeps growing, so once a pause passes fTouchInterval the pitch level is
            // set to zero on every frame until the next touch.
            if (fLastTouch > fTouchInterval)
            {
                nPitchLevel = 0;
            }


            // The hint call repeats each frame while the idle time stays above fHintInterval.
            if (fLastTouch > fHintInterval)
            {
                _BlockManager.ShowClickableBlocks();
            }
        }
	}

    public void ShowMultiplierLabel(int nMultiplier, Vector3 vPosition)
    {

        // The prefab is loaded from Resources on every call and must carry TweenPosition,
        // TweenScale, TweenAlpha and UILabel.
        GameObject labelEffect = Instantiate(Resources.Load("Prefab/basicScore")) as GameObject;
        TweenPosition tweenPosition = labelEffect.GetComponent<TweenPosition>();
        TweenScale tweenScale = labelEffect.GetComponent<TweenScale>();
        TweenAlpha tweenAlpha = labelEffect.GetComponent<TweenAlpha>();

        UILabel Score = labelEffect.GetComponent<UILabel>();
        // Ten points per multiplier step, e.g. nMultiplier 3 shows +30.
        Score.text = "+" + (nMultiplier*10);

        labelEffect.transform.parent = EffectLabelParent.transform;

        labelEffect.transform.localPosition = vPosition;
        labelEffect.transform.localScale = Vector3.zero;

        // With a multiplier of 2 or more the score label waits 0.7 seconds, while the booster
        // label below starts at once.
        if (nMultiplier >= 2)
        {
            tweenPosition.delay = 0.7f;
            tweenScale.delay = 0.7f;
            tweenAlpha.delay = 0.7f;
        }
        // The label rises 50 units from where it was placed and grows from zero scale to 7.
        tweenPosition.from = labelEffect.transform.localPosition;
        tweenPosition.to = labelEffect.transform.localPosition + new Vector3(0, 50, 0);

        tweenScale.to = new Vector3(7, 7, 7);

        // NGUI calls Destory by name with the label as its parameter when the scale tween ends.
        EventDelegate DestroyEvent = new EventDelegate(this, "Destory");
        DestroyEvent.parameters[0].obj = labelEffect;
        EventDelegate.Add(tweenScale.onFinished, DestroyEvent);
        


        labelEffect.SetActive(true);

        tweenScale.PlayForward();
        tweenPosition.PlayForward();
        tweenAlpha.PlayForward();


        // A second label, in Korean when the system language is Korean and in English otherwise,
        // rises 70 units and grows to 10.
        if (nMultiplier >= 2)
        {
            GameObject booster = Instantiate(Resources.Load("Prefab/ScoreBooster")) as GameObject;
            TweenPosition tweenPosition2 = booster.GetComponent<TweenPosition>();
            TweenScale tweenScale2 = booster.GetComponent<TweenScale>();
            TweenAlpha tweenAlpha2 = booster.GetComponent<TweenAlpha>();

            UILabel BoosterText = booster.GetComponent<UILabel>();

            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                BoosterText.text = nMultiplier + "배\n점수";
            }
            else
            {
                BoosterText.text = "x " + nMultiplier + "\nScore";
            }
            
            booster.transform.parent = EffectLabelParent.transform;

            booster.transform.localPosition = vPosition;
            booster.transform.localScale = Vector3.zero;

           
            tweenPosition2.from = booster.transform.localPosition;
            tweenPosition2.to = booster.transform.localPosition + new Vector3(0, 70, 0);

            tweenScale2.to = new Vector3(10, 10, 10);

            EventDelegate DestroyEvent2 = new EventDelegate(this, "Destory");
            DestroyEvent2.parameters[0].obj = booster;
            EventDelegate.Add(tweenScale2.onFinished, DestroyEvent2);

            booster.SetActive(true);

            tweenScale2.PlayForward();
            tweenPosition2.PlayForward();
            tweenAlpha2.PlayForward();
        }
    }

    /// <summary>
    /// Only deactivates, so finished labels stay children of EffectLabelParent until
    /// ResetEffectList destroys them.
    /// </summary>
    void Destory(GameObject _goDestroyObject)
    {
        _goDestroyObject.SetActive(false);
    }

    public void ResetEffectList()
    {
        NGUITools.DestroyChildren(EffectLabelParent.transform);
    }

    public void ResetTouchTime()
    {
        // A touch within fTouchInterval of the previous one raises nPitchLevel by one; e.g. with
        // an interval of 0.5, touches 0.3 s apart give 1, 2, 3, and a 0.8 s gap lets Update drop
        // it to 0 first.
        if (fLastTouch <= fTouchInterval)
        {
            nPitchLevel++;
            
        }
        fLastTouch = 0;
    }
}
