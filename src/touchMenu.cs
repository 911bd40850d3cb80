/*
 * Runs the in-stage pause menu from the first touch only. Releasing on Pause while Work is true
 * opens the popup, stops time and hides two ExtraButtons. Began shows pressed textures with a
 * click sound, and Ended performs the action: home loads scene 0, stage select scene 1, replay
 * reloads the current scene, and back closes the popup. The sound key toggles SoundState and the
 * volumes of AMmanager, AMmanager2 and aSoundControl, and SoundState is saved to "SD" on destroy.
 */
using UnityEngine;

[System.Serializable]
public class Boundary 
{
	public Vector2 min = Vector2.zero;	
	public Vector2 max = Vector2.zero;
}

[System.Serializable]
public class touchMenu : MonoBehaviour {

[System.NonSerialized]
public static bool Work;

public GUITexture Pause;
public GUITexture PopUp;
/// <summary>
/// PopStart gates every popup button, so taps on hidden buttons do nothing until the popup has been
/// opened.
/// </summary>
public bool PopStart = false;

public GUITexture HomeKey;
public Texture2D HomeKeyPress;
public Texture2D HomeKeyNormal;

public GUITexture StageSelect;
public Texture2D StageSelectPress;
public Texture2D StageSelectNormal;

public GUITexture SoundKey;
public Texture2D SoundKeyPress;
public Texture2D SoundKeyNormal;

public GUITexture BackKey;
public Texture2D BackKeyPress;
public Texture2D BackKeyNormal;

public GUITexture Replay;
public Texture Replay_press;
public Texture Replay_normal;

/// <summary>
/// ExtraButtons needs at least two entries, because entries 0 and 1 are toggled opposite to the
/// popup.
/// </summary>
public GUITexture[] ExtraButtons;

/// <summary>
/// SoundState mirrors "SD": 0 means sound on and 1 means off. Any other value leaves the sound key
/// texture unchanged in Start.
/// </summary>
public int SoundState;

public void Start () {
    Work = true;
    Resources.UnloadUnusedAssets();
    SoundState = PlayerPrefs.GetInt("SD");
    if(SoundState == 1)
    SoundKey.texture = SoundKeyPress;
    else if(SoundState == 0)
    SoundKey.texture = SoundKeyNormal;
}

public void Update () {
int touchCount = Input.touchCount;
	GameObject WD =  GameObject.Find("WD");

	if (Input.GetKeyDown("n")) Application.LoadLevel(Application.loadedLevel +1);
		if (Input.GetKeyDown("m")) Application.LoadLevel(Application.loadedLevel -1);


		// Only touch 0 is read, so other fingers never press menu buttons.
		if(touchCount>0){
   
		Touch tc = Input.GetTouch(0);
    if(tc.phase == TouchPhase.Began){
		// On Began, Pause only resets PopUpTexture.cnt and stops sound 3. The popup itself opens
		// on Ended.
		if(Pause.HitTest(tc.position) ==true && Work == true){//메뉴 MENU키 눌렸을때
            PopUpTexture.cnt = 1;
            AMmanager.instance.MoveSoundStop(3);
        }
        if(HomeKey.HitTest(tc.position) ==true && PopStart == true)//HomeKey버튼 누를시 눌린TEXTURE생성
        {
            HomeKey.texture = HomeKeyPress;
            AMmanager.instance.SoundPlay(11);
        }
        if(StageSelect.HitTest(tc.position) ==true && PopStart == true)//StageSelect버튼 누를시 눌린 Texture 생성
        {
            StageSelect.texture = StageSelectPress;
            AMmanager.instance.SoundPlay(11);
        }
        if(BackKey.HitTest(tc.position) ==true && PopStart == true)//BackKey버튼 누를시 눌린 Texture 생성
        {
            BackKey.texture = BackKeyPress;
            AMmanager.instance.SoundPlay(11);
        }
        if(Replay.HitTest(tc.position) ==true && PopStart == true)//Replay버튼 누를시 눌린 Texture 생성
        {
            Replay.texture = Replay_press;
            AMmanager.instance.SoundPlay(11);
        }
        if(SoundKey.HitTest(tc.position) ==true && PopStart == true)//Sound버튼 누를시 눌린 Texture 생성.
        {
            AMmanager.instance.SoundPlay(11);
			// Began switches the texture and all three volumes using the current SoundState.
			// SoundState itself flips only when the touch ends on the same key below.
			if(SoundState == 0){
            SoundKey.texture = SoundKeyPress;
            AMmanager.instance.SoundOff();
            AMmanager2.instance.SoundOff();
            aSoundControl.stance.SoundOff();
            }
            else if(SoundState == 1){
            SoundKey.texture = SoundKeyNormal;
            AMmanager.instance.SoundOn();
            AMmanager2.instance.SoundOn();
            aSoundControl.stance.SoundOn();
            }
        }
            }
		if(tc.phase == TouchPhase.Moved){
            // Sliding a finger over the popup resets PopUpTexture.cnt to 0.
            if(PopUp.HitTest(tc.position) ==true)
                PopUpTexture.cnt = 0;
		}
        if(tc.phase == TouchPhase.Ended){
        if (Pause.HitTest (tc.position) == true && Work == true)//메뉴 MENU키 눌렸을때
            {
                PopUpTexture.cnt = 0;
                PopUp.enabled = true;
                PopStart = true;

                HomeKey.enabled = true;
                StageSelect.enabled = true;
                SoundKey.enabled = true;
                BackKey.enabled = true;
                Replay.enabled = true;

                ExtraButtons[0].enabled = false;
                ExtraButtons[1].enabled = false;

                // Time is stopped only when it is exactly 1. Each leaving button sets it back to
                // 1.
                if(Time.timeScale == 1)
                    Time.timeScale = 0;
        }
            if(SoundKey.HitTest(tc.position) ==true && PopStart == true)
            {
                // Example: with SoundState 0, Began muted the three sources and this makes it 1,
                // so the next press turns them back on.
                if(SoundState == 0) SoundState = 1;
                else if(SoundState == 1) SoundState = 0;
            }
            if(HomeKey.HitTest(tc.position) ==true && PopStart == true)//HomeKey버튼 누를시 작동
			{
				
						HomeKey.texture = HomeKeyNormal;
						// timeScale carries over across scene loads, so it is restored to 1 before
						// loading, or the next scene would start paused.
						if(Time.timeScale ==0)
    						Time.timeScale = 1;
						Application.LoadLevel(0);
			}

			if(StageSelect.HitTest(tc.position)==true && PopStart == true)
    		{
				
						StageSelect.texture = StageSelectNormal;
						if(Time.timeScale ==0)
    						Time.timeScale = 1;
						Application.LoadLevel(1);
    		}
			// This second check on the same button only resets the texture again.
			if(StageSelect.HitTest(tc.position) ==true && PopStart == true) //StageSelect버튼 누를시 작동
			{
						StageSelect.texture = StageSelectNormal;
			}
			if(Replay.HitTest(tc.position) ==true && PopStart == true)
			{
						Replay.texture = Replay_normal;

                    // LoadLevel completes at the end of the frame, so restoring timeScale after
                    // the call still applies before the replayed scene runs.
                    Application.LoadLevel(Application.loadedLevelName);
						if(Time.timeScale ==0)
    						Time.timeScale = 1;
			}

            
			// Back reverses the Pause opening: it resumes time, hides the popup and its buttons,
			// shows ExtraButtons again and restores normal textures.
			if(BackKey.HitTest(tc.position) ==true && PopStart == true)//BackKey버튼 누를시 돌아가기
    		{

						BackKey.texture =BackKeyNormal;
						if(Time.timeScale ==0)
    						Time.timeScale = 1;
                        PopUpTexture.cnt = 0;
                        PopUp.enabled = false;

                        PopStart = false;

                        HomeKey.enabled = false;
                        StageSelect.enabled = false;
                        SoundKey.enabled = false;
                        BackKey.enabled = false;
                        Replay.enabled = false;

                        ExtraButtons[0].enabled = true;
                        ExtraButtons[1].enabled = true;

                        HomeKey.texture = HomeKeyNormal;				
                        StageSelect.texture = StageSelectNormal;
                        BackKey.texture = BackKeyNormal;
                        Replay.texture = Replay_normal;

    		}
            // Lifting a finger anywhere on the popup clears pressed textures, so a button that was
            // pressed but released elsewhere does not stay drawn as pressed.
            if(PopUp.HitTest(tc.position)==true)//PopUP에서 손 땠을때
            {
                HomeKey.texture = HomeKeyNormal;				
                StageSelect.texture = StageSelectNormal;
                BackKey.texture = BackKeyNormal;
                Replay.texture = Replay_normal;
            }
        }
		}
}
/// <summary>
/// Drops this component's texture references before forcing a collection. The next scene's Start
/// also calls UnloadUnusedAssets.
/// </summary>
public void OnDestroy () {
    HomeKeyPress = null;
    HomeKeyNormal = null;
    StageSelectPress = null;
    StageSelectNormal = null;
    SoundKeyPress = null;
    SoundKeyNormal = null;
    BackKeyPress = null;
    BackKeyNormal = null;
    Replay_press = null;
    Replay_normal = null;
    
	// aSoundControl also writes "SD" on destroy, so whichever of the two is destroyed last decides
	// the saved value.
	PlayerPrefs.SetInt("SD", SoundState);
    System.GC.Collect();
}
}
