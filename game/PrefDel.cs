/*
 * Zeroes the persistent kill, score and XP values and EnemyScript1's shared counters at start.
 */
using UnityEngine;

[System.Serializable]
public class PrefDel : MonoBehaviour {
	
	public void Start () {
		PlayerPrefs.SetInt("EnemyDestroyCounter", 0);
		
		PlayerPrefs.SetInt("ScoreCounterPref", 0);
		PlayerPrefs.SetInt("XPPoint", 0);
		
		EnemyScript1.counter = 0;
		EnemyScript1.scoreCounter = 0;
	}
	

	public void Update () {
	}
}
