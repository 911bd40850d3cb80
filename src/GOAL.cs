/*
 * Handles the player reaching a stage goal. A trigger plays a result sound chosen by the shared
 * star count, removes a named scene object, raises the unlocked-stage counter and saves it under
 * PlayerPrefs "OPEN". It then starts the popup light and star popup through their static fields.
 * Start loads that counter and "TotalStar", resets StarCnt and records a menu chapter from the
 * level index. Once GoalIn is set, Update raises a stage-clear flag on every frame and, on three
 * named stages, may store a "StarPoP" value. The "Player" tag path uses AMmanager2 and num, while
 * the "GOAL" tag path uses AMmanager and ignores num.
 */
using System;
using UnityEngine;

[Serializable]
public class GOAL:MonoBehaviour{
	/// <summary>
	/// Set by either trigger branch and never cleared here, so Update's clear handling repeats on
	/// every frame after the goal is reached.
	/// </summary>
	public bool GoalIn;
	
	/// <summary>
	/// Overwritten in Start by PlayerPrefs "OPEN", which is 0 when the key is absent, so the
	/// inspector default does not survive.
	/// </summary>
	public int StageCount = 1;
	/// <summary>
	/// Static, so every GOAL and any other script share one value; Start resets it to 0, and values
	/// outside 0–3 make the triggers play no sound.
	/// </summary>
	[NonSerialized]public static int StarCnt = 0;
	
	/// <summary>
	/// Selects the unlock rule for the "Player" branch; only 0 and 1 can raise StageCount there.
	/// </summary>
	public int num=0;
	
	public int TotalStar;

	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "Player") {
			GoalIn = true;
			
			// StarCnt 0, 1, 2, 3 maps to AMmanager2 sounds 8, 9, 10, 11.
			if(StarCnt==3)
				AMmanager2.instance.SoundPlay(11);
			else if(StarCnt==2)
				AMmanager2.instance.SoundPlay(10);
			else if(StarCnt==1)
				AMmanager2.instance.SoundPlay(9);
			else if(StarCnt==0)
				AMmanager2.instance.SoundPlay(8);
			
			GameObject WD = GameObject.Find("WD");				
			Destroy(WD);
			
			touchMenu.Work = false;
			
			// Example: on level 6 with StageCount 4, 6 > 4 + 1, so StageCount becomes 5. From
			// level 22 on the +1 offset drops, so level 25 with StageCount 24 gives 25. One goal
			// raises the counter by at most one.
			if(num == 0 && Application.loadedLevel > StageCount + (Application.loadedLevel < 22 ? 1 : 0))
				StageCount=StageCount+1;
			
			// This rule has no offset: on level 5 with StageCount 5 the test passes and 6 is
			// saved.
			if(num == 1 && Application.loadedLevel >=StageCount)
				StageCount=StageCount+1;
			
			PlayerPrefs.SetInt("OPEN", StageCount);
			
			// OnOff 1 picks the PoPUpLightOnOff blink pattern that ends lit, counting down from
			// StartTime.
			PoPUpLightOnOff.OnOff = 1;
			PoPUpLightOnOff.StartTime = 1.8f;
			PopStarScript.Moving = true;
		}
		
		if (col.gameObject.tag == "GOAL") {
			GoalIn = true;
			
			// This branch stops current playback before each sound and maps StarCnt 0–3 to
			// AMmanager sounds 5–8.
			if(StarCnt==3){
				AMmanager.instance.SoundStop();
				AMmanager.instance.SoundPlay(8);
			}
			else if(StarCnt==2){
				AMmanager.instance.SoundStop();
				AMmanager.instance.SoundPlay(7);
			}
			else if(StarCnt==1){
				AMmanager.instance.SoundStop();
				AMmanager.instance.SoundPlay(6);
			}
			else if(StarCnt==0){
				AMmanager.instance.SoundStop();
				AMmanager.instance.SoundPlay(5);
			}
			
			GameObject WD2 = GameObject.Find("WD2");				
			Destroy(WD2);
			
			if(Application.loadedLevel > StageCount + (Application.loadedLevel < 22 ? 1 : 0))
				StageCount=StageCount+1;
			
			PlayerPrefs.SetInt("OPEN", StageCount);
			
			PoPUpLightOnOff.OnOff = 1;
			PopStarScript.Moving = true;
			PoPUpLightOnOff.StartTime = 1.8f;
		}
	}	
	
	void Start(){
		StageCount = PlayerPrefs.GetInt("OPEN");
		StarCnt = 0;
		
		// Levels 62 and above leave "MenuChapter" unchanged.
		if(Application.loadedLevel < 22)
			PlayerPrefs.SetInt("MenuChapter", 0);
		else if(Application.loadedLevel >= 22 && Application.loadedLevel <= 41)
			PlayerPrefs.SetInt("MenuChapter", 1);
		else if(Application.loadedLevel >= 42 && Application.loadedLevel < 62)
			PlayerPrefs.SetInt("MenuChapter", 2);
		
		TotalStar = PlayerPrefs.GetInt("TotalStar");
	}
	
	void Update(){
		GameObject SC = GameObject.Find("StageClear");

		if(GoalIn){
			
			if(Application.loadedLevelName == "Stage20"||
				Application.loadedLevelName == "Stage40"||
				Application.loadedLevelName == "Stage60"){
				
				StageClear204060.Clear = true;
			}
			
			else{
				StageClear.Clear = true;
				SC.GetComponent<StageClear>().enabled = true;
			}
			
			touchPlayer.hold = false;
			StarCount.isPlay = true;
			
			
			// Thresholds are 50, 100 and 150 stars on these stages; at or above the threshold
			// nothing is written, so any earlier "StarPoP" value stays.
			if(Application.loadedLevelName == "Stage20"){
				if(TotalStar < 50)
				PlayerPrefs.SetInt("StarPoP", 1);
			}
			
			else if(Application.loadedLevelName == "Stage40"){
				if(TotalStar < 100)
				PlayerPrefs.SetInt("StarPoP", 2);
			}
			
			else if(Application.loadedLevelName == "Stage60")
				if(TotalStar < 150)
				PlayerPrefs.SetInt("StarPoP", 3);
		}
	}
	
	void OnDestroy(){
		
	}
}
