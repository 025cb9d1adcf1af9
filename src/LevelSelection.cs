/*
 * Sets up the level selection screen from saved preferences and then loads the chosen level. Start
 * reads ModeNumber to choose the objective text and the visible level group, fills in defaults,
 * and unlocks each button whose Level_Complete_<mode>_<index> preference is 1. SelectLevels stores
 * the picked level, hides the groups and starts SelectLevel, which advances the loading slider and
 * then loads the City, Desert or Valley scene for the current mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour {

	Button BtnName;
	int LevelNumber;
	public AudioClip Clicklevel;
	public Button[] BtnTotal;
	public Text[] BtnText;
	public GameObject loading;
	public Slider LoadingSlider;
	public GameObject[] Modes;
	public GameObject Backbtn;
	public Text ObjectiveText;
	void Awake()
	{
	}
	void Start () {
		if (PlayerPrefs.GetInt ("ModeNumber") == 0) {
			ObjectiveText.text = "Destroy Tank And Helicopter to Complete Objective to get more Points in City Mode";
		} else if (PlayerPrefs.GetInt ("ModeNumber") == 1) {
			ObjectiveText.text = "Destroy Tank And Helicopter to Complete Objective to get more Points in Desert Mode";
		} else if (PlayerPrefs.GetInt ("ModeNumber") == 2) {
			ObjectiveText.text = "Destroy Tank And Helicopter to Complete Objective to get more Points in Snow Mode";
		}
		// GetInt yields 0 for a missing key, so 0 is treated as unset: Level_Comp defaults to 2
		// and Level Number to 1.
		if (PlayerPrefs.GetInt ("Level_Comp") == 0) {
			PlayerPrefs.SetInt ("Level_Comp", 2);
		}
		if (PlayerPrefs.GetInt ("Level Number") == 0) {
			PlayerPrefs.SetInt ("Level Number", 1);
		}
		if (PlayerPrefs.GetInt ("ModeNumber") == 0) {
			Modes[0].SetActive(true);
			Modes[1].SetActive(false);
			Modes[2].SetActive(false);
		} else if(PlayerPrefs.GetInt ("ModeNumber") == 1) {
			Modes [0].SetActive (false);
			Modes [1].SetActive (true);
			Modes [2].SetActive (false);
		}else if(PlayerPrefs.GetInt ("ModeNumber") == 2) {
			Modes[0].SetActive(false);
			Modes[1].SetActive(false);
			Modes[2].SetActive(true);
		}
		Advertisement.Initialize ("UNITY_ADS_GAME_ID_LEVELS");
		GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		loading.SetActive(false);
		// Level 0 of the current mode is always marked complete, so its button is always
		// interactable; with mode 1 the key is Level_Complete_1_0.
		PlayerPrefs.SetInt ("Level_Complete_" + PlayerPrefs.GetInt ("ModeNumber") + "_0", 1);
		// A button is enabled only when its key for the current mode is 1, so progress in one mode
		// never unlocks buttons in another.
		for (int i = 0; i < BtnTotal.Length; i++) {
			if (PlayerPrefs.GetInt ("Level_Complete_" + PlayerPrefs.GetInt ("ModeNumber") + "_" + i) == 1) {
				Debug.Log ("Levelssssssssss" + PlayerPrefs.GetInt ("Level_Complete_"));
				BtnTotal [i].interactable = true; 
			} else {
				BtnTotal [i].interactable = false; 
			}
		}

	}
	void Update () {
	

	}
	void Click(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GetComponent<AudioSource> ().PlayOneShot (Clicklevel);
		}
	}

	public void SelectLevels(int level){
		Click ();
		Modes [0].SetActive (false);
		Modes [1].SetActive (false);
		Modes [2].SetActive (false);
		GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		Backbtn.SetActive (false);
		// The chosen index is saved in the Level preference before the loading coroutine starts.
		PlayerPrefs.SetInt ("Level", level);
		Debug.Log ("Levelllllllll" + level);
		StartCoroutine(SelectLevel());
	}
	/// <summary>
	/// While the slider is below its maximum, each run waits 0.01 s, adds one frame's deltaTime and
	/// starts another run. Integer Random.Range(1, 4) returns 1 to 3, so a value landing within
	/// 0.05 above that integer, such as 2.00 to 2.05 when 2 is drawn, adds a 0.2 s pause. Every run
	/// then waits 5.5 s and loads the scene for ModeNumber.
	/// </summary>
	public IEnumerator SelectLevel(){
		loading.SetActive (true);
		if (LoadingSlider.value < LoadingSlider.maxValue) {
			int rand = Random.Range (1, 4);
			yield return new WaitForSeconds (0.01f);
			LoadingSlider.value += Time.deltaTime;
			if (LoadingSlider.value >= rand && LoadingSlider.value <= rand + 0.05f) {
				yield return new WaitForSeconds (0.2f);
			}
			StartCoroutine(SelectLevel());
		}
		yield return new WaitForSeconds (5);

		yield return new WaitForSeconds (0.5f);
		// A mode outside 0 to 2 loads no scene and leaves the loading panel showing.
		if (PlayerPrefs.GetInt ("ModeNumber") == 0) {
			Application.LoadLevel ("City");
		} else if (PlayerPrefs.GetInt ("ModeNumber") == 1) {
			Application.LoadLevel ("Desert");
		} else if (PlayerPrefs.GetInt ("ModeNumber") == 2) {
			Application.LoadLevel ("Valley");
		}
	}
}
