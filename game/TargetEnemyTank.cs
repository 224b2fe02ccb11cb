/*
 * Turns this object each physics step toward "Main_Turre", by at most speed radians per second. It
 * holds still while paused or after the player is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class TargetEnemyTank : MonoBehaviour {
	public Transform target;
	public float speed;
	

	public TargetEnemyTank() {
			speed = 4;
	}

	public void Start () {
		target = GameObject.Find ("Main_Turre").transform;
	}
	

	public void FixedUpdate () {
		if (GameControllerScript.isPause  ||    EnemyBulletCollision.isPlayerDestroyed)
			return;

			if (!GameControllerScript.isPause) {
			if (!EnemyBulletCollision.isPlayerDestroyed) {			
				Vector3 targetPos = target.position - transform.position;
			
				// With speed 4 and a 0.02 s fixed step, it turns at most 0.08 radians per step.
				float step = speed * Time.deltaTime;
				
				Vector3 newDir = Vector3.RotateTowards (transform.forward, targetPos, step, 0);
				transform.rotation = Quaternion.LookRotation (newDir);
			}
			
		}
	}
}
