// MenuScene and GameScene, built in code with just the objects, names, components, fields and
// wiring the scripts look up. Values an editor would hold as scene data are picked plainly here:
// nBlockSize 100 (a block sprite's size), fTouchInterval 1 s (taps closer than that keep the pitch
// streak), fHintInterval 5 s (idle time before the hint), tween durations of 0.3 s and 0.25 s
// for the timer's blink.
using UnityEngine;
using static Example.Build;

namespace Example
{
	static class Scenes
	{
		/// <summary>
		/// Order must follow GameMode: button i starts (GameMode)i and reads nUnlockLevel[i] and
		/// uibuttons[i].
		/// </summary>
		static readonly string[] ModeButtons = { "Button_Mode6x6", "Button_Mode7x7", "Button_Mode8x8", "Button_Mode8x8Bomb20", "Button_Mode8x8Bomb30" };

		public static void BuildMenuScene()
		{
			MenuStarter starter = Obj("system").AddComponent<MenuStarter>();
			Label("Label", Obj("Bubble", Obj("CatHead")));
			starter.goTitle = new[] { Obj("Title", null, false), Obj("Title_Korean", null, false) };
			starter.button_for_login = new[] { Button("Button_GoogleLogin", null, "Google", false), Button("Button_FacebookLogin", null, "Facebook", false) };

			GameObject basic = Obj("BasicBtnPanel");
			starter.BasicBtnPanel = basic.AddComponent<UIPanel>();
			TweenScale basicTween = Tween<TweenScale>(basic, 0.3f);
			basicTween.from = Vector3.zero;
			// Factor 1 is the tween's full-size end, matching this panel being shown first;
			// ExpandPanel starts at scale zero.
			basicTween.tweenFactor = 1f;
			OnClick(Button("Button_Expand", basic, "More"), Call(starter, "ShowExpandMenu"));

			GameObject expand = Obj("ExpandPanel");
			expand.transform.localScale = Vector3.zero;
			starter.ExpandPanel = expand.AddComponent<UIPanel>();
			Tween<TweenScale>(expand, 0.3f).from = Vector3.zero;
			OnClick(Button("Button_Collapse", expand, "Back"), Call(starter, "HideExpandMenu"));

			// Mode buttons in GameMode order; each unlocks at the level cap of the mode before it.
			GameObject modes = Obj("buttononoff");
			starter._buttononoff = modes.AddComponent<buttononoff>();
			// One entry per mode button, in the same order.
			starter._buttononoff.nUnlockLevel = new[] { 0, 11, 12, 13, 14 };
			starter._buttononoff.uibuttons = new UIButton[ModeButtons.Length];
			for (int i = 0; i < ModeButtons.Length; i++)
			{
				GameObject button = Button(ModeButtons[i], modes, ((GameMode)i).ToString());
				Obj("Lock", button).AddComponent<UISprite>().spriteName = "Lock";
				// The mode goes into the delegate's first parameter, so StartGameMode must take a
				// GameMode first.
				OnClick(button, Call(starter, "StartGameMode", (GameMode)i));
				// Read after OnClick, because OnClick is what adds the UIButton.
				starter._buttononoff.uibuttons[i] = button.GetComponent<UIButton>();
			}
			starter.CurrentLevel = Label("CurrentLevel", null);

			Obj("Main Camera").AddComponent<Camera>();
			Obj("RatingManager").AddComponent<RatingManager>();
			Obj("AndroidManager").AddComponent<AndroidManager>();
			Obj("PopupManager_Test").AddComponent<PopupManager_Test>();
			GameObject menuSound = Obj("MenuSound");
			// Null when no AudioClip is found at that path, since the as-cast gives null for any
			// other asset.
			menuSound.AddComponent<AudioSource>().clip = Resources.Load("Sound/BGM/MenuBGM") as AudioClip;
			menuSound.AddComponent<MenuSound>().g_acVoice = new AudioClip { name = "Voice" };
		}

		public static void BuildGameScene()
		{
			GameObject system = Obj("System");
			GameSystem gameSystem = system.AddComponent<GameSystem>();
			BlockManager blockManager = system.AddComponent<BlockManager>();
			TimerManager timerManager = system.AddComponent<TimerManager>();
			BestScore bestScore = system.AddComponent<BestScore>();
			system.AddComponent<ButtonChanger>();

			Obj("Main Camera").AddComponent<Camera>();
			GameObject uiRoot = Obj("UI Root");
			uiRoot.AddComponent<UIRoot>();
			GameObject camera = Obj("Camera", uiRoot);
			camera.AddComponent<Camera>();
			camera.AddComponent<UICamera>();
			GameObject panelBlock = Obj("PanelBlock", camera);
			panelBlock.AddComponent<UIPanel>();
			GameObject catHead = Obj("CatHead", panelBlock);
			Label("Label", Obj("Bubble", catHead));
			Tween<TweenScale>(catHead, 0.3f).from = Vector3.zero;

			gameSystem.lScore = Label("Label_Score", camera, "0");
			bestScore.labelCurrentScore = Label("Label_BestScore", camera, "0");
			gameSystem.goCountdown = Label("Label_Countdown", camera).gameObject;
			timerManager.goTimer = Label("Label_Timer", camera).gameObject;
			// PingPong swings the timer's colour to red and back, 0.25 s each way.
			TweenColor blink = Tween<TweenColor>(timerManager.goTimer, 0.25f);
			blink.to = Color.red;
			blink.style = UITweener.Style.PingPong;
			timerManager.goTimeBonus = Label("Label_TimeBonus", camera).gameObject;
			gameSystem.EffectLabelParent = Obj("EffectLabels", camera);
			gameSystem.fTouchInterval = 1f;
			gameSystem.fHintInterval = 5f;
			blockManager.nBlockSize = 100;

			Obj("GameStatusManager").AddComponent<GameStatusManager>();
			GameObject sound = Obj("SoundEffect");
			sound.AddComponent<AudioSource>();
			SoundEffect effect = sound.AddComponent<SoundEffect>();
			effect.g_acBlockClick = new AudioClip { name = "BlockClick" };
			effect.g_acOpenPopup = new AudioClip { name = "OpenPopup" };
			effect.g_acRankingChange = new AudioClip { name = "RankingChange" };
			effect.g_acButtonClick = new AudioClip { name = "ButtonClick" };

			// Starts inactive; the record window gets a reference to it below.
			GameObject black = Obj("BlackBackground", camera, false);
			black.AddComponent<UISprite>().spriteName = "Black";
			GameObject window = Obj("BestRecordWindow", camera, false);
			BestRecordWindow recordWindow = window.AddComponent<BestRecordWindow>();
			recordWindow.goBlackBackground = black;
			recordWindow.labelNewRecord = Label("Label_NewRecord", window);
			gameSystem._bestRecordWindow = recordWindow;
			BuildRankingPanel(window);
		}

		/// <summary>The player starts below the competitor and swaps with them; the player's tween then reports.</summary>
		static void BuildRankingPanel(GameObject window)
		{
			GameObject panel = Obj("RankingPanel", window);
			ChangeRanking ranking = panel.AddComponent<ChangeRanking>();
			ranking.goPlayerUp = Obj("PlayerUp", panel);
			ranking.goPlayerDown = Obj("PlayerDown", panel);
			ranking.goPlayerDown.transform.localPosition = new Vector3(0, 135, 0);
			// Only PlayerDown gets a picture and a name; both players get the three record labels.
			GameObject picture = Obj("UITexture_picture", ranking.goPlayerDown);
			picture.AddComponent<UITexture>();
			picture.AddComponent<ShowFriendPic>();
			Label("UILabel_name", ranking.goPlayerDown);
			foreach (GameObject player in new[] { ranking.goPlayerUp, ranking.goPlayerDown })
			{
				Label("UILabel_Record", player);
				Label("UILabel_RecordTitle", player);
				Label("UILabel_Invite", player);
			}
			// The player rises from y 0 to 135, where PlayerDown starts, and PlayerDown's tween
			// starts from 135, so the two trade places.
			TweenPosition up = ranking.goPlayerUp.AddComponent<TweenPosition>();
			up.to = new Vector3(0, 135, 0);
			// Only this tween reports, so CallDoneRankup comes once per swap.
			up.onFinished.Add(Call(ranking, "CallDoneRankup"));
			ranking.goPlayerDown.AddComponent<TweenPosition>().from = new Vector3(0, 135, 0);
		}
	}
}
