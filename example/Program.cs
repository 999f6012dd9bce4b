using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the main scene, or with `-- SCENE` another one (revolver N, range, minigun,
/// launcher, machinegun, kontroler), then reads one action a line from standard input and runs
/// frames after each, while the game prints its log and the scene's count whenever it changes
/// (beside the main scene, also the sounds each action started). Actions: tap OBJECT, swipe OBJECT
/// left|right|up|down, button OBJECT METHOD [TEXT], hold OBJECT SECONDS, tilt X Y, key escape,
/// wait SECONDS. It stops at the end of input or once the game has quit.
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		Func<string> counter = Build(args);
		Engine.Run(1);
		string shown = counter(), line;
		if (shown != null) Console.WriteLine(shown);
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			Engine.Sounds.Clear();
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			if (words[0] == "wait") Engine.Run(Number(words[1]));
			else if (words[0] == "key" && words[1] == "escape") Engine.Key(KeyCode.Escape);
			else if (words[0] == "tilt") Engine.Tilt(new Vector3(Number(words[1]), Number(words[2]), 0));
			else if (target == null) Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "?"));
			else if (words[0] == "tap") Engine.Tap(target);
			else if (words[0] == "swipe") Engine.Swipe(target, Direction(words[2]), 0.15f);
			else if (words[0] == "hold") { Engine.Press(Engine.ScreenPoint(target)); Engine.Run(Number(words[2])); Engine.Release(); }
			else if (words[0] == "button" && words.Length > 3) target.SendMessage(words[2], words[3]);
			else if (words[0] == "button") target.SendMessage(words[2]);
			else Console.WriteLine("unknown action: " + line);
			Engine.Run(0.5f);
			if (args.Length > 0 && Engine.Sounds.Count > 0) Console.WriteLine("sounds: " + string.Join(", ", Engine.Sounds.GroupBy(s => s).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
			string count = counter();
			if (count != null && count != shown) Console.WriteLine(shown = count);
		}
		// The game closes: Unity's player writes the PlayerPrefs.
		PlayerPrefs.Save();
	}

	// Builds the scene and gives its count: a line read from the scripts' own fields.
	static Func<string> Build(string[] args)
	{
		switch (args.Length > 0 ? args[0] : "")
		{
			case "revolver":
				Scenes.RevolverScreen(int.Parse(args[1]));
				return () => "chambers: " + string.Join(" ", Scenes.Chambers());
			case "range":
				positionSc range = Scenes.Range();
				return () => string.Format(CultureInfo.InvariantCulture, "target: {0:0.00} {1:0.00}", range.shootingRange.transform.position.x, range.shootingRange.transform.position.y);
			case "minigun":
				Scenes.Minigun();
				return () => "belt: " + bullets_vul.Bullets;
			case "launcher":
				Scenes.Launcher();
				return () => "rounds: " + M32_bullets.Bullets;
			case "machinegun":
				Scenes.MachineGun();
				return () => "rounds: " + Control_Machine2.brojmetkova;
			case "kontroler":
				Scenes.KontrolerScene();
				return () => "rounds: " + Kontroler.brojmetkova;
			default:
				MainScene.Build();
				return () =>
				{
					Text count = GameObject.Find("count")?.GetComponent<Text>();
					return count != null && _gameControl.menuInt == 2 ? "count: " + count.text : null;
				};
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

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
