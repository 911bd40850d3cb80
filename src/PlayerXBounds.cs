/*
 * Each frame, pushes its object's x back inside -2.3 to 2.3 without touching y or z; for example,
 * x -3.0 becomes -2.3.
 */
using UnityEngine;

public class PlayerXBounds : MonoBehaviour {

	void Update () {
		if (transform.position.x > 2.3f) {

		transform.position = new Vector3(2.3f,transform.position.y,transform.position.z);
				}
		if (transform.position.x < -2.3f) {

			transform.position = new Vector3(-2.3f,transform.position.y,transform.position.z);
		}

	}
}
