using UnityEngine;

public class ButtonSound : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void playSound()
	{
		// Plays only when sound is on; the AudioSource on this object supplies the clip.
		if (MenuControl.Issound)
			audio.Play();
	}
	
}
