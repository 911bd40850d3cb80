/*
 * On start, shows the fourth texture in StarTexture, so the array needs at least four entries.
 */
using UnityEngine;

public class StarTextureSetter : MonoBehaviour {
	public Texture[] StarTexture;


	void Start () {
		renderer.material.mainTexture = StarTexture[3]; 
		renderer.material.SetTexture("_MainTex", StarTexture[3]);
	}

	void Update () {

	}
}
