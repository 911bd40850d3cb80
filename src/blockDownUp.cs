/*
 * Moves the block down and up around its start height by PlusMinus at speed units per second,
 * starting downward. Trail is hidden while a Player touches the block.
 */
using UnityEngine;

public class blockDownUp : MonoBehaviour {
	public bool Moving = true;
	public float lastY;
	public float speed;
	public float PlusMinus;
	public GameObject Trail;

	void Start () {
			lastY = transform.position.y;
	}

	void Update () {
		if (Moving == true){
			transform.position = new Vector3(transform.position.x, transform.position.y - speed*Time.deltaTime, transform.position.z);
			// The bound is checked after each step, so the block overshoots by up to one step:
			// about 0.017 at speed 1 and 60 fps.
			if (transform.position.y < lastY - PlusMinus) {
			Moving = false;
					}
					}
					
		else {
			transform.position = new Vector3(transform.position.x, transform.position.y + speed*Time.deltaTime, transform.position.z);
			if (transform.position.y > lastY + PlusMinus) {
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
