/*
 * Loads the Stage11 scene in LateUpdate once the player has entered its trigger.
 */
using UnityEngine;

public class Stage11Exit : MonoBehaviour {
	public bool GoalIn;

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			GoalIn = true;
		}
	}
	
	void Update () {
	
	}
	void LateUpdate(){
		if(GoalIn){
			Application.LoadLevel ("Stage11");
		}
	}
}
