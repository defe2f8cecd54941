using System;
using System.IO;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine with the host's scenes and prefabs, its own data folder,
/// English on the default platform, the game's singletons cleared and the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Directory.CreateDirectory(Folder);
		Console.SetOut(output);
		NewRun();
	}

	/// <summary>A fresh engine and game, as when the program is started again, on the same data folder.</summary>
	protected void NewRun()
	{
		foreach (Type type in typeof(MenuStarter).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly && !type.IsGenericTypeDefinition
					&& (field.FieldType == type || typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(bool)))
					field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
		AndroidJavaObject.Calls.Clear();
		Host.Boot();
		Application.dataPath = Path.Combine(Folder, "Assets");
		Application.systemLanguage = SystemLanguage.English;
	}

	/// <summary>MenuScene's mode buttons, in GameMode order.</summary>
	protected static readonly string[] Modes = { "Button_Mode6x6", "Button_Mode7x7", "Button_Mode8x8", "Button_Mode8x8Bomb20", "Button_Mode8x8Bomb30" };

	protected string Output { get { return output.ToString(); } }

	protected static void Run(string commands) { Host.Run(new StringReader(commands)); }

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Find<UILabel>(name).text; }

	/// <summary>A saved record at the given level, as a previous run would have left it.</summary>
	protected void SaveRecord(int level, int record)
	{
		UserInfoManager.GetInstance.MyRecord.Level = level;
		UserInfoManager.GetInstance.MyRecord.nRecord = record;
		System.Collections.IEnumerator write = FileManager.GetInstance.WriteUserRecordXml();
		while (write.MoveNext()) { }
		UserInfoManager.GetInstance.MyRecord = new Record();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		try { Directory.Delete(Folder, true); } catch (IOException) { }
	}
}
