/*
 * When the player enters its trigger, it removes itself and makes WaitText visible.
 */
using UnityEngine;

public class Waitng : MonoBehaviour {
	public GameObject WaitText;
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			Destroy(gameObject);
			WaitText.renderer.enabled = true;
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
