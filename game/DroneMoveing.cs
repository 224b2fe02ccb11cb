using UnityEngine;

[System.Serializable]
public class DroneMoveing : MonoBehaviour {
	public GameObject gamePlayCamObj;
	public Camera gamePlayCam;
	public GameObject defaultCam;
	public Transform droneExplosion;
	public GUIText guitext;
	public bool isDrop;
	Texture dropDoneBtn;
	public GUISkin guiSkin;

	public void Start () {
		// Loaded by name from a Resources folder. Unity returns null if no texture named droneBtn
		// is there.
		dropDoneBtn = (Texture)Resources.Load ("droneBtn", typeof(Texture));
	}

	public void OnGUI()
	{
		// Nothing is drawn while paused, after the player is destroyed, or once the game is over.
		if (GameControllerScript.isPause ||  EnemyBulletCollision.isPlayerDestroyed ||  GameControllerScript.gameOver)
			return;
		// The drone button sits in the strip at the right edge that Drone leaves out of its aiming area.
		if (GUI.Button (new Rect (Screen.width - 90, Screen.height * 0.4f, 80, 80), dropDoneBtn, guiSkin.customStyles[0])) {
			GunScript.isDroneView = true;
			GunScript.isDroneActive = true;
			gamePlayCamObj.SetActive (true);
			defaultCam.SetActive (false);
		}
	}	
}
