/*
 * Blinks a GUITexture between LightOn and LightOff as the static StartTime counts down to 0, with
 * the pattern chosen by the static OnOff. Any other OnOff value leaves the texture untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class PoPUpLightOnOff:MonoBehaviour{
	public Texture2D LightOn;
	public Texture2D LightOff;
	
	[NonSerialized]public static int OnOff = 0;
	
	public bool StopLight;
	[NonSerialized]public static float StartTime;
	
	void Start () {
		
	}
	
	void Update () {
			switch(OnOff){
			case 2:
				guiTexture.texture = LightOff;
				// Clamping to exactly 0 lets the equality test below detect the end; a step past
				// zero leaves one negative frame before the clamp.
				if(StartTime > 0)
					StartTime = StartTime-Time.deltaTime;
				else
					StartTime = 0;
				
				// Later tests override earlier ones, so the lowest threshold passed wins: on below
				// 1.5, off below 1.3, on below 1.1, off at 0.
				if(StartTime < 1.5f)
					guiTexture.texture = LightOn;
				if(StartTime < 1.3f)
					guiTexture.texture = LightOff;
				if(StartTime < 1.1f)
					guiTexture.texture = LightOn;
				if(StartTime == 0)
					guiTexture.texture = LightOff;
				
				break;
			
			case 1:
				guiTexture.texture = LightOff;
				if(StartTime > 0)
					StartTime = StartTime-Time.deltaTime;
				else
					StartTime = 0;
				
				// From GOAL's 1.8: off for 0.7 s, then on/off/on in 0.2 s steps, off below 0.5,
				// and on once StartTime reaches 0.
				if(StartTime < 1.1f)
					guiTexture.texture = LightOn;
				if(StartTime < 0.9f)
					guiTexture.texture = LightOff;
				if(StartTime < 0.7f)
					guiTexture.texture = LightOn;
				if(StartTime < 0.5f)
					guiTexture.texture = LightOff;
				if(StartTime == 0)
					guiTexture.texture = LightOn;
				
				break;	
			}
	}
	
	void OnDestroy(){
		LightOn = null;
        LightOff = null;
	}
}
