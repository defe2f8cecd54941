using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sound, layout and the small behaviours, on components attached as a scene holds them.</summary>
public class BehaviourTests : GameTest
{
	static T Attach<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	static Vector3 Position(GameObject go) { return go.transform.position; }

	[Fact]
	public void MusicLoopsAndFollowsPlayPauseStop()
	{
		SoundManager music = Attach<SoundManager>("Music");
		Engine.Step();
		Assert.Same(music, SoundManager.GetInstance);
		AudioSource bgm = music.g_SoundBGM.GetComponent<AudioSource>();
		Assert.True(bgm.loop);
		Assert.True(bgm.isPlaying);

		music.PlayMusic(SoundManager.BGMList.MenuBGM);
		Assert.Equal("MenuBGM", bgm.clip.name);
		music.PauseAll();
		Assert.False(bgm.isPlaying);
		music.PlayAll();
		Assert.True(bgm.isPlaying);
		music.StopAll();
		Assert.False(bgm.isPlaying);
	}

	[Fact]
	public void EffectsPlayAtTheirPitchThroughTheButtonSoundManager()
	{
		Run("");
		// This call comes before the game has its SoundEffect object; the check on Output at the
		// end requires that it logs no error.
		ButtonSoundManager.GetInstance.PlayEffectSound(ESoundType.OpenPopup, 1.5f);
		Application.genuine = true;
		Run("tap Button_Mode6x6\nwait 1");
		AudioSource source = Find<AudioSource>("SoundEffect");

		ButtonSoundManager.GetInstance.PlayEffectSound(ESoundType.OpenPopup, 1.5f);
		Assert.Equal(new object[] { "OpenPopup", 1.5f }, new object[] { source.lastOneShot.name, source.pitch });
		ButtonSoundManager.GetInstance.PlayEffectSound(ESoundType.RankingChange, 2f);
		// RankingChange leaves the pitch at the previous 1.5, although 2 is passed.
		Assert.Equal(new object[] { "RankingChange", 1.5f }, new object[] { source.lastOneShot.name, source.pitch });
		ButtonSoundManager.GetInstance.PlayEffectSound(ESoundType.Blocktouch, 1.2f);
		// Blocktouch plays the clip named BlockClick.
		Assert.Equal(new object[] { "BlockClick", 1.2f }, new object[] { source.lastOneShot.name, source.pitch });

		ButtonSoundManager.GetInstance.PlayButtonSound();
		Assert.Equal("ButtonClick", source.lastOneShot.name);
		Assert.DoesNotContain("Error", Output);
	}

	[Fact]
	public void MenuSoundPlaysTheVoiceThenTheMusicAfterOnePointSixSeconds()
	{
		Run("");
		AudioSource source = Find<AudioSource>("MenuSound");
		Assert.Equal("Voice", source.lastOneShot.name);

		// At 1.2 s the music has not begun; by 1.6 s it is playing MenuBGM.
		Run("wait 1.2");
		Assert.False(source.isPlaying);
		Run("wait 0.4");
		Assert.True(source.isPlaying);
		Assert.Equal("MenuBGM", source.clip.name);
	}

	[Fact]
	public void LayoutPlacesObjectsByAnchorAndScalesToTheScreen()
	{
		Run("");
		GameUIManager layout = GameUIManager.GetInstance;
		layout.StartCoroutine(layout.SetUIObject());
		// The screen is 720 × 1280; at 128 pixels per unit that is 1280 / 128 = 10 units high and
		// 720 / 128 = 5.625 wide, so the edges lie at ±5 and ±2.8125.
		Assert.Equal(new[] { 128f, 10f, 5.625f }, new[] { layout.fCamSizeRate, layout.fMouseHeight, layout.fMouseWidth });

		GameObject parent = new GameObject("Parent");
		new GameObject("Corner").transform.parent = parent.transform;
		GameObject corner = layout.SetPositionUIObj(parent, "Corner", EUIAnchorType.Upper_Left, 1f, 0.5f, 2f);
		// Upper_Left: x = −2.8125 + 1 moves in from the left edge by the first offset, y = 5 − 0.5
		// comes down from the top by the second, and z takes the third.
		Assert.Equal(new Vector3(-2.8125f + 1, 4.5f, 2), Position(corner));
		corner.GetComponent<GameUI>().eAnchorType = EUIAnchorType.Bottom_Right;
		layout.SetPosition(corner);
		// Bottom_Right applies the same offsets from the opposite corner.
		Assert.Equal(new Vector3(2.8125f - 1, -4.5f, 2), Position(corner));
		corner.GetComponent<GameUI>().eAnchorType = EUIAnchorType.Middle_OffSet;
		layout.SetPosition(corner);
		// Middle_OffSet uses the offsets themselves as the position.
		Assert.Equal(new Vector3(1, 0.5f, 2), Position(corner));

		// 1.3125 = 2.8125 − 1 − 0.5 and −3.5 = −5 + 1 + 0.5, both measured inward from the bottom
		// right corner.
		Assert.Equal(new Vector3(1.3125f, -3.5f, 0), layout.GetUIObjPosScreen(EUIAnchorType.Bottom_Right, 1, 1, 0, 0.5f, 0.5f));
		Assert.Equal(Vector3.zero, layout.GetUIObjPosScreen(EUIAnchorType.Upper_Middle, 1, 1, 0, 0.5f, 0.5f));

		UISprite sprite = Attach<UISprite>("Background");
		layout.FixSpriteScale(sprite);
		// The sprite is scaled by the screen's size in units over a 480 × 800 base: 5.625 / 480
		// across and 10 / 800 up.
		Assert.Equal(new Vector3(720f / 128 / 480, 1280f / 128 / 800, 1), sprite.transform.localScale);

		GameObject tile = new GameObject("Tile");
		layout.SetPatternBG(parent, tile, 100f);
		// The count is Corner plus an 8 × 13 grid of 100-unit cells, less one; the tile passed in
		// sits in the first cell.
		Assert.Equal(1 + 8 * 13 - 1, parent.transform.childCount);
		Assert.Equal(new Vector3(-310, 590, 1), tile.transform.localPosition);
		// The last child lies seven columns right and twelve rows down from the first cell: 7 ×
		// 100 and 12 × 100.
		Assert.Equal(new Vector3(-310 + 700, 590 - 1200, 1), parent.transform.GetChild(parent.transform.childCount - 1).localPosition);

		// 0.9 equals 720 / 800, and the y scale is 1280 / 480.
		Assert.Equal(new Vector3(0.9f, 1280f / 480, 0), Attach<ResolutionTexture>("Picture").transform.localScale);
	}

	[Fact]
	public void ToggleButtonBlackensTheClickedOneAndThrowsForAStranger()
	{
		ToggleButton toggle = Attach<ToggleButton>("Toggle");
		toggle.goToggleButtons = new[] { "A", "B", "C" }.Select(n => Attach<UISprite>(n).gameObject).ToArray();
		toggle.LabelToggleButtons = new[] { "LA", "LB", "LC" }.Select(n => Attach<UILabel>(n)).ToArray();

		toggle.SetData();
		Assert.Equal(Color.black, toggle.goToggleButtons[0].GetComponent<UISprite>().color);
		toggle.ClickToggle(toggle.goToggleButtons[1]);
		Assert.Equal(new[] { Color.white, Color.black, Color.white }, toggle.goToggleButtons.Select(b => b.GetComponent<UISprite>().color));
		// A button outside goToggleButtons throws rather than being ignored.
		Assert.Throws<IndexOutOfRangeException>(() => toggle.ClickToggle(new GameObject("Stranger")));
	}

	[Fact]
	public void CurveShakeAndDestroyerMoveAndEnd()
	{
		CurvePathAnimation curve = Attach<CurvePathAnimation>("Curve");
		curve.vEndPosition = new Vector3(2, 0, 0);
		Engine.Step();
		curve.Play();
		Engine.Run(0.5f);
		Vector3 fromCenter = curve.transform.localPosition - new Vector3(1, -1, 0);
		Assert.True(curve.transform.localPosition.y > 0);
		// Both ends, the origin and (2, 0, 0), lie √2 from (1, −1, 0), so after 0.5 s the point is
		// still on that arc, above the line joining them.
		Assert.Equal(Math.Sqrt(2), fromCenter.magnitude, 3);

		ShakeBlock shake = Attach<ShakeBlock>("Shake");
		Engine.Step();
		shake.DoShake();
		Engine.Step();
		Assert.True(shake.Shaking);
		Assert.NotEqual(Vector3.zero, shake.transform.position);
		Engine.Run(0.6f);
		Assert.False(shake.Shaking);

		Destroyer destroyer = Attach<Destroyer>("Destroyer");
		destroyer.timer = 0.5f;
		Engine.Run(0.3f);
		Assert.NotNull(GameObject.Find("Destroyer"));
		Engine.Run(0.3f);
		// With a 0.5 s timer the object is still there at 0.3 s and gone by 0.6 s.
		Assert.Null(GameObject.Find("Destroyer"));
	}

	[Fact]
	public void FrameTestButtonsToggleTheirObjects()
	{
		Run("");
		FrameTest frame = Attach<FrameTest>("FrameTest");
		frame.goTree = new GameObject("Tree");
		Run("gui Tree");
		Assert.Null(GameObject.Find("Tree"));
		Assert.Contains("[BackGround]", Engine.GuiDrawn);
		// A second press of the same button brings the Tree back.
		Run("gui Tree");
		Assert.NotNull(GameObject.Find("Tree"));
	}

	[Fact]
	public void SmallWindowsShowTheirLabels()
	{
		SystemUI system = SystemUI.GetInstance;
		Engine.Run(0.6f);
		Assert.Equal(" -- FPS : 30.00", system.labelFrame.text);

		UserInfoNetwork network = UserInfoNetwork.GetInstance;
		network.labelLoading = Attach<UILabel>("Loading");
		network.HideLogo();
		Assert.Null(GameObject.Find("UserInfoNetwork"));
		Assert.Null(GameObject.Find("Loading"));

		GameObject window = new GameObject("Result");
		// The window starts inactive so that the fields are set before activation runs the result
		// window's code, which copies the playing score and time into its labels.
		window.SetActive(false);
		ResultWindow result = window.AddComponent<ResultWindow>();
		result.goFinalScore = Attach<UILabel>("Final");
		result.goScore = Attach<UILabel>("Score");
		result.goTimeBonus = Attach<UILabel>("Bonus");
		result.goPlayingScore = Attach<UILabel>("PlayingScore");
		result.goPlayingtime = Attach<UILabel>("PlayingTime");
		result.goPlayingScore.text = "120";
		result.goPlayingtime.text = "0:12:000";
		window.SetActive(true);
		Assert.Equal(new[] { "120", "0:12:000", "Temporary" }, new[] { result.goScore.text, result.goTimeBonus.text, result.goFinalScore.text });

		Attach<PushNotification>("Push");
		Engine.Run(0.1f);
		Assert.Contains("token : ", Engine.GuiDrawn);
	}

	[Fact]
	public void CompetitorSlidesInAndInvitesOnClick()
	{
		Run("");
		GameObject competitor = new GameObject("CloseCompetitor");
		TweenPosition slide = competitor.AddComponent<TweenPosition>();
		slide.from = new Vector3(-200, 0, 0);
		slide.enabled = false;
		competitor.AddComponent<CloseCompetitor>();

		// The slide has ended by 1.1 s, leaving the competitor at the origin; tapping it then logs
		// an invitation.
		Run("wait 1.1\ntap CloseCompetitor");

		Assert.Equal(Vector3.zero, competitor.transform.localPosition);
		Assert.Contains("invite", Output);
	}
}
