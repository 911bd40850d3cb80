/*
 * Counts, every frame, how many of the objects gathered at start have a visible Renderer, logs
 * that count and resets it to zero.
 */
using UnityEngine;

[System.Serializable]
public class aDrawCalls : MonoBehaviour {
	public int drawcalls;
	
	public GameObject[] allObjects;
	
	public void Start () {
		// The array is filled once, so objects created after Start are never counted.
		allObjects = (GameObject[])(GameObject.FindObjectsOfType(typeof(GameObject)));
		
	}
	
	public void Update () {
		Renderer rend;
		
		foreach (GameObject a in allObjects) {
			if (!a) continue;
			rend = (Renderer)a.GetComponent(typeof(Renderer));
			if (rend && rend.isVisible) {
				drawcalls ++;
			}
		}
		
		Debug.Log(drawcalls);
		drawcalls = 0;
	}
}
