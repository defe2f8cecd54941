/*
 * Handles a press on one block of the puzzle grid. It checks the press against the shape and color
 * of the last cleared block, which BlockManager stores, then scores, hides the block and decides
 * whether the stage is won or lost. OnPress drives the flow, calling AddBlockScore, BlockClick and
 * CheckSuccess in that order, or StageFailed on a bomb or a mismatch. The BlockManager,
 * TimerManager and GameSystem on the object named System are shared by every block, so counters,
 * multiplier and score build up across presses. StageSuccess raises the level, records the score
 * and saves the user record, while StageFailed marks the wrong block and opens a retry box.
 */
using UnityEngine;

public class ButtonEventReceiver : MonoBehaviour {

	BlockManager bm;
	TimerManager tm;
	BlockData _BlockData;
	GameSystem gameSystem;

	TweenScale _TweenScale;
	TweenRotation _TweenRotation;
	BoxCollider _BoxCollider;
	// Use this for initialization
	void Start () {
		// All managers are looked up once here, so the object named System must exist by the time
		// a block starts.
		bm = GameObject.Find("System").GetComponent<BlockManager>();
		tm = GameObject.Find("System").GetComponent<TimerManager>();
		_BlockData = GetComponent<BlockData>();
		_TweenScale = GetComponent<TweenScale>();
		_TweenRotation = GetComponent<TweenRotation>();
		_BoxCollider = GetComponent<BoxCollider>();		
		gameSystem = GameObject.Find("System").GetComponent<GameSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Hideblock()
	{
		// The collider goes off first so the shrinking block cannot take another press while its
		// tweens run.
		_BoxCollider.enabled = false;

		// Scale runs from full size down to zero, so the block shrinks away while the rotation
		// tween also plays.
		_TweenScale.from = Vector3.one;
		_TweenScale.to = Vector3.zero;
		_TweenScale.enabled = true;
		_TweenRotation.enabled = true;
		EventDelegate.Add(_TweenScale.onFinished, DisableBlock);

	}
	void DisableBlock()
	{

	}
	void BlockClick()
	{
		// nLastTouchBlock counts cleared blocks and nTotalBlock counts blocks left; CheckSuccess
		// reads nTotalBlock right after this method returns.
		bm.nLastTouchBlock++;
		bm.nTotalBlock--;
		Hideblock();
		_BlockData.bClicked = true;
		// The last shape and color are overwritten here, which is why OnPress calls AddBlockScore
		// before BlockClick: afterwards the color comparison would always see this block's own
		// color.
		bm.LastClickBlockColor = _BlockData.thisColor;
		bm.LastClickblockShape = _BlockData.thisShape;
		gameSystem.ResetTouchTime();
		bm.ResetHint();

		//튜토리얼 조건 
		if(UserInfoManager.GetInstance.MyRecord.Level == 0)
		{	
 			// Tutorial levels 0 to 3 aim a hint at the object named Block plus the updated count,
 			// so when the count has just reached 1 the hint targets Block1. The text follows the
 			// system language, and nothing is shown if that object no longer exists.
 			if(GameObject.Find("Block"+ bm.nLastTouchBlock.ToString()) != null)
			{
				if(bm.nLastTouchBlock == 1)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "앞서 터트린 블록과 같은 블록입니다. \n 터치하면 터트릴 수 있습니다.");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Remained one is same block with one you cleared. \n Touch it to clear");
					}
				
				}
			}
					
		}
		else if(UserInfoManager.GetInstance.MyRecord.Level == 1) 
		{
			
			if(GameObject.Find("Block"+ bm.nLastTouchBlock.ToString()) != null)
			{
				if(bm.nLastTouchBlock == 1)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "방금 터트린 블록과 같은 색깔은 아니지만 \n 같은 다이아몬드 모양이어서 터트릴 수 있습니다.\n\n아셨죠? 같은 모양은 연속해서 터트릴 수 있어요");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Even though this is not same color with one you cleared. \n But you can touch it because it is a same DIAMOND block \n with one you touched a moment ago");
					}
				}
			}

		}
		else if(UserInfoManager.GetInstance.MyRecord.Level == 2)
		{		
			// Level 2 has hints for counts 1 and 2 and level 3 for counts 1 to 4; any other count
			// shows nothing.
			if(GameObject.Find("Block"+ bm.nLastTouchBlock.ToString()) != null)
			{
				if(bm.nLastTouchBlock == 1)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "앞서 터트린 블록과 모양은 다르지만 같은 초록색이므로 터트릴 수 있습니다.");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "GREEN block, \n you can clear it because it is same color with one you touched a moment ago");
					}
				}
				else if(bm.nLastTouchBlock == 2)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "이것도 앞서 터트린 블록과 모양은 다르지만 \n같은 색깔이므로 터트릴 수 있습니다. \n\n아셨죠? 같은 색깔은 연속해서 터트릴 수 있어요");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Different shape, but same color \n then you can clear it. \n Got it? you can clear same colored blocks");
					}
				}

			}
		}
		else if(UserInfoManager.GetInstance.MyRecord.Level == 3)
		{
			if(GameObject.Find("Block"+ bm.nLastTouchBlock.ToString()) != null)
			{
				if(bm.nLastTouchBlock == 1)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "방금 터트린 블록과 같은 초록색입니다. \n터트릴 수 있습니다.");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Same GREEN color block. \n Touch it");
					}
				}
				else if(bm.nLastTouchBlock == 2)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "이번에도 방금 터트린 블록과 같은 초록색입니다. \n터트릴 수 있습니다. \n\n그런데 이것을 터트리면 더 이상 초록색 블록은 없습니다. \n다행히 이것을 터트린 뒤에 같은 모양의 원형 블록이 있네요");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Another GREEN color block. Touch it. \n When you clear this, no more GREEN block \n Fourtunately, there is a CIRCLE shaped block which is in same shape with one you clear this time ");
					}
				}	
				else if(bm.nLastTouchBlock == 3)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "앞서 터트린 블록은 초록색 원형이었습니다.\n이 블록은 색깔은 다르지만 원형블록이니까 터트릴 수 있습니다. ");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Previous one was GREEN CIRCLE. \n Event though this is not GREEN but CIRCLE, therefore You can clear it");
					}
				}
				else if(bm.nLastTouchBlock == 4)
				{
					if(Application.systemLanguage == SystemLanguage.Korean)
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "방금 터트린 블록은 빨간색 원형 블록이었습니다.\n이 블록은 빨간색이니까 터트릴 수 있습니다.");
					}
					else 
					{
						TutorialManager.GetInstance.Show(GameObject.Find("Block"+ (bm.nLastTouchBlock).ToString()) , "Previous one was RED CIRCLE \n And as you know This RED block can be cleared");
					}
				}
			}
		}		

	}
	void AddBlockScore()
	{
		// The multiplier grows only when this block's color differs from the previous one and a
		// previous click exists, with BlockColor.last as the no-click marker, so a shape-only
		// match raises it. Example: multiplier 2, previous red, this block blue: the multiplier
		// becomes 3 and the score gains 30.
		if(bm.LastClickBlockColor != _BlockData.thisColor && bm.LastClickBlockColor != BlockColor.last)
			gameSystem.nMultiplier++;
		// The label is shown on every scored press, even when the multiplier did not change.
		gameSystem.ShowMultiplierLabel(gameSystem.nMultiplier, transform.localPosition);
		gameSystem.nScore += 10 * gameSystem.nMultiplier;			
	}
	void CheckSuccess()
	{

		// Clearing the last block wins, and so does leaving only bombs, since pressing a bomb
		// fails the stage. Otherwise, if AvailableClear reports no legal next block, the stage is
		// lost; in any other case play continues.
		if(bm.nTotalBlock == 0)
		{
			StageSuccess();
		}
		else if(bm.nTotalBlock == bm.CountBomb())
		{
			StageSuccess();
		}
		else if(bm.AvailableClear() == false)
		{  
			StageFailed();
		}
	}
	void OnClick()
	{
	}
	void OnPress (bool bPress)
	{
		// Acts only on press-down; the call with false on release does nothing.
		if(bPress)
		{
			// Once a stage has failed, further presses are ignored before even the sound plays.
			if(bm.bStageFailed) return;
			_BlockData.Playsound(gameSystem.nPitchLevel);
			if(_BlockData.bBomb)
			{
				StageFailed();
			}
			else if(bm.LastClickblockShape != BlockShape.last)
			{
				// A press is legal when it shares the shape or the color of the last cleared
				// block; anything else fails the stage.
				if(bm.LastClickblockShape == _BlockData.thisShape || bm.LastClickBlockColor == _BlockData.thisColor)
				{
					AddBlockScore();
					BlockClick();
					CheckSuccess();
				}
				else
				{
					StageFailed();
				}
			}
			else
			{
				// No block has been cleared yet (the shape is still BlockShape.last), so any
				// non-bomb block is accepted.
				AddBlockScore();
				BlockClick();
				CheckSuccess();		
			}

		}	
	}
	void OnDrag (Vector2 vDelta)
	{
	}

	void StageSuccess()
	{
		tm.StopTimer();
		bm.Reset();
		gameSystem.bFinishCountdown = false;
	
		// Each mode has its own cap on top of nMaxLevel. Because the check is <= 10, 6x6 can reach
		// level 11: level 10 becomes 11, and 11 stays 11.
		if(UserInfoManager.GetInstance.MyRecord.Level < GlobalDefine.nMaxLevel)
		{

			// Editor-only warning; builds skip it.
			if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				Debug.LogWarning("여기를 업데이트하면 올려야 한다. ");
			}
			// Each branch adds one level when the current level is at or below its cap; for
			// example, in 7x7 level 11 becomes 12 and 12 stays 12. Modes other than these five are
			// not advanced here.
			if(UserInfoManager.GetInstance._gameMode == GameMode.mode6x6)
			{
				if(UserInfoManager.GetInstance.MyRecord.Level <=10)
				UserInfoManager.GetInstance.MyRecord.Level+=1;
			}
			else if(UserInfoManager.GetInstance._gameMode == GameMode.mode7x7)
			{
				if(UserInfoManager.GetInstance.MyRecord.Level <=11)
				UserInfoManager.GetInstance.MyRecord.Level+=1;
			}
			else if(UserInfoManager.GetInstance._gameMode == GameMode.mode8x8)
			{
				if(UserInfoManager.GetInstance.MyRecord.Level <=12)
				UserInfoManager.GetInstance.MyRecord.Level+=1;
			}
			else if(UserInfoManager.GetInstance._gameMode == GameMode.mode8x8bomb20)
			{
				if(UserInfoManager.GetInstance.MyRecord.Level <=13)
				UserInfoManager.GetInstance.MyRecord.Level+=1;
			}
			else if(UserInfoManager.GetInstance._gameMode == GameMode.mode8x8mobm30)
			{
				if(UserInfoManager.GetInstance.MyRecord.Level <=14)
				UserInfoManager.GetInstance.MyRecord.Level+=1;
			}

			print(UserInfoManager.GetInstance.MyRecord.Level);		
		}
		// The level is checked after the increment above, so the stage that reaches
		// nTutorialEndLevel already gets its score multiplied by the time bonus for the remaining
		// timer.
		if(UserInfoManager.GetInstance.MyRecord.Level >= GlobalDefine.nTutorialEndLevel)
		{
			gameSystem.nScore = System.Convert.ToInt32(gameSystem.nScore * (tm.GetTimeBonusNum(tm.fCurrentTimer)));
		}
	
		//성공
		gameSystem.GetComponent<BestScore>().UpdateBestScore(gameSystem.nScore);
		
		// A tie with the stored record also counts as a new record: the record is overwritten and
		// the best-score window opens instead of the retry box.
		if(UserInfoManager.GetInstance.MyRecord.nRecord <= gameSystem.nScore)
		{
			gameSystem.GetComponent<ButtonChanger>().UpdateButtonSprite();
			AdsManager.GetInstance.ShowBanner(TextAnchor.LowerCenter);
			UserInfoManager.GetInstance.MyRecord.nRecord = gameSystem.nScore;
			gameSystem._bestRecordWindow.labelNewRecord.text = gameSystem.nScore.ToString();
			gameSystem._bestRecordWindow.OpenBestscoreWindow();

		}
		else
		{
			//Retry Mesages Box
			//기록 처리 
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "성공했다냥.  \n 최고기록 갱신은 못했는데 다시 할거냥?",GameObject.Find("GameStatusManager"),"Retry","talkingcat_smile");
			}
			else 
			{
				MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "You cleared the level \n But, this is not the best score \n Try again?",GameObject.Find("GameStatusManager"),"Retry","talkingcat_smile");
			}
			// Above level 8 an interstitial may follow: Next(1, 10) yields 1 to 9, so 5 of the 9
			// values (5 to 9) show it, about 56 percent.
			if(UserInfoManager.GetInstance.MyRecord.Level > 8)
			{	
				System.Random ra = new System.Random();
				
				if(ra.Next(1, 10) >= 5)
				{
					StartCoroutine(AdsManager.GetInstance.ShowInterstitial(0.8f));
				}
			}
		}
		// The user record is written in both branches, after the level and record changes above
		// are applied.
		StartCoroutine(FileManager.GetInstance.WriteUserRecordXml());
	}
	void StageFailed()
	{
		tm.StopTimer();
		// The wrong block is marked before the block manager is reset.
		bm.WrongBlockMark(_BlockData);
		bm.Reset();
		gameSystem.bFinishCountdown = false;
		// The retry box opens 0.4 s later; Invoke finds the method by its name, so renaming
		// ShowRetryWindow without changing this string breaks it.
		Invoke("ShowRetryWindow", 0.4f);
		// Same ad chance as on success: 5 of 9 outcomes, only above level 8.
		if(UserInfoManager.GetInstance.MyRecord.Level > 8)
		{	
			System.Random ra = new System.Random();
			
			if(ra.Next(1, 10) >= 5)
			{
				StartCoroutine(AdsManager.GetInstance.ShowInterstitial(0.8f));
			}
		}
	}
	void ShowRetryWindow()
	{
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "레벨 클리어에 실패했다냥 \n 다시 해볼거냥?",GameObject.Find("GameStatusManager"),"Retry","talkingCat");
		}
		else 
		{
			MessageBoxManager.GetInstance.Show(MBStyle.OK_Cancel, "You failed to clear the level \n Retry?",GameObject.Find("GameStatusManager"),"Retry","talkingCat");
		}
	}
}
