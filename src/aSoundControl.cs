/*
 * Plays or mutes this object's AudioSource according to the saved "SD" preference (0 on, 1 off).
 * It publishes itself through a static so the pause menu can toggle it, and writes the setting
 * back when destroyed.
 */
using UnityEngine;

[System.Serializable]
public class aSoundControl : MonoBehaviour {
    [System.NonSerialized]
    public static aSoundControl stance;
    public int SoundSetting;
    public int cnt;
    
	public void Start () {
        // stance is set only here, so the menu's calls through it depend on this Start having run
        // first.
        stance = (aSoundControl)GameObject.FindObjectOfType(typeof(aSoundControl));
        SoundSetting = PlayerPrefs.GetInt("SD");
        if (SoundSetting == 1) {
            SoundOff();
        }
        if (SoundSetting == 0) {
            SoundOn();
        }
    }

	public void SoundOff () {
        this.audio.volume = 0;
        SoundSetting = 1;
    }
    
	public void SoundOn () {
        this.audio.volume = 1;
        SoundSetting = 0;
    }
    
	public void OnDestroy () {
        PlayerPrefs.SetInt("SD", SoundSetting);
	}
	
	public void Update () {
		// cnt never changes here, so the music stops on the first frame in which no object named
		// "WD" exists.
		if(cnt == 0){

			GameObject WD = GameObject.Find("WD");

			if(WD == null){
				this.audio.Stop();
			}
		}
	}
}
