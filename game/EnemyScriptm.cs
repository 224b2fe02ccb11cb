/*
 * Enemy tank that chases the object named "tank1 target" with a NavMeshAgent. It becomes active
 * the first time it is within 100 units. It stops only when the truncated distance reaches 0.
 * FireBullet sends a bullet toward the target, at most once per 2 seconds, with an optional shot
 * sound.
 */
using UnityEngine;

[System.Serializable]
public class EnemyScriptm : MonoBehaviour {
	public NavMeshAgent navObj;
	public GameObject navTarget;
	public Rigidbody bullet;
	public Transform enemyTurretPosition;
	public AudioClip bulletSound;
	private float fireRate;
	private float nextFire;
	
	private bool activation;
	private bool isStopTank;

	public EnemyScriptm() {
		fireRate = 2;
	}

	public void Start () {
		navTarget = GameObject.Find("tank1 target");
	}


	public void Update () {
		int distance = (int)(Vector3.Distance(navTarget.transform.position, transform.position));
		print("abc"+distance);
		// Nothing here resets activation, so the tank stays active after first coming within 100
		// units.
		if (distance < 100)
			activation = true;

		if (activation) {
			if (GameControllerScript.isPause ||  
				EnemyBulletCollision.isPlayerDestroyed ||  
					GameControllerScript.gameOver)
				return;
			
			if (!GameControllerScript.isPause) {
				if (!EnemyBulletCollision.isPlayerDestroyed) {
					navObj.destination = navTarget.transform.position;

					print ("wef");
					// The distance is truncated, so the tank stops when it is under 1 unit from
					// the target.
					if (distance == 0) {
						navObj.Stop (true);
					} else {
						navObj.Resume ();
						print ("aaa");
						isStopTank = false;
					}		
				}
			} else {
				CancelInvoke ("FireBullet");
				navObj.Stop (true);
			}
		}
	}

	public void FireBullet() {
		isStopTank = true;
		if (Time.time > nextFire && !EnemyBulletCollision.isPlayerDestroyed) {
			string a = PlayerPrefs.GetString("Sound Status");
			// The sound plays when "Sound Status" is "False" or missing.
			if (a == "False" || a == string.Empty){
			AudioSource.PlayClipAtPoint (bulletSound, transform.position);
			}
			
			Rigidbody bulletClone;
			
				bulletClone = (Rigidbody) Instantiate(bullet, enemyTurretPosition.position, enemyTurretPosition.rotation);
			
			// The bullet is turned to face the target. The force, though, follows the tank's
			// forward direction.
			bulletClone.transform.LookAt(navTarget.transform);
			
			bulletClone.rigidbody.AddForce ((transform.forward * 30 * 1000));
			
			Destroy (bulletClone.gameObject, 1);
			nextFire = Time.time + fireRate;
		}
	}
}
