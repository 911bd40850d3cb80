/*
 * Moves the player from on-screen buttons and the keyboard. Each frame Update reads input and sets
 * runState, jumpCount, speed and upDownState. It then calls CharacterState, which applies a jump
 * velocity, steps along x or sets the crouch flag. The collision callbacks feed the checks Update
 * makes: landing on ground or a box resets jumpCount, touching a box sets crash, and a wall
 * trigger clears Moving so no move steps happen. While the player stands against a box and a
 * direction is held, OnCollisionStay shifts the box. runState is static, so every instance shares
 * it.
 */
using UnityEngine;

public class GoalMoving : MonoBehaviour {

	public playerState22 currentState;
	public float speed;
	public float lastY;
	public float jumpSpeed = 2.8f;
	public float lastX;

	/// <summary>
	/// Counts jumps since the last landing. A press is accepted only while this is below 2, which
	/// allows a double jump.
	/// </summary>
	public int jumpCount;
	public int jumpState;
	/// <summary>
	/// 0 means no direction is held, 1 means left and 2 means right. OnCollisionStay reads it to
	/// push boxes.
	/// </summary>
	public static int runState;
	public int jumpPress;
	/// <summary>
	/// 1 while crouched and 0 otherwise. Crouching lowers ground speed from 1.2 to 0.35.
	/// </summary>
	public int upDownState;
	/// <summary>
	/// Counts jump presses since the last ground contact. Landing on a box does not reset it, so
	/// box pushing and the slow box speed only apply after touching ground again.
	/// </summary>
	public int boxState;
	
	
	public GUITexture JumpBtn;
	public Texture JumpBtn_press;
	public Texture JumpBtn_Ori;
	public GUITexture DownBtn;
	public Texture DownBtn_press;
	public Texture DownBtn_Ori;
	
	public float halfScreenW = Screen.width / 2;
	
	public GUITexture RightBtn; 
	public GUITexture LeftBtn; 
	public Texture RightBtn_press; 
	public Texture LeftBtn_press; 
	public GUITexture Joy; 
	public Texture Joy_Ori;
	
	/// <summary>
	/// Cleared while the player is inside a wall trigger. Both move states require it, but STOP
	/// does not.
	/// </summary>
	public bool Moving = true;
	public int crash;

    public static bool hold;
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "ground")
		{   jumpCount = 0;
	boxState = 0;
    // Keeps x and y and sets z to 0 each time the player lands on ground.
    transform.position = new Vector3(transform.position.x, transform.position.y, 0);
}
		
		if(col.gameObject.tag == "box")
		{   jumpCount = 0;
			crash = 1;
		}
		


	}

	
	void OnCollisionStay(Collision col) {
	if (col.gameObject.tag == "box"){
			// The box moves along its own up axis at 0.4 units per second: positive for left
			// (runState 1) and negative for right (runState 2). This happens only when the player
			// is grounded and has not jumped since touching ground.
			if(runState == 1 && jumpCount == 0 && boxState == 0 ){
				col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * 0.4f );
					
			}
			if(runState == 2 && jumpCount == 0 && boxState == 0){
			col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * -0.4f );
					
			}
		}
    }

	
	void OnCollisionExit(Collision col){
	if(col.gameObject.tag == "box"){
		crash = 0;
		}
	}
	
	void OnTriggerEnter(Collider col){
	if (col.gameObject.tag == "Star")
		AMmanager2.instance.SoundPlay(2); // Star Sound
	}
	
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "wall"){
		Moving = false;
		}
	}
	void OnTriggerExit(Collider col){
	if (col.gameObject.tag == "wall"){
		Moving = true;
		}
	}
	
	void Start(){
	Moving = true;
		
	}
	
	void Update () {
	
	
	int nCount = Input.touchCount;
        for( int i = 0; i < nCount; i++ )
        {
            Touch Down = Input.GetTouch(i);
            if (Down.phase == TouchPhase.Began) 
            {
				// Only a touch that begins on the jump button counts. A third press before landing
				// is ignored because jumpCount is already 2.
				if (JumpBtn.HitTest(Down.position) && jumpCount < 2) {
					jumpCount += 1;
					JumpBtn.texture = JumpBtn_press;
					boxState++;
					CamSwitch.Jump = 1;
					if(jumpCount == 1){
					jumpState = 1;
					currentState = playerState22.JUMP;
					CharacterState(currentState);
					}
					
					if(jumpCount == 2){
					jumpState = 2;
					currentState = playerState22.JUMP;
					CharacterState(currentState);
					}
					
				if (jumpCount > 2){
					jumpCount = 2;
					}
				}
					      
				if (DownBtn.HitTest(Down.position)){
					DownBtn.texture = DownBtn_press;
					 
					if(jumpCount == 0){
						currentState = playerState22.DOWN;
						CharacterState(currentState);
					}
				}
				
			}
			
			// A touch that starts or slides outside all four buttons stops running. A finger held
			// still outside them leaves runState as it is.
			if (Down.phase == TouchPhase.Began || Down.phase == TouchPhase.Moved){
				if (!LeftBtn.HitTest(Down.position)
                && !RightBtn.HitTest(Down.position) 
                && !JumpBtn.HitTest(Down.position)
                && !DownBtn.HitTest(Down.position)){
                    runState = 0;
				}
			}
			// Direction buttons act on Stationary and Moved only, so a touch's first (Began) frame
			// does not move the character.
			if (Down.phase == TouchPhase.Stationary || Down.phase == TouchPhase.Moved){
				if (RightBtn.HitTest(Down.position)){
					runState = 2;
					Joy.texture = RightBtn_press;
					
					// In the air against a box, the state is STOP. On ground against a box, or
					// with no box contact, the character moves unless a wall blocks it.
					if ( jumpCount > 0 && crash == 1){
					currentState = playerState22.STOP;
					CharacterState(currentState);
					}
					if ( jumpCount >= 0 && crash == 0 && Moving ){
					currentState = playerState22.MOVINGRIGHT;
					CharacterState(currentState);
					}
					if ( jumpCount == 0 && crash == 1 && Moving){
					currentState = playerState22.MOVINGRIGHT;
					CharacterState(currentState);
					}
					// The last matching line wins. Grounded, crouched and against a box with
					// boxState 0 gives 0.35 and then 0.4. In the air no line matches, so the last
					// ground speed is kept.
					if (jumpCount == 0 && upDownState == 0 ) speed = 1.2f;
					if (jumpCount == 0 && upDownState == 1 ) speed = 0.35f;
					if (crash == 1 && boxState == 0) speed = 0.4f;
					
				}
				if (LeftBtn.HitTest(Down.position)){
					runState = 1;
					Joy.texture = LeftBtn_press;
					
					
					if ( jumpCount > 0 && crash == 1){
					currentState = playerState22.STOP;
					CharacterState(currentState);
					}
					if ( jumpCount >= 0 && crash == 0 && Moving){
					currentState = playerState22.MOVINGLEFT;
					CharacterState(currentState);
					}
					if ( jumpCount == 0 && crash == 1 && Moving){
					currentState = playerState22.MOVINGLEFT;
					CharacterState(currentState);
					}
					if (jumpCount == 0 && upDownState == 0) speed = 1.2f;
					if (jumpCount == 0 && upDownState == 1) speed = 0.35f;
					if (crash == 1 && boxState == 0) speed = 0.4f; 
				}
			}
			// Releasing the down button on ground stands the player up. If the finger slides off
			// the button before lifting, the crouch stays set.
			if (Down.phase == TouchPhase.Ended){
                if (DownBtn.HitTest(Down.position)){
					DownBtn.texture = DownBtn_Ori;
					
					if(jumpCount == 0){
						currentState = playerState22.UP;
						CharacterState(currentState);
					}
				}

				if (JumpBtn.HitTest(Down.position)){
					JumpBtn.texture = JumpBtn_Ori;
				}
				if(RightBtn.HitTest(Down.position) || LeftBtn.HitTest(Down.position)){
					Joy.texture = Joy_Ori;
					runState = 0;
				}
			}
		}   
 
		

		if (Input.GetKeyUp ("right") || Input.GetKeyUp("left")) {
			runState = 0;
		}
		
		if (Input.GetButtonUp("Jump")){
			JumpBtn.texture = JumpBtn_Ori;
		}
		
		if (Input.GetButtonDown("Jump") && jumpCount < 2){
			jumpCount++;
			boxState++;
			JumpBtn.texture = JumpBtn_press;
			CamSwitch.Jump = 1;
					if(jumpCount == 1){
					jumpState = 1;
					currentState = playerState22.JUMP;
					CharacterState(currentState);
					}
					
					if(jumpCount == 2){
					jumpState = 2;
					currentState = playerState22.JUMP;
					CharacterState(currentState);
					}
					
				if (jumpCount > 2){
					jumpCount = 2;
				}
				
			 
							
		}
				   
		if (Input.GetKey(KeyCode.LeftArrow)) {
			runState = 1;
			
			if ( jumpCount > 0 && crash == 1){
				currentState = playerState22.STOP;
				CharacterState(currentState);
				}
				if ( jumpCount >= 0 && crash == 0 && Moving){
				currentState = playerState22.MOVINGLEFT;
				CharacterState(currentState);
			}
				if ( jumpCount == 0 && crash == 1 && Moving){
				currentState = playerState22.MOVINGLEFT;
				CharacterState(currentState);
			}
			// The keyboard values differ from the touch ones: box pushing uses 0.5 rather than
			// 0.4, and the crouch speed also requires boxState 0.
			if (jumpCount == 0 && upDownState == 0) speed = 1.2f;
			if (jumpCount == 0 && upDownState == 1 && boxState == 0) speed = 0.35f;
			if (crash == 1 && boxState == 0) speed = 0.5f;
			
		}
		
		if (Input.GetKey(KeyCode.RightArrow)) {
			runState = 2;
			
			
				if ( jumpCount > 0 && crash == 1){
				currentState = playerState22.STOP;
				CharacterState(currentState);
				}
				if ( jumpCount >= 0 && crash == 0 && Moving){
				currentState = playerState22.MOVINGRIGHT;
				CharacterState(currentState);
				}
				if ( jumpCount == 0 && crash == 1 && Moving){
				currentState = playerState22.MOVINGRIGHT;
				CharacterState(currentState);
			}
				if (jumpCount == 0 && upDownState == 0 ) speed = 1.2f;
				if (jumpCount == 0 && upDownState == 1 && boxState == 0) speed = 0.35f;
				if (crash == 1 && boxState == 0) speed = 0.5f;
		}
		
		// Key-up is checked before key-down, so a release and a new press in the same frame end
		// crouched.
		if (Input.GetKeyUp("q") && jumpCount == 0){
					currentState = playerState22.UP;
					CharacterState(currentState);
			}
		
		if (Input.GetKeyDown("q") && jumpCount == 0 ){
					upDownState++;
					currentState = playerState22.DOWN;
					CharacterState(currentState);
		}
		
	   lastX = transform.position.x;
	   lastY = transform.position.y;
	}
	
	
	
	/// <summary>
	/// Applies a state at once. JUMP replaces the whole velocity, so a second jump cancels any fall
	/// and horizontal speed and gives 2.8 upward. The move states translate by speed × deltaTime
	/// along the transform's right direction in world space.
	/// </summary>
	public void CharacterState(playerState22 state)
	{
		switch (state) {
			
			
		case playerState22.JUMP:
			rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);
			break;
		
        case playerState22.MOVINGLEFT:
            Vector3 moveLeftVector = transform.right*Time.deltaTime*-speed;
            transform.Translate(moveLeftVector, Space.World);
            break;
            
		case playerState22.MOVINGRIGHT:
			Vector3 moveRightVector = transform.right*Time.deltaTime*speed;
			transform.Translate(moveRightVector, Space.World);
			break;
		
        case playerState22.DOWN:
            upDownState = 1; 
			break;

		case playerState22.UP:
            upDownState = 0; 
			break;

		case playerState22.STOP:
			break;

		}
		
	
        
	}
}
