/*
 * Counts arrivals of objects tagged box or Player in the static Open. Each arrival plays sound 0
 * and starts the sinking. The second arrival plays sound 1, and Update then destroys gateObject.
 * Open is shared by every instance and reset in Start.
 */
using UnityEngine;

public class GATEOPENS : MonoBehaviour {

public static int Open;
public GameObject gateObject;

public void OnTriggerEnter(Collider col)
	{
	if(col.gameObject.tag == "box")
	{
	// Every entry counts, including a repeat entry by the same object.
	Open += 1;
	AMmanager2.instance.SoundPlay(0);
	Working = true;
	print(Open);
	if(Open == 2)
	AMmanager2.instance.SoundPlay(1);
	}
	if(col.gameObject.tag == "Player")
	{
	Open += 1;
	AMmanager2.instance.SoundPlay(0);
	Working = true;
	print(Open);
	if(Open == 2)
	AMmanager2.instance.SoundPlay(1);
	}
	}

public float FirstPos;
public void Start () 
{
    FirstPos = transform.position.y;
    Open = 0;
}
public bool Working;
public void Update () 
{
   if(Open == 2)
   Destroy(gateObject);
   
   if(Working == true)
	{
	Vector3 position = transform.position;
	// The step is a fixed amount per frame, not scaled by time, so it takes 0.045 / 0.005 = 9
	// frames to reach the clamp.
	position.y = position.y - 0.005f;
	transform.position = position;

		if(transform.position.y < FirstPos - 0.045f)
		{
			position = transform.position;
			position.y = FirstPos - 0.045f;
			transform.position = position;
		}

	}
}
}
