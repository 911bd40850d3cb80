/*
 * When the Player enters, sets FollowNiddle.speed to 0 for two seconds, then to 0.6, and starts
 * the switch sinking at speed units per second until it is 0.045 below its start.
 */
using System.Collections;
using UnityEngine;

public class StopSwitch : MonoBehaviour {

public bool StopNiddle;
/// <summary>
/// Unity runs this message as a coroutine, so the two-second wait does not block the frame.
/// </summary>
public IEnumerator OnTriggerEnter(Collider col)
	{
	if(col.gameObject.tag == "Player")
	{
	StopNiddle = true;
	FollowNiddle.speed = 0;
	AMmanager2.instance.SoundPlay(0);
	yield return new WaitForSeconds(2);
	FollowNiddle.speed = 0.6f;
	}
	}

public float speed;
public float StartPos;

public void Update () 
{
   
  if(StopNiddle == true)
	{
	Vector3 position = transform.position;
	// This step is scaled by time; a speed of 0.1 reaches the 0.045 floor in about 0.45 s.
	position.y = position.y - speed * Time.deltaTime;
	transform.position = position;

		if(transform.position.y < StartPos - 0.045f)
		{
			position = transform.position;
			position.y = StartPos - 0.045f;
			transform.position = position;
		}

	}
}
   public void Start () 
   {
   StartPos = transform.position.y;
   }
}
