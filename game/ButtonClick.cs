/*
 * Handles the in-level pause, resume, restart, next-level and menu buttons, sharing pause state
 * through static fields. Start records the mission number from the loaded scene index. Update
 * toggles the static PaussedPress on Escape, and GameController reads that flag each frame to
 * freeze time and show the pause dialog. Each navigation method sets Time.timeScale to 1, shows
 * the loading screen, starts a coroutine that mirrors async load progress on the slider and text,
 * and then loads the target scene. The completion variants first store the cleared mission in
 * PlayerPrefs, where MenuControl reads it to unlock later level buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonClick : MonoBehaviour {
	/// <summary>
	/// Static so GameController can read it, and reset in Start because statics keep their value
	/// across scene loads.
	/// </summary>
	public static bool PaussedPress=false;
	AsyncOperation asyc;
	public Slider loadSlider;
	int progressBar;
	public Text loadingText;

	public GameObject LoadingScreen;
	public static int mission;
	// Use this for initialization
	void Start ()
	{
		PaussedPress=false;
		LoadingScreen.SetActive(false);
		mission=0;
		// Only scenes 1 and 2 map to a mission; any other scene leaves mission at 0, so no cleared
		// flag is written.
		if(Application.loadedLevel == 1)
		{
			mission=1;
		}
		if( Application.loadedLevel == 2)
		{
			mission=2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(PaussedPress)
			{
				PaussedPress=false;
			}
			else
			{
				// Escape starts a pause only while GameController's pauseBool is false.
				if(!GameController.pauseBool)
				{
					PaussedPress =true;
				}
				print("Pause False");
				
			}
		}
		
	}
	
	public void Pause()
	{
		PaussedPress=true;
		print("Pause Called" +Time.timeScale);
	}
	public void Resume ()
	{
		PaussedPress=false;
		Time.timeScale=1f;
		print("Resume Called"+Time.timeScale);
	}
	
	public void Menu ()
	{
		// Time scale goes back to 1 here because GameController sets it to 0 while paused, won or
		// lost.
		Time.timeScale=1f;
		StartCoroutine(Load());
		LoadingScreen.SetActive(true);
		
		Application.LoadLevel(0);
	}
	
	public void CompleteMenu()
	{
		Time.timeScale=1f;
		LoadingScreen.SetActive(true);
		StartCoroutine(Load());
		if(mission == 1)
		{
			PlayerPrefs.SetInt("OneCleared",1);
		}
		if(mission == 2)
		{
			PlayerPrefs.SetInt("TwoCleared",1);
		}
		Application.LoadLevel(0);
	}
	
	public void Restart()
	{
		Time.timeScale=1f;
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadRestart());
		Application.LoadLevel(Application.loadedLevel);
	}
	public void CompleteRestart()
	{
		Time.timeScale=1f;
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadRestart());
		if(mission == 1)
		{
			PlayerPrefs.SetInt("OneCleared",1);
		}
		if(mission == 2)
		{
			PlayerPrefs.SetInt("TwoCleared",1);
		}
		
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Next()
	{
		
		Time.timeScale=1f;
		LoadingScreen.SetActive(true);
		StartCoroutine(LoadNext());
		if(mission == 1)
		{
			PlayerPrefs.SetInt("OneCleared",1);
		}
		if(mission == 2)
		{
			PlayerPrefs.SetInt("TwoCleared",1);
		}
		
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
	IEnumerator Load()
	{
		asyc = Application.LoadLevelAsync(0);
		while (!asyc.isDone)
		{
			
			// Progress runs from 0 to 1, so 0.45 shows as "Loading : 45%".
			progressBar = (int) (asyc.progress * 100);
			loadingText.text = "Loading : " + progressBar + "%";			
			loadSlider.value = asyc.progress;
			yield return null;
			
		}
	}
	IEnumerator LoadRestart()
	{
		asyc = Application.LoadLevelAsync(Application.loadedLevel);
		while (!asyc.isDone)
		{
			
			progressBar = (int) (asyc.progress * 100);
			loadingText.text = "Loading : " + progressBar + "%";			
			loadSlider.value = asyc.progress;
			yield return null;
			
		}
	}
	IEnumerator LoadNext ()
	{
		asyc = Application.LoadLevelAsync(Application.loadedLevel+1);
		while (!asyc.isDone)
		{
			
			progressBar = (int) (asyc.progress * 100);
			loadingText.text = "Loading : " + progressBar + "%";			
			loadSlider.value = asyc.progress;
			yield return null;
			
		}
	}
	
}
