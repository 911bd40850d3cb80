/*
 * Switches the level between two looks with a pressure pad. While the pad is empty, Update copies
 * white and black materials onto the listed objects, sets the static RenderOff and RenderBlack
 * flags and lifts the pad to its rest height. While a player or box is on it, the other materials
 * come back, the flags clear and the pad sinks 0.045 units. The trigger callbacks only count
 * occupants and set change.
 */
using UnityEngine;

public class ColorSwitcher : MonoBehaviour {
	public Material whiteMaterial;
	public Material woodenDollMaterial;
	public Material WDNeck;
	public Material blackMaterial;
	public Material Map;
	public Material WDHead;
	public Material GateM;
	public Material BoxM;
	public Material SwitchBody;
	public Material Switch;
	public Material GoalW;
	public Material trailMat;
	public Material GoalO;
	public Material trailColor;

	public bool change;
	public GameObject WDmesh;
	public GameObject push;
	public GameObject Tube;
	public GameObject Box;
	public GameObject woodenDollScarf;
	public GameObject Tube1;
	public GameObject push1;
	public GameObject Goal;
	public GameObject trail;
	public GameObject Gate;
	public GameObject PlaneMap;
	public GameObject PlaneMap2;
	public float SWPos;
	public GameObject Head;
	
	public float speed;
	/// <summary>
	/// Player and box colliders inside the trigger. Example: with both on the count is 2, and when
	/// the player leaves it is 1, so the pad stays pressed.
	/// </summary>
	private int onSwitch;

	public void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag=="Player") {
			change=false;
			onSwitch++;
			AMmanager2.instance.SoundPlay(0);
		}
		if(col.gameObject.tag=="box") {
			change=false;
			onSwitch++;
		}
	}

	public void OnTriggerExit(Collider col) {
		// Decrementing before comparing makes change true only when the last occupant leaves.
		if(col.gameObject.tag=="Player")
			change=--onSwitch==0;
		if(col.gameObject.tag=="box")
			change=--onSwitch==0;
	}

	public void Update () {
		// Applied every frame, so the materials and flags are rewritten for the current state.
		if(change ==true) {
			Box.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   			Tube.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   			push.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   			Tube1.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   			push1.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   			Goal.renderer.material.CopyPropertiesFromMaterial(GoalW);
   			Head.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   	 		Gate.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   	 		WDmesh.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   	 		woodenDollScarf.renderer.material.CopyPropertiesFromMaterial(whiteMaterial);
   	 		trail.renderer.material.CopyPropertiesFromMaterial(trailMat);
   	 		PlaneMap.renderer.material.CopyPropertiesFromMaterial(blackMaterial);
	   	 	PlaneMap2.renderer.material.CopyPropertiesFromMaterial(blackMaterial);
	   	 	
   			RenderOff.Off = true;
   			RenderBlack.Off = true;
   			Vector3 pos = transform.position;
   			// Rises at speed per second and is clamped at SWPos. At speed 0.1 and 50 frames per
   			// second it moves 0.002 per frame, so undoing the 0.045 drop takes about 23 frames.
   			pos.y+=speed*Time.deltaTime;
   			transform.position = pos;
			if(transform.position.y > SWPos){
				pos.y=SWPos;
				transform.position = pos;
			}
		}
		else {
			Box.renderer.material.CopyPropertiesFromMaterial(BoxM);
   			Tube.renderer.material.CopyPropertiesFromMaterial(SwitchBody);
   			push.renderer.material.CopyPropertiesFromMaterial(Switch);
   			Tube1.renderer.material.CopyPropertiesFromMaterial(SwitchBody);
   			push1.renderer.material.CopyPropertiesFromMaterial(Switch);
   			Goal.renderer.material.CopyPropertiesFromMaterial(GoalO);
	   	 	Head.renderer.material.CopyPropertiesFromMaterial(WDHead);
   	 		Gate.renderer.material.CopyPropertiesFromMaterial(GateM);
   	 		WDmesh.renderer.material.CopyPropertiesFromMaterial(woodenDollMaterial);
   	 		woodenDollScarf.renderer.material.CopyPropertiesFromMaterial(WDNeck);
   	 		trail.renderer.material.CopyPropertiesFromMaterial(trailColor);
   	 		PlaneMap.renderer.material.CopyPropertiesFromMaterial(Map);
   	 		PlaneMap2.renderer.material.CopyPropertiesFromMaterial(Map);
   	 		
   			RenderOff.Off = false;
   			RenderBlack.Off = false;
   			Vector3 pos = transform.position;
   			// Snaps only after a step has passed the floor, so for one frame the pad can sit below
   			// SWPos-0.045.
   			if(transform.position.y < SWPos-0.045f){
   				pos.y=SWPos-0.045f;
   				transform.position = pos;
   			}
			else{
				pos.y-=speed*Time.deltaTime;
				transform.position = pos;
			}
		}
	}

	public void Start() {
		// With change set to true here, an empty pad shows the white and black look from the first
		// Update, and SWPos records the pad's scene height.
		change = true;
		SWPos = transform.position.y;
	}
}
