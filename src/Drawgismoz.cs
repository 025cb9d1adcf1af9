using UnityEngine;

public class Drawgismoz : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Draws a red sphere of radius 0.25 at this object's position in the Scene view only, to mark
	/// it while editing.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere (transform.position, 0.25f);
	}
}
