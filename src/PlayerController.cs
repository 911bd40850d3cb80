/*
 * Player controller driven by on-screen GUITexture buttons and touches. Update reads touches into
 * integer flags (jumpCount, runState, upDownState, boxState, crash, Moving) and passes a
 * playerState24 to CharacterState, which applies a jump velocity or a forward translation. The
 * collision and trigger callbacks reset or set those same flags: landing clears jumps, boxes set
 * crash, and walls clear Moving. With MoveLeft false, the player runs right every frame. The
 * static hold flag gates button press and release handling across all instances.
 */
using UnityEngine;

[System.Serializable]
public class PlayerController : MonoBehaviour {
	/// <summary>
	/// Holds the last state passed to CharacterState.
	/// </summary>
	public playerState24 currentState;
	public float speed;
	public float lastY;
	public int pushState;
	public float jumpSpeed = 2.8f;
	public float lastX;
	/// <summary>
	/// Set to 0 on landing, 1 after the first jump and 2 after the double jump. The jump button is
	/// ignored at 2.
	/// </summary>
	public int jumpCount;
	public int jumpState;
	public int runState;
	public int jumpPress;
	/// <summary>
	/// Set to 1 while crouched (the DOWN state) and 0 after standing up (the UP state).
	/// </summary>
	public int upDownState;
	/// <summary>
	/// Raised by each jump press, set to 0 on landing and to 1 on leaving ground. Pushing a box and
	/// the push speed both require 0.
	/// </summary>
	public int boxState;
	public GUITexture JumpBtn;
	public Texture JumpBtn_press;
	public Texture JumpBtn_Ori;
	public GUITexture DownBtn;
	public Texture DownBtn_press;
	public Texture DownBtn_Ori;
	public GUITexture RightBtn;
	public GUITexture LeftBtn;
	public Texture RightBtn_press;
	public Texture LeftBtn_press;
	/// <summary>
	/// Written into Physics.gravity every frame, which affects every rigidbody in the scene. Start
	/// sets it to -9.
	/// </summary>
	public float GravitySpeed;
	[System.NonSerialized]
	static public bool hold;
	public bool Moving = true;
	public bool MoveLeft;
	public GUITexture Joy;
	public Texture Joy_Ori;
	/// <summary>
	/// Set to 1 while touching a "box" collider and cleared when that contact ends.
	/// </summary>
	public int crash;
	
	// Collider while standing on the platform
	
	public void OnCollisionEnter(Collision col) {
		// Because jumpCount has just been set to 0, the landing clip depends only on jumpState.
		// jumpState is not cleared here, so it keeps the kind of the last jump.
		if(col.gameObject.tag == "ground" || col.gameObject.tag == "MV" || col.gameObject.tag == "MV2") {
			jumpCount = 0;
			boxState = 0;
			if(jumpCount == 0 && jumpState == 2)
				animation.Play("djumpDown");
			if(jumpCount == 0 && jumpState == 1)
				animation.Play("jumpDown");
			if(runState == 1 || runState == 2) {
				if(upDownState == 0)
					AMmanager.instance.SoundLoopPlay(3);
			}
			if(upDownState == 1) {
				animation.Play("sRun");
				AMmanager.instance.SoundStop();
			}
			// Forcing z to 0 keeps the player on the play plane after any push off it.
			Vector3 position = transform.position;
			position.z = 0;
			transform.position = position;
		}
		
		// Landing on a box sets crash but leaves boxState as it was.
		if(col.gameObject.tag == "box") {
			jumpCount = 0;
			crash = 1;
			if(jumpCount == 0 && jumpState == 2)
				animation.Play("djumpDown");
			if(jumpCount == 0 && jumpState == 1)
				animation.Play("jumpDown");
		}
		if(col.gameObject.tag == "WarpPoint") {
			jumpCount = 0;
			boxState = 0;
			if(jumpCount == 0 && jumpState == 2)
				animation.Play("djumpDown");
			if(jumpCount == 0 && jumpState == 1)
				animation.Play("jumpDown");
		}
	}
	
	public void OnCollisionStay(Collision col) {
		if(col.gameObject.tag == "box") {
			// Translate works in the box's local space, moving it along its own up axis at 0.3
			// units per second. The sign follows the run direction: positive for left, negative
			// for right.
			if(runState == 1 && jumpCount == 0 && boxState == 0) {
				col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * 0.3f);
				animation.Play("push");
			}
			if(runState == 2 && jumpCount == 0 && boxState == 0) {
				col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * -0.3f);
				animation.Play("push");
			}
		}
	}
	
	public void OnCollisionExit(Collision col) {
		if(col.gameObject.tag == "box")
			crash = 0;
		
		// Leaving ground sets boxState to 1, which stops pushing and the push speed until the next
		// landing.
		if(col.gameObject.tag == "ground")
			boxState = 1;
	}
	
	// Collider while falling out
	public void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Respawn")
			jumpCount = 0;

		if(col.gameObject.tag == "Star")
			AMmanager2.instance.SoundPlay(2);
	}
	
	public void OnTriggerStay(Collider col) {
		// Stops movement while running into a wall and allows it again when the run stops. Leaving
		// the trigger also restores movement.
		if(col.gameObject.tag == "wall") {
			if(runState == 1 || runState == 2) {
				Moving = false;
			}
			
			if(runState == 0) {
				Moving = true;
			}
		}
	}
	
	public void OnTriggerExit(Collider col) {
		if(col.gameObject.tag == "wall")
			Moving = true;
	}

	public void Start () {
		animation.Stop();
		Moving = true;
		hold = true;
		GravitySpeed = -9;
	}
	
	public void Update () {
		// Event while the buttons are pressed.
		Physics.gravity = new Vector3(0, GravitySpeed, 0);
		
		var touchCount = Input.touchCount;
		for(var i = 0; i < touchCount; i++) {
			var touch = Input.GetTouch(i);
			
			// Presses are only handled while hold is true. Because of the jumpCount < 2 check, at
			// most two jumps happen before a landing.
			if(touch.phase == TouchPhase.Began && hold == true) {
				if(JumpBtn.HitTest(touch.position) && jumpCount < 2) {
					jumpCount++;
					JumpBtn.texture = JumpBtn_press;
					// Each jump raises boxState, so box pushing stays off while airborne.
					boxState++;
					AMmanager.instance.SoundStop();
					if(jumpCount == 1) {
						jumpState = 1;
						AMmanager.instance.SoundPlay(0);
						currentState = playerState24.JUMP;
						CharacterState(currentState);
						animation.Play("jump");
					}
					if(jumpCount == 2) {
						jumpState = 2;
						AMmanager.instance.SoundPlay(1);
						currentState = playerState24.JUMP;
						CharacterState(currentState);
						animation.Play("djump");
					}
					if(jumpCount > 2)
						jumpCount = 2;
				}
				// The footstep loop starts only when grounded, and it is stopped again right away
				// if the player is crouched.
				if(LeftBtn.HitTest(touch.position)) {
					if(jumpCount == 0)
						AMmanager.instance.SoundLoopPlay(3);
					if(jumpCount == 0 && upDownState == 1)
						AMmanager.instance.SoundStop();
				}
				if(DownBtn.HitTest(touch.position)) {
					DownBtn.texture = DownBtn_press;
					currentState = playerState24.DOWN;
					CharacterState(currentState);
				}
			}
			
			// Event while the buttons don't pressed.
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved) {
				// A touch that starts or moves outside all four buttons clears run and crouch,
				// stops sound and restores the button textures. This holds for any finger.
				if(!LeftBtn.HitTest(touch.position) && !RightBtn.HitTest(touch.position) && !JumpBtn.HitTest(touch.position) &&
				   !DownBtn.HitTest(touch.position)) {
					runState = 0;
					upDownState = 0;
					AMmanager.instance.SoundStop();
					JumpBtn.texture = JumpBtn_Ori;
					DownBtn.texture = DownBtn_Ori;
					Joy.texture = Joy_Ori;
				}
			}
			// Holding or sliding on the left button keeps MoveLeft set until that touch ends on
			// the button.
			if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
				if(LeftBtn.HitTest(touch.position)) {
					MoveLeft = true;
					Joy.texture = LeftBtn_press;
				}
			}
			if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && hold == true) {
				if(DownBtn.HitTest(touch.position)) {
					DownBtn.texture = DownBtn_Ori;
					currentState = playerState24.UP;
					CharacterState(currentState);
				}
				if(JumpBtn.HitTest(touch.position)) {
					JumpBtn.texture = JumpBtn_Ori;
					jumpPress = 0;
				}
				if(LeftBtn.HitTest(touch.position)) {
					runState = 0;
					MoveLeft = false;
					if(jumpCount == 0)
						AMmanager.instance.SoundLoopPlay(3);
					Joy.texture = Joy_Ori;
				}
			}
		}
		
		// calling function to set state.
		
		if(MoveLeft == true) {
			runState = 1;
			if(jumpCount > 0 && crash == 1) {
				currentState = playerState24.STOP;
				CharacterState(currentState);
			}
			// A move requires no box contact, or a box contact while grounded, and also requires
			// that Moving is not cleared by a wall.
			if(jumpCount >= 0 && crash == 0 && Moving == true) {
				currentState = playerState24.MOVINGLEFT;
				CharacterState(currentState);
			}
			if(jumpCount == 0 && crash == 1 && Moving == true) {
				currentState = playerState24.MOVINGLEFT;
				CharacterState(currentState);
			}
			// The later assignments win. Pushing (crash 1, boxState 0) sets 0.4 and overrides both
			// the 1.2 run speed and the 0.35 crouch speed.
			if(jumpCount == 0 && upDownState == 0) {
				speed = 1.2f;
				if(!animation.IsPlaying("push"))
					animation.Play("run");
			}
			if(jumpCount == 0 && upDownState == 1) {
				speed = 0.35f;
				animation.Play("sRun");
				animation["sRun"].speed = 0.5f;
			}
			if(crash == 1 && boxState == 0)
				speed = 0.4f;
		}
		else {
			// With no left input the player runs right every frame. Example: at speed 1.2 and a
			// 0.02 s frame, it moves 0.024 units.
			runState = 2;
			if(jumpCount > 0 && crash == 1) {
				currentState = playerState24.STOP;
				CharacterState(currentState);
			}
			if(jumpCount >= 0 && crash == 0 && Moving == true) {
				currentState = playerState24.MOVINGRIGHT;
				CharacterState(currentState);
			}
			if(jumpCount == 0 && crash == 1 && Moving == true) {
				currentState = playerState24.MOVINGRIGHT;
				CharacterState(currentState);
			}
			if(jumpCount == 0 && upDownState == 0) {
				speed = 1.2f;
				if(!animation.IsPlaying("push"))
					animation.Play("run");
			}
			if(jumpCount == 0 && upDownState == 1) {
				speed = 0.35f;
				animation.Play("sRun");
				animation["sRun"].speed = 0.5f;
			}
			if(crash == 1 && boxState == 0) 
				speed = 0.4f;
		}
		
		if(Input.GetKeyUp(KeyCode.LeftArrow))
			MoveLeft = false;
		
		if(Input.GetKeyDown(KeyCode.LeftArrow))
			MoveLeft = true;
		
		// The yaw makes transform.forward point along -x (270) or +x (90). CharacterState moves
		// along forward, so this rotation decides the direction for the next frame's step.
		if(runState == 1) {
			transform.rotation = Quaternion.Euler(0, 270, 0);
		}
		
		if(runState == 2) {
			transform.rotation = Quaternion.Euler(0, 90, 0);
		}
		
		if(runState == 0) {
			if(animation.IsPlaying("run") || animation.IsPlaying("push"))
				animation.Play("rest");
			else if(animation.IsPlaying("sRun"))
				animation.Stop("sRun");
		}
		
		// Idle means no x change since the last frame while grounded and standing. Because &&
		// binds tighter than ||, the rest clip also replaces a playing jump or djump clip.
		if(lastX == transform.position.x && jumpCount == 0 && upDownState == 0) {
			if(!animation.IsPlaying("run") && !animation.IsPlaying("jumpDown") && !animation.IsPlaying("djumpDown") || animation.IsPlaying("jump") || animation.IsPlaying("djump")) {
				animation.Play("rest");
				animation["rest"].speed = 0.3f;
			}
			if(animation.IsPlaying("jumpDown") || animation.IsPlaying("djumpDown"))
				animation.CrossFade("rest", 3);
		}
		
		// Saved for the idle test on the next frame.
		lastX = transform.position.x;
		lastY = transform.position.y;
		
		// A wall block overrides this frame's movement state with STOP, which CharacterState
		// ignores.
		if(Moving == false) {
			currentState = playerState24.STOP;
			CharacterState(currentState);
		}
	}
	
	//When you Destroy
	public void OnDestroy () {
		JumpBtn_press = null;
		DownBtn_Ori = null;
		JumpBtn_Ori = null;
		DownBtn_press = null;
		RightBtn_press = null;
		LeftBtn_press = null;
		Joy_Ori = null;
	}
	
	//Function to set state
	
	public void CharacterState(playerState24 state) {
		switch(state) {
			// When the user can jump
			case playerState24.JUMP:
				// This replaces the whole velocity, including x, with 2.8 units per second
				// straight up. Rotation is only about y, so local up stays world up.
				rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);
				break;
			
			// When the user pressed the button left
			case playerState24.MOVINGLEFT:
				// Left and right share the same code. The direction comes entirely from the yaw
				// set in Update.
				Vector3 direction = transform.forward * Time.deltaTime * speed;
				transform.Translate(direction, Space.World);
				break;
			
			// When the user pressed the button right
			case playerState24.MOVINGRIGHT:
				Vector3 direction1 = transform.forward * Time.deltaTime * speed;
				transform.Translate(direction1, Space.World);
				break;
			
			// When the user pressed the button down
			case playerState24.DOWN:
				upDownState = 1;
				animation.Play("sit");
				break;
			// When the user pressed the button up
			case playerState24.UP:
				upDownState = 0;
				animation.Play("up");
				break;
			case playerState24.STOP:
				break;
		}
	}
}
