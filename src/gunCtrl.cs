/*
 * Turns the object with the mouse. Each frame Aim stores the mouse axes, which are added to the
 * stored yaw and pitch, clamped, and applied on top of the rotation the object had at Start.
 * Per-frame changes in world rotation and local position are kept in rotationDif and positionDif.
 */
using UnityEngine;

public class gunCtrl : MonoBehaviour
{
	public float rotationX = 0F;
	public float rotationXtemp = 0F;
	public float rotationY = 0F;
	public float rotationYtemp = 0F;
	public Vector2 mouseDirection = new Vector2(0, 0);
	public int minimumX;
	public int maximumX;
	
	public int minimumY;
	public int maximumY;
	
	public float sensitivityX;
	public float sensitivityXMult;
	
	public float sensitivityY;
	public float sensitivityYMult;
	
	public Quaternion originalRotation;

	public Vector3 rotationDif;
	public Vector3 positionDif;
    public Vector3 lastRotation;
	public Vector3 lastPosition;
		
	void Start()
	{
		
		originalRotation = transform.localRotation;
		 
	}
	
	void Update ()
	{
	Aim (new Vector2 (Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y")));
	
		// Each step adds axis * sensitivity * multiplier * deltaTime; for example, 10 + 2 * 5 * 1
		// * 0.02 = 10.2 degrees. Pitch uses the negated Y axis.
		rotationX = (rotationXtemp + mouseDirection.x * sensitivityX * sensitivityXMult * Time.deltaTime);
		rotationY = (rotationYtemp + -mouseDirection.y * sensitivityY * sensitivityYMult * Time.deltaTime) ;
		
		// A full turn of yaw either way snaps both the yaw and its stored copy back to 0 before
		// clamping.
		if(rotationX >= 360){
							rotationX = 0;rotationXtemp = 0;
				  		}
		if(rotationX <= -360){
							rotationX = 0;rotationXtemp = 0;
							}
		rotationX = ClampAngle (rotationX, minimumX, maximumX);
		rotationY = ClampAngle (rotationY, minimumY, maximumY);
		rotationYtemp = ClampAngle (rotationYtemp, minimumY, maximumY);

		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
		
		transform.localRotation = originalRotation * xQuaternion * yQuaternion;
		
		rotationXtemp = rotationX;
		rotationYtemp = rotationY;
		
		rotationDif = transform.rotation.eulerAngles - lastRotation;
		positionDif = transform.localPosition - lastPosition;
		lastRotation = transform.rotation.eulerAngles;
		lastPosition = transform.localPosition;
		

	}
	
	public void Aim (Vector2 direction)
	{
		
		mouseDirection = direction;
		
			}
	
	public void Holdbreath (float val)
	{
		
	}
	
	public void Stun (float val)
	{
		
	}

	/// <summary>
	/// Brings the angle back by one turn if it is past ±360, then clamps it; 370 with limits -60
	/// and 60 gives 10.
	/// </summary>
	static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

}
