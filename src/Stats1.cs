/*
 * Runs one timed round in the City, Desert and Valley scenes. Start and chk_status load the target
 * score and time limit for the stored Level, and Update counts the clock down. A round ends in a
 * level-up when the score reaches the target, or in a game-over when health or time runs out.
 * Enemy scripts feed in through decreasePlayerHealth and the scoring message, and stopAll and
 * startAll halt or resume every traffic object. The static isUp flag is shared by the timer, the
 * pause path and LevelComplete.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class Stats1 : MonoBehaviour {
	/// <summary>
	/// Score pop-ups by award: index 0 for 50 points, 1 for 200, 2 for 300.
	/// </summary>
	public GameObject[] score;
	/// <summary>
	/// Panels shown by LoadMenu: index 1 opens on Escape, 2 after a level-up, 3 on game over.
	/// </summary>
	public GameObject[] menues;
	public Text currScore;
	public Text target;
	public GameObject[]trafic;
	public int seconds;
	public int minutes;
	/// <summary>
	/// Remaining round time in seconds, read from the gTime preference and counted down in Update.
	/// </summary>
	public float gameTime;
	public Text timeLimit;
	public FPSInputController fps;
	/// <summary>
	/// Static fields belong to the class, not to one component; Start resets isUp to false in each
	/// round scene.
	/// </summary>
	public static bool isStart = false;
	public static bool isUp;
	bool isCompleted;
	/// <summary>
	/// Set when a round ends by health or time, so the game-over steps run only once.
	/// </summary>
	bool isGameOver;
	public float playerHealth;
	/// <summary>
	/// Set to true by helliAttack when it deals damage, and cleared when the round ends.
	/// </summary>
	public bool is_shoot;
	private int currentLevel;

	void Start () {
		is_shoot = false;
		playerHealth = 1000.0f;
		// Time.timeScale is global, so a freeze left by LoadMenu or levelUp in an earlier scene
		// would otherwise carry over.
		Time.timeScale = 1;
		if (Application.loadedLevelName == "City"||Application.loadedLevelName=="Desert"||Application.loadedLevelName=="Valley") {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().RequestBanner ();
			isStart = true;

			currScore.text = "00";
			fps.enabled = true;
			isUp = false;
			// chk_status runs before the reads below, so target and gTime already hold the values
			// for the stored Level.
			startAll ();
			chk_status ();
			target.text = PlayerPrefs.GetInt ("target").ToString ();
			gameTime = PlayerPrefs.GetFloat ("gTime");

			// Splits the seconds into minutes and whole seconds: 90 gives minutes 1 and seconds 90
			// - 60 = 30.
			minutes = Mathf.FloorToInt (gameTime / 60f);
			seconds = Mathf.FloorToInt (gameTime - minutes * 60);
			// Format items 00 and 01 are argument indexes 0 and 1, each padded to two digits, so
			// the example shows 01:30.
			timeLimit.text = string.Format ("{00:00}:{01:00}", minutes, seconds);
			}
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			// Escape opens the pause panel only in a scene named play, and only while no pause,
			// level-up or game-over panel is active.
			if (Application.loadedLevelName == "play" && !GameObject.Find ("PausePanel") && !GameObject.Find ("LevelUpPanel") && !GameObject.Find ("GameOverPanel")) {
				LoadMenu (1);
				GameObject.Find ("GameController").SendMessage ("stopAll");
				onPause (true);
			}
				}		
		// Minutes and seconds are taken before the decrement, so the label shows the time at the
		// start of the frame; for example, 59.7 shows 00:59. isUp freezes the clock.
		if (gameTime > 0&&Application.loadedLevelName=="City"&&!isUp) {
			minutes = Mathf.FloorToInt (gameTime / 60f);
			seconds = Mathf.FloorToInt (gameTime - minutes * 60);
			gameTime -= Time.deltaTime;
			timeLimit.text = string.Format ("{00:00}:{01:00}", minutes, seconds);	
				}

		if (gameTime > 0&&Application.loadedLevelName=="Desert"&&!isUp) {
			minutes = Mathf.FloorToInt (gameTime / 60f);
			seconds = Mathf.FloorToInt (gameTime - minutes * 60);
			gameTime -= Time.deltaTime;
			timeLimit.text = string.Format ("{00:00}:{01:00}", minutes, seconds);	
				}
		if (gameTime > 0&&Application.loadedLevelName=="Valley"&&!isUp) {
			minutes = Mathf.FloorToInt (gameTime / 60f);
			seconds = Mathf.FloorToInt (gameTime - minutes * 60);
			gameTime -= Time.deltaTime;
			timeLimit.text = string.Format ("{00:00}:{01:00}", minutes, seconds);	
				}

				//Player health
		
		if (playerHealth <= 0) {
			// Zero or lower health ends the round: traffic stops, input is disabled, panel 3
			// appears and an ad plays if one is ready.
			if (isGameOver) {
				return;
					}
			stopAll ();
			fpsControl (false);
			LoadMenu (3);
			is_shoot = false;
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
					}
			isGameOver = true;
				}

		//When time limit is 0
		if (gameTime < 1 && !isGameOver && Application.loadedLevel >= 2) {
			// The outer test fires as soon as gameTime drops below 1, for example at 0.98, when
			// the label already reads 00:00.
			if (isGameOver) {
				return;
					}

			// Dropping under one second ends the round the same way zero health does. This branch
			// is reached in the round scenes, build indexes 2 to 4.
			stopAll ();
			fpsControl(false);
			LoadMenu (3);
			is_shoot = false;
			if (Advertisement.IsReady ()) {
		Advertisement.Show ();
					}
			isGameOver = true;

				}
		if (Application.loadedLevelName == "City" || Application.loadedLevelName == "Desert" || Application.loadedLevelName == "Valley") {
			  // The score is held as text and parsed each frame; reaching the target calls
			  // LevelComplete, and isUp keeps this from repeating.
			  if(!isUp&&Int32.Parse(currScore.text) >= PlayerPrefs.GetInt("target")){
				LevelComplete();	
				 	}    
			}
		}
				
	/// <summary>
	/// Subtracts only while health is positive, so health can end just below zero: 20 minus a
	/// 35-point hit leaves -15, and later hits change nothing.
	/// </summary>
	public void decreasePlayerHealth(float value){
		if (playerHealth > 0) {
			playerHealth = playerHealth - value;
				}
			}
	/// <summary>
	/// Keeps the screen awake and, in a round scene, writes the target and time limit for the
	/// stored Level into PlayerPrefs, then refreshes the score, target and clock labels from them.
	/// </summary>
	void chk_status(){
		if (GameObject.Find ("PausePanel") || GameObject.Find ("LevelUpPanel") || GameObject.Find ("GameOverPanel")) {
			fps.enabled = false;
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (Application.loadedLevelName == "City" || Application.loadedLevelName == "Desert" || Application.loadedLevelName == "Valley") {
			fps.enabled = true;
		
			Debug.Log(PlayerPrefs.GetInt("target"));
			// Levels 0 to 29 each have a fixed target and a time in seconds; for example, Level 5
			// stores 4500 and 180, shown as 03:00. Any other Level leaves both preferences
			// unchanged.
			if (PlayerPrefs.GetInt ("Level") == 0) {
				PlayerPrefs.SetInt ("target", 1000);
				PlayerPrefs.SetFloat ("gTime", 60);
			} else if (PlayerPrefs.GetInt ("Level") == 1) {
				PlayerPrefs.SetInt ("target", 1500);
				PlayerPrefs.SetFloat ("gTime", 90);
			} else if (PlayerPrefs.GetInt ("Level") == 2) {
				PlayerPrefs.SetInt ("target", 2000);
				PlayerPrefs.SetFloat ("gTime", 120);
			} else if (PlayerPrefs.GetInt ("Level") == 3) {
				PlayerPrefs.SetInt ("target", 2500);
				PlayerPrefs.SetFloat ("gTime", 150);
			} else if (PlayerPrefs.GetInt ("Level") == 4) {
				PlayerPrefs.SetInt ("target", 3000);
				PlayerPrefs.SetFloat ("gTime", 180);
					} else if (PlayerPrefs.GetInt ("Level") == 5) {
				PlayerPrefs.SetInt ("target", 4500);
				PlayerPrefs.SetFloat ("gTime", 180);
			} else if (PlayerPrefs.GetInt ("Level") == 6) {
				PlayerPrefs.SetInt ("target", 5000);
				PlayerPrefs.SetFloat ("gTime", 210);
			} else if (PlayerPrefs.GetInt ("Level") == 7) {
				PlayerPrefs.SetInt ("target", 5500);
				PlayerPrefs.SetFloat ("gTime", 240);
			} else if (PlayerPrefs.GetInt ("Level") == 8) {
				PlayerPrefs.SetInt ("target", 6000);
				PlayerPrefs.SetFloat ("gTime", 270);
			} else if (PlayerPrefs.GetInt ("Level") == 9) {
				PlayerPrefs.SetInt ("target", 6500);
				PlayerPrefs.SetFloat ("gTime", 300);
			} else if (PlayerPrefs.GetInt ("Level") == 10) {
				PlayerPrefs.SetInt ("target", 7500);
				PlayerPrefs.SetFloat ("gTime", 330);
					} else if (PlayerPrefs.GetInt ("Level") == 11) {
				PlayerPrefs.SetInt ("target", 8500);
				PlayerPrefs.SetFloat ("gTime", 360);
			} else if (PlayerPrefs.GetInt ("Level") == 12) {
				PlayerPrefs.SetInt ("target", 9000);
				PlayerPrefs.SetFloat ("gTime", 390);
			} else if (PlayerPrefs.GetInt ("Level") == 13) {
				PlayerPrefs.SetInt ("target", 9500);
				PlayerPrefs.SetFloat ("gTime", 420);
			} else if (PlayerPrefs.GetInt ("Level") == 14) {
				PlayerPrefs.SetInt ("target", 10000);
				PlayerPrefs.SetFloat ("gTime", 450);
			} else if (PlayerPrefs.GetInt ("Level") == 15) {
				PlayerPrefs.SetInt ("target", 11000);
				PlayerPrefs.SetFloat ("gTime", 480);
			} else if (PlayerPrefs.GetInt ("Level") == 16) {
				PlayerPrefs.SetInt ("target", 12000);
				PlayerPrefs.SetFloat ("gTime", 510);
			} else if (PlayerPrefs.GetInt ("Level") == 17) {
				PlayerPrefs.SetInt ("target", 13000);
				PlayerPrefs.SetFloat ("gTime", 540);
			} else if (PlayerPrefs.GetInt ("Level") == 18) {
				PlayerPrefs.SetInt ("target", 14000);
				PlayerPrefs.SetFloat ("gTime", 540);
			} else if (PlayerPrefs.GetInt ("Level") == 19) {
				PlayerPrefs.SetInt ("target", 15000);
				PlayerPrefs.SetFloat ("gTime", 570);
			} else if (PlayerPrefs.GetInt ("Level") == 20) {
				PlayerPrefs.SetInt ("target", 16500);
				PlayerPrefs.SetFloat ("gTime", 600);
			} else if (PlayerPrefs.GetInt ("Level") == 21) {
				PlayerPrefs.SetInt ("target", 18000);
				PlayerPrefs.SetFloat ("gTime", 630);
			} else if (PlayerPrefs.GetInt ("Level") == 22) {
				PlayerPrefs.SetInt ("target", 19500);
				PlayerPrefs.SetFloat ("gTime", 660);
			} else if (PlayerPrefs.GetInt ("Level") == 23) {
				PlayerPrefs.SetInt ("target", 21000);
				PlayerPrefs.SetFloat ("gTime", 690);
				} else if (PlayerPrefs.GetInt ("Level") == 24) {
				PlayerPrefs.SetInt ("target", 22500);
				PlayerPrefs.SetFloat ("gTime", 720);
					} else if (PlayerPrefs.GetInt ("Level") == 25) {
				PlayerPrefs.SetInt ("target", 25000);
				PlayerPrefs.SetFloat ("gTime", 780);
			} else if (PlayerPrefs.GetInt ("Level") == 26) {
				PlayerPrefs.SetInt ("target", 27500);
				PlayerPrefs.SetFloat ("gTime", 840);
			} else if (PlayerPrefs.GetInt ("Level") == 27) {
				PlayerPrefs.SetInt ("target", 30000);
				PlayerPrefs.SetFloat ("gTime", 900);
			} else if (PlayerPrefs.GetInt ("Level") == 28) {
				PlayerPrefs.SetInt ("target", 35000);
				PlayerPrefs.SetFloat ("gTime", 900);
			} else if (PlayerPrefs.GetInt ("Level") == 29) {
				PlayerPrefs.SetInt ("target", 40000);
				PlayerPrefs.SetFloat ("gTime", 1000);
			}
			target.text=PlayerPrefs.GetInt ("target").ToString();
			currScore.text = "00";
			gameTime =PlayerPrefs.GetFloat ("gTime");
			minutes = Mathf.FloorToInt (gameTime / 60f);
			seconds = Mathf.FloorToInt (gameTime - minutes * 60);
			timeLimit.text = string.Format ("{00:00}:{01:00}", minutes, seconds);
				}
		
			}			
	/// <summary>
	/// Does nothing while any panel is active or while isUp is set, so a pause or an earlier
	/// level-up blocks it. Otherwise it stops traffic and input, starts levelUp and records the
	/// next level as completed.
	/// </summary>
	public void LevelComplete() {
		
		if (GameObject.Find ("PausePanel") || GameObject.Find ("LevelUpPanel") || GameObject.Find ("GameOverPanel"))
			return;
		if (isUp) {
			return;	
		}		
		stopAll ();
		fpsControl (false);
		StartCoroutine ("levelUp");
		isUp = true;				
		if (Application.loadedLevelName == "City"|| Application.loadedLevelName == "Desert"|| Application.loadedLevelName == "Valley") {
			Debug.Log ("Level on level complete " + PlayerPrefs.GetInt ("Level"));
			currentLevel = PlayerPrefs.GetInt ("Level");
			Debug.Log ("currentLevel before ++" + currentLevel);
			// Below 30, the key is built from ModeNumber and the next level: ModeNumber 1 and
			// Level 4 give Level_Complete_1_5. The Level preference itself is not changed here.
			if (currentLevel < 30) {
				currentLevel++;
				Debug.Log ("currentLevel AFTER ++" + currentLevel);
				PlayerPrefs.SetInt ("Level_Complete_" + PlayerPrefs.GetInt ("ModeNumber") + "_" + currentLevel, 1);
				Debug.Log ("level completeeeeeeee" + PlayerPrefs.GetInt ("Level_Complete_"));
				PlayerPrefs.SetInt ("Level_Complete_", PlayerPrefs.GetInt ("Level") + 1);
				Debug.Log ("level completeeeeeeee" + PlayerPrefs.GetInt ("Level"));
					}
			}
	}
	
	//Level Up
	IEnumerator levelUp() {
		// The two-second wait uses scaled time, and it still elapses because nothing has set the
		// time scale to 0 yet on this path.
		GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		yield return new WaitForSeconds (2f);
		LoadMenu(2);
		Time.timeScale = 0;
		
		}
	/// <summary>
	/// Pausing reuses isUp, so while paused the clock stops and LevelComplete returns early.
	/// </summary>
	void onPause(bool p) {
		isUp = p;
		


		}

	//Show funcs
	void LoadMenu(int l){
		// Mutes the AudioSource on the object named A1 in the round scenes, then activates panel l
		// with its children and freezes scaled time.
		if (Application.loadedLevelName == "City") {
			GameObject.Find ("A1").GetComponent<AudioSource>().enabled=false;
				}
		if (Application.loadedLevelName == "Desert") {
			GameObject.Find ("A1").GetComponent<AudioSource>().enabled=false;
		}
		if (Application.loadedLevelName == "Valley") {
			GameObject.Find ("A1").GetComponent<AudioSource>().enabled=false;
		}
		menues [l].SetActiveRecursively (true);
		Time.timeScale = 0;
			}
		
	//Hide funcs
	void UnLoadMenu(int U){
		if (Application.loadedLevelName == "City") {
			GameObject.Find ("A1").GetComponent<AudioSource>().enabled=true;
				} 
		else if (Application.loadedLevelName == "Desert") {
			GameObject.Find ("A1").GetComponent<AudioSource>().enabled=true;
				}
		else if (Application.loadedLevelName == "Valley") {
			GameObject.Find ("A1").GetComponent<AudioSource>().enabled=true;
				}
		Time.timeScale = 1;
		menues [U].SetActiveRecursively (false);
	}

	void stopAll(){
		// Each traffic object gets the stopped message, which sets isReset and halts it in
		// traffic_move.
		for (int a = 0; a < trafic.Length; a++) {
			trafic[a].SendMessage("stopped");
			}
		}
	void startAll(){
		for (int a = 0; a < trafic.Length; a++) {
			trafic[a].SendMessage("started");
				}
		}
	void reset_values(){
		isUp = false;
		}

	void fpsControl(bool fp){
		fps.enabled = fp;
		}



	void scoring(int s){
		// Values other than 50, 200 and 300 do nothing. Each award shows its pop-up and adds a
		// disable component that hides it after 1.5 seconds. The points are added to the score
		// text, so 1450 plus 200 gives 1650.
		if (s == 50) {
			score [0].SetActive (true);
			score [0].AddComponent<disable> ();
			currScore.text = (Int32.Parse (currScore.text) + 50).ToString();
		} else if (s ==200) {
			score [1].SetActive (true);
			score [1].AddComponent<disable> ();
			currScore.text = (Int32.Parse (currScore.text) + 200).ToString();
			
		} else if (s ==300) {
			score [2].SetActive (true);
			score [2].AddComponent<disable> ();
			currScore.text = (Int32.Parse (currScore.text) + 300).ToString();
			
				}

		}
}
