// The start: plays the engine's part. It loads "main", hands each typed line to the scripts and
// prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Scenes.Register ();
		// LoadLevel only marks "main" as pending, and the RunFrame that follows builds, wakes and
		// starts it at the frame's end, so the first Shown already lists the menu.
		Application.LoadLevel ("main");
		SceneManager.RunFrame ();
		Console.WriteLine (Shown ());
		string line;
		// The loop ends at the end of input, or once Quit has set isPlaying to false.
		while (Application.isPlaying && (line = Console.ReadLine ()) != null) {
			Do (line);
			Console.WriteLine (Shown ());
		}
	}

	// OBJECT MESSAGE [VALUE], toggle OBJECT, aim X Y (a drag in pixels), wait SECONDS.
	public static void Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		// Word two, and word three if there is one, must both parse with the invariant culture:
		// "aim 100 -40" gives x 100 and y -40.
		bool numbers = words.Length > 1 && Number (words [1], out x) && (words.Length < 3 || Number (words [2], out y));
		// A toggle command names its object second and every other command names it first; only an
		// active object is found.
		GameObject target = words.Length > 1 ? GameObject.Find (words [words [0] == "toggle" ? 1 : 0]) : null;
		if (words.Length == 2 && words [0] == "wait" && numbers) {
			// Sixty frames per second: "wait 0.5" runs Math.Round(30) = 30 frames.
			for (int i = 0; i < Math.Round (x * 60); i++) {
				SceneManager.RunFrame ();
			}
			return;
		} else if (words.Length == 3 && words [0] == "aim" && numbers) {
			// The touch ends at the screen centre plus the drag, so it began at the centre. At
			// 1280x720, "aim 100 -40" runs from (640, 360) to (740, 320). RunFrame clears touches,
			// so the drag lasts one frame.
			Vector2 end = new Vector2 (Screen.width / 2 + x, Screen.height / 2 + y);
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = end, deltaPosition = new Vector2 (x, y) } };
		} else if (words.Length == 2 && words [0] == "toggle" && target && target.GetComponent<Toggle> ()) {
			target.GetComponent<Toggle> ().Click ();
		} else if (words.Length >= 2 && words.Length <= 3 && target) {
			// Value picks the argument's type: "3" is an int, "0.5" a float, "true" a bool, and
			// any other word stays a string.
			target.SendMessage (words [1], words.Length == 3 ? Value (words [2]) : null);
		} else {
			Console.WriteLine ("Can't follow \"" + line + "\": no such active object or command");
			return;
		}
		// Every accepted command runs one frame, so its effects, and any level load it asks for,
		// show in the next Shown.
		SceneManager.RunFrame ();
	}

	static bool Number (string word, out float f) {
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	static object Value (string word) {
		// The int is tried before the float, so whole numbers arrive as ints.
		if (int.TryParse (word, out int i)) {
			return i;
		}
		if (Number (word, out float f)) {
			return f;
		}
		if (bool.TryParse (word, out bool b)) {
			return b;
		}
		return word;
	}

	// The scene, then each active object's Text, Slider, Toggle, Button or AudioSource.
	public static string Shown () {
		// Behaviours of other types map to null and are dropped. A slider prints two decimals, for
		// example "LoadingBar 1.50/4".
		return "[" + Application.loadedLevelName + "] " + string.Join (" | ", UnityEngine.Object.FindObjectsOfType<Behaviour> ().Select (b => b switch {
			Text t => b.gameObject.name + " \"" + t.text + "\"",
			Slider s => b.gameObject.name + " " + s.value.ToString ("0.00", CultureInfo.InvariantCulture) + "/" + s.maxValue,
			Toggle t => b.gameObject.name + (t.isOn ? " on" : " off"),
			Button u => b.gameObject.name + (u.interactable ? "" : " (locked)"),
			AudioSource a => b.gameObject.name + (a.isPlaying ? " playing" : " silent"),
			_ => null
		}).Where (s => s != null));
	}
}
