/*
 * Plays GameScene through host commands and checks the board, scores, hints, timer and saved
 * record by reading components by name. Application.genuine is set first so the scene does not
 * quit. StartStage enters a mode from the menu and waits out the countdown. Restart changes the
 * level in memory and sends Retry, and OneBlockLeft shortens a stage to one tap. SaveRecord puts
 * the starting level on disk before the menu loads.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GameScene through the host, with genuine set by the test's own call.</summary>
public class PlayTests : GameTest
{
	/// <summary>From the menu into the given mode, through the countdown, until the board has fallen into place.</summary>
	static void StartStage(GameMode mode = GameMode.mode6x6)
	{
		Application.genuine = true;
		// A GameMode value indexes Modes, so the mode picks its button. Seven seconds cover the
		// countdown and the board falling in.
		Run("tap " + Modes[(int)mode] + "\nwait 7");
	}

	static BlockManager Board { get { return Find<BlockManager>("System"); } }
	static GameSystem Game { get { return Find<GameSystem>("System"); } }
	static BlockData Block(int i) { return Find<BlockData>("Block" + i); }
	static string CatHeadText { get { return GameObject.Find("PanelBlock").transform.FindChild("CatHead").GetChild(0).GetChild(0).GetComponent<UILabel>().text; } }
	static string[] Sprites() { return GameObject.Find("Blocks").GetComponentsInChildren<BlockData>().Select(b => b._uisprite.spriteName).ToArray(); }

	/// <summary>Restarts the stage at the given level, as the retry box's OK does.</summary>
	static void Restart(int level)
	{
		// Only the in-memory level changes. Retry with true restarts the stage at that level.
		UserInfoManager.GetInstance.MyRecord.Level = level;
		GameObject.Find("GameStatusManager").SendMessage("Retry", true);
		Run("wait 7");
	}

	/// <summary>Makes the next legal tap the stage's last one.</summary>
	static void OneBlockLeft() { Board.nTotalBlock = 1; }

	[Fact]
	public void StageStartCountsDownAndBuildsTheTutorialBoard()
	{
		Application.genuine = true;
		Run("tap Button_Mode6x6\nwait 0.2");
		Assert.Equal("Ready to play", CatHeadText);
		// The countdown shows 3 at first and 1 two seconds later, one step per second.
		Assert.Equal("3", Text("Label_Countdown"));
		Run("wait 2");
		Assert.Equal("1", Text("Label_Countdown"));

		Run("wait 2");

		// Four seconds in, the countdown is gone and the two-block tutorial board is built with
		// its hint on Block0. The timer is running and no banner is shown.
		Assert.Null(GameObject.Find("Label_Countdown"));
		Assert.Equal(new[] { "Block_3_1", "Block_3_1" }, Sprites());
		Assert.StartsWith("There are red diamond blocks.", CatHeadText);
		Assert.NotNull(Block(0).transform.FindChild("contents(Clone)"));
		Assert.True(Find<TimerManager>("System").bTimerStart);
		Assert.False(AdsManager.GetInstance.bBannerShown);
		Vector3 position = Block(0).transform.localPosition;
		// The expected position is x -300, y -640 + 720 - 60 = 20 and z -1, each to within 0.01.
		Assert.Equal(new[] { -300f, -640 + 720 - 60, -1 }, new[] { position.x, position.y, position.z }, (a, b) => System.Math.Abs(a - b) < 0.01f);
	}

	[Fact]
	public void TapScoresShrinksSoundsAndMovesTheHint()
	{
		StartStage();

		Run("tap Block0");
		// The floating "+10" appears at the tap. The score label, the shrink to zero and the
		// disabled collider are checked after half a second.
		Assert.Equal("+10", Text("basicScore(Clone)"));
		Run("wait 0.5");

		Assert.Equal("10", Text("Label_Score"));
		Assert.False(Block(0).GetComponent<BoxCollider>().enabled);
		Assert.Equal(Vector3.zero, Block(0).transform.localScale);
		AudioSource sound = Find<AudioSource>("SoundEffect");
		Assert.Equal("BlockClick", sound.lastOneShot.name);
		Assert.Equal(1.0f, sound.pitch);
		Assert.StartsWith("Remained one is same block", CatHeadText);
		Assert.NotNull(Block(1).transform.FindChild("contents(Clone)"));
	}

	/// <summary>Levels 0 to 2 through the new-record window and its "higher score?" box, a mismatch at 3, Cancel.</summary>
	[Fact]
	public void TutorialLevelsPlayThroughToTheMenuAndAreSaved()
	{
		StartStage();
		string[][] layouts = {
			new[] { "Block_3_1", "Block_3_1" },
			new[] { "Block_3_1", "Block_3_5" },
			new[] { "Block_3_3", "Block_6_3", "Block_1_3" },
			new[] { "Block_3_3", "Block_6_3", "Block_1_3", "Block_1_1", "Block_3_1" } };
		// Level 0 scores 10 + 10 = 20. At level 1 the second tap is doubled, as the "x 2" booster
		// shows, so 10 + 20 = 30.
		int[] scores = { 20, 30, 30 };
		for (int level = 0; level < 3; level++)
		{
			Assert.Equal(layouts[level], Sprites());
			for (int i = 0; i < layouts[level].Length; i++)
				Run("tap Block" + i);
			if (level == 1)
				Assert.Equal("x 2\nScore", Text("ScoreBooster(Clone)"));
			// The level goes up at the clearing tap, before any window or box appears.
			Assert.Equal(level + 1, UserInfoManager.GetInstance.MyRecord.Level);
			Assert.Equal(scores[level].ToString(), Find<BestRecordWindow>("BestRecordWindow").labelNewRecord.text);
			Assert.NotNull(GameObject.Find("BlackBackground"));
			Run("wait 1.2");
			Assert.Equal(new Vector3(0, 135, 0), GameObject.Find("PlayerUp").transform.localPosition);
			Run("wait 2");
			Assert.Null(GameObject.Find("RankingPanel"));
			Assert.Equal("You cleared the level \n Do you want higher score?", Text("Label_Message"));
			Run("tap Button_OKCancel_OK\nwait 5");
		}
		Assert.Equal(layouts[3], Sprites());

		// Block_1_1 after Block_3_3 is a mismatch: the block turns red and the timer label starts
		// its color tween.
		Run("tap Block0\ntap Block3");
		Assert.Equal(Color.red, Block(3)._uisprite.color);
		Assert.True(Find<TweenColor>("Label_Timer").enabled);
		Run("wait 0.5");
		Assert.Equal("You failed to clear the level \n Retry?", Text("Label_Message"));

		Run("tap Button_OKCancel_Cancel\nwait 1");
		Assert.Equal("MenuScene", Engine.LoadedLevel);
		Assert.Equal("Current Level : 3", Text("CurrentLevel"));
		Run("tap Button_Mode6x6\nwait 0.5");
		Assert.Equal("GameScene", Engine.LoadedLevel);

		// A fresh engine on the same folder reads the saved file, which holds level 3 and the best
		// of 20, 30 and 30.
		NewRun();
		Run("");
		Assert.Equal("Current Level : 3", Text("CurrentLevel"));
		Assert.Equal(30, UserInfoManager.GetInstance.MyRecord.nRecord);
	}

	[Fact]
	public void RetryRestartsWithAFreshBoardAndScore()
	{
		StartStage();
		Run("tap Block0");
		// Rewriting Block1 into a blue star makes the second tap a mismatch.
		Block(1).thisShape = BlockShape.star4;
		Block(1).thisColor = BlockColor.blue;
		Run("tap Block1\nwait 0.5");
		Assert.Equal("You failed to clear the level \n Retry?", Text("Label_Message"));

		Run("tap Button_OKCancel_OK\nwait 5");

		Assert.Equal("0", Text("Label_Score"));
		Assert.Equal(1, Game.nMultiplier);
		Assert.Equal(2, Board.nTotalBlock);
		Assert.True(Block(1).GetComponent<BoxCollider>().enabled);
		// The retried board is the tutorial layout again, so Block1 is back to a diamond.
		Assert.Equal(BlockShape.diamond, Block(1).thisShape);
	}

	[Fact]
	public void IdleHintGreysExactlyTheBlocksThatCannotBeTappedUntilTheNextTap()
	{
		SaveRecord(3, 0);
		StartStage();
		Block(4).bBomb = true;
		// Two idle seconds after a tap grey nothing and leave the pitch level at 0. The hint comes
		// only after six seconds in total.
		Run("tap Block0\nwait 2");
		Assert.Equal(0, Game.nPitchLevel);
		Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.Equal(Color.white, Block(i)._uisprite.color));

		Run("wait 4");

		// After a green diamond: green star and green circle stay, red circle and the bomb turn grey.
		Assert.Equal(new[] { Color.white, Color.white, Color.gray, Color.gray }, new[] { 1, 2, 3, 4 }.Select(i => Block(i)._uisprite.color));
		Run("tap Block1");
		Assert.Equal(new[] { Color.white, Color.white, Color.white }, new[] { 2, 3, 4 }.Select(i => Block(i)._uisprite.color));
	}

	[Fact]
	public void TimerRunsAndItsBonusShowsFromTheTutorialEnd()
	{
		SaveRecord(9, 0);
		StartStage();
		Assert.Matches(@"^0:0\d:\d{1,3}$", Text("Label_Timer"));
		float elapsed = Find<TimerManager>("System").fCurrentTimer;
		// At level 9 the bonus label shows 60 divided by the elapsed seconds to one decimal, so 60
		// / 4.0 gives "15.0 times bonus points".
		Assert.Equal(string.Format("{0:F1} times bonus points", 60 / elapsed), Text("Label_TimeBonus"));

		Run("wait 60");

		Assert.Null(GameObject.Find("Label_Timer"));
		Assert.Null(GameObject.Find("Label_TimeBonus"));
	}

	[Fact]
	public void TimeBonusMultipliesTheScoreOnlyFromTheTutorialEnd()
	{
		SaveRecord(7, 1000);
		StartStage();
		Assert.Equal("1000", Text("Label_BestScore"));
		OneBlockLeft();
		Run("tap Block0");
		Assert.Equal(10, Game.nScore);

		SaveRecord(9, 1000);
		Run("tap Button_OKCancel_Cancel\nwait 1");
		StartStage();
		float elapsed = Find<TimerManager>("System").fCurrentTimer;
		OneBlockLeft();
		Run("tap Block0");
		// From level 9 the score is 10 times max(1, 60 / elapsed). With 4 seconds elapsed that is
		// 10 * 15 = 150.
		Assert.Equal(System.Convert.ToInt32(10 * (double)System.Math.Max(1.0f, 60.0f / elapsed)), Game.nScore);
		Assert.True(Game.nScore > 10);
	}

	[Fact]
	public void ABombFailsEvenAsTheFirstTapAndOnlyBombsLeftSucceeds()
	{
		StartStage();
		Block(0).bBomb = true;
		// A bomb as the first tap still fails the stage and leaves the level at 0.
		Run("tap Block0\nwait 0.5");
		Assert.Equal(0, UserInfoManager.GetInstance.MyRecord.Level);
		Assert.Equal("You failed to clear the level \n Retry?", Text("Label_Message"));

		Run("tap Button_OKCancel_OK\nwait 5");
		Block(1).bBomb = true;
		// After Block0 only the bomb Block1 is left, and that clears the stage.
		Run("tap Block0");
		Assert.Equal(1, UserInfoManager.GetInstance.MyRecord.Level);
	}

	[Fact]
	public void EachModeStopsAtItsLevelCap()
	{
		StartStage();
		int[] caps = { 11, 12, 13, 14, 15 };
		for (int mode = 0; mode < caps.Length; mode++)
		{
			UserInfoManager.GetInstance._gameMode = (GameMode)mode;
			// Starting one below the cap, a clear reaches the cap. The second pass restarts at the
			// cap, and a clear leaves the level there.
			Restart(caps[mode] - 1);
			for (int stage = 0; stage < 2; stage++)
			{
				OneBlockLeft();
				Run("tap Block0");
				Assert.Equal(caps[mode], UserInfoManager.GetInstance.MyRecord.Level);
				if (stage == 0)
					Restart(caps[mode]);
			}
		}
	}

	[Fact]
	public void GridAndDifficultyFollowTheLevelAndBombsTheMode()
	{
		SaveRecord(12, 0);
		StartStage(GameMode.mode8x8);
		int[] levels = { 8, 9, 10 };
		// Level 8 gives 10 blocks, 9 gives 36 (6 per line) and 10 gives 64 (the 8 set per line).
		int[] blocks = { 10, 36, 64 };
		UserInfoManager.GetInstance.nBlocksPerLine = 8;
		for (int i = 0; i < levels.Length; i++)
		{
			UserInfoManager.GetInstance.bBomb = i == 2;
			Restart(levels[i]);
			BlockData[] board = GameObject.Find("Blocks").GetComponentsInChildren<BlockData>();
			Assert.Equal(blocks[i], board.Length);
			Assert.InRange(board.Select(b => b.thisColor).Distinct().Count(), 1, levels[i] == 8 ? 3 : 4);
			Assert.Equal(i == 2, board.Any(b => b.bBomb));
			// Block scale is 720 divided by the blocks per line, over 100. Below level 10, 720 / 6
			// = 120 gives 1.2; from level 10, 720 / 8 = 90 gives 0.9.
			Assert.Equal((720 / (levels[i] < 10 ? 6 : 8)) / 100f, board[0].transform.localScale.x);
		}
	}

	[Fact]
	public void KoreanTutorialAndHideAfterTheTutorial()
	{
		Application.systemLanguage = SystemLanguage.Korean;
		StartStage();
		Assert.StartsWith("빨간색 다이아몬드 블록이 있습니다.", CatHeadText);

		Restart(9);

		Assert.Null(GameObject.Find("CatHead"));
		GameObject.Find("GameStatusManager").SendMessage("Retry", true);
		Run("wait 1");
		// Right after Retry the cat head shows its start line again at full scale. It is gone six
		// seconds later.
		Assert.Equal("곧 게임이 시작된다냥~", CatHeadText);
		Assert.Equal(Vector3.one, GameObject.Find("CatHead").transform.localScale);
		Run("wait 6");
		Assert.Null(GameObject.Find("CatHead"));
	}

	[Fact]
	public void DebugButtonsCloseAndOpenTheRecordWindow()
	{
		StartStage();
		// The gui commands press the scene's debug buttons. Show brings up the window, its black
		// background and the ranking panel, and Hide removes the window and background.
		Run("gui Show");
		Assert.NotNull(GameObject.Find("BestRecordWindow"));
		Assert.NotNull(GameObject.Find("BlackBackground"));
		Assert.NotNull(GameObject.Find("RankingPanel"));

		Run("gui Hide");

		Assert.Null(GameObject.Find("BestRecordWindow"));
		Assert.Null(GameObject.Find("BlackBackground"));
	}
}
