// The scenes, built in code in place of scene files: only the objects that the scripts look up or
// are handed, named and tagged as the scripts spell them. A Text stands in for a panel's art.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
	// The build order: main 0, LevelSelection 1, City 2, Desert 3, Valley 4.
	public static void Register () {
		// The order of these calls sets each scene's build index, which LoadLevel(int) uses. The
		// three rounds share one builder.
		SceneManager.AddScene ("main", Menu);
		SceneManager.AddScene ("LevelSelection", Levels);
		SceneManager.AddScene ("City", Round);
		SceneManager.AddScene ("Desert", Round);
		SceneManager.AddScene ("Valley", Round);
	}

	/// <summary>
	/// The parent is set before SetActive, so an inactive parent also hides its children through
	/// activeInHierarchy. While a scene is being built, Awaken returns early, so no Awake runs
	/// until the build ends.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject made = new GameObject (name);
		if (parent) {
			made.transform.parent = parent.transform;
		}
		made.SetActive (active);
		return made;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new () {
		return Make (name, parent, active).AddComponent<T> ();
	}

	static GameObject Label (string name, string text, GameObject parent = null, bool active = true) {
		Text label = Add<Text> (name, parent, active);
		label.text = text;
		return label.gameObject;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The BtnControl object carries the AudioSource for its click clip. Each scene calls this
	/// once, so each scene also gets a separate "AdMob" object.
	/// </summary>
	static BtnControl Buttons (string name) {
		GameObject buttons = Make (name);
		buttons.AddComponent<AudioSource> ();
		BtnControl control = buttons.AddComponent<BtnControl> ();
		control.ClickBtn = Clip ("click");
		Make ("AdMob").AddComponent<GoogleMobileAdsDemoScript> ();
		return control;
	}

	static void Menu () {
		GameObject menu = Make ("MainMenu");
		BtnControl control = Buttons ("Canvas");
		control.menuStrip = Label ("MenuStrip", "Play Rate More Privacy Exit", menu);
		// Mode selection starts hidden under MainMenu.
		control.modeSelection = Make ("ModeSelection", menu, false);
		Button[] modes = new[] { "City", "Desert", "Valley" }.Select (n => Add<Button> (n, control.modeSelection)).ToArray ();
		foreach (Button mode in modes) {
			// Each mode button gets an inactive child label named after it, for example
			// "CityCheck".
			Label (mode.gameObject.name + "Check", "checked", mode.gameObject, false);
		}
		// The buttons are in the order City, Desert, Valley, the same order as ModeLevel below.
		control._IsOnCity = modes [0];
		control._IsOnDesert = modes [1];
		control._IsOnvallley = modes [2];
		control.ModeLevel = new[] { "CityLevels", "DesertLevels", "ValleyLevels" }.Select (n => Make (n, menu, false)).ToArray ();
		SoundManager sound = control.gameObject.AddComponent<SoundManager> ();
		sound.Sound = Add<Toggle> ("Sound", control.gameObject);
		// The handler drops the value passed in and calls SliderMusic.
		sound.Sound.onValueChanged = on => sound.SliderMusic ();
		sound.a_source = Add<AudioSource> ("Music", control.gameObject);
		Stats1 ui = Make ("Uicontroller").AddComponent<Stats1> ();
		// Only index 4, the exit panel, is filled; the other four entries stay null.
		ui.menues = new GameObject[5];
		ui.menues [4] = Label ("ExitPanel", "Exit? Yes No", null, false);
	}

	static void Levels () {
		GameObject root = Make ("LevelSelection");
		root.AddComponent<AudioSource> ();
		LevelSelection levels = root.AddComponent<LevelSelection> ();
		levels.Clicklevel = Clip ("level click");
		// These three labels, "CityLevels", "DesertLevels" and "ValleyLevels", start active under
		// the root.
		levels.Modes = new[] { "City", "Desert", "Valley" }.Select (n => Label (n + "Levels", n, root)).ToArray ();
		// There are 30 buttons, named Level0 to Level29.
		levels.BtnTotal = Enumerable.Range (0, 30).Select (i => Add<Button> ("Level" + i, root)).ToArray ();
		levels.loading = Make ("Loading", root);
		levels.LoadingSlider = Add<Slider> ("LoadingBar", levels.loading);
		levels.LoadingSlider.maxValue = 4;
		levels.Backbtn = Add<Button> ("BackfromLevel", root).gameObject;
		levels.ObjectiveText = Add<Text> ("ObjectiveText", root);
		Buttons ("Canvas");
	}

	// The player looks along z; the traffic drives along x in front, wraps at L_spawn to R_spawn.
	static void Round () {
		Stats1 stats = Make ("GameController").AddComponent<Stats1> ();
		// Three inactive labels: "Score+50", "Score+200" and "Score+300".
		stats.score = new[] { "+50", "+200", "+300" }.Select (s => Label ("Score" + s, s, null, false)).ToArray ();
		// Index 0 stays null; 1 is the pause panel, 2 is level complete and 3 is game over.
		stats.menues = new[] { null, Label ("PausePanel", "Paused: Resume Replay Menu", null, false),
			Label ("LevelUpPanel", "Level complete: Next Menu Replay", null, false),
			Label ("GameOverPanel", "Game over: Menu Replay", null, false) };
		stats.currScore = Add<Text> ("Score");
		stats.target = Add<Text> ("Target");
		stats.timeLimit = Add<Text> ("Time");
		Buttons ("Hud");
		GameObject player = Make ("Player");
		// The player has no rotation, so its forward is +z.
		player.tag = "myplayer";
		player.transform.position = new Vector3 (0, 1, 0);
		stats.fps = player.AddComponent<FPSInputController> ();
		gunCtrl gun = player.AddComponent<gunCtrl> ();
		gun.minimumX = -60;
		gun.maximumX = 60;
		gun.minimumY = -30;
		gun.maximumY = 30;
		gun.sensitivityX = gun.sensitivityY = 60;
		gun.sensitivityXMult = gun.sensitivityYMult = 1;
		// A child keeps its world place, so both guns fire from (0, 1, 0) along +z. A radius 2
		// collider is hit only while its centre is within 2 of the line x = 0, y = 1.
		Add<GunHanddle> ("MP5KA4", player).damage = 50;
		Add<GunHanddle> ("RPG", player).damage = 200;
		// One inactive wreck serves as the deadBody of all four vehicles.
		GameObject wreck = Make ("Wreck", null, false);
		stats.trafic = new[] {
			Vehicle ("military_jeep_green", "jeepFast", 100, new Vector3 (30, 1, 20), -90, wreck),
			Vehicle ("military_jeep_yellow", "jeepSlow", 100, new Vector3 (10, 1, 30), -90, wreck),
			Vehicle ("T-90", "TankSlow", 400, new Vector3 (60, 1, 40), 90, wreck),
			Vehicle ("A1", "Helli_up", 300, new Vector3 (40, 8, 35), -90, wreck) };
		// Index 3 is the A1 helicopter, the only vehicle that gets an attack script and a sound
		// source.
		GameObject heli = stats.trafic [3];
		heli.AddComponent<AudioSource> ();
		helliAttack attack = heli.AddComponent<helliAttack> ();
		attack.moveSpeed = 2;
		attack.rotationSpeed = 2;
		attack.attackDistance = 10;
		Spawn ("R_spawn", 40);
		Spawn ("DR_spawn", 60);
		Spawn ("Helli_spawn", 60);
		Spawn ("Helli_Dr_spawn", 40);
		// Only L_spawn has a collider. It is a trigger of radius 16, so a vehicle of radius 2
		// enters it when the centres come within 18, and OnTriggerEnter then reaches both objects.
		// Vehicles are not triggers, so they never signal one another.
		Collider exit = Spawn ("L_spawn", -45).AddComponent<Collider> ();
		exit.isTrigger = true;
		exit.radius = 16;
	}

	static GameObject Vehicle (string name, string tag, int hp, Vector3 position, float turn, GameObject wreck) {
		GameObject vehicle = Make (name);
		vehicle.tag = tag;
		vehicle.transform.position = position;
		// A turn of -90 takes forward from +z to -x, toward L_spawn; 90, the tank's turn, takes it
		// to +x.
		vehicle.transform.rotation = Quaternion.AngleAxis (turn, Vector3.up);
		heliScript health = vehicle.AddComponent<heliScript> ();
		health.hp = hp;
		health.deadBody = new[] { wreck };
		vehicle.AddComponent<traffic_move> ();
		// This radius serves both the gun rays and the L_spawn trigger.
		vehicle.AddComponent<Collider> ().radius = 2;
		return vehicle;
	}

	static GameObject Spawn (string tag, float x) {
		GameObject spawn = Make (tag);
		// The name and the tag are the same, so both Find and FindWithTag reach the spawn point.
		spawn.tag = tag;
		spawn.transform.position = new Vector3 (x, 1, 30);
		return spawn;
	}
}
