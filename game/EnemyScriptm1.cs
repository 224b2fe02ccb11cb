/*
 * Same chase-and-fire behaviour as EnemyScriptm, but it follows "tank1 target2". It is active from
 * construction, with no range check, and stops only under 1 unit from the target. FireBullet turns
 * each bullet to face the target and pushes it along the tank's forward direction.
 */
using UnityEngine;

[System.Serializable]
public class EnemyScriptm1 : MonoBehaviour {
	public NavMeshAgent navObj;
	public GameObject navTarget;
	public Rigidbody bullet;
	public Transform enemyTurretPosition;
	public AudioClip bulletSound;
	private float fireRate;
	private float nextFire;
	
	private bool activation;
	private bool isStopTank;

	public EnemyScriptm1() {
		fireRate = 2;
		activation = true;
	}

	public void Start () {
		navTarget = GameObject.Find("tank1 target2");
	}


	public void Update () {
		int distance = (int)(Vector3.Distance(navTarget.transform.position, transform.position));
		
		if (activation) {
			if (GameControllerScript.isPause ||  
				EnemyBulletCollision.isPlayerDestroyed ||  
					GameControllerScript.gameOver)
				return;
			
			if (!GameControllerScript.isPause) {
				if (!EnemyBulletCollision.isPlayerDestroyed) {
					navObj.destination = navTarget.transform.position;


					// The distance is truncated to an int, so 0 means the target is less than 1
					// unit away.
					if (distance == 0) {
						navObj.Stop (true);
					} else {
						navObj.Resume ();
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
					
					bulletClone.transform.LookAt(navTarget.transform);
					
					bulletClone.rigidbody.AddForce ((transform.forward * 30 * 1000));
					
					// Each bullet is removed after 1 second, and nextFire holds off the next shot
					// for 2 seconds.
					Destroy (bulletClone.gameObject, 1);
					
					nextFire = Time.time + fireRate;
				
		}
	}
}
