/*
 * When a Player-tagged collider enters, destroys "WD", spawns the destroy prefab 0.1 below the
 * collider at z 0, and sets StageFail.Fail two seconds later.
 */
using UnityEngine;
using System.Collections;

public class PlayerKillZone : MonoBehaviour {
	
	public GameObject destroy;
	
	public bool dead;
	
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
		GameObject WD = GameObject.Find("WD");
		dead = true;
		Destroy(WD);
		Instantiate(destroy, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y -.1f, 0), Quaternion.Euler(90,180,0));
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
	yield return new WaitForSeconds(2);
	StageFail.Fail = true;
		}
}
