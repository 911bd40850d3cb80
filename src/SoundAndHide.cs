/*
 * One second after start, plays the GOAL sound through AMmanager2's instance. It then hides this
 * object's renderer and sets off to true.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SoundAndHide : MonoBehaviour
{
    public bool off;

    public virtual void Update()
    {
    }

    /// <summary>
    /// Start declared as IEnumerator runs as a coroutine, so the wait does not block.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        AMmanager2.instance.SoundPlay(AMmanager2.SOUND.GOAL);
        this.LightOff();
        this.off = true;
    }

    public virtual void LightOff()
    {
        renderer.enabled = false;
    }

    public virtual void Main()
    {
    }
}
