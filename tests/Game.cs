using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game as the start runs it: the example's scenes, the start's commands, a save file of its own.
/// </summary>
static class Game
{
	static string prefs;

	public static void Start (string scene, params string[] savedPrefs)
	{
		prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, savedPrefs);
		Restart(scene);
	}

	/// <summary>A new start on the same save file.</summary>
	public static void Restart (string scene)
	{
		Environment.SetEnvironmentVariable("PLAYER_PREFS", prefs);
		Scenes.Register();
		Player.Boot(scene);
	}

	/// <summary>Runs the start's commands and returns what they printed.</summary>
	public static string Run (params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		foreach (string command in commands)
			Program.Execute(command);
		Console.SetOut(console);
		return output.ToString();
	}

	public static GameObject Obj (string name) => Player.objects.Find(g => g.name == name);
	public static T Get<T> (string name) => Obj(name).GetComponent<T>();
}
