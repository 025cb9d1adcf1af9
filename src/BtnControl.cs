/*
 * Drives the menu and in-game UI buttons. UI events call BtnClick with a button name, and it acts
 * only when the name matches and the panel that owns the button is active, found through
 * GameObject.Find. The City, Desert and Valley buttons store the chosen mode in the ModeNumber
 * preference, and proceed reads it back to pick the level group. In-game actions go to a
 * GameController object through SendMessage, and Click plays the button sound only while the Sound
 * preference is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;

public class BtnControl : MonoBehaviour {

	public  AudioClip ClickBtn;
	public GameObject modeSelection;
	/// <summary>
	/// Level groups indexed by mode; proceed reads indices 0 to 2, so this array needs at least
	/// three entries.
	/// </summary>
	public GameObject[] ModeLevel;
	public GameObject menuStrip;
	
	/// <summary>
	/// Mode buttons whose first child serves as the selection marker; each button needs at least
	/// one child or GetChild(0) throws.
	/// </summary>
	public Button _IsOnCity;
	public Button _IsOnDesert;
	public Button _IsOnvallley;


	void Start () {
		// Resets the time scale to 1 so the menu, and the scaled one-second wait in play, run at
		// normal speed even if the previous scene left it changed.
		Time.timeScale=1;
		Advertisement.Initialize ("UNITY_ADS_GAME_ID_MENU", false);
		// Needs an active object named AdMob carrying this component; otherwise Find returns null
		// and the call throws.
		GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

	}
	



	void Update () {
	

	}
	void Click(){
		// GetInt returns 0 for a key never written, so the click stays silent until the Sound
		// preference has been set to 1.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GetComponent<AudioSource> ().PlayOneShot (ClickBtn);
		}
	}

	/// <summary>
	/// Started by the Play button; after one second of scaled time it swaps the main strip for the
	/// mode selection panel.
	/// </summary>
	public IEnumerator play(){

		yield return new WaitForSeconds (1);
		modeSelection.SetActive (true);
		menuStrip.SetActive (false);

	}

	/// <summary>
	/// Every block below is checked in turn, so one name can be handled in several places. Menu,
	/// for instance, appears under LevelSelection, PausePanel, LevelUpPanel and GameOverPanel, and
	/// only the blocks whose panel object is active at that moment respond.
	/// </summary>
	public void BtnClick(string name){



		// Runs whatever panel is showing and reloads the main scene.
		if (name == "BackfromLevel") {
			
			Debug.Log ("Back Btn CLickeddddddddd");

			Application.LoadLevel ("main");
		}

		//---------------------main Menu---------------------------------

		if (GameObject.Find ("MainMenu")) {
			if (name == "Play") {
				Click ();
				StartCoroutine (play ());

			}
			if (name == "Rate") {

				Click ();
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
			}
			if (name == "More") {
				Click ();
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
			}
			if (name == "Privacy") {
				Click ();
			}

			// Each mode button stores its own index (City 0, Desert 1, Valley 2) and turns on only
			// its own marker, so exactly one marker shows after a click.
			if (name == "City") {

				PlayerPrefs.SetInt ("ModeNumber", 0);
				Click ();
				_IsOnCity.transform.GetChild (0).gameObject.SetActive (true);
				_IsOnDesert.transform.GetChild (0).gameObject.SetActive (false);
				_IsOnvallley.transform.GetChild (0).gameObject.SetActive (false);
			}

		
			if (name == "Desert") {
				PlayerPrefs.SetInt ("ModeNumber", 1);
				Click ();
				_IsOnCity.transform.GetChild (0).gameObject.SetActive (false);
				_IsOnDesert.transform.GetChild (0).gameObject.SetActive (true);
				_IsOnvallley.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (name == "Valley") {
				PlayerPrefs.SetInt ("ModeNumber", 2);
				Click ();
				_IsOnCity.transform.GetChild (0).gameObject.SetActive (false);
				_IsOnDesert.transform.GetChild (0).gameObject.SetActive (false);
				_IsOnvallley.transform.GetChild (0).gameObject.SetActive (true);

			}


				
		}
		if (GameObject.Find ("LevelSelection")) {
			if (name == "Menu") {
				
				Click ();
				Application.LoadLevel ("main");
			}
		}
		//---------mAIN Menu End-----

		//--------------------------Ingame-------------
		if (GameObject.Find ("Hud")) {

			if (name == "Pause") {
				Click ();
				// Returns before showing an ad or messaging the controller while any overlay panel
				// is already open, so pressing Pause again does not stack menus.
				if (GameObject.Find ("PausePanel") || GameObject.Find ("LevelUpPanel") || GameObject.Find ("GameOverPanel")) {
					return;
				} else {
					GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					// Messages reach the GameController in this order. Each panel exit below
					// passes its own value to UnLoadMenu: 1 from pause, 2 from level up and 3 from
					// game over.
					GameObject.Find ("GameController").SendMessage ("LoadMenu", 1);
					GameObject.Find ("GameController").SendMessage ("fpsControl", false);
					GameObject.Find ("GameController").SendMessage ("stopAll");
				}

			}


		}

		if (GameObject.Find ("PausePanel")) {
			if (name == "Resume") {
				Click ();
				GameObject.Find ("GameController").SendMessage ("UnLoadMenu", 1);
				GameObject.Find ("GameController").SendMessage ("startAll");
				GameObject.Find ("GameController").SendMessage ("fpsControl", true);
			}
			if (name == "Menu") {
				Click ();
				Application.LoadLevel ("main");
				GameObject.Find ("GameController").SendMessage ("reset_values");
			}

			if (name == "Replay") {
				Click ();
				GameObject.Find ("GameController").SendMessage ("UnLoadMenu", 1);
				GameObject.Find ("GameController").SendMessage ("fpsControl", true);
				// Reloads the current scene by index after the controller has been told to close
				// the pause panel and re-enable control.
				Application.LoadLevel (Application.loadedLevel);
			}
		}
		if (GameObject.Find ("LevelUpPanel")) {
			if (name == "Next") {
				Click ();
				GameObject.Find ("GameController").SendMessage ("UnLoadMenu", 2);
				GameObject.Find ("GameController").SendMessage ("reset_values");
				GameObject.Find ("GameController").SendMessage ("fpsControl", true);
				// Next clears the controller's values and goes to level selection instead of
				// reloading this scene.
				Application.LoadLevel ("LevelSelection");
			}
			if (name == "Menu") {
				
				Click ();
				Application.LoadLevel ("main");
				GameObject.Find ("GameController").SendMessage ("reset_values");
			}

			if (name == "Replay") {
				Click ();
				GameObject.Find ("GameController").SendMessage ("UnLoadMenu", 2);
				GameObject.Find ("GameController").SendMessage ("fpsControl", true);
				Application.LoadLevel (Application.loadedLevel);
			}
		}
		if (GameObject.Find ("GameOverPanel")) {

			if (name == "Menu") {
				Click ();
				Application.LoadLevel ("main");
				GameObject.Find ("GameController").SendMessage ("reset_values");
			}

			if (name == "Replay") {
				Click ();
				GameObject.Find ("GameController").SendMessage ("UnLoadMenu", 3);
				GameObject.Find ("GameController").SendMessage ("fpsControl", true);
				Application.LoadLevel (Application.loadedLevel);
			}
		}

		if (GameObject.Find ("ExitPanel")) {
			if (name == "Yes") {
				
				Click ();
				Application.Quit ();
			}
			if (name == "No") {
				Click ();
				// Unlike the other exits, No messages an object named Uicontroller and passes 4.
				GameObject.Find ("Uicontroller").SendMessage ("UnLoadMenu", 4);
			}
		} 
	}
	/// <summary>
	/// Called after a mode is chosen. It shows a Unity ad only when one is ready, requests the
	/// LevelSelection scene, then switches on only the ModeLevel entry matching ModeNumber. For
	/// example, mode 1 writes 2 to the Desert preference and leaves only ModeLevel[1] active. A
	/// mode outside 0 to 2 leaves ModeLevel unchanged.
	/// </summary>
	public void proceed()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}

		Debug.Log ("Mode Number Player pref: " + PlayerPrefs.GetInt ("ModeNumber"));
		modeSelection.SetActive (false);
		Application.LoadLevel ("LevelSelection");

		if (PlayerPrefs.GetInt ("ModeNumber") == 0) {
			ModeLevel [0].SetActive (true);
			ModeLevel [1].SetActive (false);
			ModeLevel [2].SetActive (false);
		} else if (PlayerPrefs.GetInt ("ModeNumber") == 1) {
			PlayerPrefs.SetInt("Desert",2);
			ModeLevel [1].SetActive (true);
			ModeLevel [0].SetActive (false);
			ModeLevel [2].SetActive (false);
		} else if (PlayerPrefs.GetInt ("ModeNumber") == 2) {
			PlayerPrefs.SetInt("Valley",3);
			ModeLevel [2].SetActive (true);
			ModeLevel [0].SetActive (false);
			ModeLevel [1].SetActive (false);
		}

	}
	/// <summary>
	/// Reverses play without its delay: it hides the mode panel and shows the main strip again.
	/// </summary>
	public void backFromMode()
	{
		
		modeSelection.SetActive (false);
		menuStrip.SetActive (true);

	}
}
