/*
 * Each frame starts a coroutine that, a second later, copies TrueWhite's properties onto this
 * renderer's material, so the copy repeats every frame after the first second.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BoxMaterial : MonoBehaviour {
	public Material TrueWhite;

	public void Start () {}
	
	public void Update () {
		StartCoroutine(White());
	}
	
	public IEnumerator White() {
		yield return new WaitForSeconds(1);
		renderer.material.CopyPropertiesFromMaterial(TrueWhite);
	}
}
