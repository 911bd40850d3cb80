/*
 * Acts as the shared sound player for player and menu sounds. Start publishes the scene's
 * AMmanager as the static instance, fills fixed slots of the Sound array from Resources, and sets
 * the AudioSource volume from the saved "SD" preference. Other scripts call SoundPlay for one-shot
 * clips, SoundLoopPlay to loop a clip, and SoundStop or MoveSoundStop to halt it; these four do
 * nothing while instance is null. From build index 2 on, Update stops playback once the object
 * named "WD" is gone.
 */
using UnityEngine;
[System.Serializable]
public class AMmanager : MonoBehaviour {
	static public AMmanager instance;
	public AudioClip[] Sound;
	public int num = 0;
	public int SoundSetting;
	
	// Use this for initialization
	public virtual void Start () {
		instance = (AMmanager)FindObjectOfType(typeof(AMmanager));
		
		if (instance == null)
			return;
		
		// Sound must be at least 12 long in the Inspector; slots 2, 6, 7, 8 and 10 are not loaded
		// here and keep whatever was assigned there.
		Sound[0] = (AudioClip)Resources.Load("Jump");
     	Sound[1] = (AudioClip)Resources.Load("Djump");	
     	Sound[3] = (AudioClip)Resources.Load("Move");
		Sound[4] = (AudioClip)Resources.Load("Warp");
		Sound[5] = (AudioClip)Resources.Load("sRun");
		Sound[9] = (AudioClip)Resources.Load("MenuDrag");
		Sound[11] = (AudioClip)Resources.Load("Button");
		
		
			
		// GetInt returns 0 when "SD" was never saved, so sound starts on at volume 0.6; any value
		// other than 0 or 1 leaves the volume as it is.
		SoundSetting = PlayerPrefs.GetInt("SD");
		
		if(SoundSetting == 0)
			SoundOn();
		
		if(SoundSetting == 1)
			SoundOff();
			
			
    }
    /// <summary>
    /// Callers reach this manager through the static field, so after destruction they see null.
    /// </summary>
    public virtual void OnDestroy() {
        instance = null;
    }

    // Update is called once per frame
    public virtual void Update() {
		if(Application.loadedLevel >= 2)
		{
	     GameObject WD = GameObject.Find("WD");
	     if (WD == null)
	          SoundStop();
	    }
    }
    /// <summary>
    /// num may be any boxed number, for example 3 plays Sound[3].
    /// </summary>
    public virtual void  SoundPlay( object num) {
        if (instance != null)
            audio.PlayOneShot(Sound[ System.Convert.ToInt32(num)]);
    }

    public virtual void  SoundLoopPlay( object num) {
        if (instance != null) {
            audio.clip = Sound[ System.Convert.ToInt32(num)];
            audio.loop = true;
            audio.playOnAwake = false;
            audio.rolloffMode = AudioRolloffMode.Linear;
            audio.Play();
        }
    }

    public virtual void  SoundOff() {
        audio.volume = 0.00f;
    }

    public virtual void  SoundOn() {
        audio.volume = 0.6f;
    }

    public virtual void  SoundStop() {
        if (instance != null)
            audio.Stop();
    }

    /// <summary>
    /// Configures the source exactly like SoundLoopPlay but ends with Stop, leaving it loaded with
    /// that clip and silent.
    /// </summary>
    public virtual void  MoveSoundStop( object num) {
        if (instance != null) {
            audio.clip = Sound[ System.Convert.ToInt32(num)];
            audio.loop = true;
            audio.playOnAwake = false;
            audio.rolloffMode = AudioRolloffMode.Linear;
            audio.Stop();
        }
    }
    public virtual void Main() {
    }
}
