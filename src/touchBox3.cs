/*
 * Holds the box fixed while WD is below it and lets it fall once WD is level with or above it.
 * When WD is unassigned or destroyed, the last state stays.
 */
using UnityEngine;

[System.Serializable]
public class touchBox3 : MonoBehaviour {
    
	private Rigidbody gravity;
	public GameObject WD;
	
	public void Start () {
        gravity = rigidbody;
    }
    public void Update () {
		if (WD != null) {
            if (WD.transform.position.y < this.transform.position.y) {
            	gravity.useGravity = false;
            	gravity.isKinematic = true;
			}
        	else {
        		gravity.useGravity = true;
            	gravity.isKinematic = false;
        	}
		}
    }
}
