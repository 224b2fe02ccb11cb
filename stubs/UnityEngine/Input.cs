// Stand-in for the Unity engine: input and the immediate-mode GUI. The host presses a key or clicks
// at a GUI point (origin top left) for one frame; the GUI records what it draws.
using System;

namespace UnityEngine {

public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, A, D, S, W }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	public static bool GetKeyDown (KeyCode key) => key != KeyCode.None && Engine.key == key;
	public static bool anyKeyDown => Engine.key != KeyCode.None || Engine.click.HasValue;
	/// <summary>
	/// In this stub only button 0 is ever reported down, while Unity reports buttons 1 and 2 too.
	/// </summary>
	public static bool GetMouseButtonDown (int button) => button == 0 && Engine.click.HasValue;
	/// <summary>
	/// In this stub a click also counts as one touch, always in phase Began; Unity gives no touches
	/// for mouse clicks.
	/// </summary>
	public static int touchCount => Engine.click.HasValue ? 1 : 0;

	// Screen points count y from the bottom.
	public static Vector3 mousePosition => Engine.click is Vector2 p ? new Vector3 (p.x, Screen.height - p.y, 0) : Vector3.zero;

	public static Touch GetTouch (int index) {
		if (index >= touchCount)
			throw new ArgumentException ("Index out of bounds.");
		return new Touch { position = mousePosition, phase = TouchPhase.Began };
	}
}

public class Texture : Object {
	public int width = 64, height = 64;
	public Texture (string name) { this.name = name; }
}

public class Texture2D : Texture {
	public Texture2D (string name) : base (name) { }
}

public class GUIStyle {
	public string name = "";
}

public class GUISkin : Object {
	public GUIStyle button = new GUIStyle { name = "button" };
	public GUIStyle[] customStyles = new GUIStyle [0];
}

public class GUIText : Behaviour {
	public string text = "";
	public Vector2 pixelOffset;
}

public static class GUI {
	public static GUISkin skin;
	public static Color color = Color.white;

	static bool Clicked (Rect position) {
		if (Engine.clickTaken || !(Engine.click is Vector2 p) || !position.Contains (p))
			return false;
		return Engine.clickTaken = true;
	}

	public static bool Button (Rect position, string text) => Button (position, text, skin?.button ?? new GUIStyle { name = "button" });

	public static bool Button (Rect position, string text, GUIStyle style) {
		Engine.Gui.Add ("button " + position + " \"" + text + "\" " + style.name);
		return Clicked (position);
	}

	public static bool Button (Rect position, Texture image, GUIStyle style) {
		Engine.Gui.Add ("button " + position + " " + image?.name + " " + style.name);
		return Clicked (position);
	}

	public static void DrawTexture (Rect position, Texture image) => Engine.Gui.Add ("texture " + position + " " + image?.name);

	public static void Label (Rect position, string text, GUIStyle style) => Engine.Gui.Add ("label " + position + " \"" + text + "\" " + style.name);
}

}
