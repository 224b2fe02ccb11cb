using UnityEngine;

[System.Serializable]
public class MuteEnemyTanksAudio : MonoBehaviour {

	public MuteEnemyTanksAudio() {
	}

	public void Start () {
		bool _enable = true;

		// Volume is 0.08 when sound is on and the menu is not quitting, otherwise 0. One branch
		// always applies.
		if (MenuScript.isQuit == false && MenuScript.GameSound == _enable) 
		{
			audio.volume = .08f;
		} 
		else if (MenuScript.isQuit == _enable || MenuScript.GameSound == false) 
		{
			audio.volume = 0;
		}


	}
	
	// Update is called once per frame
	public void Update () {

		bool _enable = true;


		// Repeated every frame so menu changes take effect at once.
		if (MenuScript.isQuit == false && MenuScript.GameSound == _enable) 
		{
			audio.volume = .08f;
		} 
		else if (MenuScript.isQuit == _enable || MenuScript.GameSound == false) 
		{
			audio.volume = 0;
		}
	}
}
