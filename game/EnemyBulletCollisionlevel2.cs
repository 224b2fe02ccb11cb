/*
 * Handles enemy bullet collisions the same way as EnemyBulletCollision, with a fixed 20-point hit
 * on the player. It ignores collisions while the game is paused, after game over, or once the
 * player is destroyed. It shares that destroyed flag through EnemyBulletCollision but keeps its
 * own static counter, and it decides on sound from the "Sound Status" string preference.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class EnemyBulletCollisionlevel2 : MonoBehaviour 
{
	public AudioClip explosionSound;
	public Transform dieEffectsPrefab;
	public Transform smallExplosion;
	public GameObject smallExplosion1;
	[System.NonSerialized]
	public static int countBulletCollision;
	
	public float timeOut = 3.0f;
	
	[System.NonSerialized] 
	public static int playerPower = 100;
	
	// Use this for initialization
	void Start () {
		playerPower = 100;
		countBulletCollision = 0;
		// Clears the flag owned by the other class, so starting a bullet of this type wipes a
		// destroyed state set by either class.
		EnemyBulletCollision.isPlayerDestroyed = false;
	}

	// Called when this collider/rigidbody has begun touching another rigidbody/collider
	void OnCollisionEnter (Collision other) {

		// This guard stops damage and effects once play is halted or the player is gone, so later
		// bullets cannot repeat the death sequence.
		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
			return;

		Transform smallExplosionInstance = null;
		if (other.gameObject.tag == "Player") 
		{
			countBulletCollision++;
			GameControllerScript.isHealthFall = true;
			if (countBulletCollision == 1 ) {
				countBulletCollision = 0;
				// Damage is the same at every level; starting from 100, the fifth hit brings
				// health to 0 and triggers the destruction branch below.
				GameControllerScript.maxHealth -= 20;
				smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
				Object.Destroy (gameObject);
				
			} else {
				smallExplosionInstance = (Transform)Object.Instantiate (smallExplosion, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				Object.Destroy (smallExplosionInstance.gameObject, 0.9f);
				Object.Destroy (gameObject);
				
			}
			if (GameControllerScript.maxHealth <= 0) {
				Object.Instantiate (smallExplosion1.transform, GameObject.Find ("Player Tank").transform.position, Quaternion.Euler (0, 0, 0));
				EnemyBulletCollision.isPlayerDestroyed = true;
				Object.Destroy (other.gameObject);
				string str = PlayerPrefs.GetString("Sound Status");
				// Sound plays when the preference is "False" or absent, since GetString returns an
				// empty string for a missing key.
				if (str == "False" || str == string.Empty)
					AudioSource.PlayClipAtPoint (explosionSound , transform.position);
				Transform dieEffectsPrefabInstance = (Transform)Object.Instantiate (dieEffectsPrefab, transform.position, transform.rotation);
				Object.Destroy (dieEffectsPrefabInstance.gameObject, 1.0f);
				Object.Destroy (GameObject.Find ("Player Tank"));
				Object.Destroy (gameObject);
						}
			
		}

		
		// Tower hits show the explosion at the tank and raise isHealthFall without lowering
		// maxHealth.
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
			// The player is only destroyed here if health is already at or below zero from earlier
			// hits.
			if (GameControllerScript.maxHealth <= 0) {
				
				EnemyBulletCollision.isPlayerDestroyed = true;
				Object.Destroy (other.gameObject);
				string str = PlayerPrefs.GetString("Sound Status");
				if (str == "False" || str == string.Empty)
					AudioSource.PlayClipAtPoint (explosionSound , transform.position);
				Object.Destroy (smallExplosionInstance.gameObject, 1.0f);
				Object.Destroy (GameObject.Find ("Player Tank"));
				Object.Destroy (gameObject);
			}
		}
		
		
		// Terrain and "Fench" hits remove the bullet without any explosion.
		if (other.gameObject.tag == "Terrain") {
			Object.Destroy (gameObject);
		}
		
		if (other.gameObject.tag == "Fench")
			Object.Destroy (gameObject);
		
	}
}
