/*
 * Turns a held box (kinematic, no gravity) into a falling one once another "box" hits it, or once
 * it stops touching a box or the ground. Nothing here freezes it again.
 */
using UnityEngine;

[System.Serializable]
public class touchBox : MonoBehaviour {
    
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
                // Leaving the ground also releases the box, so a box pushed off its support starts
                // to fall.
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
        public void Start () {
            gravity = rigidbody;
        }
        public void Update () {
        }
}
