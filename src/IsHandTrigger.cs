using UnityEngine;

[System.Serializable]
public class IsHandTrigger : MonoBehaviour {
	public IsHandTrigger () {}
	
	public void Update () {
		GameObject obj = GameObject.Find("Box2");
		if(transform.position.y > obj.transform.position.y-0.1f)
			collider.isTrigger = true;
		else
			collider.isTrigger = false;
	}
}
