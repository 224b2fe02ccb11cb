/*
 * Runs a second menu screen with Play, Help and Settings buttons over a full-screen background,
 * plus a quit dialog toggled by Escape. Music and sound choices live only in the MusicOn and
 * SoundOn PlayerPrefs strings. Start normalizes both, the settings panel flips and saves them,
 * Update turns MusicOn into the global listener volume every frame, and most click sounds check
 * SoundOn first. The private isQuit flag takes priority over isSetting and isHelp, which pick the
 * settings panel or the help image.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class PlayButton : MonoBehaviour
{
	private Texture missionBtn,musicOnText,musicOffText,texShare,texApp,texSoundOn,texSoundOff,texQuit,texTryMe;
	private Texture texDialogue, texCancel, texHelp;

	public Texture BG;

	public GUISkin mySkin;

	private float SW,SH;

	private bool isQuit, istexTryMe;

	public bool isSetting, isHelp;

	public AudioClip buttonClick;

	private Rect rectTryMe;

	public PlayButton()
	{
		SW = Screen.width;
		SH = Screen.height;
		istexTryMe = true;
		rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
	}

	// Use this for initialization
	public virtual void Start()
	{
        // Only the exact string "False" survives; a missing or different value is rewritten as
        // "True" and saved.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        // SoundOn follows the same rule as MusicOn.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
		LoadMyResources ();
	}

	// Update is called once per frame
	public virtual void Update ()
	{		
		// Unlike the main menu, Escape here always flips the quit dialog, even when help or
		// settings is open.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit=!isQuit;
		}

        // Applied every frame, so a settings toggle takes effect on the next Update; a volume of 0
        // on the listener mutes all audio, click sounds included.
        if (PlayerPrefs.GetString("MusicOn") == "True")
            AudioListener.volume = 1;
        if (PlayerPrefs.GetString("MusicOn") == "False")
            AudioListener.volume = 0;
	}

	public virtual void OnGUI()
	{
		GUI.skin=mySkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), BG);


            // Help closes on any key or mouse-button press, and the check runs before drawing, so
            // the menu comes back on the same GUI pass.
            if (isHelp)
                if(Input.anyKeyDown || Input.GetKeyDown(KeyCode.Escape))
                    isHelp = false;


		if(!isQuit)
		{
			if(!isSetting && !isHelp)
			{

				// Play starts the spinner and loads build index 2; the three buttons are SH*0.3 by
				// SH*0.1 at 41%, 16% and 66% of width, all at 55% of height.
				if(GUI.Button(new Rect(SW*0.41f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty, mySkin.customStyles[0]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					this.audio.PlayOneShot(buttonClick,2);

					StartCoroutine(Load());
					Application.LoadLevel(2);
				}
				if(GUI.Button(new Rect(SW*0.16f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty,mySkin.customStyles[6]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					this.audio.PlayOneShot(buttonClick,2);
					
					isHelp = true;
				}

				if(GUI.Button(new Rect(SW*0.66f,SH*0.55f,SH*0.3f,SH*0.1f),string.Empty, mySkin.customStyles[3]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					this.audio.PlayOneShot(buttonClick,2);
					
					isSetting = true;
				}
			}
            else if (isSetting)
            {
		         GUI.DrawTexture (new Rect (0,0,SW,SH),BG);
				 GUI.DrawTexture(new Rect(SW*0.25f,SH*0.3f,SW*0.5f,SH*0.421f),texDialogue);

				// Cancel only clears isSetting and leaves both stored preferences as they are.
				if(GUI.Button(new Rect( SW*0.72f,SH*0.255f,SH*0.09f,SH*0.09f),texCancel, mySkin.customStyles[5]))
				{
					isSetting = false;
				}

				// Each toggle draws the texture for the current state; a click writes the opposite
				// string and saves at once, so the other texture appears on the next GUI pass.
				// Only the off-to-on clicks play the click sound.
				if(PlayerPrefs.GetString("MusicOn")=="True")
				{
                    if (GUI.Button(new Rect(SW * 0.3f, SH * 0.48f, SH * 0.3f, SH * 0.1f), musicOnText, mySkin.customStyles[5]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        PlayerPrefs.Save();
                    }
				}
                else
                    if (GUI.Button(new Rect(SW * 0.3f, SH * 0.48f, SH * 0.3f, SH * 0.1f), musicOffText, mySkin.customStyles[5]))
                    {
                        this.audio.PlayOneShot(buttonClick, 2);
                        PlayerPrefs.SetString("MusicOn", "True");
                        PlayerPrefs.Save();
                    }

                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                    if (GUI.Button(new Rect(SW * 0.53f, SH * 0.48f, SH * 0.3f, SH * 0.1f), texSoundOn, mySkin.customStyles[5]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                    }
                    }
                else
                    if (GUI.Button(new Rect(SW * 0.53f, SH * 0.48f, SH * 0.3f, SH * 0.1f), texSoundOff, mySkin.customStyles[5]))
                    {
                        this.audio.PlayOneShot(buttonClick, 2);
                        PlayerPrefs.SetString("SoundOn", "True");
                        PlayerPrefs.Save();
                    }
            }
            else if (isHelp)
            {
                // The help image fills the screen, and the press check above dismisses it.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texHelp);
            }
		}
		else
		{
			// The quit panel uses the same rect as the settings dialog, spanning 30% to about 72%
			// of the height.
			GUI.DrawTexture (new Rect (0,0,SW,SH),BG);
			GUI.DrawTexture(new Rect(SW*0.25f,SH*0.3f,SW*0.5f,SH*0.421f), texQuit);

			// Both buttons use the skin's default style with no label, placed at 61% of the height
			// on top of the panel art.
			if(GUI.Button(new Rect( SW*0.269f,SH*0.33f+SH*0.28f,SH*0.15f,SH*0.08f),string.Empty))
			{
				Application.Quit();
			}
			
			if(GUI.Button(new Rect( SW*0.65f,SH*0.33f+SH*0.28f,SH*0.15f,SH*0.08f),string.Empty))
			{
				isQuit=false;
			}	
		}
	}

	/// <summary>
	/// Looks up textures by name in a Resources folder; a name that is not found leaves its field
	/// null.
	/// </summary>
	public virtual void LoadMyResources()
	{
		missionBtn = (Texture)Resources.Load("Play", typeof(Texture));
        musicOnText = (Texture)Resources.Load("Music_On_Btn", typeof(Texture));
        musicOffText = (Texture)Resources.Load("Music_Off_Btn", typeof(Texture));
		texShare = (Texture)Resources.Load("Share_Btn", typeof(Texture));
		texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
		texSoundOn = (Texture)Resources.Load ("Sound_On_Btn", typeof(Texture));
		texSoundOff = (Texture)Resources.Load ("Sound_Off_Btn", typeof(Texture));
		texQuit = (Texture) Resources.Load ("texQuit", typeof(Texture));
		texTryMe = (Texture)Resources.Load("texTryMe", typeof(Texture));

        texDialogue = (Texture)Resources.Load("Dialogue", typeof(Texture));
        texCancel = (Texture)Resources.Load("cancel", typeof(Texture));
        texHelp = (Texture)Resources.Load("texHelp", typeof(Texture));
	}
	/// <summary>
	/// Starts the large native spinner and ends after a zero-second wait without stopping it, so it
	/// stays up during the scene load.
	/// </summary>
	public virtual IEnumerator Load()
	{//loading bar
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	public virtual void Main()
	{
    }
}
