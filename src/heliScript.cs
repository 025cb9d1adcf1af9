/*
 * Gives a vehicle hit points. At zero it refills them, spawns a random wreck in its place, awards
 * points by object name and sends destroy so the vehicle is moved for reuse.
 */
using UnityEngine;

public class heliScript : MonoBehaviour {
	public int hp;
	public GameObject[] deadBody;
	public AudioSource myAudioSource;
	int fullHp;
	/// <summary>
	/// Outside the scene named main, an object named A1 plays its AudioSource when the Sound
	/// preference is 1; SoundControl repeats the same check.
	/// </summary>
	void Awake () {
		if (Application.loadedLevelName == "main") {	
				} else if (PlayerPrefs.GetInt ("Sound") == 1 && this.gameObject.name == "A1") {
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}
		}
	public void SoundControl() {
		if (Application.loadedLevelName == "main") {
				} else if (PlayerPrefs.GetInt ("Sound") == 1 && this.gameObject.name == "A1") {
						this.gameObject.GetComponent<AudioSource> ().Play ();
				}
		}

	// Use this for initialization
	void Start () {	
		fullHp = hp;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void ApplyDamage(int damage){
		Debug.Log("HelliDead");
		hp -= damage;
		if(hp <= 0){
			Debug.Log("HelliDead");
			// The vehicle is reused, so it starts again at full hp.
			hp = fullHp;
			Instantiate(deadBody[Random.Range(0,deadBody.Length)],gameObject.transform.position,gameObject.transform.localRotation);
			
			
			
			
			
			// Points match the cases in Stats1.scoring: jeeps get 50, T-90 gets 200 and A1 gets
			// 300. Any other name gets a wreck but no points.
			if(gameObject.name == "military_jeep_green"){
				gameObject.SendMessage("destroy");
				GameObject.Find("GameController").SendMessage("scoring", 50);
			
				}
				else if(gameObject.name == "military_jeep_yellow"){
					GameObject.Find("GameController").SendMessage("scoring", 50);
				gameObject.SendMessage("destroy");
				}
			else if(gameObject.name == "T-90"){
				
				GameObject.Find("GameController").SendMessage("scoring", 200);
				gameObject.SendMessage("destroy");
				}
			else if(gameObject.name == "A1"){
				
				GameObject.Find("GameController").SendMessage("scoring", 300);
				
				gameObject.SendMessage("destroy");
				
				}
			}
		
		
		
		}
	
}
