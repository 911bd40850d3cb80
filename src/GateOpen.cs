/*
 * Opens a gate while a player or box stands on a pressure pad. The pad sinks 0.045 units and
 * GateBottom slides down by up to 1.3 units, and both return to their recorded start heights once
 * the pad is empty.
 */
using UnityEngine;

public class GateOpen : MonoBehaviour {
	public bool OnOff;
	public float SWPos;
	public float GateBottomPos;
	public float speed;
	public GameObject GateBottom;
	private int onSwitch;

	public void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Player" || col.gameObject.tag=="box"){
			OnOff=true;
			onSwitch++;

			AMmanager2.instance.SoundPlay(0);
			AMmanager2.instance.SoundPlay(1);
			
		}
	}
	public void OnTriggerExit(Collider col){
		// OnOff stays true until the occupant count falls to zero.
		if(col.gameObject.tag=="Player" || col.gameObject.tag=="box")
			OnOff=--onSwitch>0;
	}

	public void Start () {
		OnOff=false;
		SWPos=transform.position.y;
		GateBottomPos=GateBottom.transform.position.y;
    }

    public void Update () {
		if(OnOff){
			Vector3 pos = transform.position;
			pos.y-=speed*Time.deltaTime;
			transform.position = pos;
			if(transform.position.y <= SWPos-0.045f){
				pos.y=SWPos-0.045f;
				transform.position = pos;
			}
			Vector3 bottomPos = GateBottom.transform.position;
			// Moves a fixed 0.035 per frame, not scaled by Time.deltaTime, so the 1.3 drop takes
			// 38 frames whatever the frame rate.
			bottomPos.y -= 0.035f;
			GateBottom.transform.position = bottomPos;
			if(GateBottom.transform.position.y <= GateBottomPos-1.3f){
				bottomPos.y=GateBottomPos-1.3f;
				GateBottom.transform.position = bottomPos;
			}
		}
		else{
			Vector3 pos = transform.position;
			pos.y+=speed*Time.deltaTime;
			transform.position = pos;
			if(transform.position.y >= SWPos){
				pos.y=SWPos;
				transform.position = pos;
			}
			Vector3 bottomPos = GateBottom.transform.position;
			bottomPos.y += 0.035f;
			GateBottom.transform.position = bottomPos;
			if(GateBottom.transform.position.y >= GateBottomPos){
				bottomPos.y=GateBottomPos;
				GateBottom.transform.position = bottomPos;
			}
		}
    }
}
