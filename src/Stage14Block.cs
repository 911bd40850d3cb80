/*
 * Destroys the Block object once this object's x goes past 0.3.
 */
using UnityEngine;

public class Stage14Block : MonoBehaviour {
	public  GameObject Block;

	// Update is called once per frame
	void Update () {

		if (this.transform.position.x > 0.3f) {
			Destroy(Block);
		}

	}
}
