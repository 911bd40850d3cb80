/*
 * Moves a platform back and forth along x within PlusMinus of its start position lastX. While a
 * Player-tagged object touches it, that object is made a child of the platform so it is carried
 * along, and Trail's renderer is hidden.
 */
using UnityEngine;

public class blockRL : MonoBehaviour
{
	
	public bool Moving =true;
	public float lastX;
	public float speed;
	public float PlusMinus;
	public GameObject Trail;
    // Use this for initialization
    void Start()
    {
			lastX =transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
			if(Moving){
				this.transform.position = new Vector3(transform.position.x-(speed * Time.deltaTime),this.transform.position.y,this.transform.position.z);
				// Example: with lastX 0 and PlusMinus 2, it moves left until x drops below -2,
				// then right until x rises above 2.
				if(this.transform.position.x >=lastX-(PlusMinus)){
		
				}else{Moving = false;}
				
			}else{
				this.transform.position = new Vector3(transform.position.x+speed * Time.deltaTime,this.transform.position.y,this.transform.position.z);
				if(this.transform.position.x <=lastX+(PlusMinus)){
		
				}else{Moving = true;}
			}		
    }
		
		void OnCollisionEnter(Collision col){
			if(col.gameObject.tag=="Player"){
				// Parenting makes the player follow the platform's movement until OnCollisionExit
				// sets the parent back to null.
				col.transform.parent = this.transform;
				Trail.renderer.enabled=false;
	
			}
		
		}
								
		
		void OnCollisionExit(Collision col){
		if(col.gameObject.tag=="Player"){
				Trail.renderer.enabled=true;
				col.transform.parent = null  ;
			}
		
		}
}
