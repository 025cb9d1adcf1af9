/*
 * Flies a helicopter forward each frame and turns it toward the player when close. It damages the
 * player's health in Stats1, either every frame inside attackDistance or on a repeating timer.
 * Messages such as stopped, started and destroy set flags or move it along x to the spawn markers.
 */
using UnityEngine;
using System.Collections;

public class helliAttack : MonoBehaviour {
	
	public Transform target;
	public int moveSpeed;
	public GameObject pointToStop;
	public int rotationSpeed;
	public int maxdistance;
	public float attackTime;
	public float coolDown;
	private GameObject r_spawner;								
	private GameObject dr_spawner;
	public Transform thisTransform;
	public float PlayerDistance;
	public float attackDistance;
	private GameObject helliR_spawner;
	private GameObject HelliDr_spawner;
	private GameObject PlayerHealth;
	private bool isReset;
	private bool isStay;
	private Stats1 GameStats;
	private Transform myTransform;
	
	
	void Awake(){
		myTransform = transform;
			}
	// Use this for initialization
	void Start () {
		// The controller, the player tagged myplayer and four spawn markers are looked up once and
		// must exist at start.
		GameStats=GameObject.Find("GameController").GetComponent<Stats1>();
		thisTransform = transform;
			r_spawner = GameObject.FindWithTag ("R_spawn").gameObject;
			dr_spawner = GameObject.FindWithTag("DR_spawn").gameObject;	
					helliR_spawner=GameObject.FindWithTag("Helli_spawn").gameObject;
		HelliDr_spawner=GameObject.FindWithTag("Helli_Dr_spawn").gameObject;
		target=GameObject.FindGameObjectWithTag("myplayer").transform;
		attackTime = 0;
		coolDown=4;
		
	}
	void stopped(){
		
			isReset = true;
		}		
	
	void stayforAttack(){
		isStay = true;}
	void started() {
		isReset = false;
	}
  
	
	
	
	void Update () {
		PlayerDistance = Vector3.Distance (target.position, transform.position);
		//to the player
		Debug.DrawLine(target.position, myTransform.position, Color.red);
		// Within 5 units, rotationSpeed * deltaTime is the Slerp fraction: speed 2 at 0.02 s
		// closes 4% of the turn per frame.
		if(Vector3.Distance(target.position, transform.position) < 5 )
		{
			
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
			                                        Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
			
		}	
		
		// The helicopter advances moveSpeed units per second along its forward axis, whatever
		// isReset holds.
		myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		
		
		if (PlayerDistance <= attackDistance){
			
			
			transform.LookAt(target, transform.up);
			Attack (); 
		}
		// Start sets attackTime to 0, so the first frame clamps it to 1, attacks and sets it to
		// coolDown 4. It then counts down, clamps at 1 and attacks again, about every 3 seconds.
		if (attackTime > 1)
			attackTime -= Time.deltaTime;
		if (attackTime < 1)
			attackTime = 1;
		if (attackTime == 1) {
			Attack ();
			attackTime = coolDown;
		}
		
	}
	IEnumerator destroy(){
		
		
		isReset = true;
		if (gameObject.tag == "Helli_up") {
			float px = helliR_spawner.transform.position.x;
			gameObject.transform.position = new Vector3 (px, gameObject.transform.position.y, gameObject.transform.position.z);
				}
		yield return new WaitForSeconds (1f);
		isReset = false;
		
		}
	void OnTriggerEnter(Collider exit){
		if (exit.gameObject.tag == "L_spawn") {
		if (gameObject.tag == "Helli_up"){ replace_r();}}}
	void replace_r(){
		
		if (gameObject.tag == "Helli_up") {
			float px = HelliDr_spawner.transform.position.x;
			gameObject.transform.position = new Vector3 (px, gameObject.transform.position.y, gameObject.transform.position.z);
			
			if (gameObject.tag == "Helli_up") {isStay = true; }}}
	
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(60f);
	}
	
	/// <summary>
	/// Only within 55 units does it mark the player as shot and remove 35 health.
	/// </summary>
	private void Attack(){
		float p=Vector3.Distance(target.position,transform.position);
		Debug.Log("I'm " + p);
		if(p<55){
			
			GameStats.is_shoot=true;
			GameStats.decreasePlayerHealth(35);
			
		}
	}
	
	
}
