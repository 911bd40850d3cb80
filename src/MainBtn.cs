/*
 * Drives the title screen by raycasting the first touch into the scene and acting on its phase.
 * Began swaps in a pressed texture and plays sound 11. Moved over a background restores normal
 * textures. Ended performs the action: start loading, open or close the option panel, switch sound
 * on three managers, show the reset confirmation and wipe PlayerPrefs, or step and play an intro
 * chosen by SliteCnt. After touch handling, Update syncs OptionPrefab visibility to OptionPOP and
 * reapplies the sound and preview textures on every frame. Sound mode is read from "SD" in Start
 * and written back in OnDestroy.
 */
using System;
using UnityEngine;

[Serializable]
public class MainBtn:MonoBehaviour{
	/// <summary>
	/// Reused by every raycast and only meaningful after Physics.Raycast returns true.
	/// </summary>
	RaycastHit hit;
	
	/// <summary>
	/// Loop counter shared by the reset-panel loops; after any of them it holds 3.
	/// </summary>
	public int ResetIndex;
	/// <summary>
	/// Set when Start is released so that Press begins loading; never cleared here.
	/// </summary>
	private bool StartT;
	/// <summary>
	/// Set by the Option button or the "a" key and cleared by the close button OptionPrefab[4];
	/// Press turns it into OptionPOP.
	/// </summary>
	private bool Option;
	
	public Texture Start_press;
	public Texture Start_Ori;
	public Texture Option_Ori;
	public Texture Option_press;
	
	public GameObject BG;
	public GameObject OptionBG;
	public GameObject OptionBtn;
	public GameObject StartBtn;
	
	/// <summary>
	/// When true, OptionPrefab 1–8 are shown and touchable and OptionPrefab 9 is shown; the end of
	/// Update applies this on every frame.
	/// </summary>
	public bool OptionPOP;
	
	public bool SoundOnOff = true;
	
	/// <summary>
	/// A value of 1 sends Start to "Menu". Any other value, including 0 for a missing key, sends it
	/// to "Intro".
	/// </summary>
	public int IntroCount;
	
	/// <summary>
	/// Roles by index as used here: 0 pressed/normal textures 9 and 8; 1 calls SoundOn; 2 calls
	/// SoundOff; 3 opens the reset panel; 4 closes the option panel; 6 loads the selected intro; 7
	/// and 8 step SliteCnt up and down; 9 shows the selection.
	/// </summary>
	public GameObject[] OptionPrefab;
	/// <summary>
	/// Indexed up to 25 in this class, so it must hold at least 26 entries.
	/// </summary>
	public Texture[] OptionTexture;
	
	/// <summary>
	/// One preview texture per SliteCnt value 0–3, applied to OptionPrefab[9] at the end of each
	/// Update.
	/// </summary>
	public Texture[] Test;
	
	/// <summary>
	/// Elements 0 and 1 have their renderers shown when Start is released.
	/// </summary>
	public GameObject[] LoadingView;
	
	/// <summary>
	/// Element 0 is the panel background, 1 wipes saved data and 2 dismisses. OptionPrefab[3] shows
	/// all three, and either choice hides all three.
	/// </summary>
	public GameObject[] ResetObject;
	
	/// <summary>
	/// Selects the intro that OptionPrefab[6] loads: 0 "Intro", 1 "SuperIntro", 2 "BatIntro", 3
	/// "SpiderIntro". It is not read from PlayerPrefs, so it starts at its inspector value.
	/// </summary>
	public int SliteCnt;
	
	/// <summary>
	/// Read from PlayerPrefs; together these cap how high OptionPrefab[7] can raise SliteCnt.
	/// </summary>
	public int IntroBat;
	public int IntroSuper;
	public int IntroSpider;
	
	/// <summary>
	/// 0 shows the sound-on textures and 1 the sound-off textures; saved under "SD" in OnDestroy.
	/// </summary>
	public int SoundMode;
	
	void Start(){
		IntroCount = PlayerPrefs.GetInt("IntroCount");
		print(IntroCount);
		
		SoundMode=PlayerPrefs.GetInt("SD");
		
		IntroBat = PlayerPrefs.GetInt("BATMAN");
		IntroSuper = PlayerPrefs.GetInt("SUPER");
		IntroSpider =  PlayerPrefs.GetInt("SPIDER");

		// Update repeats this texture choice on every frame, so Start only sets the first frame.
		if(SoundMode == 0){
				
			OptionPrefab[1].renderer.material.mainTexture = OptionTexture[0];
			OptionPrefab[1].renderer.material.SetTexture("_MainTex",OptionTexture[0]);
					
			OptionPrefab[2].renderer.material.mainTexture = OptionTexture[3];
			OptionPrefab[2].renderer.material.SetTexture("_MainTex",OptionTexture[3]);
		}
		
		if(SoundMode == 1){
				
			OptionPrefab[1].renderer.material.mainTexture = OptionTexture[1];
			OptionPrefab[1].renderer.material.SetTexture("_MainTex",OptionTexture[1]);
					
			OptionPrefab[2].renderer.material.mainTexture = OptionTexture[2];
			OptionPrefab[2].renderer.material.SetTexture("_MainTex",OptionTexture[2]);
		}
	}
	
	void Update(){

		
		// Only the first touch is used; a touch that hits no collider within 100 units is ignored.
		if(Input.touchCount > 0){
			Touch touch = Input.GetTouch(0);
			

			Ray ray = Camera.main.ScreenPointToRay(touch.position);
	
			if (Physics.Raycast (ray, out hit, 100)) {
				// Began only gives pressed feedback. Actions wait for Ended, and sliding onto a
				// background in Moved restores the normal look.
				if(touch.phase == TouchPhase.Began){
					if(hit.collider.tag == "Start"){
						StartBtn.renderer.material.mainTexture = Start_press;
						StartBtn.renderer.material.SetTexture("_MainTex",Start_press);
		
						AMmanager.instance.SoundPlay(11);
					}
					
					if(hit.collider.tag == "Option"){
						OptionBtn.renderer.material.mainTexture = Option_press;
						OptionBtn.renderer.material.SetTexture("_MainTex",Option_press);
		
						AMmanager.instance.SoundPlay(11);
					}
					
					// No texture is set here because OptionPrefab[1]'s texture follows SoundMode
					// in the per-frame redraw.
					if(hit.collider.gameObject == OptionPrefab[1])
						AMmanager.instance.SoundPlay(11);
					
					if(hit.collider.gameObject == OptionPrefab[3]){
						OptionPrefab[3].renderer.material.mainTexture = OptionTexture[7];
						OptionPrefab[3].renderer.material.SetTexture("_MainTex",OptionTexture[7]);
						
						AMmanager.instance.SoundPlay(11);
					}
					
					if(hit.collider.gameObject == ResetObject[1]){
						AMmanager.instance.SoundPlay(11);
				
						ResetObject[1].renderer.material.mainTexture = OptionTexture[23];
						ResetObject[1].renderer.material.SetTexture("_MainTex", OptionTexture[23]);
					}
					
					if(hit.collider.gameObject == ResetObject[2]){
						AMmanager.instance.SoundPlay(11);
				
						ResetObject[2].renderer.material.mainTexture = OptionTexture[25];
						ResetObject[2].renderer.material.SetTexture("_MainTex", OptionTexture[25]);
					}
					
					if(hit.collider.gameObject == OptionPrefab[4]){
						AMmanager.instance.SoundPlay(11);
					
						OptionPrefab[4].renderer.material.mainTexture = OptionTexture[5];
						OptionPrefab[4].renderer.material.SetTexture("_MainTex",OptionTexture[5]);
					}
					
					if(hit.collider.gameObject == OptionPrefab[0]){
						AMmanager.instance.SoundPlay(11);
						
						OptionPrefab[0].renderer.material.mainTexture = OptionTexture[9];
						OptionPrefab[0].renderer.material.SetTexture("_MainTex",OptionTexture[9]);
					}
					
					// Pressed textures for the current selection are OptionTexture 16–19 for
					// SliteCnt 0–3. The end of this Update assigns Test[SliteCnt] to the same
					// object in the same frame.
					if(hit.collider.gameObject == OptionPrefab[6]){
						AMmanager.instance.SoundPlay(11);
						
						if(SliteCnt == 0){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[16];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[16]);
						}
						if(SliteCnt == 1){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[17];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[17]);
						}
						if(SliteCnt == 2){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[18];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[18]);
						}
						if(SliteCnt == 3){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[19];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[19]);
						}
					}
					
					if(hit.collider.gameObject == OptionPrefab[7]){
						AMmanager.instance.SoundPlay(11);
						
						OptionPrefab[7].renderer.material.mainTexture = OptionTexture[21];
						OptionPrefab[7].renderer.material.SetTexture("_MainTex",OptionTexture[21]);
					}
					
					if(hit.collider.gameObject == OptionPrefab[8]){
						AMmanager.instance.SoundPlay(11);
						
						OptionPrefab[8].renderer.material.mainTexture = OptionTexture[20];
						OptionPrefab[8].renderer.material.SetTexture("_MainTex",OptionTexture[20]);
					}
				}
				
				// A finger sliding onto BG restores the Start, Option and intro-selector buttons;
				// normal selector textures are 12–15.
				if(touch.phase == TouchPhase.Moved){				
					if(hit.collider.gameObject == BG){
						
						StartBtn.renderer.material.mainTexture = Start_Ori;
						StartBtn.renderer.material.SetTexture("_MainTex",Start_Ori);
					
						OptionBtn.renderer.material.mainTexture = Option_Ori;
						OptionBtn.renderer.material.SetTexture("_MainTex",Option_Ori);
						
						OptionPrefab[0].renderer.material.mainTexture = OptionTexture[8];
						OptionPrefab[0].renderer.material.SetTexture("_MainTex",OptionTexture[8]);

						
						if(SliteCnt == 0){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[12];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[12]);
						}
						if(SliteCnt == 1){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[13];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[13]);
						}
						if(SliteCnt == 2){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[14];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[14]);
						}
						if(SliteCnt == 3){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[15];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[15]);
						}
						
						
						OptionPrefab[7].renderer.material.mainTexture = OptionTexture[10];
						OptionPrefab[7].renderer.material.SetTexture("_MainTex",OptionTexture[10]);
						OptionPrefab[8].renderer.material.mainTexture = OptionTexture[11];
						OptionPrefab[8].renderer.material.SetTexture("_MainTex",OptionTexture[11]);
						
					}
					
					// Sliding onto the option background restores only the close button.
					if(hit.collider.gameObject == OptionBG){
						OptionPrefab[4].renderer.material.mainTexture = OptionTexture[4];
						OptionPrefab[4].renderer.material.SetTexture("_MainTex",OptionTexture[4]);
					}
					
					// Sliding onto the reset background restores both reset choices.
					if(hit.collider.gameObject == ResetObject[0]){
						ResetObject[1].renderer.material.mainTexture = OptionTexture[22];
						ResetObject[1].renderer.material.SetTexture("_MainTex", OptionTexture[22]);
						
						ResetObject[2].renderer.material.mainTexture = OptionTexture[24];
						ResetObject[2].renderer.material.SetTexture("_MainTex", OptionTexture[24]);
					}
				}
				
				if(touch.phase == TouchPhase.Ended){
					if(hit.collider.tag == "Start"){
						StartT = true;
						LoadingView[1].renderer.enabled = true;
						LoadingView[0].renderer.enabled = true;

						// StartT is set first so that Press starts the scene load.
						Press();
					}
					
					if(hit.collider.tag == "Option"){
						Option = true;
						Press();
					}
					
					// Only SoundMode changes here; the button textures follow in the redraw below.
					if(hit.collider.gameObject == OptionPrefab[1]){
						SoundMode = 0;
						
						AMmanager.instance.SoundOn();
						AMmanager2.instance.SoundOn();
						aSoundControl.stance.SoundOn();
					}
					
					if(hit.collider.gameObject == OptionPrefab[2]){
						SoundMode = 1;
						AMmanager.instance.SoundOff();
						AMmanager2.instance.SoundOff();
						aSoundControl.stance.SoundOff();
					}
					
					if(hit.collider.gameObject == OptionPrefab[3]){
						// Enabling the colliders lets later raycasts reach the confirm and dismiss
						// objects.
						for(ResetIndex=0; ResetIndex<3; ++ResetIndex){
							ResetObject[ResetIndex].renderer.enabled = true;
							ResetObject[ResetIndex].collider.enabled = true;
						}
						
						OptionPrefab[3].renderer.material.mainTexture = OptionTexture[6];
						OptionPrefab[3].renderer.material.SetTexture("_MainTex",OptionTexture[6]);
					}
					
					if(hit.collider.gameObject == ResetObject[1]){
						for(ResetIndex=0; ResetIndex<3; ++ResetIndex){
							ResetObject[ResetIndex].renderer.enabled = false;
							ResetObject[ResetIndex].collider.enabled = false;
						}
						
						ResetObject[1].renderer.material.mainTexture = OptionTexture[22];
						ResetObject[1].renderer.material.SetTexture("_MainTex", OptionTexture[22]);
						
						// DeleteAll removes every key, including "OPEN" and the intro flags; "SD"
						// is written back from SoundMode in OnDestroy, so the sound choice
						// persists.
						PlayerPrefs.DeleteAll();
						// Zeroing the local copies makes Start lead to "Intro" and blocks
						// OptionPrefab[7] from raising SliteCnt until the scene reloads.
						IntroCount = IntroSuper = IntroBat = IntroSpider = SliteCnt = 0;
					}
					
					if(hit.collider.gameObject == ResetObject[2]){
						for(ResetIndex=0; ResetIndex<3; ++ResetIndex){
							ResetObject[ResetIndex].renderer.enabled = false;
							ResetObject[ResetIndex].collider.enabled = false;
						}
						
						ResetObject[2].renderer.material.mainTexture = OptionTexture[24];
						ResetObject[2].renderer.material.SetTexture("_MainTex", OptionTexture[24]);
					}
					
					// Clearing both flags hides the panel in this frame's visibility loop.
					if(hit.collider.gameObject == OptionPrefab[4]){
						OptionPrefab[4].renderer.material.mainTexture = OptionTexture[4];
						OptionPrefab[4].renderer.material.SetTexture("_MainTex",OptionTexture[4]);
							
						OptionBtn.renderer.material.mainTexture = Option_Ori;
						OptionBtn.renderer.material.SetTexture("_MainTex",Option_Ori);
							
						Option = false;
						OptionPOP = false;
					}
					
					// Each case sets the normal texture and loads its intro scene; a SliteCnt
					// outside 0–3 loads nothing.
					if(hit.collider.gameObject == OptionPrefab[6]){
						if(SliteCnt == 0){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[12];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[12]);	
							
							Application.LoadLevel("Intro");
						}
						
						if(SliteCnt == 1){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[13];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[13]);
				
							Application.LoadLevel("SuperIntro");		
						}
						
						if(SliteCnt == 2){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[14];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[14]);
								
							Application.LoadLevel("BatIntro");
						}
						
						if(SliteCnt == 3){
							OptionPrefab[9].renderer.material.mainTexture = OptionTexture[15];
							OptionPrefab[9].renderer.material.SetTexture("_MainTex",OptionTexture[15]);
								
							Application.LoadLevel("SpiderIntro");
						}
					}
					
					if(hit.collider.gameObject == OptionPrefab[7]){
						// The cap depends on the recorded intros: all three allow 3, Bat and Super
						// allow 2, Super alone allows 1, and none leaves SliteCnt unchanged.
						// Example: with only IntroSuper set, 1 becomes 2 and is clamped back to 1.
						if(IntroSpider >=1 && IntroBat>=1 && IntroSuper >=1){
							SliteCnt=SliteCnt+1;
							if(SliteCnt > 3) SliteCnt = 3;
							else if(SliteCnt<0) SliteCnt = 0;
						}
						
						else if(IntroBat >=1 && IntroSuper >=1){
							SliteCnt=SliteCnt+1;
							if(SliteCnt > 2) SliteCnt = 2;
							else if(SliteCnt<0) SliteCnt = 0;
						}
						
						else if(IntroSuper >=1){
							SliteCnt=SliteCnt+1;
							if(SliteCnt > 1) SliteCnt = 1;
							else if(SliteCnt<0) SliteCnt = 0;
						}
					
					OptionPrefab[7].renderer.material.mainTexture = OptionTexture[10];
					OptionPrefab[7].renderer.material.SetTexture("_MainTex",OptionTexture[10]);
					}
					
					if(hit.collider.gameObject == OptionPrefab[8]){
						// Only the floor needs clamping here; 0 stays 0.
						SliteCnt= SliteCnt-1;
						if(SliteCnt<0) SliteCnt = 0;
						
						OptionPrefab[8].renderer.material.mainTexture = OptionTexture[11];
						OptionPrefab[8].renderer.material.SetTexture("_MainTex",OptionTexture[11]);
					}
				}
			}
		}
		
		
		// Runs on every frame, touch or not. Element 0 is never toggled, and element 9 has only
		// its renderer toggled below.
		for(int j=1; j<9; ++j){
			if(OptionPOP){
				OptionPrefab[j].renderer.enabled = true;
				OptionPrefab[j].collider.enabled = true;
			}
			
			else{
				OptionPrefab[j].renderer.enabled = false;
				OptionPrefab[j].collider.enabled = false;
			}
		}
		
		if(OptionPOP)
			OptionPrefab[9].renderer.enabled =true;
		
		else
			OptionPrefab[9].renderer.enabled = false;
		
		
		// Reapplied on every frame, so a SoundMode change from a touch shows in the same frame.
		if(SoundMode == 0){
				
			OptionPrefab[1].renderer.material.mainTexture = OptionTexture[0];
			OptionPrefab[1].renderer.material.SetTexture("_MainTex",OptionTexture[0]);
					
			OptionPrefab[2].renderer.material.mainTexture = OptionTexture[3];
			OptionPrefab[2].renderer.material.SetTexture("_MainTex",OptionTexture[3]);
		}
		
		if(SoundMode == 1){
				
			OptionPrefab[1].renderer.material.mainTexture = OptionTexture[1];
			OptionPrefab[1].renderer.material.SetTexture("_MainTex",OptionTexture[1]);
					
			OptionPrefab[2].renderer.material.mainTexture = OptionTexture[2];
			OptionPrefab[2].renderer.material.SetTexture("_MainTex",OptionTexture[2]);
		}
		
		// Keyboard shortcuts: "a" opens options and "z"/"x" step SliteCnt without clamping. The
		// "b" press and "n" release switch sound without changing SoundMode, so textures and the
		// saved "SD" keep the earlier value.
		if(Input.GetKeyDown("a")){
			Option = true;
			Press();
		}
		
		if(Input.GetKeyDown("z"))
			SliteCnt = SliteCnt-1;
		
		if(Input.GetKeyDown("x"))
			SliteCnt = SliteCnt+1;
		
		if(Input.GetKeyDown("b")){
			AMmanager.instance.SoundOn();
			AMmanager2.instance.SoundOn();
			aSoundControl.stance.SoundOn();
		}
		
		if(Input.GetKeyUp("n")){
			AMmanager.instance.SoundOff();
			AMmanager2.instance.SoundOff();
			aSoundControl.stance.SoundOff();
		}
		
		// Runs last, so this preview replaces any OptionPrefab[9] texture set earlier in the
		// frame; values outside 0–3 leave it as it was.
		if(SliteCnt == 0){
			OptionPrefab[9].renderer.material.mainTexture = Test[SliteCnt];
			OptionPrefab[9].renderer.material.SetTexture("_MainTex",Test[SliteCnt]);
		}
		
		else if(SliteCnt == 1){
			OptionPrefab[9].renderer.material.mainTexture = Test[SliteCnt];
			OptionPrefab[9].renderer.material.SetTexture("_MainTex",Test[SliteCnt]);
		}
		
		else if(SliteCnt == 2){
			OptionPrefab[9].renderer.material.mainTexture = Test[SliteCnt];
			OptionPrefab[9].renderer.material.SetTexture("_MainTex",Test[SliteCnt]);
		}
		
		else if(SliteCnt == 3){
			OptionPrefab[9].renderer.material.mainTexture = Test[SliteCnt];
			OptionPrefab[9].renderer.material.SetTexture("_MainTex",Test[SliteCnt]);
		}
	}
	
	/// <summary>
	/// With StartT set, loads "Menu" when IntroCount is 1 and "Intro" otherwise. Independently, it
	/// opens the option panel when Option is set.
	/// </summary>
	void Press(){
		if(StartT){
			if(IntroCount == 1)
		Application.LoadLevelAsync("Menu");
			
			else 
		Application.LoadLevelAsync("Intro");
		
		}
			
		if(Option){
			OptionPOP = true;
		}
	}
	
	/// <summary>
	/// Drops texture references and saves SoundMode under "SD", which Start reads back.
	/// </summary>
	void OnDestroy(){
		Start_press = null;
		Start_Ori = null;
		Option_Ori = null;
		Option_press = null;
		
		for(int i=0; i<22; i++)
			OptionTexture[i] = null;
		for(int i=0; i<4; i++){
			Test[i] = null;	
		}
			
		PlayerPrefs.SetInt("SD", SoundMode);
	}
}
