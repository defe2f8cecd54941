using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Example;
using UnityEngine;
using Xunit;

/// <summary>Record and level files, settings, web helpers, downloads, scenes and texts, from their entry points.</summary>
public class DataTests : GameTest
{
	static void RunCoroutine(System.Collections.IEnumerator routine)
	{
		FileManager.GetInstance.StartCoroutine(routine);
		Engine.Run(0.3f);
	}

	string RecordFile { get { return Path.Combine(Folder, "Data", "UserRecord.xml"); } }

	[Fact]
	public void RecordIsWrittenOnFirstReadThenReadBackAndReplaced()
	{
		UserInfoManager.GetInstance.MyRecord.Level = 4;
		// With no record file yet, reading writes the current record, Level 4, to disk instead.
		RunCoroutine(FileManager.GetInstance.ReadUserRecordXml());
		Assert.Contains("<Level>4</Level>", File.ReadAllText(RecordFile));

		UserInfoManager.GetInstance.MyRecord = new Record();
		RunCoroutine(FileManager.GetInstance.ReadUserRecordXml());
		// Reading again replaces the blank record with the one on disk.
		Assert.Equal(4, UserInfoManager.GetInstance.MyRecord.Level);

		UserInfoManager.GetInstance.MyRecord.Level = 7;
		RunCoroutine(FileManager.GetInstance.WriteUserRecordXml());
		Assert.Contains("<Level>7</Level>", File.ReadAllText(RecordFile));
		// Writing rewrites the file rather than appending to it.
		Assert.DoesNotContain("<Level>4</Level>", File.ReadAllText(RecordFile));

		RunCoroutine(FileManager.GetInstance.ReadLevelXML());
		Assert.Equal(11, UserInfoManager.GetInstance.listLevelData.Count);
		// The level file holds 11 entries; the fifth has 6 blocks.
		Assert.Equal(6, UserInfoManager.GetInstance.listLevelData[4].nBlocks);

		Application.platform = RuntimePlatform.Android;
		RunCoroutine(FileManager.GetInstance.WriteUserRecordXml());
		// On Android the record goes under persistentDataPath/Data instead.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Data", "UserRecord.xml")));
	}

	[Fact]
	public void SettingsFollowThePlatformAndTheServerChoice()
	{
		// LinuxPlayer, the default platform, matches no branch: the path stays empty and an error
		// naming the platform is logged, while the database path and DrawInfo keep their first
		// values.
		INI.FilePath = string.Empty;
		INI.SetINI();
		Assert.Equal(string.Empty, INI.FilePath);
		Assert.Contains("Error: 기타 플랫폼 : LinuxPlayer", Output);
		Assert.Equal("http://qa.mstar.example/php/", INI.ConnectDBPath);
		Assert.True(INI.DrawInfo);

		Application.platform = RuntimePlatform.Android;
		INI.SetINI();
		Assert.Equal(Application.persistentDataPath, INI.FilePath);
		Application.platform = RuntimePlatform.OSXEditor;
		INI.SetINI();
		// The editor path climbs two folders above dataPath.
		Assert.Equal(Application.dataPath + "/../..", INI.FilePath);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Application.dataPath = Path.Combine(Folder, "App", "Assets");
		INI.SetINI();
		// dataPath is Folder/App/Assets, so /../.. is Folder; without Folder/Library/Caches the
		// iPhone path is its Documents folder, and once Caches exists that is used instead.
		Assert.Equal(Application.dataPath + "/../../Documents", INI.FilePath);
		Directory.CreateDirectory(Path.Combine(Folder, "Library", "Caches"));
		INI.SetINI();
		Assert.Equal(Application.dataPath + "/../../Library/Caches", INI.FilePath);

		INI.DrawInfo = false;
		INI.ConnectBribeVel = 2;
		INI.ConnectBribeVelFTP = 3;
		INI.SetINI();
		// ConnectBribeVel picks the database server and ConnectBribeVelFTP the image server; with
		// a value of 2, DrawInfo stays as set.
		Assert.Equal("http://sqa.mstar.example/php/", INI.ConnectDBPath);
		Assert.Equal("http://img.example/mstar/", INI.ConnectFTPPath);
		Assert.False(INI.DrawInfo);
		INI.ConnectBribeVel = 3;
		INI.ConnectBribeVelFTP = 1;
		INI.SetINI();
		Assert.Equal("http://mstar.example/php/", INI.ConnectDBPath);
		// With 3 the live server is chosen and DrawInfo is set back to true.
		Assert.True(INI.DrawInfo);
	}

	[Fact]
	public void AddFieldPostsIntsStringsAndBytesOnly()
	{
		WWW www = WWWHelper.AddField("login.aspx", new Dictionary<string, object> {
			{ "id", 7 }, { "name", "cat" }, { "picture", new byte[] { 1, 2 } }, { "big", 5L }, { "flag", true } });

		Assert.Equal(WWWHelper.serverIP + "login.aspx", www.url);
		Assert.NotNull(www.error);
		// The byte array makes the form multipart; removing carriage returns lets the part bodies
		// match with plain newlines.
		string body = Encoding.UTF8.GetString(www.form.data).Replace("\r", "");
		Assert.Contains("name=id\n\n7\n", body);
		Assert.Contains("name=name\n\ncat\n", body);
		Assert.Contains("name=picture; filename=picture; filename*=utf-8''picture\n\n\u0001\u0002\n", body);
		Assert.DoesNotContain("big", body);
		// The long and the bool are left out rather than turned into text.
		Assert.DoesNotContain("flag", body);
	}

	[Fact]
	public void XmlHelpersReadTheDataClassesAndReportBadXml()
	{
		string players = "<ArrayOfPlayerInfo><PlayerInfo><UserID>3</UserID><UserName>cat</UserName><Birthday>2000-01-31T00:00:00</Birthday><Level>5</Level></PlayerInfo></ArrayOfPlayerInfo>";
		PlayerInfo player = WWWHelper.ConvertXml<PlayerInfo>(Encoding.UTF8.GetBytes(players)).Single();
		Assert.Equal("cat", player.UserName);
		Assert.Equal(5, player.Level);
		Assert.Equal(31, player.Birthday.Day);
		// Bad XML given as bytes yields an empty list.
		Assert.Empty(WWWHelper.ConvertXml<PlayerInfo>(Encoding.UTF8.GetBytes("<broken")));

		string details = "<ArrayOfQuestDetail><QuestDetail><nQuestID>4</nQuestID><ePlayingType>None</ePlayingType><fGoalValue>2.5</fGoalValue></QuestDetail></ArrayOfQuestDetail>";
		QuestDetail detail = WWWHelper.ConvertXml<QuestDetail>(Encoding.UTF8.GetBytes(details)).Single();
		Assert.Equal(new object[] { 4, 2.5 }, new object[] { detail.nQuestID, detail.fGoalValue });
		string notes = "<ArrayOfNoteSection><NoteSection><ID>1</ID><BGM>MenuBGM</BGM><Beat>0.5</Beat><Pattern1>None</Pattern1></NoteSection></ArrayOfNoteSection>";
		NoteSection note = WWWHelper.ConvertXml<NoteSection>(Encoding.UTF8.GetBytes(notes)).Single();
		Assert.Equal(new object[] { 1, "MenuBGM", 0.5f }, new object[] { note.ID, note.BGM, note.Beat });

		string quests = "\uFEFF<ArrayOfQuestInfo><QuestInfo><nStatus>1</nStatus><szTitle>Go</szTitle><nQuestID>9</nQuestID></QuestInfo></ArrayOfQuestInfo>";
		QuestInfo quest = WWWHelper.ConvertXml<QuestInfo>(quests).Single();
		Assert.Equal(new object[] { 1, "Go", 9 }, new object[] { quest.nStatus, quest.szTitle, quest.nQuestID });
		// The string overload accepts text that starts with a byte order mark, and gives null for
		// bad XML instead of an empty list.
		Assert.Null(WWWHelper.ConvertXml<QuestInfo>("\uFEFF<broken"));

		string file = Path.Combine(Folder, "tutorials.xml");
		File.WriteAllText(file, "<ArrayOfTutorialInfo><TutorialInfo><nIndex>2</nIndex><bComplete>true</bComplete></TutorialInfo></ArrayOfTutorialInfo>");
		TutorialInfo tutorial = WWWHelper.ConvertFileXml<TutorialInfo>(file).Single();
		Assert.True(tutorial.bComplete);
		Assert.Equal(2, tutorial.nIndex);
		File.WriteAllText(file, "<broken");
		// The file overload also gives null for bad XML.
		Assert.Null(WWWHelper.ConvertFileXml<TutorialInfo>(file));

		Assert.False(WWWHelper.GetAuth("-666"));
		Assert.True(WWWHelper.GetAuth("0"));
		// Of these replies only "-666" is refused; text that is not a number passes.
		Assert.True(WWWHelper.GetAuth("abc"));
	}

	[Fact]
	public void TexturesDownloadOnceThenComeFromTheSavedFile()
	{
		using (LocalServer server = new LocalServer())
		{
			server.Files["thumbnail/cat.png"] = LocalServer.Png(64, 32);
			UserInfoManager.GetInstance.serverIP = server.Url;
			UITexture first = new GameObject("First").AddComponent<UITexture>();
			UITexture second = new GameObject("Second").AddComponent<UITexture>();

			TextureManager.GetInstance.AddDownloadTexture("http://pictures.example/cat.png", first);
			Engine.Run(0.2f);
			Assert.Equal(64, first.mainTexture.width);
			// The full URL is fetched from the server's thumbnail/cat.png, by its file name alone,
			// and saved to images/cat.png under Folder.
			Assert.True(File.Exists(Path.Combine(Folder, "images", "cat.png")));

			TextureManager.GetInstance.AddDownloadTexture("cat.png", second);
			Engine.Run(0.2f);
			Assert.Equal(32, second.mainTexture.height);
			// The second request, by bare name, is served from the saved file, so the server still
			// counts a single hit.
			Assert.Equal(1, server.HitsOf("thumbnail/cat.png"));

			first.material = null;
			second.material = null;
			TextureManager.GetInstance.StartCoroutine(TextureManager.GetInstance.RequestDownloadTexture());
			TextureManager.GetInstance.AddDownloadTexture("cat.png", new GameObject("Third").AddComponent<UITexture>());
			// With the materials cleared, restarting the download routine sets both textures again
			// from the saved file, and the list holds all three requests.
			Engine.Run(0.3f);
			Assert.Equal(64, first.mainTexture.width);
			Assert.Equal(32, second.mainTexture.height);
			Assert.Equal(3, GameDataManager.GetInstance.listDownloadTextures.Count);
			Assert.Equal(1, server.HitsOf("thumbnail/cat.png"));
		}
	}

	[Fact]
	public void NpcsSpawnOnePerEntryAndNoneOnAServerError()
	{
		using (LocalServer server = new LocalServer())
		{
			UserInfoManager.GetInstance.serverIP = server.Url;
			new GameObject("Missing").AddComponent<NPCGenerator>();
			Engine.Run(0.2f);
			// Without NpcData.xml on the server, the first generator asks once and spawns nothing,
			// as the count of clones below shows.
			Assert.Equal(1, server.HitsOf("NpcData.xml"));

			server.Files["NpcData.xml"] = Encoding.UTF8.GetBytes("<ArrayOfNPCInfo><NPCInfo><nPositionX>3</nPositionX></NPCInfo><NPCInfo><nPositionX>-7</nPositionX></NPCInfo></ArrayOfNPCInfo>");
			new GameObject("Generator").AddComponent<NPCGenerator>();
			Engine.Run(0.2f);

			float[] xs = Engine.SceneObjects().Where(g => g.name == "mon_goblinWizard(Clone)").Select(g => g.transform.position.x).ToArray();
			// One goblin clone is spawned per entry, at its nPositionX.
			Assert.Equal(new[] { 3f, -7f }, xs);
		}
	}

	[Fact]
	public void PicturesShowThePlaceholderTryTheGraphOfflineAndFitDownloads()
	{
		ShowFriendPic friend = new GameObject("Friend").AddComponent<ShowFriendPic>();
		UITexture friendTexture = friend.gameObject.AddComponent<UITexture>();
		friend.szFBID = "null";
		Engine.Run(0.3f);
		// With the id "null", the texture ends up 128 pixels wide.
		Assert.Equal(128, friendTexture.mainTexture.width);

		ProfilePic profile = new GameObject("Profile").AddComponent<ProfilePic>();
		profile.szFBID = "12345";
		profile.StartCoroutine(profile.ShowFacebookProfilePic());
		Engine.Run(0.5f);
		Assert.Contains("Fail Whale!\nCannot resolve destination host graph.facebook.com", Output.Replace("\r", ""));

		using (LocalServer server = new LocalServer())
		{
			server.Files["me.png"] = LocalServer.Png(400, 300);
			profile.texturePhoto = new GameObject("Photo").AddComponent<UITexture>();
			DownManager.Add(EDownManagerType.TEXTURE2D, server.Url + "me.png", true, profile.gameObject, "DOWNLOADED");
			DownManager.Add(EDownManagerType.TEXTURE2D, server.Url + "gone.png", true, profile.gameObject, "DOWNLOADED");
			Engine.Run(0.2f);

			Assert.Equal(300, profile.texturePhoto.mainTexture.height);
			// The logged size is the 400 × 300 picture fitted to 200 × 150, while the texture
			// keeps its full 300-pixel height.
			Assert.Contains("가로: 200 , 세로:150", Output);
			// A missing file is logged with its 404 status.
			Assert.Contains("DownManager : " + server.Url + "gone.png 404", Output);
		}
	}

	[Fact]
	public void SceneManagerShowsTheWaitBoxLoadsAndSwapsBack()
	{
		Application.genuine = true;
		Host.Run(new StringReader(""));
		SBSceneManager scenes = SBSceneManager.GetInstance;
		MonoBehaviour runner = Find<MenuStarter>("system");
		Assert.Equal("MENU", scenes.GetCurSceneName());
		runner.StartCoroutine(scenes.ChangeScene(SceneType.MenuScene));
		Engine.Run(0.5f);
		// Splitting on the log line and subtracting one counts how often that line appears;
		// exactly one is expected.
		Assert.Equal(1, Output.Split("[scene] MenuScene").Length - 1);

		runner.StartCoroutine(scenes.ChangeScene(SceneType.GameScene));
		// The wait box shows its message as soon as the change starts, before any frame runs.
		Assert.Equal("Changing Scene...", Text("Label_Message"));
		Engine.Run(0.3f);
		Assert.Equal("GameScene", Engine.LoadedLevel);
		Assert.Equal("GAME", scenes.GetCurSceneName());
		Assert.True(scenes.IsScene(SceneType.GameScene));

		// ChangePrevScene returns to the scene shown before GameScene.
		Find<GameSystem>("System").StartCoroutine(scenes.ChangePrevScene());
		Engine.Run(0.3f);
		Assert.Equal("MenuScene", Engine.LoadedLevel);

		Find<MenuStarter>("system").StartCoroutine(scenes.ChangeScene(SceneType.MakeSwordScene));
		Engine.Run(0.3f);
		// MakeSwordScene reports a display name rather than a short code.
		Assert.Equal("Make Your Own Gadget", scenes.GetCurSceneName());
	}

	[Fact]
	public void TextsFollowTheLanguageAndHoldersAddUp()
	{
		Assert.Equal("Changing Scene...", GlobalTextManager.GetInstance.GetMessage(3));
		// Message 9 gives an empty string rather than throwing.
		Assert.Equal(string.Empty, GlobalTextManager.GetInstance.GetMessage(9));
		Application.systemLanguage = SystemLanguage.Korean;
		Assert.Equal("재료를 준비하는 중입니다.", GlobalTextManager.GetInstance.GetMessage(3));
		Application.systemLanguage = SystemLanguage.Japanese;
		Assert.Equal("ちょっとまってね !", GlobalTextManager.GetInstance.GetMessage(0));

		Assert.Equal(new Vector2(1, 1), GlobalVariable.GetInstance.GetRatio());
		GlobalVariable.GetInstance.vResolution = new Vector2(960, 640);
		// The ratio follows vResolution: 960 × 640 gives 2 on both axes.
		Assert.Equal(new Vector2(2, 2), GlobalVariable.GetInstance.GetRatio());

		GameDataManager.GetInstance.AddProgress(5);
		GameDataManager.GetInstance.AddProgress(-2);
		// Progress adds up with negative steps included: 5 − 2 = 3.
		Assert.Equal(3, GameDataManager.GetInstance.nProgress);
	}
}
