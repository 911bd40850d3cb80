/*
 * Has an empty Update, so it adds no behavior to its object.
 */
using UnityEngine;

public class MovingBlock : MonoBehaviour {

	void Update () {

	}
}
