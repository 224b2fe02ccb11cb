/*
 * Drives the main menu: option and play panels, mission previews, sound toggling, sharing,
 * quitting and starting one of three levels. It shares state with MenuControl through that class's
 * static flags (Issound, IsLevel, IsPlay, IsQuit), which MenuControl's Update turns into visible
 * panels. Each level button hides ads and the menu objects, shows that level's loading texture,
 * stores the level number under "abc" and starts a coroutine. That coroutine loads the scene
 * asynchronously and mirrors progress on the level's own slider and text. The Mission and Deactive
 * methods swap which preview objects are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonNavigation : MonoBehaviour {
	
	AsyncOperation asyc;
	public Slider loadSlider;
	public Slider loadSlider2;
	public Slider loadSlider3;
	int progressBar;
	public Text loadingText;
	public Text loadingText2;
	public Text loadingText3;
	public GameObject  Level1Texture;
	public GameObject Level2Texture;
	public GameObject Level3Texture;
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject[] DisableObjects;
	public GameObject Commando;
	public GameObject Misiion;
	public GameObject PlayMission1;
	public GameObject PlayMission2;
	public GameObject PlayMission3;
	public GameObject PlayMissionTex2;
	public GameObject PlayMissionTex3;
	public GameObject PlayMissionTex4;
	public GameObject PlayMissionTex5;
	public GameObject PlayMissionTex6;
	public GameObject[] MissionActive;
	public GameObject[] OptionMenu;
	public GameObject[] playMenu;
	public Image FillImage;
	// Use this for initialization
	void Start () {
	
	
		// Clears the fill so the bar starts empty before any level load reports progress.
		FillImage.fillAmount=0f;
	
		for(int i=0; i<OptionMenu.Length; i++)
		{
			OptionMenu[i].SetActive(false);
		}
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		
		// A stored Sound of 0 maps to Issound true, the same pairing MenuControl writes back every
		// frame.
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			
			MenuControl.Issound =true;
		}
		else
			MenuControl.Issound =false;
		
		// Set to 0 in the menu; level_1, level_2 and level_3 later store 1, 2 or 3.
		PlayerPrefs.SetInt("abc", 0);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}	
	
	public void HelpRemove()
	{
		PlayerPrefs.SetInt("help",1);
	}
	
	public void play()
	{
		// Only flags are set here; MenuControl.Update shows the level panel on its next frame.
		MenuControl.IsLevel = true;
		MenuControl.IsPlay =false;
		MenuControl.IsQuit =false;
		
	}
	/// <summary>
	/// optionButton and OkButton are inverses: one shows every OptionMenu object and hides every
	/// playMenu object, and the other reverses this.
	/// </summary>
	public void optionButton()
	{
		
		
		for(int i=0; i<OptionMenu.Length; i++)
		{
			OptionMenu[i].SetActive(true);
		}
		for(int j=0; j<playMenu.Length; j++)
		{
			playMenu[j].SetActive(false);
		}
		
	}
	
	public void OkButton()
	{
		
		for(int i=0; i<OptionMenu.Length; i++)
		{
			OptionMenu[i].SetActive(false);
		}
		
		for(int j=0; j<playMenu.Length; j++)
		{
			playMenu[j].SetActive(true);
		}
	}
	
	public void Mission1()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		
		
		
		// MissionActive needs at least three entries or these indexes throw; exactly one of the
		// three is left active.
		MissionActive[0].SetActive(true);
		MissionActive[1].SetActive(false);
		MissionActive[2].SetActive(false);
	}
	public void Mission2()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		
		MissionActive[0].SetActive(false);
		MissionActive[1].SetActive(true);
		MissionActive[2].SetActive(false);
	}
	public void Mission3()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		
		MissionActive[0].SetActive(false);
		MissionActive[1].SetActive(false);
		MissionActive[2].SetActive(true);
	}
	
	public void more()
	{
		// Opens a fixed web address in the system browser.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
	
	public void soundOn()
	{
		
		// soundOn stores 1 and clears Issound, while soundOff stores 0 and sets it; ButtonSound
		// and SoundPlay play clips only while Issound is true.
		MenuControl.Issound =false;
		PlayerPrefs.SetInt("Sound",1);
	}
	public void soundOff()
	{
		MenuControl.Issound =true;
		PlayerPrefs.SetInt("Sound" , 0);
	}
	
	public void Share()
	{
		
		// Passes a title and a package identifier to SocialNetworks.ShareURL.
		SocialNetworks.ShareURL ("Tank War 3D", "com.example.tank.war3d");
	}
	
	
	public void level_1()
	{
		
		
		// level_2 and level_3 repeat this sequence and differ only in texture, stored level number
		// and loading coroutine; the scene index equals the level number.
		AdsManager ads = AdsManager.SharedObject ();
		
		ads.HideStartAppInterstitial ();
		ads.HideBanner ();
		
		
		for(int i=0; i<DisableObjects.Length;i++)
		{
			DisableObjects[i].SetActive(false);				
		}
		
		
		MenuControl.IsLevel = false;
		PlayerPrefs.SetInt("abc", 1);
		Level1Texture.SetActive(true);
		StartCoroutine(ScenceLoading());
		
	}
	IEnumerator ScenceLoading()
	{
		// Only this coroutine also drives FillImage and logs raw progress each frame.
		asyc = Application.LoadLevelAsync(1);
		while (!asyc.isDone)
		{
			
			progressBar = (int) (asyc.progress * 100);
			loadingText.text = "Loading: " + progressBar + "%";			
			loadSlider.value = asyc.progress;
			FillImage.fillAmount= asyc.progress;
			
			print (""+asyc.progress);
			// Yielding null resumes on the next frame, so the UI updates once per frame until
			// isDone.
			yield return null;
			
		}
	}
	IEnumerator ScenceLoading2()
	{
		asyc = Application.LoadLevelAsync(2);
		while (!asyc.isDone)
		{
			
			progressBar = (int) (asyc.progress * 100);
			loadingText2.text = "Loading: " + progressBar + "%";			
			loadSlider2.value = asyc.progress;
			yield return null;
			
		}
	}
	IEnumerator ScenceLoading3()
	{
		asyc = Application.LoadLevelAsync(3);
		while (!asyc.isDone)
		{
			
			progressBar = (int) (asyc.progress * 100);
			loadingText3.text = "Loading: " + progressBar + "%";			
			loadSlider3.value = asyc.progress;
			yield return null;
			
		}
	}
	
	public void level_2()
	{
		
		AdsManager ads = AdsManager.SharedObject ();
		
		ads.HideStartAppInterstitial ();
		ads.HideBanner ();
		
		
		for(int i=0; i<DisableObjects.Length;i++)
		{
			DisableObjects[i].SetActive(false);				
		}
		
		
		MenuControl.IsLevel = false;
		Level2Texture.SetActive(true);
		PlayerPrefs.SetInt("abc", 2);
		StartCoroutine(ScenceLoading2());
		
	}
	
	public void level_3()
	{
		
	
		AdsManager ads = AdsManager.SharedObject ();
		
		ads.HideStartAppInterstitial ();
		ads.HideBanner ();
		
		
		for(int i=0; i<DisableObjects.Length;i++)
		{
			DisableObjects[i].SetActive(false);				
		}
		
		MenuControl.IsLevel = false;
		
		Level3Texture.SetActive(true);
		PlayerPrefs.SetInt("abc", 3);
		StartCoroutine(ScenceLoading3());
		
	}
	
	public void No()
	{
		
		// Cancels the quit prompt by returning MenuControl to its play state.
		MenuControl.IsPlay =true;
		MenuControl.IsQuit =false;
		
	}
	
	
	/// <summary>
	/// Shows PlayMission1, Commando and Misiion; the Deactive methods hide all three PlayMission
	/// objects but leave Commando and Misiion as they are.
	/// </summary>
	public void Active ()
	{
		PlayMission1.SetActive(true);
		Commando.SetActive(true);
		Misiion.SetActive(true);
	}
	public void Deactive2()
	{
		// Each DeactiveN shows only PlayMissionTexN among the five textures, which are numbered 2
		// to 6.
		PlayMissionTex2.SetActive(true);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		PlayMission1.SetActive(false);
		PlayMission2.SetActive(false);
		PlayMission3.SetActive(false);
	}	
	public void Deactive3()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(true);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		PlayMission1.SetActive(false);
		PlayMission2.SetActive(false);
		PlayMission3.SetActive(false);
	}
	public void Deactive4()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(true);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(false);
		PlayMission1.SetActive(false);
		PlayMission2.SetActive(false);
		PlayMission3.SetActive(false);
	}
	public void Deactive5()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(true);
		PlayMissionTex6.SetActive(false);
		PlayMission1.SetActive(false);
		PlayMission2.SetActive(false);
		PlayMission3.SetActive(false);
	}
	public void Deactive6()
	{
		PlayMissionTex2.SetActive(false);
		PlayMissionTex3.SetActive(false);
		PlayMissionTex4.SetActive(false);
		PlayMissionTex5.SetActive(false);
		PlayMissionTex6.SetActive(true);
		PlayMission1.SetActive(false);
		PlayMission2.SetActive(false);
		PlayMission3.SetActive(false);
	}
	public void Yes()
	{
		print("Application Exit");
		// Application.Quit is ignored in the editor, where only the log line shows that the call
		// happened.
		Application.Quit();
	}
	
	
}
