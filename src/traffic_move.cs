/*
 * Moves traffic in a straight line chosen by tag and recycles it between spawn markers. Movement
 * stops while isReset is set, either by the stopped message or for one second during destroy. An
 * L_spawn trigger sends a vehicle back to its entry x.
 */
using UnityEngine;
using System.Collections;

public class traffic_move : MonoBehaviour {

	private GameObject r_spawner;								
	private GameObject dr_spawner;
	private GameObject helliR_spawner;
	private GameObject HelliDr_spawner;
	public GameObject waypoint;
	private bool isReset;
	private bool isStay;
	void Start () {
		r_spawner = GameObject.FindWithTag("R_spawn").gameObject;
		dr_spawner = GameObject.FindWithTag("DR_spawn").gameObject;
		
		helliR_spawner=GameObject.FindWithTag("Helli_spawn").gameObject;
		HelliDr_spawner=GameObject.FindWithTag("Helli_Dr_spawn").gameObject;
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
			// Steps are per frame, not scaled by Time.deltaTime: 0.17 units per frame is about 10
			// units a second at 60 fps. Tanks move along negative z, and any other tag leaves the
			// object still.
			if (gameObject.tag == "jeepFast" && !isReset) {			
			transform.Translate(0,0, 0.17f);
			
		}else if (gameObject.tag == "TankFast" && !isReset) {			
			transform.Translate(0,0, -0.17f);
	
		}else if(gameObject.tag == "jeepSlow"&& !isReset) {			
			transform.Translate(0,0, 0.12f);			 
		}else if (gameObject.tag == "TankSlow" && !isReset) {			
			transform.Translate(0,0, -0.12f);
			
		}else if (gameObject.tag == "Helli_up"&& !isReset) {			
			transform.Translate(0,0, 0.17f);
			
		} else {
			transform.Translate(0,0, 0);
			}
	
		}

	void replace_r(){
		
		// Only x changes; y and z are kept, so each vehicle stays in its lane.
		if (gameObject.tag == "jeepFast" || gameObject.tag == "jeepSlow" || gameObject.tag == "TankSlow"||gameObject.tag == "TankFast") {
			float px = r_spawner.transform.position.x;
			gameObject.transform.position = new Vector3 (px, gameObject.transform.position.y, gameObject.transform.position.z);
				} else if (gameObject.tag == "Helli_up") {
			float px = HelliDr_spawner.transform.position.x;
			gameObject.transform.position = new Vector3 (px, gameObject.transform.position.y, gameObject.transform.position.z);
			// Helicopters are flagged to stay, and Wait clears the flag after 3.8 seconds.
			if (gameObject.tag == "Helli_up") {isStay = true; StartCoroutine(Wait());}}}
	
	IEnumerator destroy(){
		
		
		isReset = true;
			// Ground vehicles go to the DR_spawn x and helicopters to the Helli_spawn x, then hold
			// still for one second before moving again.
			if (gameObject.tag == "jeepFast" || gameObject.tag == "jeepSlow" || gameObject.tag == "TankSlow"||gameObject.tag == "TankFast") {
			float px = dr_spawner.transform.position.x;
			gameObject.transform.position = new Vector3 (px, gameObject.transform.position.y, gameObject.transform.position.z);
		} else if (gameObject.tag == "Helli_up") {
			float px = helliR_spawner.transform.position.x;
			gameObject.transform.position = new Vector3 (px, gameObject.transform.position.y, gameObject.transform.position.z);
				}
		yield return new WaitForSeconds (1f);
		isReset = false;
		
	}
	void OnTriggerEnter(Collider exit){
		if (exit.gameObject.tag == "L_spawn") {
			if (gameObject.tag == "jeepFast" || gameObject.tag == "jeepSlow" || gameObject.tag == "Helli_up"|| gameObject.tag == "TankSlow"||gameObject.tag=="TankFast"){
			replace_r();
			}
		}
		}
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(3.8f);
		isStay = false;	
	}



}
