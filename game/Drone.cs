/*
 * Resolves one drone strike while GunScript.isDroneView is on. The first mouse click or touch on
 * the screen, outside the right strip, casts a ray from the drone camera. A hit on a tagged
 * machine gun, enemy, cannon, rocket launcher or oil tanker disables that object and spawns an
 * explosion. Machine guns and enemies also raise GameControllerScript counters, and enemies add an
 * XP point. Three seconds after the press, the drone, its camera and the drone view are switched
 * off and the default camera comes back.
 */
using UnityEngine;

[System.Serializable]
public class Drone : MonoBehaviour {
	public float speed;
	public bool isHiting;
	public DroneMoveing SDroneMoving;
	public GunScript SGunScript;
	public GameObject droneExplosion;
	public Ray ray;
	public RaycastHit hit;
	[System.NonSerialized]
	public static Vector3 hitPosition;
	public float mytime;

	bool isTime;
	public bool isDrop;

	public Drone() {
		speed = 2f;
		isHiting = true;
	}

	public void Start () {
	}

	public void Update () {
		// isHiting goes false once a hit is resolved, and this file never sets it back to true, so
		// each instance aims only once.
		if (isHiting)
		{
			if (GunScript.isDroneView) 
			{
				// The aiming area leaves out the rightmost 100 pixels. On a 1280-wide screen, x
				// runs from 0 to 1180.
				Rect myRect = new Rect (0, 0, (Screen.width - 100), Screen.height);
				/////////// For Mouse
				if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
					if (myRect.Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
						// mytime is set even when the ray misses. It only matters once a hit sets
						// isTime.
						mytime = Time.time + 3;
					
						ray = SDroneMoving.gamePlayCam.ScreenPointToRay (Input.mousePosition);
					
						if (Physics.Raycast (ray, out hit)) {
							isDrop = true;
							// hitPosition is static, so all Drone instances share the latest hit
							// point.
							hitPosition = hit.point;
							print ("hit: " + hit.collider.gameObject.tag);
			
						}
					}
				} else {
				

					if (Input.touchCount > 0 && myRect.Contains (Input.GetTouch (0).position)) {
						// Only the Began phase counts, so a held finger does not aim again on each
						// frame.
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
							mytime = Time.time + 3;

							ray = SDroneMoving.gamePlayCam.ScreenPointToRay (Input.GetTouch (0).position);
							if (Physics.Raycast (ray, out hit)) {
								isDrop = true;
								hitPosition = hit.point;
								print ("hit: " + hit.collider.gameObject.tag);
							}
						}
					}
				}
			}
		}
		
		// This check runs before the isDrop block. A timer started by a hit is first tested on the
		// next frame.
		if (isTime){ 
			if (Time.time > mytime) {
				GunScript.isDroneView = false;
				transform.gameObject.SetActive (false);
				SDroneMoving.gamePlayCamObj.SetActive (false);
				SDroneMoving.defaultCam.SetActive (true);
				isTime = false;
			
			}
		}

		// isDrop is cleared at once, so the stored hit is handled a single time.
		if (isDrop) {
			print ("True");
			isDrop = false;
			isHiting = false;
			GunScript.isDroneActive = false;
			if (hit.collider.gameObject.tag == "MachineGun" ||
				hit.collider.gameObject.tag == "MachineGun2" ||
				hit.collider.gameObject.tag == "MachineGun3" ||
				hit.collider.gameObject.tag == "MachineGun4" ||
				hit.collider.gameObject.tag == "MachineGun5" ||
				hit.collider.gameObject.tag == "MachineGun6" ||
				hit.collider.gameObject.tag == "MachineGun7" ||
				hit.collider.gameObject.tag == "MachineGun8"
			) {
				isTime = true;
				Instantiate (droneExplosion, hitPosition, transform.rotation);
				hit.transform.gameObject.SetActive (false);
				GameControllerScript.machineGunDestroyedCount = GameControllerScript.machineGunDestroyedCount + 1;
			}
			
			else if (hit.collider.gameObject.tag == "Enemy1" ||
				hit.collider.gameObject.tag == "Enemy2" ||
				hit.collider.gameObject.tag == "Enemy3" ||
				hit.collider.gameObject.tag == "Enemy4" ||
				hit.collider.gameObject.tag == "Enemy5" ||
				hit.collider.gameObject.tag == "Enemy6" ||
				hit.collider.gameObject.tag == "Enemy7" ||
				hit.collider.gameObject.tag == "Enemy8" ||
				hit.collider.gameObject.tag == "Enemy9" ||
				hit.collider.gameObject.tag == "Enemy10" ||
				hit.collider.gameObject.tag == "Enemy11" ||
				hit.collider.gameObject.tag == "Enemy12"
			) {
				isTime = true;
				
				Instantiate (droneExplosion, hitPosition, transform.rotation);
				hit.transform.gameObject.SetActive (false);
				GameControllerScript.tankDestroyedCount = GameControllerScript.tankDestroyedCount + 1;
				PlayerPrefs.SetInt ("XPPoint", PlayerPrefs.GetInt ("XPPoint") + 1);
			}
			
			else if (hit.collider.gameObject.tag == "CannonNormal1" ||
				hit.collider.gameObject.tag == "CannonNormal2" ||
				hit.collider.gameObject.tag == "CannonNormal3" ||
				hit.collider.gameObject.tag == "CannonNormal4" ||
				hit.collider.gameObject.tag == "RocketLancher" ||
				hit.collider.gameObject.tag == "OilTanker1" ||
				hit.collider.gameObject.tag == "OilTanker2" ||
				hit.collider.gameObject.tag == "OilTanker3" ||
				hit.collider.gameObject.tag == "OilTanker4" ||
				hit.collider.gameObject.tag == "OilTanker5" ||
				hit.collider.gameObject.tag == "OilTanker6" ||
				hit.collider.gameObject.tag == "OilTanker7" ||
				hit.collider.gameObject.tag == "OilTanker8" ||
				hit.collider.gameObject.tag == "OilTanker9" ||
				hit.collider.gameObject.tag == "OilTanker10" ||
				hit.collider.gameObject.tag == "OilTanker11" ||
				hit.collider.gameObject.tag == "OilTanker12"
				) {
				
				isTime = true;
				
				Instantiate (droneExplosion, hitPosition, transform.rotation);
				hit.transform.gameObject.SetActive (false);
			}
			
			else
			{
		
				
				isTime = true;
				GameObject spawndroneExplosion = (GameObject)Instantiate (droneExplosion, hitPosition,
			                                                transform.rotation);
				Destroy (spawndroneExplosion, 2);
			}
		}
		
	}
}
