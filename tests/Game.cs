// Drives the example host as a player would: its scenes, its commands, the scripts as they stand.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	// Starts the game afresh, then runs the commands; returns what they printed.
	public static string Start(params string[] commands) => Capture(() => Program.Boot()) + Run(commands);

	public static string Run(params string[] commands) => Capture(() => Array.ForEach(commands, c => Program.Command(c)));

	static string Capture(Action action)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		action();
		Console.SetOut(console);
		return output.ToString();
	}

	// From the main menu through car and level selection into a level, with that level stored as the newest done.
	public static void Level(int level, int storedLevel = 0)
	{
		Start();
		PlayerPrefs.SetInt("level", storedLevel);
		Run("click MainpageScript.play_buton", "wait 1.1", "click CarSelectionScriot1.play_buton", "wait 1.1",
			"click LevelSelection.level_butons " + level, "wait 1.1");
		if (level == 1)
			Run("click CutSceneScript.skip_btn", "wait 1.1");
		Assert.Equal("gameplay", Scene);
	}

	public static string Scene => SceneManager.GetActiveScene().name;
	public static bool On(string name) => GameObject.Find(name) != null;
	public static GameObject Find(string name) => GameObject.Find(name);
	public static string Text(string name) => Find(name).GetComponent<Text>().text;
	public static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;
}
