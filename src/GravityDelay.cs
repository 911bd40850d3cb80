/*
 * One second after this object starts, sets the static touchPlayer.GravitySpeed to -6.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class GravityDelay : MonoBehaviour {
    public virtual IEnumerator Start() {
        yield return new WaitForSeconds(1);
        touchPlayer.GravitySpeed = -6;
    }
    public virtual void Update() {
    }
    public virtual void Main() {
    }
}
