/*
 * Drags this object under any touch once a raycast hits an MV2-tagged collider. Began and Moved
 * phases place the object at the touch point, and Ended disarms dragging.
 */
using UnityEngine;

public class touchMoveBlock2 : MonoBehaviour {
	private RaycastHit hit;

	void Start (){
	}

	void Update () {
		int nCount = Input.touchCount;
	        for( int i = 0; i < nCount; i++ )
	        {
	            Touch touch = Input.GetTouch(i);
			
	            Ray ray = Camera.main.ScreenPointToRay(touch.position);
	            RaycastHit hit;
			
			// Touches are handled in index order and share canMove. A touch armed earlier lets a
			// later Moved touch carry the object. An Ended touch disarms it for the touches after
			// it.
			if(Physics.Raycast (ray, out hit, 100))
				if(hit.collider.tag=="MV2")
			 		canMove = true;

			switch (touch.phase){
				case TouchPhase.Began:
				case TouchPhase.Moved:	  
				if(canMove)
				{
					// Depth is the world origin's camera-space z.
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
}
