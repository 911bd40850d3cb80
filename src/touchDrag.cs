/*
 * Lets the player drag this object by touch. A touch whose ray hits a "Player" collider starts a
 * drag, disables touchPlayer and plays a slowed "drag" animation with gravity off, while Began and
 * Moved touches move the object under the finger. An Ended touch after a drag re-enables
 * touchPlayer and plays "Jump", and landing on "ground" resets MotionCnt.
 */
using UnityEngine;

[System.Serializable]
public class touchDrag : MonoBehaviour {
    
	private RaycastHit hit;

    private Rigidbody myRigidbody;
    private bool gravitySetting;

    private float zPos;
    private float yPos;

    public bool canMove;
    public bool freezeRotationOnDrag = true;
    public float addHeightWhenClicked;

    public int MotionCnt;
	
	public void Start() {
		myRigidbody = this.rigidbody;

        // zPos and yPos are not serialized and still 0 here, so Start moves the object to y 0 and
        // z 0, keeping x.
        Vector3 pos = transform.position;
        pos.z = zPos;
        transform.position = pos;
        pos = transform.position;
        pos.y = yPos;
        transform.position = pos;
        zPos = 0;

        this.animation.Stop();

        canMove = false;
	}
	public void OnCollisionEnter(Collision col) {
            if (col.gameObject.tag == "ground")
                MotionCnt = 0;
	}
	public void Update () {
		int touchCount = Input.touchCount;
        for (int i = 0; i < touchCount; i++) {
            Touch tc = Input.GetTouch(i);

            Ray ray = Camera.main.ScreenPointToRay(tc.position);

            RaycastHit hit;

            // Any touch, not only the first, that hits a "Player" collider within 100 units starts
            // the drag, even if that collider belongs to another object.
            if (Physics.Raycast (ray, out hit, 100)) {
                //drag시작 부분
                if (hit.collider.tag == "Player")
                {
                    canMove = true;
                    (this.GetComponent<touchPlayer>()).enabled = false;
                    // MotionCnt 1 marks a drag in progress, so the Ended branch acts only once after
                    // a drag. Ending the drag or touching "ground" sets it back to 0.
                    MotionCnt = 1;
                }
            }
            if (tc.phase == TouchPhase.Began || tc.phase == TouchPhase.Moved) {
                if (canMove ==true) {
                    // Transforming the world origin into camera space gives its depth from the
                    // camera, so the finger maps onto the plane through the origin. Example: a
                    // camera at z -10 looking along +z gives depth 10.
                    var screenPosition = Camera.main.transform.InverseTransformPoint(0,0,0);

                    this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(tc.position.x, tc.position.y, screenPosition.z));
                }
            }
            else if (tc.phase == TouchPhase.Ended) {
                //drag중지부분
                if(MotionCnt ==1)
            {
                    canMove = false;
                    MotionCnt = 0;
                    (this.GetComponent<touchPlayer>()).enabled = true;
                this.animation.Play("Jump");
            }
            }
        }
        if (canMove) {
            // After the first dragged frame this records false, because gravity was just turned
            // off. The else branch then forces gravity on whatever was recorded.
            gravitySetting = myRigidbody.useGravity;

            myRigidbody.useGravity = false;

            // yPos is updated while dragging but is only read in Start.
            yPos = transform.position.y;
            this.animation.Play("drag");
            this.animation["drag"].speed = 0.5f;
        }
        else{
            myRigidbody.useGravity = gravitySetting;
            myRigidbody.useGravity =true;
        }
	}
}
