/*
 * Moves one object through five hops: at each location it rises 0.5 units, drops back, then jumps
 * to the next location. cnt selects the phase in Update, and NiddleLocation picks the matching
 * start point, visiting Location entries in the order 0, 2, 1, 4, 3.
 */
using UnityEngine;

public class NiddleIllust : MonoBehaviour {
	public UnityScript.Lang.Array Location = new UnityScript.Lang.Array(new object[] {
		new Vector3(10.35f, 0.3f, 0.05f),
		new Vector3(11.05f, 0.75f, 0.05f),
		new Vector3(11.73f, 1.2f, 0.05f),
		new Vector3(12.4f, 1.65f, 0.05f),
		new Vector3(13.05f, 2.1f, 0.05f)
	});
	/// <summary>
	/// Current phase, from 0 to 4; after phase 4 it wraps to 0.
	/// </summary>
	public int cnt = 0;
	public float speed;
	
	public void Start(){
		transform.position = (Vector3)Location[0];
	}
	
	public void Update () {
		if(cnt==0){
			Vector3 pos = transform.position;
			pos.y += speed*Time.deltaTime;
			transform.position = pos;
			// The upper bound reverses speed and the lower bound reverses it again, so speed is
			// positive at the start of each phase. Example: phase 0 climbs from 0.3 to 0.8 and
			// back, taking 1/speed seconds in all.
			if(transform.position.y > 0.8f){
				pos.y = 0.8f;
				transform.position = pos;
				speed*=-1;
			}
			else if(transform.position.y < 0.3f){
				pos.y = 0.3f;
				transform.position = pos;
				speed*=-1;
				// The blocks are separate ifs, so the next phase's block runs in this same frame
				// and starts the climb from the new location.
				cnt++;
				NiddleLocation();
			}
		}
		
		if(cnt==1){
			Vector3 pos = transform.position;
			pos.y += speed*Time.deltaTime;
			transform.position = pos;
			if(transform.position.y > 1.7f){
				pos.y = 1.7f;
				transform.position = pos;
				speed*=-1;
			}
			else if(transform.position.y < 1.2f){
				pos.y = 1.2f;
				transform.position = pos;
				speed*=-1;
				cnt++;
				NiddleLocation();
			}
		}
		
		if(cnt==2){
			Vector3 pos = transform.position;
			pos.y += speed*Time.deltaTime;
			transform.position = pos;
			if(transform.position.y > 1.25f){
				pos.y = 1.25f;
				transform.position = pos;
				speed*=-1;
			}
			else if(transform.position.y < 0.75f){
				pos.y = 0.75f;
				transform.position = pos;
				speed*=-1;
				cnt++;
				NiddleLocation();
			}
		}
		
		if(cnt==3){
			Vector3 pos = transform.position;
			pos.y += speed*Time.deltaTime;
			transform.position = pos;
			if(transform.position.y > 2.6f){
				pos.y = 2.6f;
				transform.position = pos;
				speed*=-1;
			}
			else if(transform.position.y < 2.1f){
				pos.y = 2.1f;
				transform.position = pos;
				speed*=-1;
				cnt++;
				NiddleLocation();
			}
		}
		
		if(cnt==4){
			Vector3 pos = transform.position;
			pos.y += speed*Time.deltaTime;
			transform.position = pos;
			if(transform.position.y > 2.15f){
				pos.y = 2.15f;
				transform.position = pos;
				speed*=-1;
			}
			else if(transform.position.y < 1.65f){
				pos.y = 1.65f;
				transform.position = pos;
				speed*=-1;
				cnt=0;
				NiddleLocation();
			}
		}
	}
	
	/// <summary>
	/// Each phase's lower bound equals the y of the location chosen here, so the object lands
	/// exactly on the bound. A negative starting speed would drop below 0.3 at once and skip the
	/// first climb.
	/// </summary>
	public void NiddleLocation(){
		if(cnt==0){
			transform.position = (Vector3)Location[0];
		}
		
		else if(cnt==1){
			transform.position = (Vector3)Location[2];
		}
		
		else if(cnt==2){
			transform.position = (Vector3)Location[1];
		}
		
		else if(cnt==3){
			transform.position = (Vector3)Location[4];
		}
		
		else if(cnt==4){
			transform.position = (Vector3)Location[3];
		}
	}
}
