/*
 * Teleports the object named "WD" to (WrapX, WrapY, WrapZ), with sound 4, once a Player- or
 * Finish-tagged collider has stayed in this trigger for about one second. StartTime counts down
 * from 1 while Working is true and resets to 1 otherwise.
 */
using UnityEngine;

public class NEWwarp : MonoBehaviour {
	
	public bool Working;
	public float StartTime;
	
	public float WrapX;
	public float WrapY;
	public float WrapZ;
	
	public GameObject trail;
	
	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Finish")
		Working = true;
		
	}
	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Finish")
		{
		Working = false;
		StartTime = 1;
		trail.renderer.enabled = true;}
	}
	void Start()
	{
		StartTime = 1;
	}
	
	void Update()
	{
		GameObject WD = GameObject.Find("WD");
		
		if (Working)
		{
			if (StartTime > 0)
				StartTime -= Time.deltaTime;
			else
			{
				StartTime = 0;
				// StartTime stays at 0, so Warp runs every frame for as long as Working stays
				// true.
				Warp();
			}
		}
		else
			StartTime = 1;
		
		if (WD != null)
			if (WD.transform.position.z == 0)
				trail.renderer.enabled = true;
	}
	
	public void Warp()
	{
		GameObject WD = GameObject.Find("WD");
		
		AMmanager.instance.SoundPlay(4);

		if (WD != null)
    		WD.transform.position = new Vector3(WrapX, WrapY, WrapZ);
	}
}
