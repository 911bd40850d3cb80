/*
 * Drives a player character from on-screen touch buttons and the keyboard. Each frame Update sets
 * world gravity, reads input, updates counters such as jumpCount, runState, crash, boxState and
 * upDownState, and passes a playerState11 value to CharacterState. CharacterState applies jump
 * velocity, moves along the facing direction, or switches between crouching and standing.
 * Collision and trigger callbacks reset the jump count on landing, mark box and wall contact, and
 * move a touched box while the player runs against it.
 */
using UnityEngine;

[System.Serializable]
public class UnlimitJump : MonoBehaviour {
public float speed;
/// <summary>
/// lastX and lastY hold the previous frame's position; only lastX is read, to detect standing
/// still.
/// </summary>
public float lastY;
public playerState11 currentState;
public int pushState = 0;
/// <summary>
/// Upward speed given to the rigidbody on every jump, first or later.
/// </summary>
public float jumpSpeed = 2.8f;
public float lastX;
/// <summary>
/// Jumps since the last landing: 0 means grounded, 1 a first jump, above 1 a further air jump.
/// Nothing caps it, so any number of air jumps is allowed.
/// </summary>
public int jumpCount = 0;
/// <summary>
/// Set to 1 by a first jump and 2 by later ones; picks the landing animation.
/// </summary>
public int jumpState = 0;
/// <summary>
/// 0 idle, 1 left, 2 right; also picks the facing rotation.
/// </summary>
public int runState;
public int jumpPress = 0;
/// <summary>
/// 0 standing, 1 crouched; changes run speed and animations.
/// </summary>
public int upDownState = 0;
/// <summary>
/// Zeroed on ground landing, raised by each jump, and set to 1 on leaving ground; box pushing and
/// the 0.4 push speed apply only while it is 0.
/// </summary>
public int boxState = 0;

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

[System.NonSerialized]
public static float GravitySpeed;
[System.NonSerialized]
public static bool hold;

/// <summary>
/// Cleared while a direction is held inside a wall trigger; blocks movement and forces STOP.
/// </summary>
public bool Moving = true;

public GUITexture Joy;
public Texture Joy_Ori;

/// <summary>
/// 1 while in contact with a box.
/// </summary>
public int crash;

/// <summary>
/// Landing on ground, MV or MV2 resets jumps and boxState, plays the landing animation for the last
/// jump kind, and restarts run sound 3 when running upright.
/// </summary>
public void OnCollisionEnter(Collision col){
	if(col.gameObject.tag == "ground" || col.gameObject.tag == "MV" || col.gameObject.tag == "MV2"){
		jumpCount = 0;
		boxState = 0;
		// jumpCount was just zeroed, so only jumpState chooses between the two landing animations.
		if(jumpCount == 0 && jumpState == 2) {animation.Play ("djumpDown");}
		if(jumpCount == 0 && jumpState == 1) {animation.Play ("jumpDown");}
		
		if(runState == 1 || runState == 2)
			if(upDownState == 0) AMmanager.instance.SoundLoopPlay(3);
		
		if(upDownState == 1) {animation.Play ("sRun");  AMmanager.instance.SoundStop();}
	
		Vector3 position = transform.position;
		position.z = 0;
		transform.position = position;
	}
	
	// A box contact resets jumps but not boxState, so after jumping onto a box no push happens
	// until the next ground landing.
	if(col.gameObject.tag == "box"){
		jumpCount = 0;
		crash = 1;
		if(jumpCount == 0 && jumpState == 2) {animation.Play ("djumpDown");}
		if(jumpCount == 0 && jumpState == 1) {animation.Play ("jumpDown");}
	}
	
	if (col.gameObject.tag == "WarpPoint")
	{
		jumpCount = 0;
		boxState = 0;
		if(jumpCount == 0 && jumpState == 2) {animation.Play ("djumpDown");}
		if(jumpCount == 0 && jumpState == 1) {animation.Play ("jumpDown");}
	}
	
	
	// Touching Ex only restores jumping; no landing animation plays.
	if(col.gameObject.tag == "Ex"){jumpCount = 0;}
}

/// <summary>
/// While running grounded against a box with boxState 0, moves the box along its own up axis at 0.3
/// units per second, positive for left and negative for right; at 60 fps that is 0.005 per frame.
/// </summary>
public void OnCollisionStay(Collision col){
	if(col.gameObject.tag == "box"){
		if(runState == 1)
			if(jumpCount == 0)
				if(boxState == 0)
				{
					col.gameObject.transform.Translate(Vector3.up*Time.deltaTime*0.3f);
					animation.Play ("push");
			}
		if(runState == 2)
			if(jumpCount == 0)
				if(boxState == 0)
				{
					col.gameObject.transform.Translate(Vector3.up*Time.deltaTime*-0.3f);
					animation.Play ("push");
			}
	}

}

/// <summary>
/// Leaving ground sets boxState to 1, which stops pushing until the next landing.
/// </summary>
public void OnCollisionExit(Collision col){
	if(col.gameObject.tag == "box") crash = 0;
	if(col.gameObject.tag == "ground") boxState = 1;
}


public void OnTriggerEnter(Collider col) {
	if (col.gameObject.tag == "Respawn") {jumpCount = 0;}
	if (col.gameObject.tag == "Star") {AMmanager2.instance.SoundPlay(2);}
}

/// <summary>
/// Inside a wall, holding any direction sets Moving false; releasing it (runState 0) sets it back.
/// </summary>
public void OnTriggerStay(Collider col){
	if(col.gameObject.tag == "wall") {
		if(runState == 1 || runState == 2) Moving = false;
		if(runState == 0) Moving = true;
	}
}

public void OnTriggerExit(Collider col) {
	if(col.gameObject.tag == "wall") Moving = true;
}

/// <summary>
/// Enables touch presses and sets gravity to -9 for the first Update.
/// </summary>
public void Start() {
	animation.Stop();
	Moving = true;
	
	hold = true;
	GravitySpeed = -9;
}

public void Update () {
	// Applied each frame, so a change to GravitySpeed takes effect on the next frame.
	Physics.gravity = new Vector3(0, GravitySpeed, 0);
		
	for(int i = 0; i < Input.touchCount; i++){
		Touch touch = Input.GetTouch(i);
		if(touch.phase == TouchPhase.Began)
			if(hold == true)
			{
				// Each press adds a jump and bumps boxState; the first plays sound 0 and jump,
				// later ones sound 1 and djump. Both replace the current velocity through
				// CharacterState.
				if(JumpBtn.HitTest(touch.position))
				{
					JumpBtn.texture = JumpBtn_press;
					
					jumpPress ++;
					
					jumpCount = jumpCount+1;
					
					AMmanager.instance.SoundStop();
					
					boxState = boxState+1;
					
					if(jumpCount == 1){
						jumpState = 1;
						AMmanager.instance.SoundPlay(0);
						currentState = playerState11.JUMP;
						CharacterState(currentState);
						animation.Play ("jump");
					}
					if(jumpCount > 1){
						jumpState = 2;
						AMmanager.instance.SoundPlay(1);
						currentState = playerState11.JUMP;
						CharacterState(currentState);
						animation.Play ("djump");
					}
					if(jumpState > 2) jumpState = 1;
				}
				// Starting a run on the ground starts looped run sound 3.
				if(RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position))
					if(jumpCount == 0) AMmanager.instance.SoundLoopPlay(3);
				
				if(DownBtn.HitTest(touch.position))
				{
					DownBtn.texture = DownBtn_press;
					
					if(jumpCount == 0)
					{
						currentState = playerState11.DOWN;
						CharacterState(currentState);
					}
				}
			}
			
		// A new or moving touch outside all four buttons clears runState, so sliding a finger off
		// the pad stops the run.
		if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
			if(!(LeftBtn.HitTest(touch.position))
			&& !(RightBtn.HitTest(touch.position))
			&& !(JumpBtn.HitTest(touch.position))
			&& !(DownBtn.HitTest(touch.position)))
				runState = 0;
		
		if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
		{
			// CharacterState moves before speed is updated below, so this frame's move uses the
			// speed left from the previous frame.
			if(RightBtn.HitTest(touch.position))
			{
				runState = 2;
				Joy.texture = RightBtn_press;
				
				// Touching a box in the air sends STOP, which moves nothing. Off a box the player
				// moves grounded or airborne, since jumpCount is never negative. On a box the
				// player moves only when grounded.
				if(jumpCount > 0 && crash == 1)
				{
					currentState = playerState11.STOP;
					CharacterState(currentState);
				}
				
				if(jumpCount >= 0 && crash == 0 && Moving == true)
				{
					currentState = playerState11.MOVINGRIGHT;
					CharacterState(currentState);
				}
				if(jumpCount == 0 && crash == 1 && Moving == true)
				{
					currentState = playerState11.MOVINGRIGHT;
					CharacterState(currentState);
				}
									
				// Speed is 1.2 upright and 0.35 crouched, with sRun at half rate. Box contact with
				// boxState 0 overrides it to 0.4.
				if(jumpCount == 0 && upDownState == 0)
				{
					speed = 1.2f;
					if(!animation.IsPlaying("push"))
						animation.Play ("run");
				}
				
				if(jumpCount == 0 && upDownState == 1)
				{
					speed = 0.35f;
					animation.Play ("sRun");animation["sRun"].speed = 0.5f;
				}
				
				if(crash == 1 && boxState == 0) {speed = 0.4f;}
			}
				
			
			// Mirrors the right button with runState 1 and MOVINGLEFT.
			if(LeftBtn.HitTest(touch.position))
			{
				runState = 1;
				Joy.texture = LeftBtn_press;
				
				if(jumpCount > 0 && crash == 1)
				{
					currentState = playerState11.STOP;
					CharacterState(currentState);
				}
				
				if(jumpCount >= 0 && crash == 0 && Moving == true)
				{
					currentState = playerState11.MOVINGLEFT;
					CharacterState(currentState);
				}
				if(jumpCount == 0 && crash == 1 && Moving == true)
				{
					currentState = playerState11.MOVINGLEFT;
					CharacterState(currentState);
				}
									
				if(jumpCount == 0 && upDownState == 0)
				{
					speed = 1.2f;
					if(!animation.IsPlaying("push"))
						animation.Play ("run");
				}
				
				if(jumpCount == 0 && upDownState == 1)
				{
					speed = 0.35f;
					animation.Play ("sRun");animation["sRun"].speed = 0.5f;
				}
				
				if(crash == 1 && boxState == 0) {speed = 0.4f;}
			}
		}

		// Releasing Down stands up if grounded. Releasing a direction restores the pad texture and
		// clears runState.
		if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			if(hold == true)
			{
				if(DownBtn.HitTest(touch.position))
				{
					DownBtn.texture = DownBtn_Ori;
					if(jumpCount == 0)
					{
						currentState = playerState11.UP;
						CharacterState(currentState);
					}
				}
				
				if(JumpBtn.HitTest(touch.position)) JumpBtn.texture = JumpBtn_Ori;
				if(RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position))
				{
					Joy.texture = Joy_Ori;
					runState = 0;
				}
			}
	}
	
	if(Input.GetKeyUp(KeyCode.LeftArrow)
	|| Input.GetKeyUp(KeyCode.RightArrow))
		runState = 0;
	
	// Keyboard jump follows the touch jump rules but plays no sound and changes no texture.
	if (Input.GetButtonDown ("Jump")) {
		jumpCount++;
		boxState = boxState+1;
		if(jumpCount == 1){
			jumpState = 1;
			currentState = playerState11.JUMP;
			CharacterState(currentState);
			animation.Play ("jump");
		}
		if(jumpCount > 1){
			jumpState = 2;
			currentState = playerState11.JUMP;
			CharacterState(currentState);
			animation.Play ("djump");
		}
		if(jumpState > 2) jumpState = 1;
	}
	
	// Arrow keys repeat the touch direction logic without changing button textures.
	if(Input.GetKey(KeyCode.LeftArrow)){
		runState = 1;
		
		if(jumpCount > 0 && crash == 1)
		{
			currentState = playerState11.STOP;
			CharacterState(currentState);
		}
		
		if(jumpCount >= 0 && crash == 0 && Moving == true)
		{
			currentState = playerState11.MOVINGLEFT;
			CharacterState(currentState);
		}
		if(jumpCount == 0 && crash == 1 && Moving == true)
		{
			currentState = playerState11.MOVINGLEFT;
			 CharacterState(currentState);
		}
		
		if(jumpCount == 0 && upDownState == 0)
		{
			speed = 1.2f;
			if(!animation.IsPlaying("push"))
				animation.Play ("run");
		}
		if(jumpCount == 0 && upDownState == 1)
		{
			speed = 0.35f;
			animation.Play ("sRun");animation["sRun"].speed = 0.5f;
			}
		
		if(crash == 1 && boxState == 0) {speed = 0.4f;}
	}
	
	if(Input.GetKey(KeyCode.RightArrow)){
		runState = 2;
		
		if(jumpCount > 0 && crash == 1)
		{
			currentState = playerState11.STOP;
			CharacterState(currentState);
		}
		
		if(jumpCount >= 0 && crash == 0 && Moving == true)
		{
			currentState = playerState11.MOVINGRIGHT;
			CharacterState(currentState);
		}
		if(jumpCount == 0 && crash == 1 && Moving == true)
		{
			currentState = playerState11.MOVINGRIGHT;
			CharacterState(currentState);
		}
		
		if(jumpCount == 0 && upDownState == 0)
		{
			speed = 1.2f;
			if(!animation.IsPlaying("push"))
				animation.Play ("run");
		}
		
		if(jumpCount == 0 && upDownState == 1)
		{
			speed = 0.35f;
			animation.Play ("sRun");animation["sRun"].speed = 0.5f;
			}
		
		if(crash == 1 && boxState == 0) {speed = 0.4f;}
	}
	
	// Q crouches while held and stands on release, only when grounded.
	if (Input.GetKeyUp (KeyCode.Q) && jumpCount == 0) {
		currentState = playerState11.UP;
		CharacterState(currentState);
	}
	if (Input.GetKeyDown (KeyCode.Q) && jumpCount == 0) {
		upDownState = 1;
		currentState = playerState11.DOWN;
		CharacterState(currentState);
	}
	
	// Both move states translate along transform.forward, so this rotation sets the direction. It
	// is applied after movement, so the first frame of a turn moves along the old facing.
	if(runState == 1) transform.rotation = Quaternion.Euler(0,270,0);
	if(runState == 2) transform.rotation = Quaternion.Euler(0,90,0);
	
	// Stops run, sRun and push animations when idle, unless drag is playing.
	if(runState == 0 && animation.IsPlaying("drag") == false)
		if ( animation.IsPlaying("run") || animation.IsPlaying("sRun") || animation.IsPlaying("push"))
			animation.Stop();
		
	// With x unchanged since last frame, grounded and upright, plays rest at 0.3 speed. The check
	// groups as (no run, jumpDown or djumpDown) or jump or djump. If a landing animation is
	// playing, the player cross-fades into rest over 3 seconds.
	if(lastX == transform.position.x && jumpCount == 0 && upDownState == 0){
		if(!animation.IsPlaying("run") && !animation.IsPlaying("jumpDown") && !animation.IsPlaying("djumpDown") || animation.IsPlaying("jump") || animation.IsPlaying("djump")){
			animation.Play ("rest");
			animation["rest"].speed = 0.30f;
		}
		if( animation.IsPlaying("jumpDown") || animation.IsPlaying("djumpDown"))
			animation.CrossFade("rest", 3.0f);
	}
	
	// Stored after the idle check so the next frame compares against this one.
	lastX = transform.position.x;
	lastY = transform.position.y; 
	
	if(Moving == false) {currentState = playerState11.STOP; CharacterState(currentState);}
}

public void CharacterState(playerState11 state)
{
	// JUMP replaces the whole velocity with jumpSpeed along local up, e.g. (0, 2.8, 0) when
	// upright, dropping any horizontal motion. Both move cases shift by forward × deltaTime ×
	// speed, e.g. 1.2 × 0.016 ≈ 0.019 per frame. DOWN and UP set upDownState and play sit or up.
	// STOP does nothing.
	switch(state)
	{
		case playerState11.JUMP:
			transform.rigidbody.velocity = transform.TransformDirection(Vector3.up*jumpSpeed);
			break;
		case playerState11.MOVINGLEFT:
			Vector3 translationLeft = transform.forward*Time.deltaTime*speed;
			transform.Translate(translationLeft, Space.World);
			break;
		case playerState11.MOVINGRIGHT:
			Vector3 translationRight = transform.forward*Time.deltaTime*speed;
			transform.Translate(translationRight, Space.World);
			break;
		case playerState11.DOWN:
			upDownState = 1;
			animation.Play ("sit");
			break;
		case playerState11.UP:
			upDownState = 0;
			animation.Play ("up");
			break;
		case playerState11.STOP:
			break;
		}
	}
}
