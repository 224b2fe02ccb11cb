/*
 * Handles an enemy bullet's collisions. A hit on the player lowers the shared
 * GameControllerScript.maxHealth by an amount that depends on MenuScript.level, shows a short
 * explosion at the "Player Tank" object and removes the bullet. When health drops to zero or
 * below, the hit also marks the player destroyed, plays death effects and destroys the tank.
 * Counters and flags are static, so every bullet carrying this component reads and writes the same
 * values.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class EnemyBulletCollision : MonoBehaviour 
{
	public AudioClip explosionSound;
	public Transform dieEffectsPrefab;
	public Transform smallExplosion;
	public GameObject smallExplosion1;
	/// <summary>
	/// Static, so all bullets share one counter; the Start of any newly spawned bullet sets it back
	/// to zero.
	/// </summary>
	[System.NonSerialized]
	public static int countBulletCollision;
	/// <summary>
	/// EnemyBulletCollisionlevel2 reads and writes this flag too, and each new bullet's Start
	/// clears it to false.
	/// </summary>
	[System.NonSerialized]
	public static bool isPlayerDestroyed;
   
	public float timeOut = 3.0f;

	[System.NonSerialized] 
	public static int playerPower = 100;
	
	// Use this for initialization
	void Start () {
		// These statics are reset whenever a bullet with this component starts, not once per game.
		playerPower = 100;
		countBulletCollision = 0;
		isPlayerDestroyed = false;
	}
	
	// Called when this collider/rigidbody has begun touching another rigidbody/collider
	void OnCollisionEnter (Collision other) {
		Transform smallExplosionInstance = null;
		if (other.gameObject.tag == "Player") 
		{
			countBulletCollision++;
			GameControllerScript.isHealthFall = true;

			// The counter is incremented just above and cleared here, so it is back at zero after
			// the hit.
			if (countBulletCollision == 1 ) {

				countBulletCollision = 0;
				// Damage per hit depends on the level: 4, 10 or 15. For example, at level 2 a
				// health of 20 drops to 10 and then to 0 over two hits, which meets the check
				// below.
				if (MenuScript.level == 1)
					GameControllerScript.maxHealth -= 4;
				else if (MenuScript.level == 2)
					GameControllerScript.maxHealth -= 10;
				else if (MenuScript.level == 3)
					GameControllerScript.maxHealth -= 15;

				// The explosion is placed at the tank, which is found by name rather than at the
				// bullet, and it is removed after 0.9 seconds.
				smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
				Object.Destroy (gameObject);
			} else {
				smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
				Object.Destroy (gameObject);
				
			}
			// Object.Destroy is deferred to the end of the frame, so the bullet's transform still
			// gives positions for the sound and death effect below.
			if (GameControllerScript.maxHealth <= 0) {
				Object.Instantiate (smallExplosion1.transform, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0,0,0));
				isPlayerDestroyed = true;
				Object.Destroy (other.gameObject);
				// Sound plays only when the "Sound" preference is 0, which includes a key that was
				// never set, since GetInt then returns 0.
				if (PlayerPrefs.GetInt("Sound") == 0)
					AudioSource.PlayClipAtPoint (explosionSound , transform.position);
				Transform dieEffectsPrefabInstance = (Transform)Object.Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Object.Destroy (dieEffectsPrefabInstance.gameObject, 1.0f);
				Object.Destroy (GameObject.Find ("Player Tank"));
				Object.Destroy (gameObject);
			}
				
			// A hit that leaves health above zero plays the explosion here; the killing hit
			// played it above.
			else if (PlayerPrefs.GetInt("Sound") == 0)
				AudioSource.PlayClipAtPoint (explosionSound , transform.position);
			
		}
		// Terrain hits explode at the bullet's own position and orientation rather than at the
		// tank.
		if (other.gameObject.tag == "terrain") {
						smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, transform.position, transform.rotation);
						Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
						Object.Destroy (gameObject);
				}
		// Tower hits raise isHealthFall and show the explosion but leave maxHealth unchanged.
		if (other.gameObject.tag == "Tower") {
			countBulletCollision++;
			GameControllerScript.isHealthFall = true;
			
			if (countBulletCollision == 1 ) {
				
				countBulletCollision = 0;
				smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
				Object.Destroy (gameObject);
			} else {
				smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
				Object.Destroy (gameObject);
				
			}
			if (GameControllerScript.maxHealth <= 0) {

				isPlayerDestroyed = true;
				Object.Destroy (other.gameObject);
				if (PlayerPrefs.GetInt("Sound") == 0)
					AudioSource.PlayClipAtPoint (explosionSound , transform.position);
				Object.Destroy (smallExplosionInstance.gameObject, 1.0f);
				Object.Destroy (GameObject.Find ("Player Tank"));
				Object.Destroy (gameObject);
			}
		}
							
		if (other.gameObject.tag == "Fench")
						Object.Destroy (gameObject);
	}
}
