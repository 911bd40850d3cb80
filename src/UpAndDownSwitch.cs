/*
 * Acts as a one-shot switch: the player's first entry lowers the shared UpAndDown centre by one,
 * plays sound 0, moves SecondBlock and SwitchBlock to z 0, and starts sinking this object.
 */
using UnityEngine;
[System.Serializable]
public class UpAndDownSwitch : MonoBehaviour {
  	public float speed;
	public bool OnOff;
	public float StartPos;
	public GameObject SecondBlock;
	public GameObject SwitchBlock;
	public int cnt;
	
	
	
	
	
	
	void OnTriggerEnter ( Collider col   ){
		
		if(col.gameObject.tag == "Player")
		{
			if(cnt == 0)
			{
				OnOff = true;
				UpAndDown.lastY -= 1;
				AMmanager2.instance.SoundPlay(0);
				Vector3 pos = SecondBlock.transform.position;
				pos.z = 0;
				SecondBlock.transform.position = pos;
				pos = SwitchBlock.transform.position;
				pos.z = 0;
				SwitchBlock.transform.position = pos;
			}
		}
	}
	
	void OnTriggerExit ( Collider col   ){
		if(col.gameObject.tag == "Player"){
			// Once the player leaves, cnt stays 1, so later entries no longer trigger the switch.
			cnt = 1;
		}
	}
		void Start (){
		StartPos = transform.position.y;
	}
		void Update (){
	
		if(OnOff){
			Vector3 pos = transform.position;
			pos.y -= speed * Time.deltaTime;
			transform.position = pos;
			// The sink stops 0.045 below the height recorded in Start.
			if(transform.position.y < StartPos - 0.045f){
				pos = transform.position;
				pos.y = StartPos - 0.045f;
				transform.position = pos;
			}
		}
	}
}
