// The start: does Unity's part. It registers the game's scene, loads it, and feeds it a player's
// input, one command a line from standard input (see README.md).
using System;
using UnityEngine;

public static class Program {
	public static void Main (string[] args) {
		Start(Array.IndexOf(args, "--desktop") >= 0);
		Engine.Run(Console.In);
	}

	/// <summary>Loads the game's scene as the engine does at start; a desktop build steers with the mouse.</summary>
	public static void Start (bool desktop) {
		Constants.isAndroidBuild = !desktop;
		Application.RegisterLevel(GameScene.Name, GameScene.Build);
		Application.LoadLevel(GameScene.Name);
	}
}
