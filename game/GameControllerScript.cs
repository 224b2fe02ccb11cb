/*
 * Runs the in-game flow for a level: it keeps the shared counters and flags, draws the pause,
 * level-complete, mission-complete and game-over panels, and switches between the two cameras.
 * Start resets every static counter and flag, loads the textures and works out the dialog
 * rectangles once. Update sets the "showadds" preference, refreshes the score text, picks a camera
 * and watches the saved "XPPoint" value to raise showlevelcompletemenu. OnGUI then turns the flags
 * from Update and from other scripts into panels whose buttons reload the scene, go on to
 * MenuScript.level, or return to scene 0.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameControllerScript : MonoBehaviour {
	[NonSerialized]
	public  static int 	tankDestroyedCount;
	[NonSerialized]
	public static int 	machineGunDestroyedCount;
	[NonSerialized]
	public static int 	oilTankerDestroyedCount;
	[NonSerialized]
	public static int 	cannonGunDestroyedCount;
	[NonSerialized]
	public static int 	xpPoint;
	[NonSerialized]
	public static int		xpEarn;
	[NonSerialized]
	public static int		gamelevel;
	[NonSerialized]
	public static int 	maxHealth=100;
	[NonSerialized]
	public static int 	cannonRocket=60;
	[NonSerialized]
	public static bool isHealthFall;
	
	[NonSerialized]
	public static bool isRocketLanucherDestroyed;
	
	
	[NonSerialized]
	public static bool isgameLevelTwo;
	
	
	//------Gamestate-----------
	[NonSerialized]
	public static bool showhelp=true;
	[NonSerialized]
	public static bool isPause;
	
	[NonSerialized]
	public static bool gameOver;

	/// <summary>
	/// Lets OnGUI call GetPreferencesData only once per component instance, because OnGUI runs many
	/// times a frame and repeated calls would keep adding xpPoint to the saved total.
	/// </summary>
	private bool isGameOver=true;
	[NonSerialized]
	public static bool menubacknosharebutton;
	
	private bool ads=true;
	public bool isDeathAds=true;
	
	//----Game Skins-------//
	public GUISkin guiSkin;
	//----Styles----------//
	public GUIStyle objectiveFont;		
	public GUIStyle scoreStyle;	
	public GUIStyle scoreFont;				
	public GUIStyle statusFont;			
	public GUIStyle missionStatusFont;		
	public GUIStyle enemyDescriptionFont;	
	public GUIStyle xpEarnFont;	
	public GUIStyle resumeFont;
	//-----Texture--------//

	private Texture pauseBtn,pauseBG,resumeBG,gameovertitle,menuBG,restartBG,blackFillTexture,pauseInfBG,meneTex,nextLevelTex,restartTex,popupTex;
	[NonSerialized]
	public static int topScore;
	private  int btnpauseX,
	btnpauseY,
	btnpauseWidth,
	btnpauseHeight,
	
	pauseDialogX,
	pauseDialogY,
	pauseDialogWidth,
	pauseDialogeHeight,
	
	restartX,
	restartY,
	restartWidth,
	restartHeight,
	
	MMX,
	MMY,
	MMWidth,
	MMHeight,
	restartX1,
	restartY1,
	restartWidth1,
	restartHeight1,
	
	MMX1,
	MMY1,
	MMWidth1,
	MMHeight1,	
	resumeX,
	resumeY,
	resumeWidth,
	resumeHeight,
	labelX,
	labelY,
	labelWidth,
	labelHeight,
	wonX,
	wonY,
	wonWidth,
	wonHeight,
	titleX,
	titleY,
	titleWidth,
	titleHeight,
	detailX,
	detailY,
	detailWidth,
	detailHeight,
	earnedX,
	earnedY,
	earnedWidth,
	earnedHeight,
	buttonX,
	buttonY,
	buttonWidth,
	buttonHeight;
		 
	private Texture texBG, Next, Back;
	private Texture levelcompletetitle;
	private Texture levelpausedtitle;	

	/// <summary>
	/// Resets the shared statics before any panel is drawn; otherwise values from the last scene,
	/// such as gameOver or a destroyed player, would bring up a panel as soon as the reloaded scene
	/// starts.
	/// </summary>
	public void Start() {
		showhelp=true;
		MenuScript.firsttime=false;
		PlayerPrefs.Save();
		gameOver=false;
		isHealthFall=false;
		isRocketLanucherDestroyed=false;
		isgameLevelTwo=false;
		isPause=false;
		maxHealth=100;
		tankDestroyedCount=0;
		machineGunDestroyedCount=0;
		cannonRocket=50;
		oilTankerDestroyedCount=0;
		cannonGunDestroyedCount=0;
		xpPoint=0;
		gamelevel=0;
		xpEarn=0;
		EnemyBulletCollision.isPlayerDestroyed=false;
		
		//----Load All MyResources---//
		LoadMyResources();
		
		
		//----PauseBtn,dialog------//
		btnpauseWidth		=	Screen.width/12;
		btnpauseHeight		=	btnpauseWidth;
		btnpauseX			=	btnpauseWidth/4;
		btnpauseY			=	(int)(btnpauseWidth*1.5f);
		
		// On 1200x800 this gives a 444x363 dialog with X = 600-222 = 378 and Y = 90; restart is
		// then 193x88 at (282, 381), since restartY = 90+363-72 after integer division.
		pauseDialogWidth	=	(int)(Screen.width/2.7f);
		pauseDialogeHeight	=	(int)(Screen.height/2.2f);
		pauseDialogX		=	Screen.width/2-pauseDialogWidth/2;
		pauseDialogY		=	pauseDialogeHeight/4;
		
		restartWidth		=	(int)(pauseDialogWidth/2.3f);
		restartHeight		=	(int)(pauseDialogeHeight/4.1f);
		restartX			=	pauseDialogX-restartWidth/2;
		restartY			=	pauseDialogY+pauseDialogeHeight-pauseDialogeHeight/5;
		
		
		MMWidth				=	restartWidth;
		MMHeight			=	restartHeight;
		MMX					=	restartX+restartWidth+(restartWidth/7);
		MMY					=	restartY;
		
		
		// The second restart/menu pair (the "1" fields) places the two buttons in the branch where
		// tankDestroyedCount reaches 40.
		restartWidth1		=	(int)(pauseDialogWidth/2.3f);
		restartHeight1		=	(int)(pauseDialogeHeight/4.1f);
		restartX1			=	pauseDialogX-restartWidth/5;
		restartY1			=	pauseDialogY+pauseDialogeHeight-pauseDialogeHeight/5;
		
		
		
		
		MMWidth1				=	restartWidth1;
		MMHeight1			=	restartHeight1;
		MMX1					=	(int)(restartX1+restartWidth1+(restartWidth1/1.35f));
		MMY1					=	restartY1;
				
		resumeWidth			=	restartWidth;
		resumeHeight		=	restartHeight;
		resumeX				=	restartX+restartWidth+MMWidth+restartWidth/4;
		resumeY				=	MMY;
		
		
		labelWidth			=	Screen.width/2;
		labelHeight			=	(int)(Screen.height/3.2f);
		labelX				=	Screen.width/2-labelWidth/2;
		labelY				=	pauseDialogY+pauseDialogeHeight+restartHeight/3;
		
		//------Won Dialog Position------//
		wonWidth			=	(int)(Screen.width/1.7f);
		wonHeight			=	(Screen.height/2);
		wonX				=	Screen.width/2-wonWidth/2;
		wonY				=	Screen.height/2-wonHeight/2;
		
		titleWidth			=	wonWidth;
		titleHeight			=	wonHeight/6;
		titleX				=	wonX;
		titleY				=	wonY;
		
		detailWidth			=	(int)(wonWidth/2.5f);
		detailHeight		=	wonHeight/10;
		detailX				=	wonX+detailWidth/10;
		detailY				=	titleY+titleHeight+titleHeight;
		
		earnedWidth			=	wonWidth/2;
		earnedHeight		=	wonHeight/2;
		earnedX				=	wonX+titleWidth/2;
		earnedY				=	wonY+wonHeight/2;
		
		buttonWidth			=	(int)(wonWidth/3.5f);
		buttonHeight		=	wonHeight/8;
		buttonX				=	wonX+buttonWidth/2;
		buttonY				=	wonY+wonHeight+buttonHeight/2;
		
	}
	
	
	//set camera
	public  Camera		backCamera;
	public  Camera		topDownCamera;  
	
	//device width and height for serial display
	float SW = Screen.width;
	float SH = Screen.height;
	
	// Update is called once per frame
	public void Update () {
		// The "showadds" preference is written and saved on every frame: 1 while paused, while the
		// player is destroyed or while the game is over, and 0 at all other times.
		if(isPause||EnemyBulletCollision.isPlayerDestroyed||gameOver){
			PlayerPrefs.SetInt("showadds",1);
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetInt("showadds",0);
			PlayerPrefs.Save();
		}
		///cannon gun main camera 
		if(EnemyBulletCollision.isPlayerDestroyed)
		cam2active.SetActive(true);
		
		// The targets 5, 10 and 15 for scenes 1 to 3 match the XPPoint thresholds checked further
		// down in Update.
		if (Application.loadedLevel==1) {
		score.text="Destroyed Tanks : "+PlayerPrefs.GetInt("XPPoint")+"/ 5";
		} else if (Application.loadedLevel==2) {
		score.text="Destroyed Tanks : "+PlayerPrefs.GetInt("XPPoint")+"/ 10";
		} else if (Application.loadedLevel==3) {
		score.text="Destroyed Tanks : "+PlayerPrefs.GetInt("XPPoint")+"/ 15";
		}
		score.pixelOffset=new Vector2(-Screen.width*0.1f,Screen.height*0.45f);
		
		// Joystick is checked first, so if both move flags are set the top-down camera wins.
		if(Joystick.isPlayerMoveActive){
			topDownCamera.camera.active=true;
			backCamera.camera.active=false;
		}
		else if(Joystickforturret.isPlayerMoveActive){
			topDownCamera.camera.active=false;
			backCamera.camera.active=true;
			
		}
		
		// Each threshold goes with one value of MenuScript.level, and that level is raised at
		// once, so only one check can pass per frame. Example: XPPoint 5 at level 1 raises the
		// level to 2, resets XPPoint to 0 and stores levecleared = 1.
		if (PlayerPrefs.GetInt("XPPoint")>=5 && MenuScript.level==1) {
		showlevelcompletemenu=true;
		MenuScript.level=MenuScript.level+1;
		PlayerPrefs.SetInt("XPPoint",0);
		PlayerPrefs.SetInt("levecleared",1);
		PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetInt("XPPoint")>=10 && MenuScript.level==2) {
		showlevelcompletemenu=true;
		MenuScript.level=MenuScript.level+1;
		PlayerPrefs.SetInt("XPPoint",0);
		PlayerPrefs.SetInt("levecleared",2);
		PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetInt("XPPoint")>=15 && MenuScript.level==3) {
		showlevelcompletemenu=true;
		MenuScript.level=MenuScript.level+1;
		PlayerPrefs.SetInt("XPPoint",0);
		PlayerPrefs.SetInt("levecleared",3);
		PlayerPrefs.Save();
		}
	}
	public  bool showlevelcompletemenu;
	public 	GUIText 	score;
	public AudioClip buttonClick;
	
	public GameObject cam2active;
	
	private string messageString;
	[NonSerialized]
	public static AndroidJavaClass pluginClassP;
	[NonSerialized]
	public static AndroidJavaObject jObjectP;
	
	/// <summary>
	/// Panels are drawn in call order, so later ones sit on top: the pause button, level complete,
	/// pause, then the end-of-game chain, and last the help overlay.
	/// </summary>
	public void OnGUI(){
		//----------Pause Popup-----------------//
		
		if(!isPause && !EnemyBulletCollision.isPlayerDestroyed && !gameOver){
			// The pause button and the Escape key only work while nothing else is showing, and
			// they are drawn before any panel.
			if(GUI.Button(new Rect (Screen.width*(0.02f),(Screen.height*(0.02f)),(Screen.width*(0.06f)),(Screen.width*(0.06f))),string.Empty,guiSkin.customStyles[1])){
				if(MenuScript.GameSound)audio.PlayOneShot(buttonClick, 1f);
				isPause=true;
				PlayerPrefs.SetString("sharebutton","False");
			}
			
			
			// This block only runs while isPause is false, so the toggle here always pauses, and
			// it also closes the help overlay.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				isPause = !isPause;
				showhelp=false;
			}
		}
		//-----Level Complete menu-----//
		if(showlevelcompletemenu){

		if (ads){
		ads=false;
		}
			PlayerPrefs.SetString("sharebutton","False");
			// Freezes time-based gameplay while this menu is open; both buttons set the scale back
			// to 1 before a scene loads, because the value would otherwise stay at 0 in the next
			// scene.
			Time.timeScale=0;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), texBG);
			GUI.DrawTexture(new Rect((SW-SW*0.5f)/2,(SH-SW*0.5f*0.68f)/2,SW*0.5f,SW*0.5f*0.68f), blackFillTexture);
			GUI.DrawTexture(new Rect((SW-SW*0.4f)/2,(SH-SW*(0.4f)*(0.0535f))/3.5f,SW*0.4f,SW*(0.4f)*(0.0535f)),levelcompletetitle);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/2.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),restartBG);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/1.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),Next);
	
			// Retry button, over the restartBG texture. Update has already raised
			// MenuScript.level, so it is lowered again before the current scene reloads; without
			// this, a second pass would check the threshold for the wrong level.
			if(GUI.Button(new Rect((SW-SW*0.15f)/2.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),string.Empty,guiSkin.customStyles[0])){
			Time.timeScale=1;
			StartCoroutine(Load());
			if(MenuScript.GameSound)audio.PlayOneShot(buttonClick, 1f);
			showlevelcompletemenu=false;
			MenuScript.level=MenuScript.level-1;
			Application.LoadLevel(Application.loadedLevel);
			}
	
			// Next button, over the Next texture. It loads the scene whose index equals the new
			// MenuScript.level; once that passes 3 it goes back to scene 0.
			if(GUI.Button(new Rect((SW-SW*0.15f)/1.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),string.Empty,guiSkin.customStyles[0])){
			Time.timeScale=1;
			StartCoroutine(Load());
			if(MenuScript.GameSound)audio.PlayOneShot(buttonClick, 1f);
			showlevelcompletemenu=false;
			if (MenuScript.level <=3){
			Application.LoadLevel(MenuScript.level);
			}
			else{
			Application.LoadLevel(0);
			print("more levels comming soon");
			}
			}
		}
		//------------------------------------//
		if (isPause) {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), texBG);
			GUI.DrawTexture(new Rect((SW-SW*0.5f)/2,(SH-SW*0.5f*0.68f)/2,SW*0.5f,SW*0.5f*0.68f), blackFillTexture);
			GUI.DrawTexture(new Rect((SW-SW*0.2f)/2,(SH-SW*0.2f*0.1612f)/3.5f,SW*0.2f,SW*0.2f*0.1612f),levelpausedtitle);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/2.8f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),restartBG);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/1.9f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),menuBG);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/1.4f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),resumeBG);
			
			// Each button shares its rect with the texture drawn just above it: resume at /1.4,
			// restart at /2.8 and menu at /1.9 of the free width.
			if(GUI.Button(new Rect((SW-SW*(0.15f))/1.4f,(SH-SH*(0.15f))/1.8f,SH*(0.15f),SH*(0.15f)),string.Empty,guiSkin.customStyles[0])){
				isPause=false;
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
			}
			// Restart clears the saved XPPoint and gamelevelpref so the reloaded level counts from
			// zero, then sets the time scale back to 1 before reloading.
			if(GUI.Button(new Rect((SW-SW*(0.15f))/2.8f,(SH-SH*(0.15f))/1.8f,SH*(0.15f),SH*(0.15f)),string.Empty,guiSkin.customStyles[0])){
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
				StartCoroutine (Load ());
				isPause=false;
				GunScript.isDroneActive=false;
				PlayerPrefs.SetInt("XPPoint",0);
				PlayerPrefs.SetInt("gamelevelpref",0);
				PlayerPrefs.Save();
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			// Sets MenuScript.showlevelscreen before loading scene 0, which MenuScript can read
			// there.
			if(GUI.Button(new Rect((SW-SW*(0.15f))/1.9f,(SH-SH*(0.15f))/1.8f,SH*(0.15f),SH*(0.15f)),string.Empty,guiSkin.customStyles[0])){
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
				isPause=false;
				StartCoroutine (Load ());
				menubacknosharebutton=true;
				PlayerPrefs.SetString("nosharebutton","False");
				MenuScript.showlevelscreen=true;
				Time.timeScale=1;
				Application.LoadLevel(0);
			}
			
		}
		
		// The level-1 mission-complete check needs exact counts of 2 machine guns and 9 tanks. It
		// sets gameOver, which hides the pause button and makes Update report "showadds" as 1.
		if(machineGunDestroyedCount==2 && tankDestroyedCount==9 && (Application.loadedLevel==1)){	
		gameOver=true;
		isPause=false;
		// The XP total is stored on the first frame of this panel only; after that xpEarn keeps
		// the value shown.
		if(isGameOver)GetPreferencesData();
		GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.6f,Screen.height*0.55f),popupTex);
		GUI.Label(new Rect(titleX,titleY,titleWidth,titleHeight),"Game Status",guiSkin.customStyles[3]);
		GUI.Label(new Rect(titleX,titleY+(titleHeight/1.2f),titleWidth,titleHeight),"Mission Completed ",guiSkin.customStyles[4]);
					
		GUI.Label(new Rect(detailX,detailY,detailWidth,detailHeight),"Enemy Tanks",guiSkin.customStyles[5]);
		GUI.Label(new Rect(detailX+detailWidth,detailY,detailWidth,detailHeight),tankDestroyedCount.ToString(),guiSkin.customStyles[6]);
						
		GUI.Label(new Rect(detailX,detailY+detailHeight,detailWidth,detailHeight),"Machine Guns",guiSkin.customStyles[5]);
		GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight,detailWidth,detailHeight),machineGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
						
		GUI.Label(new Rect(detailX,detailY+(detailHeight*2),detailWidth,detailHeight),"RocketLanucher",guiSkin.customStyles[5]);
		
		if(isRocketLanucherDestroyed)
		GUI.Label(new Rect(detailX+detailWidth,detailY+(detailHeight*2),detailWidth,detailHeight),"1",guiSkin.customStyles[6]);
		else	
		GUI.Label(new Rect(detailX+detailWidth,detailY+(detailHeight*2),detailWidth,detailHeight),"0",guiSkin.customStyles[6]);
						
		GUI.Label(new Rect(detailX,detailY+(detailHeight*3),detailWidth,detailHeight),"Cannon Guns",guiSkin.customStyles[5]);
		GUI.Label(new Rect(detailX+detailWidth,detailY+(detailHeight*3),detailWidth,detailHeight),cannonGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
						
		GUI.Label(new Rect(detailX,detailY+(detailHeight*4),detailWidth,detailHeight),"Oil Container",guiSkin.customStyles[5]);
		GUI.Label(new Rect(detailX+detailWidth,detailY+(detailHeight*4),detailWidth,detailHeight),oilTankerDestroyedCount.ToString(),guiSkin.customStyles[6]);
		
		GUI.Label(new Rect(earnedX-earnedWidth/8,earnedY-earnedHeight/2.5f,earnedWidth,earnedHeight),"XP Earned:",guiSkin.customStyles[3]);
		GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2.6f,detailWidth/1.2f,detailHeight),xpEarn.ToString(),guiSkin.customStyles[7]);
		
		if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height*0.75f,Screen.width*0.2f,Screen.height*0.2f),meneTex,guiSkin.customStyles[9])){
				Application.LoadLevel(0);
		}
		
		}else if(tankDestroyedCount==40){
			print ("Level Complete");
			isPause=false;
			// In this branch only two buttons are drawn, at the "1" rectangles: restart reloads
			// the current scene and the second returns to scene 0.
			if(GUI.Button(new Rect(restartX1,restartY1,restartWidth1,restartHeight1),string.Empty,guiSkin.customStyles[0])){
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
				isPause=false;
				GunScript.isDroneActive=false;
				StartCoroutine (Load ());
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(MMX1,MMY1,MMWidth1,MMHeight1),string.Empty,guiSkin.customStyles[0])){
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
				isPause=false;
				StartCoroutine (Load ());
				Application.LoadLevel(0);
			}
		}else if(EnemyBulletCollision.isPlayerDestroyed){	
			// Set from outside this class; Update also turns on cam2active in this case. The menu
			// texture sits at /2.5 and restart at /1.5, the reverse of the level-complete layout.
			print ("Player destroyed");	
			isPause=false;
		if (ads){
			ads=false;
			}
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), texBG);
			GUI.DrawTexture(new Rect((SW-SW*0.5f)/2,(SH-SW*0.5f*0.68f)/2,SW*0.5f,SW*0.5f*0.68f), blackFillTexture);
			GUI.DrawTexture(new Rect((SW-SW*0.4f)/2,(SH-SW*(0.4f)*(0.0535f))/3.5f,SW*0.4f,SW*(0.4f)*(0.09124f)),gameovertitle);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/2.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),menuBG);
			GUI.DrawTexture(new Rect((SW-SW*0.15f)/1.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),restartBG);
			
			
			// Restart also sets GunScript.isDroneActive back to false before the scene reloads.
			if(GUI.Button(new Rect((SW-SW*0.15f)/1.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),string.Empty,guiSkin.customStyles[0])){
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
				isPause=false;
				GunScript.isDroneActive=false;
				StartCoroutine (Load ());
				Application.LoadLevel(Application.loadedLevel);
			}
			
			// Going back to the menu stores the share-button preference and the menu flags first,
			// so scene 0 can read them once it loads.
			if(GUI.Button(new Rect((SW-SW*0.15f)/2.5f,(SH-SH*0.15f)/1.8f,SH*0.15f,SH*0.15f),string.Empty,guiSkin.customStyles[0])){
				if (MenuScript.GameSound) audio.PlayOneShot (buttonClick, 1f);
				MenuScript.showlevelscreen=true;
				PlayerPrefs.SetString("sharebutton","False");
				menubacknosharebutton=true;
				PlayerPrefs.Save();
				isPause=false;
				StartCoroutine (Load ());
				Application.LoadLevel(0);
			}
			}
		if(showhelp){
			// A transparent full-screen button catches the first tap anywhere, closes the help and
			// sets the time scale to 1.
			if (Application.loadedLevel == 1){
				if(GUI.Button(new Rect (0,0,Screen.width,Screen.height),string.Empty, guiSkin.customStyles[5]))
				{
				showhelp=false;
				isPause=false;
				Time.timeScale = 1;
				}
			}
		}
	}
			 
	/// <summary>
	/// Each texture is loaded by name from a Resources folder; the "menu" texture is loaded twice,
	/// into menuBG and meneTex.
	/// </summary>
	public void LoadMyResources(){
		pauseBtn			=(Texture)Resources.Load("pause",typeof(Texture));
		resumeBG			=(Texture)Resources.Load("resume",typeof(Texture));
		gameovertitle		=(Texture)Resources.Load("gameover",typeof(Texture));
		restartBG			=(Texture)Resources.Load("retry",typeof(Texture));
		menuBG 				=(Texture)Resources.Load("menu",typeof(Texture));	
		pauseInfBG			=(Texture)Resources.Load("pauseInfoBG 1",typeof(Texture));
		blackFillTexture	=(Texture)Resources.Load("dialog",typeof(Texture));
			
		meneTex				=(Texture)Resources.Load("menu",typeof(Texture));
		nextLevelTex		=(Texture)Resources.Load("next level-1",typeof(Texture));
		restartTex			=(Texture)Resources.Load("Restart 2",typeof(Texture));
		popupTex			=(Texture)Resources.Load("popup",typeof(Texture));
		
		texBG 				= (Texture)Resources.Load("texBG", typeof(Texture));
		Next 				= (Texture)Resources.Load("next", typeof(Texture));
        Back				= (Texture)Resources.Load("back_e", typeof(Texture));
        levelcompletetitle 	= (Texture)Resources.Load("Mission Complete", typeof(Texture));
        levelpausedtitle   	= (Texture)Resources.Load("pause", typeof(Texture));
		
			
	}
	
	/// <summary>
	/// Adds this run's xpPoint to the saved total and reads it back. Example: saved 3 and xpPoint 4
	/// give 7, which is stored and shown as xpEarn.
	/// </summary>
	public void GetPreferencesData(){
		int x=PlayerPrefs.GetInt("XPPoint");
		int xp1= x+xpPoint;
		PlayerPrefs.SetInt("XPPoint",xp1);
		xp1=PlayerPrefs.GetInt("XPPoint");
		isGameOver=false;
		xpEarn=xp1;
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Starts the large handheld activity indicator; the coroutine waits zero seconds and then
	/// ends, while the callers go straight on to Application.LoadLevel.
	/// </summary>
	public IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		
	}
	
	
}
