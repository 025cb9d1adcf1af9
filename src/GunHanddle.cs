using UnityEngine;

/// <summary>
/// The gun on a weapon object ("MP5KA4" the machine gun, "RPG" the grenade launcher): each shot
/// casts a ray along the weapon's forward and sends ApplyDamage with its damage to the object hit.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public int damage;

	void machineGunFire(){
		Fire ();
	}

	void grenadeLauncherFIre(){
		Fire ();
	}

	void Fire(){
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit)) {
			hit.collider.gameObject.SendMessage ("ApplyDamage", damage);
		}
	}
}
