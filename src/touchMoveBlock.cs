/*
 * Drags this object under the first touch. A raycast hitting an MV-tagged collider arms canMove.
 * While armed, the Began and Moved phases place the object at the touch point, and Ended disarms
 * it.
 */
using UnityEngine;

public class touchMoveBlock : MonoBehaviour {
	private RaycastHit hit;

	void Start (){
	}

	void Update () {
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			
			// Any MV collider arms dragging, not just this one, so every object with this script
			// follows the same touch.
			if(Physics.Raycast (ray, out hit, 100))
				if(hit.collider.tag=="MV")
			 		canMove = true;

			switch (touch.phase){
				case TouchPhase.Began:
				case TouchPhase.Moved:	  
				if(canMove)
				{
					// The depth used is the camera-space z of the world origin, so the object
					// lands at the origin's distance from the camera.
					Vector3 screenPosition = Camera.main.transform.InverseTransformPoint(0,0,0);
					this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y, screenPosition.z));
				}
				break;
				
				case TouchPhase.Canceled:
				case TouchPhase.Ended:
				canMove = false;
				break;
			}
		}
	}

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
