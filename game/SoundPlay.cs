using UnityEngine;

public class SoundPlay : MonoBehaviour {
	
	public AudioClip buttonClick;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void playSound ()
	{
		if (MenuControl.Issound)
            audio.Play();
	}

}
