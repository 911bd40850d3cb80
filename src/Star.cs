/*
 * Makes a collectible bob up and down around its start height. When the player, a Finish object
 * or, with cnt at 1, a box touches it, the star spawns a burst effect, raises the shared star
 * counters and removes itself.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public bool Moving = true;
	public float StartY;
	public GameObject StarEffect;
	public float speed;
	public int cnt;
	// Use this for initialization
	void Start () {
		StartY = transform.position.y;
		Moving = true;
	}
	/// <summary>
	/// All three cases do the same thing. They spawn the effect and raise StarCount.countStar,
	/// StarCount.remainStar and GOAL.StarCnt by one each, then destroy the star.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			Instantiate(StarEffect, gameObject.transform.position, Quaternion.Euler(90,180,0));
			StarCount.countStar++;
			StarCount.remainStar++;
			GOAL.StarCnt ++;
			Destroy (gameObject);
		}

		if(col.gameObject.tag == "box"&&cnt==1){
			
			Instantiate(StarEffect, gameObject.transform.position, Quaternion.Euler(90,180,0));
			StarCount.countStar++;
			StarCount.remainStar++;
			GOAL.StarCnt ++;
			Destroy (gameObject);
		}	
		if(col.gameObject.tag == "Finish"){
			
			Instantiate(StarEffect, gameObject.transform.position, Quaternion.Euler(90,180,0));
			StarCount.countStar++;
			StarCount.remainStar++;
			GOAL.StarCnt ++;
			Destroy (gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		// Rises at speed units per second until 0.05 above StartY, then sinks until 0.05 below. At
		// speed 0.1 the first rise takes 0.5 s and each later swing takes 1 s.
		if (Moving) {
			transform.position = new Vector3(transform.position.x, transform.position.y +speed*Time.deltaTime, transform.position.z);
			if(transform.position.y  > StartY +0.05f)
				Moving = false;
		}else{
			transform.position = new Vector3(transform.position.x, transform.position.y - speed*Time.deltaTime, transform.position.z);
			if(transform.position.y  < StartY -0.05f )
				Moving = true;
		}
	}
}
