/*
 * Calls Play on the "run" clip on every frame, keeping it playing.
 */
using System;
using UnityEngine;

[Serializable]
public class RunAnimation:MonoBehaviour{
	public float speed = 0.35f;
	public int count;

	void Update () {
		animation.Play("run");
	}
}
