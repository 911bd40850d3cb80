/*
 * Slides this object vertically under a touch, using the camera Sub for both the ray and the
 * screen-to-world conversion. A hit on touchZone arms dragging. Moved touches over the zone set y,
 * and Ended disarms.
 */
using UnityEngine;

public class touchMoveBlock4 : MonoBehaviour {
	private RaycastHit hit;
	public Camera Sub;
	public GameObject touchZone;

	void Start (){
			StartX = gameObject.transform.position.x;
	}

	void Update () {
		// While off the start x, dragging is disarmed each frame until a touch over touchZone
		// rearms it.
		if(transform.position.x != StartX) canMove = false;
		int nCount = Input.touchCount;
	        for( int i = 0; i < nCount; i++ )
	        {
	            Touch touch = Input.GetTouch(i);
			
	            Ray ray = Sub.ScreenPointToRay(touch.position);
	            RaycastHit hit;
			
			if(Physics.Raycast (ray, out hit, 100))
				if(hit.collider.gameObject == touchZone)
			 		canMove = true;

			switch (touch.phase){
				case TouchPhase.Moved:	  
				if(hit.collider != null && hit.collider.gameObject == touchZone && canMove)
				{
					// Touches map to the plane at the world origin's distance from Sub, and only
					// the resulting y is used.
					Vector3 screenPosition = Sub.transform.InverseTransformPoint(0,0,0);
					touchPos = Sub.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, screenPosition.z));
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
