using UnityEngine;

[System.Serializable]
public class enemy7 : MonoBehaviour {
	public 	float speed;

	
	// Update is called once per frame
	public void  Update ()
	{
		float step = 2.5f* Time.deltaTime; 
		// Slides at 2.5 units per second to a fixed world point and stays there.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(-33.22f,0.109f,38), step);
	}

}
