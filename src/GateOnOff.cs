/*
 * A pressure switch that raises a two-part gate while any collider tagged Player or box rests on
 * its trigger, and lowers it once all have left. The trigger callbacks keep a count of occupants
 * and set OnOff, and Update reads OnOff each frame to move the switch and both gate pieces. Start
 * records resting heights that Update then uses as clamp limits, so those positions must be set in
 * the scene before play.
 */
using UnityEngine;

[System.Serializable]
public class GateOnOff : MonoBehaviour {

	public bool OnOff;
	public float SWPos;
	public float GateBottomPos;
	public float GateMidPos;
	public float speed;

	public GameObject GateBottom;
	public GameObject GateMid;
	/// <summary>
	/// Counts overlapping Player or box colliders, so one leaving while another stays keeps the
	/// switch pressed; two enter (2), one exits (1), OnOff stays true.
	/// </summary>
	private int onSwitch;

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "box")
		{
			OnOff = true;
			onSwitch++;
			AMmanager2.instance.SoundPlay(0);
			AMmanager2.instance.SoundPlay(1);
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "box")
			OnOff = --onSwitch > 0;
	}

	void Start () {
		// Rest heights are captured once; moving these objects afterwards shifts every clamp limit
		// used in Update.
		SWPos = transform.position.y;
		GateBottomPos = GateBottom.transform.position.y;
		GateMidPos = GateMid.transform.position.y;
	}

	// Update is called once per frame
	void Update () {
		if (OnOff==true) 
		{
			// The switch sinks at speed units per second and stops 0.045 below its rest height.
			transform.position = new Vector3(transform.position.x, transform.position.y - speed * Time.deltaTime, transform.position.z);
			
			if(transform.position.y < (SWPos - 0.045f))
			transform.position = new Vector3(transform.position.x, SWPos - 0.045f, transform.position.z);					
			
			
			// Gate pieces rise by a fixed 0.035 per frame, not scaled by Time.deltaTime; the
			// middle piece stops 1 above rest and the bottom piece 1.8 above.
			GateMid.transform.position = new Vector3(GateMid.transform.position.x, GateMid.transform.position.y + 0.035f, GateMid.transform.position.z);
			
			if(GateMid.transform.position.y > (GateMidPos + 1))
			GateMid.transform.position = new Vector3(GateMid.transform.position.x, GateMidPos + 1, GateMid.transform.position.z);		
									
			GateBottom.transform.position = new Vector3(GateBottom.transform.position.x, GateBottom.transform.position.y + 0.035f, GateBottom.transform.position.z);

			if(GateBottom.transform.position.y > (GateBottomPos + 1.8f))
				GateBottom.transform.position = new Vector3(GateBottom.transform.position.x, GateBottomPos + 1.8f, GateBottom.transform.position.z);	

		}
		else
		{
			transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
			
			
			if(transform.position.y > SWPos)
				transform.position = new Vector3(transform.position.x, SWPos, transform.position.z);					
		
			// Lowering uses a smaller per-frame step of 0.025 and stops at the recorded rest
			// heights.
			GateMid.transform.position = new Vector3(GateMid.transform.position.x, GateMid.transform.position.y - 0.025f, GateMid.transform.position.z);
			
			if(GateMid.transform.position.y < GateMidPos)
				GateMid.transform.position = new Vector3(GateMid.transform.position.x, GateMidPos, GateMid.transform.position.z);		
									
			GateBottom.transform.position = new Vector3(GateBottom.transform.position.x, GateBottom.transform.position.y - 0.025f, GateBottom.transform.position.z);

			if(GateBottom.transform.position.y < GateBottomPos)
				GateBottom.transform.position = new Vector3(GateBottom.transform.position.x, GateBottomPos, GateBottom.transform.position.z);	
		}
	}
}
