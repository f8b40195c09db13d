using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the player's own scenes with its commands, from a new player's prefs; returns what the
/// commands print.
/// </summary>
public abstract class PlayerTest : IDisposable {
	// Splash 4 s, then the menu buttons land 1.7 s later.
	protected static readonly string[] ToMenu = { "wait 6" };
	// Play, at the top of the menu.
	protected static readonly string[] ToGame = { "wait 6", "click 400 1024", "wait 1" };

	readonly TextWriter _console = Console.Out;
	readonly StringWriter _output = new StringWriter();

	protected PlayerTest () {
		PlayerPrefs.DeleteAll();
		Console.SetOut(_output);
	}

	public void Dispose () {
		Console.SetOut(_console);
	}

	/// <summary>A new run of the player, which opens on the splash.</summary>
	protected string Start (params string[] commands) {
		_output.GetStringBuilder().Clear();
		Engine.Boot(Scenes.Build);
		foreach (string command in commands)
			Program.Execute(command);
		return _output.ToString();
	}

	protected string Play (params string[] commands) {
		_output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Program.Execute(command);
		return _output.ToString();
	}

	/// <summary>The screen x of the object's line in a look.</summary>
	protected static float X (string look, string name) {
		return float.Parse(look.Split('\n').First(line => line.StartsWith(name + " ")).Split(' ')[1]);
	}
}
