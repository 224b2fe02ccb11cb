/*
 * Stationary machine gun that turns toward "Player Tank" when within 25 units and fires every 0.2
 * s. Bullets leave along the gun's local −z axis and ignore the gun's own collider. They are
 * removed after 0.5 s. A machine-gun sound starts on the frame after firing when the source is
 * idle.
 */
using UnityEngine;

[System.Serializable]
public class MachineGunScript : MonoBehaviour {
	public Transform target;
	public Transform bulletPosition;
	public Transform bulletRotation;
	public GameObject bullet;
	public AudioClip machineGunSound;
	private float fireRate;
	private float machineGunDelay;
	private float nextTimeFire;
	public float nextFire;
	public float bulletSpeed;
	
	public float speed;
	private float distance;
	private bool isMachineFire;
	

	public MachineGunScript() {
		fireRate = 0.2f;
		machineGunDelay = 3;
		bulletSpeed = 8f;
	}

	public void Start () {
		isMachineFire = false;
		target = GameObject.Find("Player Tank").transform;
	
	}


	public void Update () {
		if (GameControllerScript.isPause ||  
			EnemyBulletCollision.isPlayerDestroyed ||  
				GameControllerScript.gameOver)
			return;
		
		if (!GameControllerScript.isPause) {
			
			// FireBullet sets isMachineFire. If the source is idle, the clip starts next frame
			// when "Sound Status" allows it. If the source is already playing, the flag is
			// cleared.
			if (isMachineFire)
				if (!audio.isPlaying) {
					audio.clip = machineGunSound;
			
					string a = PlayerPrefs.GetString("Sound Status");
					if (a == "False" || a == string.Empty)
						audio.Play ();
					isMachineFire = true;
				} else {
					isMachineFire = false;
				}
			
			
			if (!EnemyBulletCollision.isPlayerDestroyed) {
				Vector3 targetPos = target.position - transform.position;
				
				distance = Vector3.Distance (target.position, transform.position);
				if ((distance < 25) && (distance > -25)) {
					
					float step = speed * Time.deltaTime;
					// The gun turns toward −targetPos because bullets go out along local −z. It
					// turns by at most speed × deltaTime radians per frame.
					Vector3 newDir = Vector3.RotateTowards (transform.forward, -targetPos, step, 0);
					transform.rotation = Quaternion.LookRotation (newDir);
					// FireBullet is queued on every in-range frame. nextFire keeps shots 0.2 s
					// apart.
					Invoke ("FireBullet", 0);
					
				}
				
			}
		}
	}
	
	public void FireBullet() {
		if (Time.time > nextFire) {
			
			isMachineFire = true;
			
			GameObject tempBullet = (GameObject)Instantiate (bullet, bulletPosition.position, bulletRotation.rotation);
			
			tempBullet.rigidbody.velocity = transform.TransformDirection (new Vector3 (0, 0, -bulletSpeed));
			// Stops each bullet from hitting the gun that fired it.
			Physics.IgnoreCollision (tempBullet.collider, collider);
			Destroy (tempBullet.gameObject, 0.5f);
			
			nextFire = Time.time + fireRate;
		}
	}
}
