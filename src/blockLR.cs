/*
 * Moves the block left and then right around its start x by PlusMinus at speed units per second. A
 * Player touching it is made its child so it rides along, and Trail is hidden meanwhile.
 */
using UnityEngine;

public class blockLR : MonoBehaviour {
	public bool Moving = true;
	public float lastX;
	public float speed;
	public float PlusMinus;
	public GameObject Trail;

	void Start () {
			lastX = transform.position.x;
			
			Moving = true;
	}

	void Update () {
		if (Moving == true){
			transform.position = new Vector3(transform.position.x - speed*Time.deltaTime, transform.position.y, transform.position.z);
			if (transform.position.x < lastX - PlusMinus) {
			Moving = false;
					}
					}
					
		else {
			transform.position = new Vector3(transform.position.x + speed*Time.deltaTime, transform.position.y, transform.position.z);
			if (transform.position.x > lastX + PlusMinus) {
			Moving = true;
				}
				}
	}
	void OnCollisionEnter(Collision col) {
	if (col.gameObject.tag == "Player"){
					// As a child, the player inherits the block's motion. On exit the parent is
					// set to null, which also drops any parent the player had before.
					col.transform.parent = transform;
					Trail.renderer.enabled = false;
					}
	}

	void OnCollisionExit(Collision col) {
			if (col.gameObject.tag == "Player"){
					col.transform.parent = null;
					Trail.renderer.enabled = true;
			}
	}
}
