/*
 * Controls the player in levels where gravity can turn. Touch buttons and keys drive jumping,
 * double jumping, crouching and running, and each frame ends by writing the static GravitySpeedX
 * and GravitySpeedY into Physics.gravity. The gravity point classes change those statics and the
 * Rotation angles that set the facing for each run direction, so running and jumping follow the
 * new floor. Landing on ground, MV or WarpPoint ends a jump, and wall triggers toggle Moving.
 * CharacterState applies each chosen state as a velocity, a step or a clip.
 */
using System;
using UnityEngine;

[Serializable]
public class ReverseGravity : MonoBehaviour
{
	public void OnCollisionEnter(Collision col)
	{
		// jumpCount is zeroed first, so the landing clip depends only on jumpState. z is snapped
		// to 0 to stay on the play plane.
		if(col.gameObject.tag == "ground" || col.gameObject.tag == "MV")
		{
			jumpCount = 0;
			boxState = 0;
			
			if(jumpCount==0 && jumpState==2) animation.Play("djumpDown");
			
			if(jumpCount==0 && jumpState==1) animation.Play("jumpDown");

			UnityEngine.Vector3 position = transform.position;
			position.z = 0;
			transform.position = position;
		}

		// A WarpPoint ends the jump the same way but leaves z unchanged.
		if(col.gameObject.tag == "WarpPoint")
		{
			jumpCount = 0;
			boxState = 0;
			
			if(jumpCount==0 && jumpState==2) animation.Play("djumpDown");
			
			if(jumpCount==0 && jumpState==1) animation.Play("jumpDown");
		}
	}

	
	public void  OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Star")
			AMmanager2.instance.SoundPlay(2);
	}
	
	/// <summary>
	/// While the body is inside a wall trigger, Moving stays false. That blocks every move branch
	/// and forces STOP at the end of Update; leaving the trigger restores it.
	/// </summary>
	public void  OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "wall") Moving = false;
	}
	
	public void  OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "wall") Moving = true;
	}
	
	/// <summary>
	/// The defaults are gravity 9 straight down and facing y 270 for left and y 90 for right.
	/// Because these are statics, restarting undoes any turn made by the gravity points.
	/// </summary>
	public void  Start()
	{
		animation.Stop();
		Moving = true;
		hold = true;
		GravitySpeedY = -9;
		GravitySpeedX = 0;
		RotationX1 = 0;
		RotationY1 = 270;
		RotationZ1 = 0;
		RotationX2 = 0;
		RotationY2 = 90;
		RotationZ2 = 0;
	}

	public float jumpSpeed = 2.8f;

	public float lastX;
	
	public float lastY;
	
	public int jumpCount;
	
	public int jumpState;

	[System.NonSerialized]
	public static int runState;

	public int jumpPress;

	public int upDownState;

	
	public UnityEngine.GUITexture JumpBtn;
	
	public UnityEngine.Texture JumpBtn_press;
	
	public UnityEngine.Texture JumpBtn_Ori;
	
	public UnityEngine.GUITexture DownBtn;
	
	public UnityEngine.Texture DownBtn_press;
	
	public UnityEngine.Texture DownBtn_Ori;
	
	public UnityEngine.GUITexture RightBtn;
	
	public UnityEngine.GUITexture LeftBtn;

	public UnityEngine.GUITexture Joy;
	
	public UnityEngine.Texture Joy_Ori;

	public UnityEngine.Texture RightBtn_press;
	
	public UnityEngine.Texture LeftBtn_press;

	[System.NonSerialized]
	public static bool hold;
	
	/// <summary>
	/// This is static so the gravity point classes can set it; Update copies both values into
	/// Physics.gravity at the end of every frame.
	/// </summary>
	[System.NonSerialized]
	public static float GravitySpeedY;

	[System.NonSerialized]
	public static float GravitySpeedX;

	/// <summary>
	/// The X1, Y1 and Z1 angles give the facing for runState 1, and X2, Y2 and Z2 give it for
	/// runState 2.
	/// </summary>
	[System.NonSerialized]
	public static float RotationX1;
	
	[System.NonSerialized]
	public static float RotationX2;
	
	[System.NonSerialized]
	public static float RotationY1;
	
	[System.NonSerialized]
	public static float RotationY2;
	
	[System.NonSerialized]
	public static float RotationZ1;
	
	[System.NonSerialized]
	public static float RotationZ2;

	public int crash;


	public bool Moving = true;

	public float boxState;

	public playerState44 currentState;
	
	public float speed;

	public void Update()
	{
		int touchCount = UnityEngine.Input.touchCount;
		for(int i = 0; i < touchCount; i++)
		{
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
			// A jump needs hold and a jumpCount under 2, which allows at most a double jump. The
			// first press takes jumpCount from 0 to 1, calls SoundPlay(0) and plays jump. The
			// second takes it to 2, calls SoundPlay(1) and plays djump. Further presses wait for a
			// landing to reset the count.
			if(touch.phase==TouchPhase.Began && hold)
			{
				if(JumpBtn.HitTest(touch.position) && jumpCount < 2)
				{
					jumpCount += 1;
					boxState += 1;	
					// SoundStop runs before the jump sound, which ends the loop started when a run
					// button is touched on the ground.
					AMmanager.instance.SoundStop();
					
					JumpBtn.texture = JumpBtn_press;
					
					if(jumpCount == 1)
					{
						jumpState = 1;
						AMmanager.instance.SoundPlay(0);
						
						currentState = playerState44.JUMP;
						CharacterState(currentState);
						animation.Play("jump");
					}
					
					if(jumpCount == 2)
					{
						jumpState = 2;
						AMmanager.instance.SoundPlay(1);
						
						currentState = playerState44.JUMP;
						CharacterState(currentState);
						animation.Play("djump");
					}
					
					if(jumpCount>2) jumpCount = 2;
				}
				if(RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position))
					if(jumpCount == 0)
						AMmanager.instance.SoundLoopPlay(3);
				
				if(DownBtn.HitTest(touch.position))
				{
					DownBtn.texture = DownBtn_press;
					
					currentState = playerState44.DOWN;
					CharacterState(currentState);
				}
			}
			
			if(touch.phase==TouchPhase.Began || touch.phase==TouchPhase.Moved)
				if(!LeftBtn.HitTest(touch.position) && !RightBtn.HitTest(touch.position) && !JumpBtn.HitTest(touch.position) && !DownBtn.HitTest(touch.position))
				{
					// A touch outside all four buttons clears runState and upDownState and
					// restores every button texture. upDownState is cleared without playing the up
					// clip.
					runState = 0;
					upDownState = 0;
					JumpBtn.texture = JumpBtn_Ori;
					DownBtn.texture = DownBtn_Ori;
					Joy.texture = Joy_Ori;
				}
			
			if(touch.phase==TouchPhase.Stationary || touch.phase==TouchPhase.Moved)
			{
				if(RightBtn.HitTest(touch.position))
				{
					runState = 2;
					Joy.texture = RightBtn_press;
					// An airborne body with crash 1 stops, crash 0 moves when Moving is set, and
					// crash 1 moves only on the ground. For example, jumpCount 1 with crash 1
					// gives STOP and no step.
					if(jumpCount > 0 && crash == 1)
					{
						currentState = playerState44.STOP;
						CharacterState(currentState);
					}
					
					if(jumpCount >= 0 && crash == 0 && Moving)
					{
						currentState = playerState44.MOVINGRIGHT;
						CharacterState(currentState);
					}
					
					if(jumpCount == 0 && crash == 1 && Moving)
					{
						currentState = playerState44.MOVINGRIGHT;
						CharacterState(currentState);
					}
					
					if(jumpCount==0 && upDownState==0)
					{
						// speed changes after the step above, so the new value applies from the
						// next frame.
						speed = 1.2f;
						if(!animation.IsPlaying("push")) animation.Play("run");
					}
					
					if(jumpCount==0 && upDownState==1)
					{
						speed = 0.35f;
						animation.Play("sRun");
						animation["sRun"].speed = 0.5f;
					}
					
					//박스 PUSH!!
					if(crash==1 && boxState==0)
					{
						// The last assignment wins, so the push speed of 0.4 overrides the run
						// speed while crash is 1 and boxState is 0.
						speed = 0.4f;
					}
				}
				
				if(LeftBtn.HitTest(touch.position))
				{
					runState = 1;
					Joy.texture = LeftBtn_press;
					if(jumpCount > 0 && crash == 1)
					{
						currentState = playerState44.STOP;
						CharacterState(currentState);
					}
					
					if(jumpCount >= 0 && crash == 0 && Moving)
					{
						currentState = playerState44.MOVINGLEFT;
						CharacterState(currentState);
					}
					
					if(jumpCount == 0 && crash == 1 && Moving)
					{
						currentState = playerState44.MOVINGLEFT;
						CharacterState(currentState);
					}
					
					if(jumpCount==0 && upDownState==0)
					{
						speed = 1.2f;
						if(!animation.IsPlaying("push")) animation.Play("run");
					}
					
					if(jumpCount==0 && upDownState==1)
					{
						speed = 0.35f;
						animation.Play("sRun");
						animation["sRun"].speed = 0.5f;
					}
					
					//박스푸쉬!
					if(crash==1 && boxState==0)
					{
						speed = 0.4f;
					}
				}
			}
			
			if((touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled) && hold)
			{
				// Releasing the down button stands the body up only when jumpCount is 0. Releasing
				// a run button stops the loop sound and clears runState.
				if(DownBtn.HitTest(touch.position))
				{
					DownBtn.texture = DownBtn_Ori;
					
					if(jumpCount==0)
					{
						currentState = playerState44.UP;
						CharacterState(currentState);
					}
				}
				
				if(JumpBtn.HitTest(touch.position)) JumpBtn.texture = JumpBtn_Ori;
				
				if(RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position))
				{
					Joy.texture = Joy_Ori;
					runState = 0;
					AMmanager.instance.SoundStop();
				}
			}
		}
		
		if(UnityEngine.Input.GetKeyUp(KeyCode.LeftArrow) || UnityEngine.Input.GetKeyUp(KeyCode.RightArrow)) runState = 0;
		
		// The keyboard jump counts jumps like the touch jump, but it plays no sound, changes no
		// texture and does not check hold.
		if(UnityEngine.Input.GetButtonDown("Jump") && jumpCount < 2)
		{
			jumpCount += 1;
			boxState += 1;

			if(jumpCount == 1)
			{
				jumpState = 1;
				
				currentState = playerState44.JUMP;
				CharacterState(currentState);
				animation.Play("jump");
			}
			
			if(jumpCount == 2)
			{
				jumpState = 2;
				
				currentState = playerState44.JUMP;
				CharacterState(currentState);
				animation.Play("djump");
			}
			
			if(jumpCount>2) jumpCount = 2;
		}
		
		if(UnityEngine.Input.GetKey(KeyCode.LeftArrow))
		{
			runState = 1;
			
			
			if(jumpCount > 0 && crash == 1)
			{
				currentState = playerState44.STOP;
				CharacterState(currentState);
			}
			
			if(jumpCount >= 0 && crash == 0 && Moving)
			{
				currentState = playerState44.MOVINGLEFT;
				CharacterState(currentState);
			}
			
			if(jumpCount == 0 && crash == 1 && Moving)
			{
				currentState = playerState44.MOVINGLEFT;
				CharacterState(currentState);
			}
			
			if(jumpCount==0 && upDownState==0)
			{
				speed = 1.2f;
				if(!animation.IsPlaying("push")) animation.Play("run");
			}
			
			if(jumpCount==0 && upDownState==1 && boxState==0)
			{
				speed = 0.35f;
				animation.Play("sRun");
				animation["sRun"].speed = 0.5f;
			}
			
			if(crash==1 && boxState==0)
			{
				speed = 0.4f;
			}
		}
		
		if(UnityEngine.Input.GetKey(KeyCode.RightArrow))
		{
			runState = 2;
			
			if(jumpCount > 0 && crash == 1)
			{
				currentState = playerState44.STOP;
				CharacterState(currentState);
			}
			
			if(jumpCount >= 0 && crash == 0 && Moving)
			{
				currentState = playerState44.MOVINGRIGHT;
				CharacterState(currentState);
			}
			
			if(jumpCount == 0 && crash == 1 && Moving)
			{
				currentState = playerState44.MOVINGRIGHT;
				CharacterState(currentState);
			}
			
			if(jumpCount==0 && upDownState==0)
			{
				speed = 1.2f;
				if(!animation.IsPlaying("push")) animation.Play("run");
			}
			
			if(jumpCount==0 && upDownState==1)
			{
				speed = 0.35f;
				animation.Play("sRun");
				animation["sRun"].speed = 0.5f;
			}
			
			if(crash==1 && boxState==0)
			{
				speed = 0.4f;
			}
		}
		
		if(UnityEngine.Input.GetKeyUp("q") && jumpCount == 0)
		{
			currentState = playerState44.UP;
			CharacterState(currentState);
		}
		
		if(UnityEngine.Input.GetKeyDown("q") && jumpCount == 0)
		{
			// KeyUp is checked before KeyDown, and DOWN sets upDownState to 1 after this
			// increment. A press from 0 or 1 therefore always ends at 1.
			upDownState += 1;
			
			currentState = playerState44.DOWN;
			CharacterState(currentState);
		}
		
		// Facing comes from the Rotation statics, so after a gravity point fires, the same key
		// turns the body to match the new floor.
		if(runState == 1) transform.rotation = UnityEngine.Quaternion.Euler(RotationX1,RotationY1,RotationZ1);
		if(runState == 2) transform.rotation = UnityEngine.Quaternion.Euler(RotationX2,RotationY2,RotationZ2);
		
		if(runState == 0)
		{
			if(animation.IsPlaying("run") || animation.IsPlaying("push")) animation.Play("rest");
			else if(animation.IsPlaying("sRun")) animation.Stop("sRun");
		}
		
		if(lastX == transform.position.x && jumpCount == 0 && upDownState==0)
		{
			// && binds tighter than ||, so rest starts when neither run nor a landing clip is
			// playing, or while jump or djump is playing and the body is grounded and still.
			if(!animation.IsPlaying("run") && !animation.IsPlaying("jumpDown") && !animation.IsPlaying("djumpDown") || animation.IsPlaying("jump") || animation.IsPlaying("djump"))
			{
				animation.Play("rest");
				animation["rest"].speed = 0.3f;
			}
			
			if(animation.IsPlaying("jumpDown") || animation.IsPlaying("djumpDown")) animation.CrossFade("rest",3);
		}
		lastX = transform.position.x;
		lastY = transform.position.y;
		
		if(!Moving)
		{
			currentState = playerState44.STOP;
			CharacterState(currentState);
		}

		// Physics.gravity is global. With Start's values it is (0, -9, 0), and while the
		// right-turn point is On it becomes (2, 0, 0).
		UnityEngine.Physics.gravity = new UnityEngine.Vector3(GravitySpeedX,GravitySpeedY,0);
	}
	
	public void  CharacterState(playerState44 state)
	{
		// JUMP replaces the velocity with local up times jumpSpeed, so jumps follow the facing.
		// With a facing of Euler(0, 270, -180), local up is world down, and jumpSpeed 2.8 gives
		// (0, -2.8, 0). Because the velocity is replaced rather than added to, a double jump also
		// cancels any fall speed.
		if(state==playerState44.JUMP) transform.rigidbody.velocity = transform.TransformDirection(UnityEngine.Vector3.up*jumpSpeed);
		
		else if(state==playerState44.MOVINGLEFT)
		{
			// Both directions step along forward by speed times deltaTime, and the facing picks
			// the side. DOWN and UP set upDownState and play sit or up, and STOP does nothing.
			UnityEngine.Vector3 direction = transform.forward*UnityEngine.Time.deltaTime*speed;
			transform.Translate(direction,Space.World);
		}
		else if(state==playerState44.MOVINGRIGHT)
		{
			UnityEngine.Vector3 direction = transform.forward*UnityEngine.Time.deltaTime*speed;
			transform.Translate(direction,Space.World);
		}
		else if(state==playerState44.DOWN)
		{
			upDownState = 1;
			animation.Play("sit");
		}
		else if(state==playerState44.UP)
		{
			upDownState = 0;
			animation.Play("up");
		}
		else if(state==playerState44.STOP)
		{
			
		}
	}
}
