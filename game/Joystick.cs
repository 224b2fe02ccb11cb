using UnityEngine;

public class Joystick : MonoBehaviour {
	public static bool isPlayerMoveActive;

	void Update () {
		// The move stick takes presses in the lower left of the screen.
		isPlayerMoveActive = Input.GetMouseButtonDown (0) && new Rect (0, 0, Screen.width * 0.25f, Screen.height * 0.4f).Contains (Input.mousePosition);
	}
}
