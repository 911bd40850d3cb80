/*
 * Clamps this object's x into the range -5 to 5 every frame and leaves y and z untouched.
 */
using UnityEngine;

[System.Serializable]
public class IntegerXClamp5 : MonoBehaviour {
	public IntegerXClamp5 () {}
	
	public void Update () {
		// Example: x = 7 becomes 5, while x = 3 is left unchanged.
		if(transform.position.x > 5) {
			Vector3 position = transform.position;
			position.x = 5;
			transform.position = position;
		}
		if(transform.position.x < -5) {
			Vector3 position = transform.position;
			position.x = -5;
			transform.position = position;
		}
	}
}
