/*
 * Shows or hides AdsObject each frame from the showadds key; values other than 0 or 1 leave it
 * unchanged.
 */
using UnityEngine;

public class adscontrol : MonoBehaviour {

	public GameObject AdsObject;

	void Start () {
	
	}
	

	void Update () {

		if (PlayerPrefs.GetInt ("showadds") == 1) 
		{
			print ("paused!!!!!!!!!!!!!!!!!!!!!G");
			AdsObject.SetActive(true);
		}
		else if (PlayerPrefs.GetInt ("showadds") == 0) 
		{
			AdsObject.SetActive(false);
		    print ("not paused!!!!!!!!!!!!!!!!!!!!!");		
		}

	}
}
