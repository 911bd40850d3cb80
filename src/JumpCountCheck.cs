/*
 * Counts presses of the Jump button. When this object leaves a "ground" collision after more than
 * two presses, it destroys DestroyBlock and makes NextBlock visible and solid.
 */
using UnityEngine;

[System.Serializable]
public class JumpCountCheck : MonoBehaviour {
	public int jumpCount = 0;
	
	public GameObject DestroyBlock;
	public GameObject NextBlock;
	
	public JumpCountCheck () {}
	
	// Collider
	public void OnCollisionEnter (Collision col) {
		if(col.gameObject.tag == "ground") {
		}
	}
	
	public void OnCollisionExit (Collision col) {
		// Example: after the third press, jumpCount is 3, so the next time the object leaves the
		// ground the swap happens. Nothing here resets the count.
		if(col.gameObject.tag == "ground" && jumpCount > 2) {
			Destroy(DestroyBlock);
			NextBlock.renderer.enabled = true;
			NextBlock.collider.isTrigger = false;
		}
	}
	
	// Event when the buttons pressed
	public void Update () {
		if(Input.GetButtonDown("Jump")) {
			jumpCount++;
		}
	}
}
