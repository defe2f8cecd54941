/*
 * Starts MenuScene through the host under different saved records and system languages. It checks
 * what the menu shows, which mode buttons are locked and what tapping a mode does. A run that
 * reaches GameScene without setting Application.genuine ends in a quit request.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// True where a mode button's Lock child is active, in GameMode order.
	/// </summary>
	static bool[] Locks()
	{
		bool[] locked = new bool[Modes.Length];
		for (int i = 0; i < Modes.Length; i++)
			locked[i] = GameObject.Find(Modes[i]).transform.FindChild("Lock").gameObject.activeSelf;
		return locked;
	}

	[Fact]
	public void FirstStartWritesTheDefaultRecordAndShowsLevelZero()
	{
		Run("");

		Assert.True(File.Exists(Path.Combine(Folder, "Data", "UserRecord.xml")));
		Assert.Equal(11, UserInfoManager.GetInstance.listLevelData.Count);
		Assert.Equal("Current Level : 0", Text("CurrentLevel"));
		// At level 0 only the first mode is open.
		Assert.Equal(new[] { false, true, true, true, true }, Locks());
		Assert.NotNull(GameObject.Find("Title"));
		Assert.Null(GameObject.Find("Title_Korean"));
		Assert.Equal("Not signed in to Google Play", GameObject.Find("CatHead").transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text);
	}

	[Fact]
	public void SavedRecordUnlocksTheModesUpToItsLevel()
	{
		SaveRecord(12, 500);

		Run("");

		Assert.Equal("Current Level : 12", Text("CurrentLevel"));
		// Level 12 opens the first three modes; both bomb modes stay locked.
		Assert.Equal(new[] { false, false, false, true, true }, Locks());
		Assert.Equal(500, UserInfoManager.GetInstance.MyRecord.nRecord);
	}

	[Fact]
	public void KoreanShowsTheOtherTitle()
	{
		Application.systemLanguage = SystemLanguage.Korean;

		Run("");

		Assert.NotNull(GameObject.Find("Title_Korean"));
		Assert.Null(GameObject.Find("Title"));
	}

	[Fact]
	public void ExpandAndCollapseSwapThePanels()
	{
		Run("tap Button_Expand\nwait 0.5");
		Assert.Equal(Vector3.one, GameObject.Find("ExpandPanel").transform.localScale);
		Assert.Equal(Vector3.zero, GameObject.Find("BasicBtnPanel").transform.localScale);

		Run("tap Button_Collapse\nwait 0.5");
		Assert.Equal(Vector3.zero, GameObject.Find("ExpandPanel").transform.localScale);
		Assert.Equal(Vector3.one, GameObject.Find("BasicBtnPanel").transform.localScale);
	}

	[Fact]
	public void ALockedModeStartsNothingAndAReachedOneLoadsGameSceneWithItsSettings()
	{
		Run("tap Button_Mode8x8Bomb20\nwait 1");
		Assert.Null(GameObject.Find("MainMessageBox"));
		Assert.Equal("MenuScene", Engine.LoadedLevel);

		// Raising the level in memory alone is enough for the next tap to start the bomb mode.
		UserInfoManager.GetInstance.MyRecord.Level = 13;
		Run("tap Button_Mode8x8Bomb20");
		Assert.Equal("Changing Scene...", Text("Label_Message"));

		Run("wait 1");

		Assert.Contains("[scene] GameScene", Output);
		Assert.Equal(GameMode.mode8x8bomb20, UserInfoManager.GetInstance._gameMode);
		Assert.Equal(8, UserInfoManager.GetInstance.nBlocksPerLine);
		Assert.True(UserInfoManager.GetInstance.bBomb);
		// The 20 bomb mode carries an 8-wide board and a bomb ratio of 0.2.
		Assert.Equal(0.2f, UserInfoManager.GetInstance.fBombRatio);
		Assert.True(SBSceneManager.GetInstance.IsScene(SceneType.GameScene));
	}

	[Fact]
	public void AnUnverifiedBuildQuitsWhenGameSceneStarts()
	{
		// Application.genuine is not set here, so GameScene asks to quit as soon as it starts.
		Run("tap Button_Mode6x6\nwait 1\nshow");

		Assert.True(Engine.QuitRequested);
		// Carriage returns are stripped so the ending matches under either newline style.
		Assert.EndsWith("[scene] GameScene\n[quit]\n", Output.Replace("\r", ""));
	}
}
