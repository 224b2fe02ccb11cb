using UnityEngine;

public class turretraycast : MonoBehaviour {
	public static int autotex;

	void Update () {
		// 1 while the turret points at an enemy tank; TextureOnObjects draws its marker by it.
		RaycastHit hit;
		if (Physics.Raycast (new Ray (transform.position, transform.forward), out hit) && hit.collider.tag.StartsWith ("Enemy"))
			autotex = 1;
		else
			autotex = 0;
	}
}
