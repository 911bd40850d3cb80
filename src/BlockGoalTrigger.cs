/*
 * Each frame, finds the object named GOAL and makes this object's collider a trigger once GOAL is
 * at least PlusMinus below this object's height; otherwise the collider stays solid.
 */
using UnityEngine;

[System.Serializable]
public class BlockGoalTrigger : MonoBehaviour {

	public float StartPos;
	public float PlusMinus;
	public void Start () {
	}
	
	public void Update () {
	GameObject GOAL = GameObject.Find("GOAL");
		StartPos = transform.position.y;
		if(GOAL != null)
		{
			if(GOAL.transform.position.y <= StartPos - PlusMinus){
				collider.isTrigger = true;
			}
			else{
				collider.isTrigger = false;
			}
		}
	}
}
