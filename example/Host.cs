// The console host: does the engine's part for the game's scripts. It registers the two scenes and
// every prefab the code loads by name, loads MenuScene, then runs typed commands, one a line:
//   tap NAME      OnPress(true), OnPress(false), OnClick to the active object of that name
//   gui TEXT      presses the OnGUI button of that text
//   wait SECONDS  runs frames
//   show          prints the active hierarchy and the GUI drawn
//   quit
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Host
	{
		/// <summary>A fresh engine with the scenes and prefabs registered; settings can be changed before Run.</summary>
		public static void Boot()
		{
			Engine.Reset();
			Engine.RegisterScene("MenuScene", Scenes.BuildMenuScene);
			Engine.RegisterScene("GameScene", Scenes.BuildGameScene);
			Prefabs.Register();
		}

		/// <summary>Loads MenuScene if no scene is loaded yet and lets it start, then runs the commands until EOF, quit or an engine quit.</summary>
		public static void Run(TextReader input)
		{
			if (Engine.LoadedLevel == null)
			{
				Application.LoadLevel("MenuScene");
				Engine.Step();
				Engine.Run(0.2f);
			}
			string line;
			while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			{
				line = line.Trim();
				string command = line.Split(' ')[0];
				string argument = line.Length > command.Length ? line.Substring(command.Length + 1).Trim() : string.Empty;
				if (command == "quit")
					break;
				else if (command == "tap")
					Tap(argument);
				else if (command == "gui")
				{
					Engine.PressGui(argument);
					Engine.Step();
				}
				else if (command == "wait")
					Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				else if (command == "show")
					Show();
				else if (command.Length > 0)
					Console.WriteLine("unknown command: " + line);
			}
		}

		/// <summary>A tap reaches what a touch could hit: an active object whose collider, if it has one, is on.</summary>
		static void Tap(string name)
		{
			GameObject go = GameObject.Find(name);
			BoxCollider collider = go == null ? null : go.GetComponent<BoxCollider>();
			if (go == null || (collider != null && !collider.enabled))
			{
				Console.WriteLine("nothing to tap named " + name);
				return;
			}
			Engine.Tap(go);
			Engine.Step();
		}

		static void Show()
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.transform.parent == null && go.activeInHierarchy)
					Show(go.transform, 0);
			if (Engine.GuiDrawn.Count > 0)
				Console.WriteLine("GUI: " + string.Join(" ", Engine.GuiDrawn));
		}

		static void Show(Transform t, int depth)
		{
			string line = new string(' ', depth * 2) + t.name;
			UILabel label = t.GetComponent<UILabel>();
			UISprite sprite = t.GetComponent<UISprite>();
			if (t.localScale.x == 0 || t.localScale.y == 0)
				line += " (scale 0)";
			if (label != null)
				line += " \"" + (label.text ?? string.Empty).Replace("\n", "\\n") + "\"";
			if (sprite != null && sprite.enabled)
				line += " sprite " + sprite.spriteName + " " + ColorName(sprite.color);
			Console.WriteLine(line);
			for (int i = 0; i < t.childCount; i++)
				if (t.GetChild(i).gameObject.activeSelf)
					Show(t.GetChild(i), depth + 1);
		}

		static string ColorName(Color c)
		{
			if (c == Color.white) return "white";
			if (c == Color.gray) return "gray";
			if (c == Color.red) return "red";
			if (c == Color.black) return "black";
			return c.ToString();
		}
	}
}
