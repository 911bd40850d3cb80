/*
 * Plays the rest clip every frame at 0.3 times normal speed.
 */
using UnityEngine;

public class IdleAnimation : MonoBehaviour {
	void Update () {
		animation.Play("rest");
		animation["rest"].speed = 0.3f;
	}

}
