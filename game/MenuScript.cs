/*
 * Draws the main menu with Unity's immediate-mode GUI and switches among three screens using two
 * static flags. The title menu shows when neither isQuit nor showlevelscreen is set, the level
 * grid when showlevelscreen is set, and a quit dialog when isQuit is set. Update flips these flags
 * from the Escape key while OnGUI reads them on every GUI pass, so the shared statics keep both in
 * step. Start requests a display ad once per run, normalizes the stored sound setting and loads
 * textures. Picking an unlocked level stores its number in the static level field and loads the
 * scene with the same build index.
 */
using UnityEngine;
using System;

[Serializable]
public class MenuScript : MonoBehaviour
{
    private Texture2D mainMenuBtnBG;
    private Texture missionBtn,helpBtn,helpText,startBtn,instructionBG,backText;
    public Texture musicOnText,musicOffText;
     public static bool isSoundOff;
     private Texture texShare,texApp;
    public Texture texSoundOn,texSoundOff;
    /// <summary>
    /// Static, so the on/off choice carries over between scene loads; it is never written to
    /// PlayerPrefs here, so it starts as true on each run.
    /// </summary>
    public static bool GameSound=true;

    private Texture texTitle, texBG,levellocked, texQuit,backbutton, texTryMe,quittexttitle,missiontexttitle;
    public Texture texMenu;
    public AudioClip buttonClick;
    /// <summary>
    /// Static, so the value set just before Application.LoadLevel can still be read after the new
    /// scene has loaded.
    /// </summary>
    public static int level;
    public static bool isQuit;
    public GUISkin mySkin;
    public static bool showlevelscreen;
    public static bool firsttime;
    public Texture title;
    /// <summary>
    /// Screen size is captured once in the constructor, and every layout rect below is a fraction
    /// of these two values.
    /// </summary>
    float SW,SH;
    private Rect rectTryMe;		
    private bool istexTryMe;

    public MenuScript()
    {
        SW = Screen.width;
        SH = Screen.height;
        rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        istexTryMe = true;
    }
    public GameObject MenuAudio;
    /// <summary>
    /// Static, so the ad request in Start runs only on the first Start of the run and not each time
    /// the menu scene reloads.
    /// </summary>
    static bool isMenuAds = true;
    public static AndroidJavaClass pluginClass;
    public static AndroidJavaObject jObject;
    // Use this for initialization
    public virtual void Start()
    {
        // Allows ads while the menu is shown; every level button sets this back to 0 before it
        // loads its scene.
        PlayerPrefs.SetInt("showadds", 1);
        // The share button is re-enabled on entering the menu unless the game scene has set
        // menubacknosharebutton.
        if (!GameControllerScript.menubacknosharebutton)
            PlayerPrefs.SetString("sharebutton", "True");
        AudioListener.volume = 1;
        if (isMenuAds)
        {
            loadDisplayAd();
            isMenuAds = false;		
        }
        // Normalizes SoundOn so that only the exact string "False" is kept; any other stored
        // value, including a missing key, is rewritten as "True" and saved.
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

        LoadMyResources();
    }
    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape closes the level grid when it is open; otherwise it flips the quit dialog, so
            // a second Escape dismisses it again.
            if (!showlevelscreen)
            {
                // The share flag is set to "False" on both flips, whether the dialog is opening or
                // closing.
                isQuit = !isQuit;
                PlayerPrefs.SetString("sharebutton", "False");
            }
            else
            {
                showlevelscreen = false;

                PlayerPrefs.SetString("sharebutton", "True");
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.skin = mySkin;
        // Title menu branch, which draws the title art with Play, sound and external-link buttons
        // in a column at 5% of width.
        if (!isQuit && !showlevelscreen)
        {
            GUI.DrawTexture(new Rect(SW * 0.1f, 0, SW * 0.8f, SH * 0.3f), title);
            // Play does not load a scene; it only switches to the level grid and hides the share
            // button.
            if (GUI.Button(new Rect(SW * 0.05f, SH * 0.4f, SW * 0.2f, SH * 0.1f), string.Empty, mySkin.customStyles[2]))
            {
                showlevelscreen = true;
                PlayerPrefs.SetString("sharebutton", "False");
                if (GameSound)
                    this.audio.PlayOneShot(buttonClick, 1);
            }
            // The sound button uses style 0 while muted and style 3 while on; only the unmute
            // click plays the click sound, since muting happens with GameSound still true but no
            // sound call is made.
            if (!GameSound)
            {
                if (GUI.Button(new Rect(SW * 0.05f, SH * 0.55f, SW * 0.2f, SH * 0.1f), string.Empty, mySkin.customStyles[0]))
                {
                    this.audio.PlayOneShot(buttonClick, 1);
                    GameSound = true;
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.05f, SH * 0.55f, SW * 0.2f, SH * 0.1f), string.Empty, mySkin.customStyles[3]))
                    GameSound = false;
            }


            // Style 7 button starts the activity spinner and opens an external store page in the
            // browser.
            if (GUI.Button(new Rect(SW * 0.05f, SH * 0.7f, SW * 0.2f, SH * 0.1f), string.Empty, mySkin.customStyles[7]))
            {
                if (GameSound)
                    this.audio.PlayOneShot(buttonClick, 1);

                StartCoroutine(Load());
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");
            }
        }
        else if (showlevelscreen && !isQuit)
        {
            // Back button in the top-left corner; its y uses SW, so the offset is 1% of the width,
            // e.g. 10 px on a 1000 px wide screen. It returns to the title menu and restores the
            // share button.
            if (GUI.Button(new Rect(SW * 0.01f, SW * 0.01f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[16]))
            {
                if (GameSound)
                    this.audio.PlayOneShot(buttonClick, 1);
                showlevelscreen = false;
                PlayerPrefs.SetString("sharebutton", "True");
            }

               // The title keeps its aspect ratio with height = width * 0.10729; for SW 1000 it is
               // 300x32 and x = (1000 - 300) / 1.9 ≈ 368.
               GUI.DrawTexture(new Rect((SW - SW * 0.3f) / 1.9f, (SH - SW * 0.35f) / 3.5f, SW * 0.3f, SW * 0.3f * 0.10729f), missiontexttitle);
             // Level 1 sits outside the unlock checks below, so it is always drawn and always
             // playable.
             if (GUI.Button(new Rect(SW * 0.15f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[9]))
             {

             if (GameSound)
                      this.audio.PlayOneShot(buttonClick, 1);
                        level = 1;
                        PlayerPrefs.SetInt("showadds", 0);
                        Application.LoadLevel(1);
             }
             // levecleared decides which slots respond: below 1 only level 1, exactly 1 adds level
             // 2, and 2 or more adds level 3. Every other slot is drawn with style 15 and clicking
             // it does nothing.
             if (PlayerPrefs.GetInt("levecleared")<1)
             {
                // Eight slots in two rows at 25% and 57% of height, with x at 15%, 35%, 55% and
                // 75% of width; each is a square whose side is 15% of the height.
                if (GUI.Button(new Rect(SW * 0.35f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {
                 }
                if (GUI.Button(new Rect(SW * 0.55f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
                if (GUI.Button(new Rect(SW * 0.75f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }

                  if (GUI.Button(new Rect(SW * 0.15f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                 {

                  }
              if (GUI.Button(new Rect(SW * 0.35f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

               }
               if (GUI.Button(new Rect(SW * 0.55f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
               {

                }
             if (GUI.Button(new Rect(SW * 0.75f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
            }
             else if (PlayerPrefs.GetInt("levecleared") == 1)
             {  
                  // Level 2 starts the spinner, records level 2, turns ads off and loads build
                  // index 2; the branch for 2 or more repeats this same block.
                  if (GUI.Button(new Rect(SW * 0.35f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[10]))
                {
                        if (GameSound)
                            this.audio.PlayOneShot(buttonClick, 1);
                        StartCoroutine(Load());
                            level = 2;

                        PlayerPrefs.SetInt("showadds", 0);
                        Application.LoadLevel(2);

                }	
                 if (GUI.Button(new Rect(SW * 0.55f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
                 if (GUI.Button(new Rect(SW * 0.75f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }

                 if (GUI.Button(new Rect(SW * 0.15f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
                 if (GUI.Button(new Rect(SW * 0.35f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
                 if (GUI.Button(new Rect(SW * 0.55f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
                if (GUI.Button(new Rect(SW * 0.75f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {

                }
            }
             else if (PlayerPrefs.GetInt("levecleared") >= 2)
             {
                  if (GUI.Button(new Rect(SW * 0.35f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[10]))
              {
               	 if (GameSound)
                            this.audio.PlayOneShot(buttonClick, 1);
                 StartCoroutine(Load());
                 level = 2;
                 PlayerPrefs.SetInt("showadds", 0);
                 Application.LoadLevel(2);
             }
                // Level 3 follows the same steps with build index 3 and is only reachable once
                // levecleared is at least 2.
                if (GUI.Button(new Rect(SW * 0.55f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[11]))
                {
                         if (GameSound)
                            this.audio.PlayOneShot(buttonClick, 1);
                        StartCoroutine(Load());		
                            level = 3;
                        PlayerPrefs.SetInt("showadds", 0);
                        Application.LoadLevel(3);
                }
                 if (GUI.Button(new Rect(SW * 0.75f, SH * 0.25f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {
                }

                  if (GUI.Button(new Rect(SW * 0.15f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                 {
               }
                 if (GUI.Button(new Rect(SW * 0.35f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {
                }
                 if (GUI.Button(new Rect(SW * 0.55f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
                {
                }
            if (GUI.Button(new Rect(SW * 0.75f, SH * 0.57f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[15]))
            {
                }
            }

        }

        else if (MenuScript.isQuit)
        {
             // The quit dialog first covers the whole screen with texBG so the menu behind it is
             // hidden.
             GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
               // Dialog art is half the screen width with a 0.68 height ratio, centered on both
               // axes; for SW 1000 and SH 600 it is 500x340 at (250, 130).
               GUI.DrawTexture(new Rect((SW - SW * 0.5f) / 2, (SH - SW * 0.5f * 0.68f) / 2, SW * 0.5f, SW * 0.5f * 0.68f), texQuit);
               GUI.DrawTexture(new Rect((SW - SW * 0.2f) / 2, (SH - SW * 0.2f * 0.2608f) / 3.5f, SW * 0.2f, SW * 0.2f * 0.2608f), quittexttitle);
                // Yes and No buttons divide the same leftover width by 2.5 and 1.5; with SW 1000
                // and SH 600 they land at x 340 and about 567, both at y (600 - 90) / 1.8 ≈ 283.
                if (GUI.Button(new Rect((SW - SW * 0.15f) / 2.5f, (SH - SH * 0.15f) / 1.8f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[5]))
                {
                    Application.Quit();
                }
            if (GUI.Button(new Rect((SW - SW * 0.15f) / 1.5f, (SH - SH * 0.15f) / 1.8f, SH * 0.15f, SH * 0.15f), string.Empty, mySkin.customStyles[6]))
            {
                isQuit = false;
            }
        }

       

    }

    /// <summary>
    /// Makes a new ad request by repeating the full initialize, cache and load sequence.
    /// </summary>
    public virtual void onModuleFailedEvent()
    {
        loadDisplayAd();
    }

    /// <summary>
    /// Called from Start on the first menu visit of the run and from onModuleFailedEvent; each call
    /// runs initialize, cache and load in that order.
    /// </summary>
    public virtual void loadDisplayAd()
    {
        AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
        AdController.loadAdToCache();
        AdController.loadAd();
    }



    /// <summary>
    /// Fills the texture fields by asset name from a Resources folder; Resources.Load returns null
    /// for a missing name, which leaves that field null.
    /// </summary>
    public virtual void LoadMyResources()
    {
        // This overwrites title, replacing whatever texture was assigned to the public field in
        // the Inspector.
        title = (Texture2D)Resources.Load("tittle name", typeof(Texture2D));
        mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg", typeof(Texture2D));
        missionBtn = (Texture)Resources.Load("Play_Btn", typeof(Texture));
        helpBtn = (Texture)Resources.Load("helpBtn", typeof(Texture));
        helpText = (Texture)Resources.Load("HelpScreen", typeof(Texture));
        instructionBG= (Texture)Resources.Load("instructionBG", typeof(Texture));
        musicOnText = (Texture)Resources.Load("Music_On_Btn", typeof(Texture));
        musicOffText = (Texture)Resources.Load("Music_Off_Btn", typeof(Texture));
        texShare = (Texture)Resources.Load("Share_Btn", typeof(Texture));
        texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
        texTitle = (Texture)Resources.Load("texTitle", typeof(Texture));
        texBG = (Texture)Resources.Load("texBG", typeof(Texture));
        levellocked = (Texture)Resources.Load("levellocked", typeof(Texture));
        texQuit = (Texture)Resources.Load("dialog", typeof(Texture));
        backbutton = (Texture)Resources.Load("back", typeof(Texture));
        texTryMe = (Texture)Resources.Load("texTryMe", typeof(Texture));
        quittexttitle= (Texture)Resources.Load("quit", typeof(Texture));
        missiontexttitle= (Texture)Resources.Load("missions", typeof(Texture));
    }
    /// <summary>
    /// Shows the large native activity indicator and finishes after a zero-second wait without
    /// stopping it, so the spinner keeps running through the scene load that follows.
    /// </summary>
    public virtual System.Collections.IEnumerator Load()
    {//loading bar
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0.0f);
    }
    /// <summary>
    /// Repeats the resource loading that Start already performs.
    /// </summary>
    public virtual void Main()
    {
        LoadMyResources();
    }
}
