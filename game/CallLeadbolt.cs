/*
 * Asks LeadboltAd to load a display ad when this object starts.
 */
using UnityEngine;

[System.Serializable]
public class CallLeadbolt : MonoBehaviour {
	void Start (){
		LeadboltAd.loadDisplayAd();
	}

	void Update () {		
	}
}
