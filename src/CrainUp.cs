/*
 * Raises this object at 3 units per second up to y = 1.7, disabling touch input on P1 and P2 every
 * frame while it runs. After 1.5 s at the top it re-enables CrainDown and disables itself, which
 * completes the up/down cycle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CrainUp : MonoBehaviour {
	public float lastX;
	public float lastY;
	public float moveFloat;
	public bool Move;
	
	public CrainUp () {}
	
	public void Start () {
		lastX = transform.position.x;
	}

	public void Update () {
		GameObject p1 = GameObject.Find("P1");
		GameObject p2 = GameObject.Find("P2");
		// Touch stays off for the whole rise. This requires objects named P1 and P2 that each
		// carry a touchSprite.
		p1.GetComponent<touchSprite>().enabled = false;
		p2.GetComponent<touchSprite>().enabled = false;
		
		Vector3 position = transform.position;
		position.y += 3 * Time.deltaTime;
		transform.position = position;
		if(transform.position.y > 1.7f) {
			Vector3 clamped = transform.position;
			clamped.y = 1.7f;
			transform.position = clamped;
		
			// The clamp above makes y exactly 1.7, so this check passes on every frame the object
			// rests at the top.
			if(transform.position.y == 1.7f)
				StartCoroutine(Up());
		}
	}
	public IEnumerator Up () {
		yield return new WaitForSeconds(1.5f);
		GetComponent<CrainUp>().enabled = false;
		GetComponent<CrainDown>().enabled = true;
	}
}
