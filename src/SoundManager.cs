/*
 * Keeps the background music and the sound toggle in step with the Sound preference, which the
 * Click methods of the button scripts also read.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

	public Toggle Sound;
	public AudioSource a_source;

	void Awake(){

		// On first launch the flag is 0, so sound is switched on and the flag is set; later
		// launches keep the player's saved choice.
		if (PlayerPrefs.GetInt ("sound Start First") == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
			PlayerPrefs.SetInt ("sound Start First", 1);
		}
		SoundMusic ();
	
	}
	// Use this for initialization
	void Start () {
		

	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The toggle is updated only in the main scene; in other scenes only the source is played or
	/// paused.
	/// </summary>
	public void SoundMusic()
	{
		if (PlayerPrefs.GetInt("Sound") == 1) {
			if (Application.loadedLevelName == "main") {
				Sound.isOn = true;
			}
			a_source.Play ();
		} else if (PlayerPrefs.GetInt("Sound") == 0) {
			if (Application.loadedLevelName == "main") {
				Sound.isOn = false;
			}
			a_source.Pause ();
		}
	}
	public void SliderMusic(){
		if (Sound.isOn) {
			Debug.Log ("Running");
			PlayerPrefs.SetInt ("Sound",1 );
			a_source.Play ();
		} else if (!Sound.isOn) {
			PlayerPrefs.SetInt ("Sound", 0);
			a_source.Stop ();
		}

	}
}
