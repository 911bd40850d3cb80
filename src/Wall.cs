/*
 * Holds a touching player at this wall's x on every contact step, with BlockPos refreshed from the
 * wall each frame.
 */
using UnityEngine;
[System.Serializable]
public class Wall : MonoBehaviour {
	public float ColPoint;
	public float BlockPos;
	
	
	
	void OnCollisionStay ( Collision col   ){

		
		if(col.gameObject.tag == "Player"){
			Vector3 pos = col.gameObject.transform.position;
			pos.x = BlockPos;
			col.gameObject.transform.position = pos;
		}
	}
	void Update (){
		BlockPos = transform.position.x;
	}

}
