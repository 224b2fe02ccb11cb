using UnityEngine;

public class TankActivator : MonoBehaviour {

	public GameObject[] tankArray;
	private bool[] tankActive;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Counts box colliders under each tank, inactive ones included; the next tank activates
		// once the first is down to 2 and the second to 3.
		if (tankArray [0].GetComponentsInChildren (typeof( BoxCollider )).Length == 2 && tankArray[0].activeSelf)
			tankArray [1].SetActive (true);
		if (tankArray [1].GetComponentsInChildren (typeof( BoxCollider )).Length == 3  && tankArray[1].activeSelf)
			tankArray [2].SetActive (true);
	}
}
