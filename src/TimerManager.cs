/*
 * Runs an elapsed-time clock and shows a score multiplier that shrinks as time passes. While
 * bTimerStart is set, Update adds Time.deltaTime to fCurrentTimer and writes the time to goTimer's
 * label. Once the player's level reaches GlobalDefine.nTutorialEndLevel, it also shows the
 * multiplier in Korean or English; while stopped, it shows a prompt instead. Start caches the
 * bonus label that Update writes to.
 */
using UnityEngine;
using System;

public class TimerManager : MonoBehaviour {
	
	//=====오브젝트 레퍼런스 (game timer)
	public GameObject goTimer;	
	//=====오브젝트 레퍼런스 (game timer)

	//=====오브젝트 레퍼런스 (time bonus)
	public GameObject goTimeBonus;	
	private UILabel _LabelTimebonus;
	//=====오브젝트 레퍼런스 (time bonus)
	public float fCurrentTimer;

	public bool bTimerStart;

	//=====플래그(타임보너스)
	private	bool bTimeBonusValid;
	//=====플래그(타임보너스)
	// Use this for initialization
	void Start () {
		bTimeBonusValid = true;
		_LabelTimebonus = goTimeBonus.transform.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {

		if(bTimerStart)
		{
			fCurrentTimer += Time.deltaTime; 
			goTimer.transform.GetComponent<UILabel>().text = ToTimeString(fCurrentTimer);

			// Below the tutorial level GetTimeBonus is not called, so the bonus cannot be hidden
			// from this branch.
			if(UserInfoManager.GetInstance.MyRecord.Level < GlobalDefine.nTutorialEndLevel)
			{	
				_LabelTimebonus.text = string.Empty;
			}
			else if(Application.systemLanguage == SystemLanguage.Korean)
			{
				_LabelTimebonus.text = "지금 끝내면 점수 " + GetTimeBonus(fCurrentTimer) + "배";
			}
			else
			{
				_LabelTimebonus.text = GetTimeBonus(fCurrentTimer) + " times bonus points";
			}
		}
		else
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				_LabelTimebonus.text = "빨리 끝내면 보너스 점수를 받아요";
			}
			else
			{
				_LabelTimebonus.text = "As how you quickly finish the game, \n you'll get bonus";
			}
		}

	}
	//=====
	private string GetTimeBonus(float time)
	{						
		return toDoubleDigit(GetTimeBonusNum(time));
	}
	//====
	public double GetTimeBonusNum(float time)
	{						
		// The multiplier is 60 divided by the seconds, floored at 1. For example, 15 s gives 4.0,
		// 40 s gives 1.5, and 60 s or more gives 1; a time of 0 gives float infinity.
		double dValue =  Math.Max(1.0f, 60.0f / time);

		if(dValue == 1)
		{
			// The flag lets HideBonus run only once. ResetTimer neither clears it nor reactivates
			// the two objects.
			if(bTimeBonusValid)
			{
				HideBonus();
			}
		}
		return dValue;
	}
	//====
	private void HideBonus()
	{
		//타임보너스 무효화
		bTimeBonusValid = false;
		goTimer.SetActive (false);
		goTimeBonus.SetActive (false);

		Debug.Log ("여기서 이펙트 보여줘야 한다. 펑하고 사라지는");
	}

	public void StartTimer()
	{
		bTimerStart = true;
	}

	public void StopTimer()
	{
		bTimerStart = false;
		BlinkTimer ();
	}
	public void ResetTimer()
	{
		fCurrentTimer = 0;
		goTimer.GetComponent<TweenColor> ().enabled = false;
		goTimer.transform.GetComponent<UILabel>().color = new Color32(51,180,228,255);
		bTimerStart = true;
	}

	public void BlinkTimer()
	{
		goTimer.GetComponent<TweenColor> ().enabled = true;
		// Invoke finds TurnOffBlinking by name. With a 0.5 s tween, the blink stops after 2 s.
		Invoke ("TurnOffBlinking", goTimer.GetComponent<TweenColor> ().duration*4);


	}
	public void TurnOffBlinking()
	{   
		goTimer.GetComponent<TweenColor> ().enabled = false;
		goTimer.transform.GetComponent<UILabel>().color = new Color32(51,180,228,255);		
	}

        private string ToTimeString(float seconds) {
		TimeSpan t = TimeSpan.FromSeconds(seconds);
		 
                // Uses the minutes component, so hours drop out: 75.5 s gives "1:15:500", and 3675
                // s also gives "1:15:000".
                return string.Format("{0}:{1:00}:{2:00}", t.Minutes, t.Seconds, t.Milliseconds);
        }
        private string toDoubleDigit(double dValue) {

                return string.Format("{0:F1}", dValue);
        }
}
