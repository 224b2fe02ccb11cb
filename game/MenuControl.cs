/*
 * Turns the static menu flags into visible panels and keeps sound and level-unlock state in step
 * with PlayerPrefs every frame. ButtonNavigation sets the flags from button presses. Update here
 * handles Escape, unlocks the level 2 and 3 buttons once ButtonClick has stored OneCleared or
 * TwoCleared, and writes Issound back to the Sound key.
 */
using UnityEngine;
using System.Collections;

public class MenuControl : MonoBehaviour {

	public GameObject playButton;
	public GameObject optinMenu;
	public GameObject Levelbutton;
	public GameObject Quitbutton;
	public GameObject SoundOn;
	public GameObject SoundOff;
	public static bool Issound;
	public static bool IsPlay ;
	public static bool IsLevel;
	public static bool IsQuit;
	
	public GameObject buttonLevel2;
	public GameObject buttonLevel3;
	public GameObject buttonLevel2Lock;
	public GameObject buttonLevel3Lock;
	public GameObject help;


	/// <summary>
	/// Only IsPlay is set; the other statics keep whatever value they last held.
	/// </summary>
	void Start () {
		IsPlay =true;
	}

	IEnumerator helpcalled()
	{
		yield return new WaitForSeconds(25);
		
		PlayerPrefs.SetInt ("help",1);
	}

	void Update () {
		
		// While help is 0, a new 25-second coroutine starts every frame; the first one to finish
		// stores 1, which hides the help object.
		if(PlayerPrefs.GetInt ("help") == 0)
		{
			
			help.SetActive(true);
			StartCoroutine (helpcalled());
		}
		else 
		{
			help.SetActive(false);
		}
		if(PlayerPrefs.GetInt ("OneCleared") == 1)
		{
			buttonLevel2.SetActive(true);
			buttonLevel2Lock.SetActive(false);
		}
		else
		{ 
			buttonLevel2Lock.SetActive(true);
			buttonLevel2.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt ("TwoCleared") == 1)
		{
			buttonLevel3.SetActive(true);
			buttonLevel3Lock.SetActive(false);
		}
		else
		{ 
			buttonLevel3Lock.SetActive(true);
			buttonLevel3.SetActive(false);
		}
		
		// Escape is ignored until help is 1, and then it steps from level to play, from play to
		// quit, and from quit back to play.
		if(Input.GetKeyDown(KeyCode.Escape)&& PlayerPrefs.GetInt("help") == 1)
		{
			if(IsLevel && !IsPlay)
			{ 
				IsPlay=true;
				IsLevel=false;	
				print ("Press BackButton");
			}
			else if(IsPlay && !IsLevel)
			{
				IsQuit=true;
				IsLevel=false;
				IsPlay=false;
				print ("Press Two");
			}
			else if(IsQuit && !IsPlay && !IsLevel)
			{
				IsPlay=true;
				IsQuit=false;	
			}
			
			
		}
		
		
		if (Issound == true)
		{
			PlayerPrefs.SetInt("Sound" , 0);
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
		else
		{
			PlayerPrefs.SetInt("Sound" , 1);
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		
		
		
		// The three checks are independent, so if two flags were true, the later block decides
		// which panels stay visible.
		if(IsPlay){
			optinMenu.SetActive(true);
			playButton.SetActive(true);
			Levelbutton.SetActive(false);
			Quitbutton.SetActive(false);
		}
		
		if(IsLevel){
			optinMenu.SetActive(false);
			playButton.SetActive(false);
			Levelbutton.SetActive(true);
			Quitbutton.SetActive(false);
		}
		
		if(IsQuit){
			optinMenu.SetActive(false);
			playButton.SetActive(false);
			Levelbutton.SetActive(false);
			Quitbutton.SetActive(true);
		}
		
		
	}
}
