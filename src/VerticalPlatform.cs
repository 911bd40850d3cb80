/*
 * Drives a vertical hazard. Start records its y as StartPos; Update moves it up when LeftSide is
 * true and down otherwise, snapping back to StartPos beyond OutPos. On a "Player" hit it marks
 * dead, plays AMmanager2 sound 6, destroys "WD", spawns the destroy effect 0.1 below the player
 * and, after one second, sets PoPUpLightOnOff fields. Unlike Arrow, it does not stop AMmanager,
 * play the fail sound or react to "MV" objects.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class VerticalPlatform : MonoBehaviour {
    public bool dead;
    public GameObject destroy;
    public float StartPos;
    public float OutPos;
    public float speed;
    public bool LeftSide;
    public virtual IEnumerator OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Player") {
            dead = true;
            // AMmanager2.instance must exist, since it is dereferenced without a check.
            AMmanager2.instance.SoundPlay(6);
            GameObject WD = GameObject.Find("WD");
            Destroy(WD);
            Instantiate(destroy, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y - 0.1f, 0), Quaternion.Euler(90, 180, 0));
            yield return new WaitForSeconds(1);
            PoPUpLightOnOff.StartTime = 1.1f;
            PoPUpLightOnOff.OnOff = 2;
        }
    }
    public virtual void Start() {
        dead = false;
        StartPos = transform.position.y;
    }
    // Update is called once per frame
    public virtual void Update() {
        // dead never resets, so a Fail coroutine starts each frame after the hit; each sets
        // StageFail.Fail after one second.
        if (dead)
            StartCoroutine(Fail());
		
        // Here LeftSide selects upward motion.
        if (LeftSide == true) {
            transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
            if (transform.position.y > OutPos) {
                transform.position = new Vector3(transform.position.x, StartPos, transform.position.z);
            }
        }else {
            // Example: speed 2 and OutPos -3 move it down 2 units per second, snapping to StartPos
            // once y drops below -3.
            transform.position = new Vector3(transform.position.x, transform.position.y - speed * Time.deltaTime, transform.position.z);
            if (transform.position.y < OutPos) {
                transform.position = new Vector3(transform.position.x, StartPos, transform.position.z);
            }
        }
    }
    public virtual IEnumerator Fail() {
        yield return new WaitForSeconds(1);
        StageFail.Fail = true;
    }
    public virtual void Main() {
    }
}
