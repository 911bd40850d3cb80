/*
 * Lets a touch slide this object vertically only. A raycast hitting touchZone arms canMove. In the
 * Moved phase, while the ray is still on touchZone, the object's y follows the touch point and x
 * and z stay unchanged. An Ended touch disarms it.
 */
using UnityEngine;

public class touchMoveBlock3 : MonoBehaviour {
	private RaycastHit hit;
	public GameObject touchZone;

	void Start (){
			StartX = gameObject.transform.position.x;
	}

	void Update () {
		// While x differs from the start x, dragging is disarmed at the start of each frame. A
		// touch over touchZone rearms it in the loop below.
		if(transform.position.x != StartX) canMove = false;
		int nCount = Input.touchCount;
	        for( int i = 0; i < nCount; i++ )
	        {
	            Touch touch = Input.GetTouch(i);
			
	            Ray ray = Camera.main.ScreenPointToRay(touch.position);
	            RaycastHit hit;
			
			if(Physics.Raycast (ray, out hit, 100))
				if(hit.collider.gameObject == touchZone)
			 		canMove = true;

			switch (touch.phase){
				case TouchPhase.Moved:	  
				// The hit must land on touchZone in this frame, so sliding the finger off the zone
				// stops the drag. When the ray misses, hit holds no collider, which is why
				// collider is checked for null.
				if(hit.collider != null && hit.collider.gameObject == touchZone && canMove)
				{
					Vector3 screenPosition = Camera.main.transform.InverseTransformPoint(0,0,0);
					touchPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, screenPosition.z));
					float yPos = touchPos.y;
					transform.position = new Vector3(transform.position.x, yPos, transform.position.z);
				}
				break;
				
				case TouchPhase.Ended:
				canMove = false;
				break;
				}
			}
	}
	public float speed;
	public Vector3 touchPos;
	private Rigidbody myRigidbody;
	private bool gravitySetting = false;
	private bool freezeRotationSetting = false;

	public bool canMove = false;
	public bool freezeRotationOnDrag = true;
	private float zPos = 0;
	private float yPos;
	public float addHeightWhenClicked;
	public float StartX;
}
