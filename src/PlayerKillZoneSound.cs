/*
 * On a Player-tagged entry, plays sound 5 when cnt is 0 and sound 6 otherwise, stops AMmanager's
 * sound, destroys PlayerObject and spawns the destroy prefab. A second later it plays sound 12,
 * starts the popup light and disables touchMenu input.
 */
using UnityEngine;
using System.Collections;

public class PlayerKillZoneSound : MonoBehaviour {
	
	public bool dead;
	
	public GameObject destroy;
	
	public GameObject PlayerObject;
	
	public float deadPos;
	
	public int cnt;
	
	IEnumerator OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
		if ( cnt == 0)
		AMmanager2.instance.SoundPlay(5);
		else
		AMmanager2.instance.SoundPlay(6);
		dead = true;
		Destroy(PlayerObject);
		AMmanager.instance.SoundStop();

		Instantiate(destroy, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y + deadPos, 0), Quaternion.Euler(90,180,0));
			
		yield return new WaitForSeconds(1);
			
		AMmanager2.instance.SoundPlay(12);
			
		PoPUpLightOnOff.StartTime = 3;
		PoPUpLightOnOff.OnOff = 2;
			
		touchMenu.Work = false;
		}
		
	
	}
	void Start () 
	{
		dead = false;
	}
	
	
	
	void Update () 
	{
		// While dead, this starts a new Fail coroutine every frame, so StageFail.Fail becomes true
		// about one second after death.
		if (dead)
			StartCoroutine(Fail());
		

	}
	IEnumerator Fail(){
	yield return new WaitForSeconds(1);
	StageFail.Fail = true;
		}
}
