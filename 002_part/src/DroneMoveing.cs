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
		
	}	
}
