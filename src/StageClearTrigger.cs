/*
 * When the player enters, it flags the goal and removes the object named WD. From then on, every
 * Update sets StageClear.Clear, enables the StageClear component on the object named StageClear
 * and sets touchPlayer.hold to false.
 */
using UnityEngine;

public class StageClearTrigger : MonoBehaviour {

	public bool GoalIn;
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			GoalIn = true;
			GameObject WD = GameObject.Find("WD");
			Destroy(WD);
		}
	}
	// Update is called once per frame
	void Update () {
		GameObject myObject = GameObject.Find("StageClear");
		if (GoalIn)
		{
			StageClear.Clear=true;
			myObject.GetComponent<StageClear>().enabled=true;
			touchPlayer.hold=false;
		}
		
	}
	void Start () {
	
	}
}
