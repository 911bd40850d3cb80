/*
 * Uses the same release rules as touchBox, plus a switch trigger. Entering a "switch" trigger
 * freezes the box in place and sets on; leaving clears only on. The box stays frozen until a box
 * collision or a collision exit releases it.
 */
using UnityEngine;

[System.Serializable]
public class touchBox2 : MonoBehaviour {
    
	private Rigidbody gravity;
    public bool on;
    
	public void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "box")
        {
            gravity.useGravity = true;
            gravity.isKinematic = false;
        }
    }
    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "ground")
        {
            gravity.useGravity = true;
            gravity.isKinematic = false;
        }
        if(col.gameObject.tag == "box")
        {
            gravity.useGravity = true;
            gravity.isKinematic = false;
        }
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "switch") {
			on = true;
            // Freezing after the collision handlers means a box resting on a switch only moves
            // again when another box touches or leaves it.
            gravity.useGravity = false;
            gravity.isKinematic = true;
        }
    }
    public void OnTriggerExit(Collider col)
    {
        // Without braces, only the flag is cleared, and the rigidbody keeps the frozen state set
        // on entry.
        if (col.gameObject.tag == "switch")
			on = false;		
    }
    public void Start () {
        gravity = rigidbody;
    }
    public void Update () {
		
    }
}
