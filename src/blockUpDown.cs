/*
 * Moves the block up and down around its start height by PlusMinus at speed units per second.
 * Trail is hidden while a Player touches the block.
 */
using UnityEngine;

public class blockUpDown : MonoBehaviour {
	public bool Moving = true;
	public float lastY;
	public float speed;
	public float PlusMinus;
	public GameObject Trail;


	void Start () {
			lastY = transform.position.y;
			
			// Start always begins upward, whatever the Inspector value of Moving.
			Moving = true;
	}

	void Update () {
		if (Moving == true){
			transform.position = new Vector3(transform.position.x, transform.position.y + speed*Time.deltaTime, transform.position.z);

			// Limits are checked after each step, so each turn can pass the bound by one frame's
			// movement.
			if (transform.position.y > lastY + PlusMinus) {
			Moving = false;
					}
					}
					
		else {
			transform.position = new Vector3(transform.position.x, transform.position.y - speed*Time.deltaTime, transform.position.z);
			if (transform.position.y < lastY - PlusMinus) {
			Moving = true;
				}
				}
	}

	void OnCollisionStay(Collision col) {
	if (col.gameObject.tag == "Player"){
					Trail.renderer.enabled = false;
					}
	}

	void OnCollisionExit(Collision col) {
			if (col.gameObject.tag == "Player"){
					Trail.renderer.enabled = true;
			}
	}
}
