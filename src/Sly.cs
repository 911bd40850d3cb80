/*
 * Opens a gate after the player stays in the trigger for five seconds. Staying sets Working and
 * swaps three indicator textures, while leaving clears Working, resets the countdown, stops the
 * sound and restores the textures. Once the countdown reaches zero, Update raises the gate each
 * frame until it is 0.8 above its start.
 */
using UnityEngine;
using System.Collections;

public class Sly : MonoBehaviour {
	public bool Working;
	public float speed;
	public float StartTime;
	public GameObject Gate;
	public float GateStartPos;
	public GameObject[] WaitingFor5Seconds;
	public Texture[] WFS;
	
	public IEnumerator OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Player"){
			// Sound 1 plays only if Working is still true after the wait.
			yield return new WaitForSeconds(5);
			if(Working)
				AMmanager2.instance.SoundPlay(1);
		}
	}
	public void OnTriggerStay(Collider col){
		if(col.gameObject.tag=="Player"){
			Working=true;
			
			WaitingFor5Seconds[0].renderer.material.mainTexture = WFS[1];
			WaitingFor5Seconds[1].renderer.material.mainTexture = WFS[3];
			WaitingFor5Seconds[2].renderer.material.mainTexture = WFS[5];
		}
	}
	
	public void OnTriggerExit(Collider col){
		if(col.gameObject.tag=="Player"){
			Working=false;
			StartTime=5f;
			
			AMmanager2.instance.SoundStop();
			
			WaitingFor5Seconds[0].renderer.material.mainTexture = WFS[0];
			WaitingFor5Seconds[1].renderer.material.mainTexture = WFS[2];
			WaitingFor5Seconds[2].renderer.material.mainTexture = WFS[4];
		}
	}
	
	public void Start () {
		StartTime=5f;
		GateStartPos = Gate.transform.position.y + 0.8F;
    }

    public void Update () {
		if(Working){
			if(StartTime>0){
				StartTime-=Time.deltaTime;
			}
			else{
				StartTime=0;
				GateOpen();
			}
		}
    }
    
    public void GateOpen(){
		if(Gate.transform.position.y<GateStartPos){
			Vector3 pos = Gate.transform.position;
			pos.y += speed * Time.deltaTime;
			Gate.transform.position = pos;
		}
	}
	
	public void OnDestroy(){
		// Requires WFS to hold at least six textures, matching the indices 0 to 5 used above.
		for(int i=0 ; i <6 ; i++){
			WFS[i] = null;
		}
	}
}
