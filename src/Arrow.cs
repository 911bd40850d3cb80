/*
 * Drives a hazard that slides along x and kills the player on contact. Start records the spawn
 * position. Update moves it by speed per second, right when LeftSide is set and left otherwise,
 * and once it passes OutPos it jumps back to StartPosX with a fresh random speed. OnTriggerEnter
 * runs as a coroutine: on a "Player" hit it marks dead, plays death and later fail sounds, stops
 * AMmanager, destroys "WD" and sets PoPUpLightOnOff fields. Once dead is set, Update starts a Fail
 * coroutine, which sets StageFail.Fail after one second.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Arrow : MonoBehaviour {
    public bool dead;
    public GameObject destroy;
    public float StartPosX;
    public float StartPosY;
    public float StartPosZ;
    public float OutPos;
    public float speed;
    public bool LeftSide;
    public float plusminus;
    Material _material;
    public virtual IEnumerator  OnTriggerEnter( Collider col) {
        if (col.gameObject.tag == "Player") {
            dead = true;
            AMmanager2.instance.SoundPlay(6);

            GameObject WD = GameObject.Find("WD");
            // Needs live AMmanager and AMmanager2 instances, since both static fields are
            // dereferenced without a check.
            AMmanager.instance.SoundStop();
            Destroy(WD);
           
			
			touchMenu.Work = false;
            // The effect spawns plusminus below the player at z 0, rotated (90, 180, 0).
            Instantiate(destroy, new Vector3(col.gameObject.transform.position.x, col.gameObject.transform.position.y - plusminus, 0), Quaternion.Euler(90, 180, 0));
			
            // The fail sound and popup fields wait one second after the hit.
            yield return new WaitForSeconds(1);
			AMmanager2.instance.SoundPlay(12);
            PoPUpLightOnOff.StartTime = 1.1f;
            PoPUpLightOnOff.OnOff = 2;
        }else if(col.gameObject.tag == "MV" ||col.gameObject.tag == "MV2") 
          ResetPos();
           
	}
	public virtual void Start () {
        dead = false;
        StartPosX = transform.position.x;
        StartPosY = transform.position.y;
        StartPosZ = transform.position.z;
        _material = gameObject.renderer.sharedMaterial;
	}
	
	// Update is called once per frame
	public virtual void Update () {
        // dead is never cleared, so a new Fail coroutine starts every frame after a hit; each one
        // sets StageFail.Fail one second later.
        if (dead)
            StartCoroutine(Fail());
        if (LeftSide) {
            transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
            if (transform.position.x > OutPos) {
                transform.position = new Vector3(StartPosX, transform.position.y, transform.position.z);
                // The float overload of Random.Range includes both ends, so speed lands anywhere
                // from 1 to 2.
                speed = UnityEngine.Random.Range(1f, 2f);
            }
        }else {
            transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, transform.position.z);
            if (transform.position.x < OutPos) {
                transform.position = new Vector3(StartPosX, transform.position.y, transform.position.z);
                speed = UnityEngine.Random.Range(1f, 2f);
            }
        }
        }
        public virtual IEnumerator  Fail() {
            yield return new WaitForSeconds(1);
            StageFail.Fail = true;
        }

 

    public virtual void  ResetPos() {
        // Unlike the wrap in Update, this restores y and z as well as x, and draws from 0.8 to 1.2
        // instead.
        speed = UnityEngine.Random.Range(0.8f, 1.2f);
        transform.position = new Vector3(StartPosX, StartPosY, StartPosZ);
    }
    public virtual void Main() {
    }
}
