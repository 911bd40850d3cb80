/*
 * Acts as a second shared sound player for stage events such as switches, gates, deaths, ratings
 * and stage failure. Start publishes the scene's AMmanager2 as the static instance, loads clips
 * into Sound[0] to Sound[12] from Resources, and applies the "SD" preference: volume 1.0 for 0,
 * silent for 1. Unlike AMmanager, its play and stop methods do not check instance. Arrow and
 * VerticalPlatform call SoundPlay(6) on a death, and Arrow calls SoundPlay(12) a second later.
 */
using UnityEngine;
[System.Serializable]
public class AMmanager2 : MonoBehaviour {
    static public AMmanager2 instance;
    public enum SOUND { GOAL = 3 }
    public AudioClip[] Sound;
    public int num = 0;
    public int cnt = 0;
    public int SoundSetting;
	
    // Use this for initialization
    public virtual void Start() {
        instance = (AMmanager2)FindObjectOfType(typeof(AMmanager2));

        if (instance == null)
            return;
		
        // Sound needs at least 13 elements in the Inspector, or these assignments run past its end
        // and throw.
        Sound[0] = (AudioClip)Resources.Load("switch");	
        Sound[1] = (AudioClip)Resources.Load("Gate");
        Sound[2] = (AudioClip)Resources.Load("Star");
        Sound[3] = (AudioClip)Resources.Load("LightOff");
        Sound[4] = (AudioClip)Resources.Load("LightOn");
        Sound[5] = (AudioClip)Resources.Load("DeadFire");
        Sound[6] = (AudioClip)Resources.Load("DeadArrow");
        Sound[7] = (AudioClip)Resources.Load("Crain");
        Sound[8] = (AudioClip)Resources.Load("bad");
		Sound[9] = (AudioClip)Resources.Load("Notbad");
        Sound[10] = (AudioClip)Resources.Load("Good");
        Sound[11] = (AudioClip)Resources.Load("excellent");
		Sound[12] = (AudioClip)Resources.Load("StageFail");
		
		// A missing "SD" key reads as 0, so sound defaults to on.
		SoundSetting = PlayerPrefs.GetInt("SD");
		
		if(SoundSetting == 0)
			SoundOn();
		
		if(SoundSetting == 1)
			SoundOff();
    }

    public virtual void OnDestroy() {
        instance = null;
    }

    // Update is called once per frame
    public virtual void Update() {
	}
    /// <summary>
    /// Converts the boxed index with Convert.ToInt32, so SoundPlay(6) plays Sound[6].
    /// </summary>
    public virtual void  SoundPlay( object num) {
        audio.PlayOneShot(Sound[ System.Convert.ToInt32(num)]);
    }

    public virtual void  SoundLoopPlay( object num) {
        audio.clip = Sound[ System.Convert.ToInt32(num)];
        audio.loop = true;
        audio.playOnAwake = false;
        audio.rolloffMode = AudioRolloffMode.Linear;
        audio.Play();
    }

    public virtual void  SoundOff() {
        audio.volume = 0.0f;
    }

    public virtual void  SoundOn() {
        audio.volume = 1.0f;
    }

    public virtual void  SoundStop() {
        audio.Stop();
    }
    public virtual void Main() {
    }
}
