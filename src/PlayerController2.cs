/*
 * Moves the player from on-screen GUITexture buttons, hit-tested per touch, and from keys, all
 * inside Update. Input sets integer flags and picks a playerStateR, which CharacterState turns
 * into a jump velocity, a step along transform.forward or a crouch change. Collision callbacks
 * feed back into those flags: landing resets jumpCount, touching a box sets crash and allows
 * pushing it, and wall triggers clear Moving. Facing is applied from runState late in Update,
 * after the frame's movement has been done.
 */
using UnityEngine;

public class PlayerController2 : MonoBehaviour {
	public playerStateR currentState;
	public float speed;
	public float lastY;
	public int pushState;
	public float saveX;
	/// <summary>
	/// Upward speed set on each jump. With the -9 gravity from Start, 2.8 rises for about 2.8/9 ≈
	/// 0.31 s to a height of about 2.8²/18 ≈ 0.44 units.
	/// </summary>
	public float jumpSpeed = 2.8f;
	public float lastX;
	/// <summary>
	/// Counts jumps since the last landing, from 0 to 2. A new jump is taken only while it is below
	/// 2, and ground, MV, box and WarpPoint contacts reset it to 0.
	/// </summary>
	public int jumpCount;
	/// <summary>
	/// Holds 1 after a first jump and 2 after a double jump, and picks jumpDown or djumpDown on
	/// landing. It is never cleared.
	/// </summary>
	public int jumpState;
	/// <summary>
	/// Holds 0 with no run input and 1 or 2 for the two run directions. 1 turns the player to 270
	/// degrees yaw and 2 to 90, and the value also picks which way a touched box is pushed.
	/// </summary>
	public int runState;
	public int jumpPress;
	/// <summary>
	/// Holds 0 standing and 1 crouched. When 1, running uses the 0.35 speed and the sRun animation
	/// instead of run.
	/// </summary>
	public int upDownState;
	/// <summary>
	/// Raised by each jump, set to 1 on leaving ground, and reset to 0 on landing on ground.
	/// Pushing and the 0.4 box speed need it at 0.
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
	/// Written to Physics.gravity every frame, so a runtime change takes effect on the next Update.
	/// </summary>
	public float GravitySpeed;

	public GUITexture Joy;
	public Texture Joy_Ori;
	
	/// <summary>
	/// Static gate for touch presses and releases; Began and Ended touches act only while it is
	/// true.
	/// </summary>
	static public bool hold;

	/// <summary>
	/// False while inside a wall trigger. It blocks the MOVING states and forces STOP each frame.
	/// </summary>
	public bool Moving = true;
	/// <summary>
	/// Set to 1 on touching a box and 0 after leaving it. While it is 1 and the player is in the
	/// air, run input does not move the player.
	/// </summary>
	public int crash;

	void  OnCollisionEnter(Collision col){

		if(col.gameObject.tag == "ground" || col.gameObject.tag == "MV"){
			jumpCount = 0;
			boxState = 0;
			// jumpCount was just set to 0, so only jumpState decides which landing animation
			// plays.
			if(jumpCount==0&&jumpState==2) animation.Play ("djumpDown");
			if(jumpCount==0&&jumpState==1) animation.Play ("jumpDown");
			
			// Loop clip 3 resumes only when landing upright while running. A crouched landing
			// plays sRun and stops sound whatever runState is.
			if(runState==1 || runState==2)
				if(upDownState==0){
				 AMmanager.instance.SoundLoopPlay(3);}
			if(upDownState==1){
				animation.Play ("sRun");
				AMmanager.instance.SoundStop();}
			// Pins z to 0 on each ground or MV landing.
			transform.position = new Vector3(transform.position.x, transform.position.y, 0);

			}
		// A box counts as a landing: jumps reset, and crash marks contact for the movement rules
		// in Update.
		if(col.gameObject.tag == "box"){ jumpCount=0; crash = 1;
			if(jumpCount==0&&jumpState==2) animation.Play ("djumpDown");
			if(jumpCount==0&&jumpState==1) animation.Play ("jumpDown");

			if(runState==1 && jumpCount==0&& boxState==0)
				AMmanager.instance.SoundStop();
			if(runState==2 && jumpCount==0&& boxState==0)
				AMmanager.instance.SoundStop();
		}

		if(col.gameObject.tag == "WarpPoint"){
			jumpCount = 0;
			boxState = 0;
			if(jumpCount==0&&jumpState==2) animation.Play ("djumpDown");
			if(jumpCount==0&&jumpState==1) animation.Play ("jumpDown");
		}

	}
	void OnCollisionStay(Collision col){
		if(col.gameObject.tag == "box"){

			if(runState==1 && jumpCount==0 && boxState==0){
				// Translate without a Space argument uses the box's own axes. The box slides along
				// its local up at 0.3 units per second while runState is 1, and the other way
				// while it is 2.
				col.gameObject.transform.Translate (Vector3.up * Time.deltaTime *0.3f);
				animation.Play ("push");
			}
			
			if(runState==2 && jumpCount==0 && boxState==0){
				col.gameObject.transform.Translate (Vector3.up * Time.deltaTime *-0.3f);
				animation.Play ("push");
			}

		}
	}
	void  OnCollisionExit (Collision col){
		if(col.gameObject.tag == "box") crash = 0;
		// Leaving ground sets boxState to 1, so stepping off an edge also disables pushing until
		// the next ground landing.
		if(col.gameObject.tag == "ground") boxState = 1;
	}
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag == "wall")
		{
			Moving = false;
		}
	}
	void OnTriggerExit(Collider col){
		
		if(col.gameObject.tag == "wall")
		{
			Moving= true;
		}
	}
	void OnTriggerEnter(Collider col){
		// Only plays clip 2 through AMmanager2; the Star itself does the counting.
		if(col.gameObject.tag == "Star")
				AMmanager2.instance.SoundPlay(2);//star

	}
	// Use this for initialization
	void Start () {
		animation.Stop ();
		Moving = true;
		hold = true;
		GravitySpeed = - 9;
	}
	// Update is called once per frame
	void Update () {
		
		Physics.gravity =  new Vector3 (0, GravitySpeed, 0);
		int tCount = Input.touchCount;
		for (int i = 0; i < tCount; i++) {
			Touch touch = Input.GetTouch (i);

			if(touch.phase == TouchPhase.Began && hold) {

				// The first press plays jump and clip 0, and the second plays djump and clip 1.
				// Each press sets the vertical velocity through CharacterState.
				if(JumpBtn.HitTest(touch.position ) ) {
					if (jumpCount < 2){
						jumpCount ++; 
						boxState++;
						JumpBtn.texture = JumpBtn_press;
						AMmanager.instance.SoundStop();
						if (jumpCount == 1){ jumpState = 1;
						                AMmanager.instance.SoundPlay(0);
							currentState = playerStateR.JUMP;
							CharacterState (currentState);
							animation.Play ("jump");
						}
							if(jumpCount == 2){ jumpState = 2;
										AMmanager.instance.SoundPlay(1);
							currentState = playerStateR.JUMP;
							CharacterState (currentState);
							animation.Play ("djump");
						}
						if(jumpCount > 2)
							jumpCount = 2;}}
				// Pressing a run button only starts or stops the loop sound here; the movement
				// happens in the Stationary/Moved block below.
				if(RightBtn.HitTest(touch.position ) || LeftBtn.HitTest(touch.position ) ) {
					
					
					if(jumpCount==0&&  upDownState==0){
							AMmanager.instance.SoundLoopPlay(3); }
					if(jumpCount==0 &&  upDownState==1)
								AMmanager.instance.SoundStop();
							}
				// Crouches via CharacterState, which sets upDownState to 1 and plays sit.
				if(DownBtn.HitTest(touch.position) ) {
					DownBtn.texture = DownBtn_press;
									AMmanager.instance.SoundStop();
					
					currentState = playerStateR.DOWN;
					CharacterState (currentState);
				}
			}
			
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved) {
				if(!LeftBtn.HitTest(touch.position ) && !RightBtn.HitTest(touch.position ) && !JumpBtn.HitTest(touch.position ) && !DownBtn.HitTest(touch.position ) )
					runState = 0;
			}

			// A held direction button moves the player every frame the touch is Moved or
			// Stationary. The last matching speed assignment wins, so pushing a box on the ground
			// uses 0.4 rather than 1.2 or 0.35.
			if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved ) {
				
				if(RightBtn.HitTest(touch.position) ) {			
					runState = 2;
					Joy.texture = RightBtn_press;
					// In the air against a box the state is STOP, so no horizontal step is taken.
					if(jumpCount>0 && crash== 1 ){
						currentState = playerStateR.STOP;
						CharacterState(currentState);										
					}
					if(jumpCount >=0 && crash == 0 && Moving){
						currentState = playerStateR.MOVINGRIGHT;
						CharacterState (currentState);
					}
					if(jumpCount == 0 && crash==1 && Moving){
						currentState = playerStateR.MOVINGRIGHT;
						CharacterState (currentState);
					}
					if(jumpCount==0&&  upDownState==0){
						speed = 1.2f;
						if(!animation.IsPlaying("push")){
						
						animation.Play ("run");}
					}
					if(jumpCount==0 &&  upDownState==1){
					
						speed = 0.35f;
						animation.Play("sRun");
						animation["sRun"].speed = 0.5f;
					}
					if(crash==1&&boxState==0)
						speed = 0.4f;
				}
				
			if(LeftBtn.HitTest(touch.position)){
					runState = 1;
					Joy.texture = LeftBtn_press;
				
					if(jumpCount>0 && crash== 1 ){
						currentState = playerStateR.STOP;
						CharacterState(currentState);										
					}
					if(jumpCount >=0 && crash == 0 && Moving){
						currentState = playerStateR.MOVINGLEFT;
						CharacterState (currentState);
					}
					if(jumpCount == 0 && crash==1 && Moving){
						currentState = playerStateR.MOVINGLEFT;
						CharacterState (currentState);
					}
					
					if(jumpCount==0 &&  upDownState==0){
						
						speed = 1.2f;
						if(!animation.IsPlaying("push")){
						
						animation.Play ("run");}
					}
					if(jumpCount==0 &&  upDownState==1){
						
						speed = 0.35f;
						animation.Play("sRun");
						animation["sRun"].speed = 0.5f;
					}
					if(crash==1 && boxState==0)
						speed = 0.4f;
				}
			}
			
			
			// Releasing Down stands the player up. Releasing a run button resets the pad texture,
			// clears runState and stops the sound.
			if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && hold) {

				if(DownBtn.HitTest(touch.position) ) {
					
					DownBtn.texture = DownBtn_Ori;
					
					currentState = playerStateR.UP;
					CharacterState(currentState);
				}
				if(JumpBtn.HitTest(touch.position) ) {
					JumpBtn.texture = JumpBtn_Ori;
				}
				if(RightBtn.HitTest(touch.position)|| LeftBtn.HitTest(touch.position)) {
					Joy.texture = Joy_Ori;
					runState = 0;
					AMmanager.instance.SoundStop();
				}
			}
			}
		if(Input.GetKeyUp(KeyCode.RightArrow)||Input.GetKeyUp(KeyCode.LeftArrow)){
			runState = 0;}

		//Key
			if(Input.GetButtonDown("Jump") && jumpCount < 2){
			// Keyboard jumps follow the same counting as the touch button but play no sound.
			jumpCount ++; 			
				boxState++;
			if (jumpCount == 1){ jumpState = 1;
							
						currentState = playerStateR.JUMP;
						CharacterState (currentState);
						animation.Play ("jump");
					}
					if(jumpCount == 2){ jumpState = 2;
						
						currentState = playerStateR.JUMP;
						CharacterState (currentState);
						animation.Play ("djump");
					}
					if(jumpCount > 2)
					jumpCount = 2;
			
		}

		if(Input.GetKey(KeyCode.LeftArrow)){
			runState = 1;

			if(jumpCount>0 && crash== 1 ){
				currentState = playerStateR.STOP;
				CharacterState(currentState);										
			}
			if(jumpCount >= 0 && crash==0 && Moving){
				currentState = playerStateR.MOVINGLEFT;
				CharacterState (currentState);}
			if(jumpCount == 0 && crash==1 && Moving ) {
				currentState = playerStateR.MOVINGLEFT;
				CharacterState (currentState);
			}
			if(jumpCount==0&&  upDownState==0){
				speed = 1.2f;
				if(!animation.IsPlaying("push")){
					animation.Play ("run");}
			}
			
			if(jumpCount==0 &&  upDownState==1){
				speed = 0.35f;
				animation.Play("sRun");
				animation["sRun"].speed = 0.5f;
			}
			if(crash==1&&boxState==0)
				speed = 0.4f;
			}
			
		if(Input.GetKey(KeyCode.RightArrow)){
			runState = 2;
			if(jumpCount>0 && crash== 1 ){
				currentState = playerStateR.STOP;
				CharacterState(currentState);										
			}
			if(jumpCount >=0 && crash == 0 && Moving){
				currentState = playerStateR.MOVINGRIGHT;
				CharacterState (currentState);
			}
			if(jumpCount == 0 && crash==1 && Moving){
				currentState = playerStateR.MOVINGRIGHT;
				CharacterState (currentState);
			}
			
			if(jumpCount==0&&  upDownState==0){
				
				speed = 1.2f;
				if(!animation.IsPlaying("push")){
					animation.Play ("run");}
			}
			
			if(jumpCount==0&&  upDownState==1){
				
				speed= 0.35f;
				animation.Play("sRun");
				animation["sRun"].speed = 0.5f;
			}
			if(crash==1 && boxState==0)
				speed = 0.4f;
		} 
		
		// Q release stands up and Q press crouches, both only on the ground (jumpCount 0).
		if(Input.GetKeyUp(KeyCode.Q)&& jumpCount == 0  ){
			currentState = playerStateR.UP;
			CharacterState(currentState);		
		}
		if(Input.GetKeyDown(KeyCode.Q)&& jumpCount == 0  ){
			// CharacterState(DOWN) overwrites this increment with 1 right after.
			upDownState++;
			currentState = playerStateR.DOWN;
			CharacterState(currentState);
		}
		
		// Facing is set after this frame's movement, so the first frame after a direction change
		// still steps along the old facing.
		if(runState  == 1){
			transform.rotation = Quaternion.Euler(0, 270, 0);
		} else if(runState  == 2){
			transform.rotation = Quaternion.Euler(0, 90, 0);
		} if(runState==0){
		
			// With no run input, run or push switches to rest and sRun is stopped.
			if(animation.IsPlaying("run")||animation.IsPlaying("push"))
				animation.Play("rest");
			else if(animation.IsPlaying("sRun"))
				animation.Stop("sRun");
		}
		
		// 멈췄을 때 rest 재생.
		if(lastX == transform.position.x && jumpCount == 0 && upDownState == 0 && runState==0) {
			// lastX still holds the previous frame's x. So this runs when x did not change since
			// last frame and the player is on the ground, standing and without run input; rest
			// then plays at 0.3 speed.
			if(!animation.IsPlaying("run") && !animation.IsPlaying("jumpDown") && !animation.IsPlaying("djumpDown") || animation.IsPlaying("jump") || animation.IsPlaying("djump")){
				animation.Play ("rest");
				animation["rest"].speed = 0.3f;
			}
			if(animation.IsPlaying("jumpDown") || animation.IsPlaying("djumpDown")){
				// After a landing animation, rest blends in over 3 seconds.
				animation.CrossFade("rest", 3);
			}
		}
		lastX = transform.position.x;
		lastY = transform.position.y;

		// Inside a wall trigger the state is forced to STOP, which CharacterState ignores.
		if(!Moving){
			currentState = playerStateR.STOP;
			CharacterState(currentState);
		}
		
	}
	
	/// <summary>
	/// May run several times in one frame when touches and keys act together, and each MOVING call
	/// steps again.
	/// </summary>
	public virtual void CharacterState (playerStateR state) {
		switch(state) {
			case playerStateR.JUMP:
				// Replaces the whole rigidbody velocity with jumpSpeed along the player's local
				// up.
				rigidbody.velocity = transform.TransformDirection (Vector3.up * jumpSpeed);
				break;
			case playerStateR.MOVINGLEFT:
				// Each call steps speed per second along the facing; at speed 1.2 and a 0.02 s
				// frame that is 0.024 units.
				Vector3 heading = transform.forward * Time.deltaTime * speed;
				transform.Translate (heading, Space.World);
				break;
			case playerStateR.MOVINGRIGHT:
				Vector3 heading2 = transform.forward * Time.deltaTime * speed;
				transform.Translate (heading2, Space.World);
				break;
			case playerStateR.DOWN:
				upDownState = 1;
					animation.Play("sit");
				break;
		case playerStateR.UP:
			upDownState = 0;
			animation.Play ("up");
			break;
			case playerStateR.STOP:
				break;
				
		}
	}
}
