/*
 * Animates a switch. When a Player-tagged collider enters the trigger, switchState becomes 2, and
 * nothing here sets it back. In state 2 the object named push sinks each frame to 0.045 below its
 * start height, crossL is hidden and crossR is shown. In state 1, push rises back to its start
 * height.
 */
using UnityEngine;

public class Switch : MonoBehaviour {
				
	public int gateState;
	public int switchState;
	public int OnOff;
	public float lastSwitchPos;
	public GameObject crossR;
	public GameObject crossL;

	void Start () {
	GameObject push = GameObject.Find("push");
	lastSwitchPos = push.transform.position.y;
	switchState = 1;
	}
	
	public Switch()
	{
		switchState = 1;
	}
		
	void OnTriggerEnter(Collider col){
		if( col.gameObject.tag == "Player")
		{   switchState = 2;
			AMmanager2.instance.SoundPlay(0); // Switch  Sound
		}
	}
	
	void Update () {
		GameObject push = GameObject.Find("push");
		
		switch(switchState){
		case 2:
			OnOff = 2;
			crossL.renderer.enabled = false;
			crossR.renderer.enabled = true;
			// The step is 0.005 per frame rather than per second, so a full press takes nine
			// frames at any frame rate.
			push.transform.position = new Vector3(push.transform.position.x, push.transform.position.y - 0.005f, push.transform.position.z);
			if (push.transform.position.y < lastSwitchPos - 0.045f){
				push.transform.position = new Vector3(push.transform.position.x, lastSwitchPos - 0.045f, push.transform.position.z);
				}
			break;
		
		case 1:
			OnOff = 1;
			push.transform.position = new Vector3(push.transform.position.x, push.transform.position.y + 0.005f, push.transform.position.z);
			if(push.transform.position.y > lastSwitchPos){
				push.transform.position = new Vector3(push.transform.position.x, lastSwitchPos, push.transform.position.z);
				}
			break;
		}
	}
}
