/*
 * Keeps its object's x between -2.3 and 2.3 each frame, leaving y and z as they are; for example,
 * x 2.5 becomes 2.3.
 */
using UnityEngine;

public class PlayerXClamp : MonoBehaviour {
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
