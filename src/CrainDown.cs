/*
 * Lowers this object at 3 units per second until y reaches 0.45, then enables touch input on P1
 * and P2. After a 1.5 s wait it hands over to CrainUp on the same object. The two scripts
 * alternate by enabling each other, so exactly one of them should start enabled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CrainDown : MonoBehaviour {
	public float lastX;
	public float lastY;
	public float moveFloat;
	public float moveFloat1;
	public int upDown;
	
	public CrainDown () {}
	
	public void Start () {
		lastX = transform.position.x;
		lastY = transform.position.y;
		upDown = 0;
	}

	public void Update () {
		GameObject p1 = GameObject.Find("P1");
		GameObject p2 = GameObject.Find("P2");
		
		Vector3 position = transform.position;
		position.y -= 3 * Time.deltaTime;
		transform.position = position;
		// Going from 1.7 down to 0.45 covers 1.25 units, which takes about 0.42 s. After the
		// clamp, y equals 0.45 exactly, so the coroutine is started on each frame spent resting
		// here.
		if(transform.position.y< 0.45f) {
			Vector3 clamped = transform.position;
			clamped.y = 0.45f;
			transform.position = clamped;
			p1.GetComponent<touchSprite>().enabled = true;
			p2.GetComponent<touchSprite>().enabled = true;
			if(transform.position.y == 0.45f)
				StartCoroutine(Down());
		}
	}
	
	public IEnumerator Down () {
		// Control switches only after the pause. GetComponent requires a CrainUp on this same
		// object.
		yield return new WaitForSeconds(1.5f);
		GetComponent<CrainUp>().enabled = true;
		GetComponent<CrainDown>().enabled = false;
	}
}
