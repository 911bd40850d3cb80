/*
 * Copies the static trail flag onto this renderer every frame. Start sets the flag to true.
 */
using UnityEngine;

public class WarpTrail : MonoBehaviour {
	
	public static bool trail;
	
	
	void Update () 
	{
		if (trail)
			renderer.enabled = true;
		else
			renderer.enabled = false;
	}
	void Start()
	{
		trail = true;
	}
}
