// Stand-in for the Unity engine's canvas UI: only the values that the scripts set and the host shows.
namespace UnityEngine.UI {

public class Canvas : Behaviour { }

public class Text : Behaviour {
	public string text = "";
}

public class Slider : Behaviour {
	public float value;
}

public class Image : Behaviour {
	public float fillAmount = 1;
}

}
