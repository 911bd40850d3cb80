/*
 * Acts as a fail zone. When a "Player" enters its trigger, or a "Finish" object enters or collides
 * with it, the object is destroyed and touchMenu.Work is cleared so Pause stops responding. One
 * second later the fail popup state is set. Setting dead makes Update start Fail, which sets
 * StageFail.Fail a second after that.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class touchFallOut : MonoBehaviour {
    
	public bool dead;
    public float deadPos;

    /// <summary>
    /// Returning IEnumerator makes Unity run this message as a coroutine, so the one-second wait
    /// does not stall the frame.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            touchMenu.Work = false;
            // Stopping the music happens before the destroy. The trigger path for "Finish" neither
            // stops the music nor plays sound 12.
            AMmanager.instance.SoundStop();
            Destroy(col.gameObject);
            dead = true;
            yield return new WaitForSeconds(1);
            AMmanager2.instance.SoundPlay(12);
            PoPUpLightOnOff.StartTime = 1.1f;
            PoPUpLightOnOff.OnOff = 2;
        }
        else if (col.gameObject.tag == "Finish")
        {
            Destroy(col.gameObject);
            touchMenu.Work = false;
            dead = true;
            yield return new WaitForSeconds(1);
            PoPUpLightOnOff.StartTime = 1.1f;
            PoPUpLightOnOff.OnOff = 2;
        }
    }
        public IEnumerator OnCollisionEnter(Collision col)
        {
            if (col.gameObject.tag == "Finish")
            {
                Destroy(col.gameObject);
                AMmanager.instance.SoundStop();
                touchMenu.Work = false;
                dead = true;
                yield return new WaitForSeconds(1);
                AMmanager2.instance.SoundPlay(12);
                PoPUpLightOnOff.StartTime = 1.1f;
                PoPUpLightOnOff.OnOff = 2;
            }
        }
        public void Start () {
            dead = false;
        }

        public void Update () {
            // dead is never cleared, so a new Fail coroutine starts every frame from then on. The
            // first one sets StageFail.Fail about one second after dead.
            if (dead)
                StartCoroutine(Fail());
        }
        public IEnumerator Fail()
        {
            yield return new WaitForSeconds(1);
            StageFail.Fail = true;
        }
}
