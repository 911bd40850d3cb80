/*
 * Shows or hides this renderer on every frame to match the static Load flag, which Start clears.
 */
using System;
using UnityEngine;

[Serializable]
public class Loading:MonoBehaviour{
	[NonSerialized]public static bool Load;
	
	void Start(){
		Load = false;
	}
		
	void Update(){
		if(Load)
			renderer.enabled = true;
		else
			renderer.enabled = false;
	}
}
