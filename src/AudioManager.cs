/*
 * Drives three AudioSources by index. Start gives source i clip i, with only source 0 looping, and
 * Play or Stop starts or halts one source. Both arrays need at least three elements.
 */
using UnityEngine;
[System.Serializable]
public class AudioManager : MonoBehaviour {
    public AudioSource[] AudioSound;
    public AudioClip[] AudioClips;
    public int cnt = 0;
    public virtual void Start() {
        AudioSound[0].clip = AudioClips[0];
        AudioSound[0].loop = true;
        AudioSound[0].playOnAwake = false;
        AudioSound[0].rolloffMode = AudioRolloffMode.Linear;

        AudioSound[1].clip = AudioClips[1];
        AudioSound[1].loop = false;
        AudioSound[1].playOnAwake = true;
        AudioSound[1].rolloffMode = AudioRolloffMode.Linear;

        AudioSound[2].clip = AudioClips[2];
        AudioSound[2].loop = false;
        AudioSound[2].playOnAwake = true;
        AudioSound[2].rolloffMode = AudioRolloffMode.Linear;
    }
    /// <summary>
    /// cnt is a boxed number converted with Convert.ToInt32, so Play(1) plays AudioSound[1].
    /// </summary>
    public virtual void Play( object cnt) {
        AudioSound[ System.Convert.ToInt32(cnt)].Play();
    }

    public virtual void Stop( object cnt) {
        AudioSound[ System.Convert.ToInt32(cnt)].Stop();
    }
    public virtual void Main() {
    }
}
