/*
 * Resets the game's saved and static state and drives it through Engine.Do, one command at a time,
 * with helpers that find scene objects and their components. Start must come first in every test.
 * It empties the preferences and writes the empty file, resets Constants, the time scale and the
 * quit flag, and points the console at a fresh Output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game clean, as the example does, and drives it with the input loop's commands.</summary>
static class Play {
	public static StringWriter Output;

	public static void Start (bool desktop = false) {
		PlayerPrefs.DeleteAll();
		// Saving the emptied preferences overwrites any file left by an earlier test or run.
		PlayerPrefs.Save();
		Constants.CURRENT_LEVEL = 1;
		Constants.IS_COLLIDED = false;
		Constants.IS_GAME_STARTED = false;
		Constants.CURRENT_FPS = 1;
		Time.timeScale = 1;
		Engine.quit = false;
		Output = new StringWriter();
		// Every printed line, including sounds, ads and opened links, goes to Output, where Count
		// can find it.
		Console.SetOut(Output);
		Program.Start(desktop);
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) Engine.Do(command);
	}

	public static GameObject Find (string name) { return Engine.Find(name); }
	public static T Get<T> (string name) where T : Component { return Find(name).GetComponent<T>(); }
	public static string Label (string name) { return Get<UILabel>(name).text; }
	public static string Sprite (string name) { return Get<UISprite>(name).spriteName; }
	public static PlaneController Plane { get { return Get<PlaneController>("Plane"); } }

	/// <summary>Picks the level from the main menu and waits out the countdown.</summary>
	public static void Fly (int level) {
		Do("click btn_play", "frames 1", "click btn_level" + level, "frames 101");
	}

	public static void TakeStars () {
		Do("trigger Plane Star1", "trigger Plane Star2", "trigger Plane Star3");
	}

	public static int Count (string line) {
		// Splitting on the text gives one piece more than its number of occurrences; for example,
		// two matches give three pieces, so Count returns 2.
		return Output.ToString().Split(line).Length - 1;
	}
}
