/*
 * Wraps the object across the stage. Entering an outmapL trigger moves it to x 3.1 and an outmapR
 * trigger to x -3.1, both at the same fixed height and z 0.
 */
using UnityEngine;

public class EdgeWarp : MonoBehaviour {
	private bool outmapL;
	private bool outmapR;

	// Update is called once per frame
	void Update () {
}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "outmapL"){
		       this.transform.position = new Vector3(3.1f,0.0674229f,0);

		}
		if(col.gameObject.tag == "outmapR"){
		       this.transform.position = new Vector3(-3.1f,0.0674229f,0);
		}
	}
}
