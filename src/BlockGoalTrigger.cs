using UnityEngine;

[System.Serializable]
public class BlockGoalTrigger : MonoBehaviour {

	public float StartPos;
	public float PlusMinus;
	public void Start () {
	}
	
	public void Update () {
	GameObject obj = GameObject.Find("GOAL");
		StartPos = transform.position.y;
		if(obj != null)
		{
			if(obj.transform.position.y <= StartPos - PlusMinus){
				collider.isTrigger = true;
			}
			else{
				collider.isTrigger = false;
			}
		}
	}
}
