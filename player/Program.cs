using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads scene 0, then reads `wait S`, `click X Y` (screen pixels, origin
/// bottom left), `key Escape` and `look` until the input ends or the game quits.
/// </summary>
public static class Program {

	public static void Main () {
		Engine.Boot(Scenes.Build);
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
			Execute(line);
	}

	public static void Execute (string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
			case "":
				break;
			case "wait":
				Engine.Wait(Number(words[1]));
				break;
			case "click":
				Engine.Click(Number(words[1]), Number(words[2]));
				break;
			case "key":
				Engine.Key(Enum.Parse<KeyCode>(words[1]));
				break;
			case "look":
				Console.Write(Engine.Look());
				break;
			default:
				Console.WriteLine("Commands: wait S, click X Y, key Escape, look");
				break;
		}
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
