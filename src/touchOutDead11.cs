/*
 * Holds its object's x inside -2.3 to 2.3 each frame by overwriting only x. y and z pass through
 * unchanged.
 */
using UnityEngine;

public class touchOutDead11 : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (transform.position.x > 2.3f) {

			transform.position = new Vector3(2.3f,transform.position.y,transform.position.z);
		}
		if (transform.position.x < -2.3f) {

			transform.position = new Vector3(-2.3f,transform.position.y,transform.position.z);
		}
	}
}
