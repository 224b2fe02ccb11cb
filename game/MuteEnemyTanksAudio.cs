/*
 * Sets this object's audio volume to 0.08 when MenuScript.isQuit is false and GameSound is on, and
 * to 0 otherwise. It checks on start and again every frame.
 */
using UnityEngine;

[System.Serializable]
public class MuteEnemyTanksAudio : MonoBehaviour {

	public void Start () {
		if (MenuScript.isQuit == false && MenuScript.GameSound) 
		{
			audio.volume = .08f;
		} 
		else if (MenuScript.isQuit || MenuScript.GameSound == false) 
		{
			audio.volume = 0;
		}


	}
	
	// Update is called once per frame
	public void Update () {

		if (MenuScript.isQuit == false && MenuScript.GameSound) 
		{
			audio.volume = .08f;
		} 
		else if (MenuScript.isQuit || MenuScript.GameSound == false) 
		{
			audio.volume = 0;
		}
	}
}
