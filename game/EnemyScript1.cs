/*
 * Enemy tank that steers toward the object named "Main_Turre" with a NavMeshAgent. It halts 30 to
 * 40 units out and fires when closer than 45. Each player bullet costs one hp and schedules 20
 * score points. Once hp falls below 1, it plays death effects, removes itself after 0.8 s and
 * raises the destroyed count and XP. The static counter and scoreCounter are shared by all
 * instances and mirrored into PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class EnemyScript1 : MonoBehaviour {
	public NavMeshAgent navObj;
	public GameObject navTarget;
	public Transform bullet;
	public Transform enemyTurretPosition;
	public AudioClip bulletSound;
	private float fireRate;
	private float nextFire;
	private bool isStopTank;
	private bool isDead;
	
	private bool activation;

	
	[System.NonSerialized]
	public static int counter;
	
	[System.NonSerialized]
	public static int scoreCounter;
	

	public Transform smallExplosion;
	public Transform dieEffectsPrefab;
	public Transform fireEffect;
	public float timeOut;
	public AudioClip ExplosionSound;
	
	public int hp;

	string m;

	public Text Reward;
	public Canvas renderCanvas;
	public GameObject panel;

	/// <summary>
	/// Zeroes the shared counters once, before any instance is used.
	/// </summary>
	static EnemyScript1() {
		counter = 0;
		scoreCounter = 0;
		}

	public EnemyScript1() {
		fireRate = 2;
		timeOut = 10000f;
	}

	public void Start () {

		activation = true;

		navTarget = GameObject.Find("Main_Turre");
	}


	public void Update () {
		// The distance is truncated to an int. A raw 30.5 becomes 30, so the stop band 30–40
		// covers raw distances from 31 up to just under 40.
		int distance = (int)(Vector3.Distance (navTarget.transform.position, transform.position));

		// Pausing stops the agent on every paused frame.
		if (!GameControllerScript.isPause) 
			{
				activation = true;
			}

		else 
			{
				activation = false;
				navObj.Stop (true);
			}
		
		if (activation) {
			if (GameControllerScript.isPause ||  
				EnemyBulletCollision.isPlayerDestroyed ||  
					GameControllerScript.gameOver)
				return;
			
			if (!GameControllerScript.isPause) {
				if (!EnemyBulletCollision.isPlayerDestroyed) {
					navObj.destination = navTarget.transform.position;

					// While in range, a delayed FireBullet is queued on every frame. The nextFire
					// check in FireBullet limits real shots to one per 2 seconds.
					if (distance < 45)
						Invoke ("FireBullet", 2);

					if (distance > 30 && distance < 40) {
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

	public void OnCollisionEnter(Collision other)
	{
		print("CollisionEnter");

		// A reward text is added only for a player bullet, when FirePref is 0 and the panel has no
		// child named "RewardText(Clone)".
		if (panel.transform.Find ("RewardText(Clone)") == null && other.gameObject.tag == "playertankbullet" && PlayerPrefs.GetInt("FirePref") == 0)
		{

			Text clone = (Text) Instantiate(Reward, new Vector3(Screen.width/2,Screen.height/2,0), renderCanvas.transform.rotation);

			clone.transform.SetParent(panel.transform, true);

		}

		if (other.gameObject.tag == "playertankbullet") {
			print("CollisionEnter2");
			
			
			
			
			Invoke ("ScoreCounter",0.7f);
			hp -= 1;
				
		}
		
		// This check runs for every collision, not only bullets. If hp starts at 3, the first two
		// bullets give small explosions and the third leads to death.
		if (hp >= 1) {
			Transform explosion = (Transform)Instantiate (smallExplosion, transform.position, transform.rotation);
			Destroy (explosion.gameObject, timeOut);
		} 
		else if (!isDead) {
			// isDead stops further collisions from counting the death again before the object is
			// destroyed.
			isDead = true;
			if(PlayerPrefs.GetInt("Sound") == 0)
			audio.PlayOneShot(ExplosionSound);

				Transform effect = (Transform)Instantiate(dieEffectsPrefab, transform.position,
		                                          transform.rotation);
				Destroy (effect.gameObject, 1);
		
		
				Transform effect1 = (Transform)Instantiate(fireEffect, transform.position, Quaternion.Euler(0, 0, 0));
				Destroy (effect1.gameObject, 1);
				Destroy (gameObject,.8f);
			
			// The 0.7 s delay fires before the 0.8 s destroy, so the count is recorded.
			Invoke("EnemyCounter", 0.7f);
			
		}
		
	}

	public void ScoreCounter()
	{
		
		// Every bullet hit adds 20, so three hits give 60.
		scoreCounter = scoreCounter + 20;
		PlayerPrefs.SetInt ("ScoreCounterPref", scoreCounter);

	}
	public void EnemyCounter()
	{
		
		print("FunctionCalled");
		counter++;
		PlayerPrefs.SetInt ("EnemyDestroyCounter", counter);
		PlayerPrefs.SetInt ("XPPoint", PlayerPrefs.GetInt ("XPPoint") + 1);
	}
	
	public void FireBullet() {

		isStopTank = true;
		if (Time.time > nextFire && !EnemyBulletCollision.isPlayerDestroyed)
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				AudioSource.PlayClipAtPoint(bulletSound, transform.position);
				audio.PlayOneShot(bulletSound,5);
			}

			Transform bulletClone;

				bulletClone = (Transform)Instantiate (bullet, enemyTurretPosition.position, enemyTurretPosition.rotation);

			// The push follows the tank's forward direction, not the turret's.
			bulletClone.rigidbody.AddForce ((transform.forward * 1000 * 100));
			
			Destroy (bulletClone.gameObject, .9f);
			nextFire = Time.time + fireRate;
		
		}
	}

	/// <summary>
	/// Takes off one hp and returns what is left. No death handling happens here.
	/// </summary>
	public int damage() {
		hp -= 1;
		return hp;
	}
}
