/*
 * Holds a static flag and two materials; Update does nothing.
 */
using UnityEngine;

public class RenderWhite : MonoBehaviour {
	public static bool Off;
	public Material White;
	public Material WoodenDoll;

    public void Update() {
    }
}
