/*
 * Draws a share button in immediate-mode GUI while the sharebutton key holds the string True.
 */
using UnityEngine;

public class share : MonoBehaviour {

public GUISkin sskin;
/// <summary>
/// Read once when the component is created, so the button rect does not follow later screen size
/// changes.
/// </summary>
float SW = Screen.width;
float SH = Screen.height;

	void Start () {
	
	}
	

	void Update () {
	
	}

   void OnGUI()
	{
		  if (PlayerPrefs.GetString("sharebutton") == "True" &&  GUI.Button (new Rect (SW*0.7f,SH*0.7f,SW*0.2f, SH*0.1f),"", sskin.customStyles[19])) 
		  {
			  SocialNetworks.ShareURL ("Tank War 3D", "com.example.tank.war3d");
		  }
	}	   

      }
