/*
 * Plays a frame-by-frame texture animation, showing mainTexture[0] to [15] in order as time
 * advances. The object is scheduled for destruction 0.83 s after Sprite first runs. The "g" key
 * sets the static Play flag.
 */
using System;
using UnityEngine;

[Serializable]
public class MainSprite:MonoBehaviour{
	public Texture[] mainTexture;
	
	[NonSerialized]public static int Star = 0;
	[NonSerialized]public static bool Play;
	
	public float speed;
	public int savedTime;
	public int seconds,oddeven;

	public int num;
	
	void Start () {

	}
	
	void Update () {
		// Example: with speed 10 at Time.time 1.25 this is 12, so frames advance about speed times
		// per second. Sprite is skipped while the value is 0.
		seconds=(int)(Time.time*speed);
		oddeven=seconds;
		if(oddeven!=0)
			Sprite(seconds);
		
		if(Input.GetKeyDown("g"))
			Play = true;	
	}
	
	void Sprite(int seconds){
		if(seconds!=savedTime){
			savedTime=seconds;
			
			// Advancing stops at num 16, leaving the last texture shown.
			if(num<16){
				renderer.material.mainTexture = mainTexture[num];
				renderer.material.SetTexture("_MainTex",mainTexture[num]);
				num++;
			}
		}
		
		Destroy(gameObject,.83f);
	}
	
	void OnDestroy(){
		for(int i=0;i<15;i++){
			mainTexture[i]=null;
		}
	}
}
