/*
 * Hides its GameObject after time seconds of scaled time, then removes only this component.
 */
using UnityEngine;
using System.Collections;

public class disable : MonoBehaviour {
	public float time = 1.5f;
	// Use this for initialization
	void Start () {
		StartCoroutine ("defuse");
	}
	
	IEnumerator defuse() {
		yield return new WaitForSeconds (time);
		this.gameObject.SetActive(false);
		Destroy(this);
	}
	void Update () {
	}
}
