using UnityEngine;

/// <summary>
/// Spawns one copy of the rocket at this object's pose when the object starts.
/// </summary>
public class rocket1 : MonoBehaviour {
		public GameObject rocket;
		// Use this for initialization
		void Start ()
		{
				Instantiate (rocket, transform.position, transform.rotation);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
