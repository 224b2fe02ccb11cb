/*
 * Runs the in-level HUD and the win, loss and pause flow, reading shared state from static fields
 * and PlayerPrefs each frame. Start resets the statics and hides the dialogs. Update mirrors
 * health, ammo, score and kill counts onto the UI, and freezes Time.timeScale and shows ads while
 * paused or finished. It starts the Failed or Completed coroutine once health, ammo or kill count
 * reaches its threshold. Those coroutines set pauseBool, show staged images after 0.7 and then 2.3
 * seconds, and after one more second set GameOver or GameComplete, which keeps time frozen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	
	
	public GameObject PaueDialog;
	public GameObject CompleteDialog;
	public GameObject FailedDialog;
	public GameObject PauseButton;
	public GameObject wholeGUI;
	public Slider HealthSlider;
	public static float PlayerHealth;
	public GameObject panel;
	public static bool GameComplete;
	public static bool GameOver;
	public Text EnemyTankCounter;
	public Text ScoreCounter;
	public Text BulletText;
	public GameObject WellDone1;
	public Image WellDone2;
	public Image FailedImage;
	public GameObject OutOfAmmo;
	public GameObject[] HideImages;
	public static bool pauseBool;
	public GameObject player;
	public AudioClip ExplosionSound;
	public Transform dieEffectsPrefab;
	public Transform fireEffect;
	/// <summary>
	/// Reset in Start, so each scene load allows one explosion.
	/// </summary>
	int exploded;

	/// <summary>
	/// Records whether the interstitial was already shown during the current pause or end state; it
	/// is cleared when play resumes.
	/// </summary>
	public bool adsInter=false;
	
	// Use this for initialization
	void Start () {
		exploded=0;
		adsInter=false;
        // Statics keep their value across scene loads, so every shared flag is reset here before
        // the first Update reads it.
        ButtonClick.PaussedPress = false;
		GameComplete = false;
		pauseBool = false;
		GameControllerScript.maxHealth = 100;	
		GameComplete = false;
		GameOver = false;
		EnemyBulletCollision.isPlayerDestroyed = false;
		PaueDialog.SetActive (false);
		CompleteDialog.SetActive (false);
		FailedDialog.SetActive (false);
		OutOfAmmo.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		HealthSlider.value = GameControllerScript.maxHealth;
  
        // Ammo capacity per scene is 30, 36 and 42 for scenes 1 to 3; any other scene leaves the
        // text unchanged.
        if (Application.loadedLevel == 1)
        {
            BulletText.text = "" + PlayerPrefs.GetInt("BulletCounter") + "/30";
        }
        if (Application.loadedLevel == 2)
        {
            BulletText.text = "" + PlayerPrefs.GetInt("BulletCounter") + "/36";
        }

        if (Application.loadedLevel == 3)
        {
            BulletText.text = "" + PlayerPrefs.GetInt("BulletCounter") + "/42";
        }

		ScoreCounter.text =""+ PlayerPrefs.GetInt("ScoreCounterPref");
		
        // Kill targets 11, 13 and 15 match the win checks at the end of Update.
        if (Application.loadedLevel == 1)
        {
            EnemyTankCounter.text = "" + PlayerPrefs.GetInt("EnemyDestroyCounter") + "/11";
        }

        if (Application.loadedLevel == 2)
        {
            EnemyTankCounter.text = "" + PlayerPrefs.GetInt("EnemyDestroyCounter") + "/13";
        }

        if (Application.loadedLevel == 3)
        {
            EnemyTankCounter.text = "" + PlayerPrefs.GetInt("EnemyDestroyCounter") + "/15";
        }
		
		if(pauseBool)
		{
			// FirePref 1 while frozen; GunScript reads it to block shots.
			PlayerPrefs.SetInt("FirePref",1);
			for(int i=0; i<HideImages.Length;i++)
			{
				HideImages[i].SetActive(false);				
			}
			
		}
		else
		{
			PlayerPrefs.SetInt("FirePref",0);
			for(int i=0; i<HideImages.Length;i++)
			{
				HideImages[i].SetActive(true);				
			}
		}
		
		if (ButtonClick.PaussedPress || GameComplete || GameOver) {
            AdsManager.SharedObject().ShowBanner();
			// Shown once per pause: adsInter stays true until a frame with no pause, win or loss
			// clears it.
			if (adsInter==false)
			{                
				AdsManager.SharedObject().ShowAdmobInterstitial();
				adsInter=true;
			}

			// A zero time scale stops physics and scaled-time coroutines; the other branch
			// restores it to 1.
			Time.timeScale = 0;
		} else {
			AdsManager.SharedObject().HideBanner();
			AdsManager.SharedObject().HideAdmobInterstitial();
			adsInter=false;
			Time.timeScale = 1;
		}
		
		// Any spawned reward label under the panel gets a 1.2-second destroy timer, and the search
		// repeats every frame while the label exists.
		if (panel.transform.Find ("RewardText(Clone)")) {
			Destroy (panel.transform.Find ("RewardText(Clone)").gameObject, 1.2f);
		}
		
		// pauseBool follows PaussedPress each frame, and ButtonClick checks it before letting
		// Escape pause.
		if (ButtonClick.PaussedPress) {
			pauseBool = true;
			PaueDialog.SetActive (true);
		}
		else {
			pauseBool = false;
			PaueDialog.SetActive (false);
		}
		
		// This fires every frame the condition holds, so a new Failed coroutine starts every
		// frame; exploded only keeps the explosion to a single play.
		if (GameControllerScript.maxHealth <= 0 || PlayerPrefs.GetInt ("BulletCounter") < 1) {
			// Health at or below zero adds the explosion; running out of ammo alone goes straight
			// to Failed.
			if(GameControllerScript.maxHealth <=0)
			{
				if(exploded==0)
				{
					exploded=1;
                    if (PlayerPrefs.GetInt("Sound") == 0)
                    {
                        AudioSource.PlayClipAtPoint(ExplosionSound, Camera.main.transform.position);
                    }
					GameObject bang = (Instantiate(dieEffectsPrefab,player.transform.position,transform.rotation) as Transform).gameObject;
					Destroy(bang, 1f);
					GameObject Planebang = (Instantiate(fireEffect,player.transform.position,Quaternion.Euler(0f,0f,0f)) as Transform).gameObject;
					Destroy(Planebang, 1f);
				}

			}
			
			StartCoroutine(Failed());

		}
		

		// OutofAmmoo waits 3.5 seconds before showing the out-of-ammo object.
		if(PlayerPrefs.GetInt ("BulletCounter") < 1)
		{
            StartCoroutine(OutofAmmoo());
			
		}
		
        // An exact match, so the win triggers only while the count equals the target; each frame
        // it holds starts a further Completed coroutine.
        if (Application.loadedLevel == 1 && PlayerPrefs.GetInt("EnemyDestroyCounter") == 11)
        {
            StartCoroutine(Completed());
        }

        if (Application.loadedLevel == 2 && PlayerPrefs.GetInt("EnemyDestroyCounter") == 13)
        {
            StartCoroutine(Completed());
        }

        if (Application.loadedLevel == 3 && PlayerPrefs.GetInt("EnemyDestroyCounter") == 15)
        {
            StartCoroutine(Completed());
        }
	}
	
	IEnumerator OutofAmmoo ()
	{
		yield return new WaitForSeconds(3.5f);
		OutOfAmmo.SetActive (true);
		
	} 
	
	IEnumerator Failed ()
	{
        
		pauseBool = true;
		// Overwrites the kill count with 1, which matches none of the win targets 11, 13 or 15.
		PlayerPrefs.SetInt ("EnemyDestroyCounter" , 1);
		yield return new WaitForSeconds(.7f);
		
		WellDone1.SetActive(true);
		FailedImage.gameObject.SetActive(true);
		yield return new WaitForSeconds(2.3f);
		FailedImage.GetComponent<Image>().enabled = false;
		FailedDialog.SetActive(true);		
		
		yield return new WaitForSeconds(1f);
		doGameOver();
		
	}
	
	void doGameOver()
	{
		
		GameOver = true;
	}
	
	IEnumerator Completed ()
	{
		pauseBool = true;
        // Ammo becomes 24 and health 25, so both stay above the failure thresholds checked in
        // Update.
        PlayerPrefs.SetInt("BulletCounter", 24);
		
		GameControllerScript.maxHealth = 25;
		yield return new WaitForSeconds(.7f);
		WellDone1.SetActive(true);
		WellDone2.gameObject.SetActive(true);
		yield return new WaitForSeconds(2.3f);
		WellDone2.GetComponent<Image>().enabled = false;	
		CompleteDialog.SetActive(true);
		
		yield return new WaitForSeconds(1f);
		doGameComplete();
		
	}
	
	void doGameComplete()
	{
		GameComplete=true;
	}
	
	
	
}
