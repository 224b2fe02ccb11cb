using UnityEngine;

public class Joystickforturret : MonoBehaviour {
	public static bool isPlayerMoveActive;

	void Update () {
		// The turret stick takes presses in the lower right, left of the drone button's strip.
		isPlayerMoveActive = Input.GetMouseButtonDown (0) && new Rect (Screen.width * 0.7f, 0, Screen.width * 0.2f, Screen.height * 0.4f).Contains (Input.mousePosition);
	}
}
