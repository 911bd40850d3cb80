/*
 * On a Player-tagged entry, disables touchMenu input, destroys PlayerObject and spawns the destroy
 * prefab raised by deadPos. A second later it plays sound 12 and starts the popup light timer.
 */
using UnityEngine;
using System.Collections;

public class PlayerKillZoneSimple : MonoBehaviour {
	
	public bool dead;
	
	public GameObject destroy;
	
	public GameObject PlayerObject;
	
	public float deadPos;
	
	/// <summary>
	/// Because it returns IEnumerator, Unity runs this handler as a coroutine, so the wait pauses
	/// only this handler.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
		touchMenu.Work = false;
		dead = true;
		Destroy(PlayerObject);
		Instantiate(destroy, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y + deadPos, 0), Quaternion.Euler(-90,0,0));
		
		yield return new WaitForSeconds(1);
		
		AMmanager2.instance.SoundPlay(12);
		
		PoPUpLightOnOff.StartTime = 1.1f;
		PoPUpLightOnOff.OnOff = 2;
		}
		
	
	}
	void Start () 
	{
		dead = false;
	}
	
	
	
	void Update () 
	{
		if (dead)
			StartCoroutine(Fail());
		

	}
	IEnumerator Fail(){
	yield return new WaitForSeconds(1);
	StageFail.Fail = true;
		}
}
