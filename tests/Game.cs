using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Loads a scene as the start does, on a first launch with the saved settings given.
static class Game {
	static Game () {
		Scenes.Register ();
	}

	public static void Load (string scene, params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll ();
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt (key, value);
		}
		Application.isPlaying = true;
		Application.LoadLevel (scene);
		SceneManager.RunFrame ();
	}

	// Types the lines into the start; gives what they logged, then the screen.
	public static string Run (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			foreach (string line in lines) {
				Program.Do (line);
			}
		} finally {
			Console.SetOut (console);
		}
		return log + Program.Shown ();
	}

	public static Transform At (string name) {
		return GameObject.Find (name).transform;
	}
}
