using UnityEngine;

public class GunScript : MonoBehaviour {
	public static bool isDroneView;
	public static bool isDroneActive;
	public GameObject bullet;
	public float bulletSpeed = 200f;

	void Start () {
		isDroneView = false;
		isDroneActive = false;
		// A mission starts with 30, 36 or 42 rounds on scenes 1 to 3, the capacity that GameController shows.
		PlayerPrefs.SetInt ("BulletCounter", 24 + 6 * Application.loadedLevel);
	}

	// Called by the HUD's fire button. GameController sets FirePref to 1 while play is frozen.
	public void Fire () {
		if (PlayerPrefs.GetInt ("FirePref") == 1 || PlayerPrefs.GetInt ("BulletCounter") < 1)
			return;
		GameObject shot = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
		shot.rigidbody.velocity = transform.forward * bulletSpeed;
		Destroy (shot, 0.5f);
		PlayerPrefs.SetInt ("BulletCounter", PlayerPrefs.GetInt ("BulletCounter") - 1);
	}
}
