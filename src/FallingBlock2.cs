/*
 * While a Player-tagged collider touches the block, it sinks at fallingSpeed units per second.
 * Otherwise it rises at risingSpeed units per second and is clamped to the height recorded in
 * Start.
 */
using UnityEngine;

public class FallingBlock2 : MonoBehaviour {
	
	public bool falling =false;
	public float fallingSpeed;
	public float risingSpeed;
	public float startY =	0;
	
	void OnCollisionExit (Collision col)
	{
		if(col.gameObject.tag == "Player"){
			falling = false;
		}
		
	}
	
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "Player"){
			falling =true;
		}
		
	}
	
	// Use this for initialization
	void Start () {
		// Overwrites the initializer value, so the clamp in Update uses the scene height as its
		// ceiling.
		startY =this.transform.position.y;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(falling){
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y-(fallingSpeed * Time.deltaTime),this.transform.position.z);
		}else{
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y+(risingSpeed * Time.deltaTime),this.transform.position.z);
			// Example: startY 2, y 1.99, risingSpeed 1 and deltaTime 0.02 give 2.01, which is cut
			// back to 2.
			if(this.transform.position.y>startY){
		
					this.transform.position = new Vector3(this.transform.position.x,startY,this.transform.position.z);
					
				}
		}
	}
}
