using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the main scene, then reads one action a line from standard input and runs
/// frames after each, while the game prints its log. Actions: tap OBJECT, swipe OBJECT
/// left|right|up|down, button OBJECT METHOD [TEXT], key escape, wait SECONDS. It stops at the end
/// of input or once the game has quit.
/// </summary>
static class Program
{
	static void Main()
	{
		MainScene.Build();
		Engine.Run(1);
		string shown = null, line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "key" && words[1] == "escape") Engine.Key(KeyCode.Escape);
			else if (target == null) Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "?"));
			else if (words[0] == "tap") Engine.Tap(target);
			else if (words[0] == "swipe") Engine.Swipe(target, Direction(words[2]), 0.15f);
			else if (words[0] == "button" && words.Length > 3) target.SendMessage(words[2], words[3]);
			else if (words[0] == "button") target.SendMessage(words[2]);
			else Console.WriteLine("unknown action: " + line);
			Engine.Run(0.5f);
			Text count = GameObject.Find("count")?.GetComponent<Text>();
			if (count != null && count.text != shown && _gameControl.menuInt == 2) Console.WriteLine("count: " + (shown = count.text));
		}
		// The game closes: Unity's player writes the PlayerPrefs.
		PlayerPrefs.Save();
	}

	static Vector2 Direction(string word)
	{
		switch (word)
		{
			case "left": return new Vector2(-300, 0);
			case "right": return new Vector2(300, 0);
			case "up": return new Vector2(0, 300);
			default: return new Vector2(0, -300);
		}
	}
}
