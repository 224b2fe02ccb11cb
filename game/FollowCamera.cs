/*
 * Each frame copies the target's X and Z onto this object while keeping its own height.
 */
using UnityEngine;


public class FollowCamera : MonoBehaviour
{
		public GameObject FirstPersonControllerObject;
		// Update is called once per frame
		void Update ()
		{
				transform.position = new Vector3 (FirstPersonControllerObject.transform.position.x, transform.position.y, FirstPersonControllerObject.transform.position.z);
		}
}
