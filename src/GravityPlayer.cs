/*
 * Drives the player's left and right run from touch buttons and the arrow keys, picking speed and
 * animation clips from jumpCount, crash, upDownState and boxState. Update reads input and calls
 * CharacterState to step along transform.forward. It then turns the body toward the run direction
 * and falls back to the rest clip when x has not changed. Landing on ground or MV objects clears
 * jumpCount and boxState, and leaving a wall trigger restores Moving. runState and hold are
 * static, so all instances share them.
 */
using System;
using UnityEngine;

[Serializable]
public class GravityPlayer : MonoBehaviour
{
	public void OnCollisionEnter(Collision col)
	{
		// jumpCount is zeroed first, so the two checks below choose the landing clip from
		// jumpState alone: 2 plays djumpDown and 1 plays jumpDown. z is forced to 0 to keep the
		// body on the play plane.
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
	}
	
	public void  OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "wall") Moving = true;
	}
	
	public void  Start()
	{
		animation.Stop();
		Moving = true;
		hold = true;
	}
	
	public void  OnGUI()
	{
	}

	public float jumpSpeed = 2.8f;

	public float lastX;
	
	public float lastY;
	
	public int jumpCount;
	
	public int jumpState;

	/// <summary>
	/// 0 is idle, 1 is running left and 2 is running right; this value decides the facing set near
	/// the end of Update.
	/// </summary>
	[System.NonSerialized]
	public static int runState;

	public int jumpPress;

	public int pushState;
	
	public int upDownState;
	
	public int boxState;

	public UnityEngine.GUITexture RightBtn;
	
	public UnityEngine.GUITexture LeftBtn;
	
	public UnityEngine.Texture RightBtn_press;
	
	public UnityEngine.Texture LeftBtn_press;
	
	[System.NonSerialized]
	public static bool hold;

	public bool Moving = true;

	public int crash;
	
	public playerState43 currentState;

	public int Direction;
	
	public float speed;
	
	public float halfScreenW = UnityEngine.Screen.width / 2;

	public void Update()
	{
		// Physics.gravity is global, so every frame this sets gravity to 5 downward for every
		// rigidbody in the scene.
		UnityEngine.Physics.gravity = new UnityEngine.Vector3(0, -5f, 0);
		int touchCount = UnityEngine.Input.touchCount;
		
		for(int index = 0; index < touchCount; index++)
		{
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(index);
			if(touch.phase==TouchPhase.Began || touch.phase==TouchPhase.Moved)
				if(!LeftBtn.HitTest(touch.position) && !RightBtn.HitTest(touch.position)) runState = 0;
			
			if(touch.phase==TouchPhase.Stationary || touch.phase==TouchPhase.Moved)
			{
				if(RightBtn.HitTest(touch.position))
				{
					runState = 2;

					// In these three checks, an airborne body with crash 1 stops, crash 0 moves
					// whenever Moving is set for any non-negative jumpCount, and crash 1 moves
					// only on the ground. For example, jumpCount 1 with crash 1 gives STOP and no
					// step.
					if(jumpCount > 0 && crash == 1)
					{
						currentState = playerState43.STOP;
						CharacterState(currentState);
					}

					if(jumpCount >= 0 && crash == 0 && Moving)
					{
						currentState = playerState43.MOVINGRIGHT;
						CharacterState(currentState);
					}

					if(jumpCount == 0 && crash == 1 && Moving)
					{
						currentState = playerState43.MOVINGRIGHT;
						CharacterState(currentState);
					}

					// speed is set after CharacterState has already stepped with the old value, so
					// a change shows up in the next frame's step.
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
					
					//박스 PUSH!!
					if(crash==1 && boxState==0)
					{
						// This check comes last, so the push speed of 0.4 overrides the run speed
						// whenever crash is 1 and boxState is 0.
						speed = 0.4f;
					}
				}

				if(LeftBtn.HitTest(touch.position))
				{
					runState = 1;

					if(jumpCount > 0 && crash == 1)
					{
						currentState = playerState43.STOP;
						CharacterState(currentState);
					}

					if(jumpCount >= 0 && crash == 0 && Moving)
					{
						currentState = playerState43.MOVINGLEFT;
						CharacterState(currentState);
					}

					if(jumpCount == 0 && crash == 1 && Moving)
					{
						currentState = playerState43.MOVINGLEFT;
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
				if(RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position)) runState = 0;
		}

		if(UnityEngine.Input.GetKeyUp(KeyCode.LeftArrow) || UnityEngine.Input.GetKeyUp(KeyCode.RightArrow)) runState = 0;
		
		if(UnityEngine.Input.GetKey(KeyCode.LeftArrow))
		{
			runState = 1;


			if(jumpCount > 0 && crash == 1)
			{
				currentState = playerState43.STOP;
				CharacterState(currentState);
			}
			
			if(jumpCount >= 0 && crash == 0 && Moving)
			{
				currentState = playerState43.MOVINGLEFT;
				CharacterState(currentState);
			}

			if(jumpCount == 0 && crash == 1 && Moving)
			{
				currentState = playerState43.MOVINGLEFT;
				CharacterState(currentState);
			}

			if(jumpCount==0 && upDownState==0)
			{
				speed = 1.2f;
				if(!animation.IsPlaying("push")) animation.Play("run");
			}

			// Unlike the right arrow and the touch buttons, the left arrow also needs boxState 0
			// for the crouched run.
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
				currentState = playerState43.STOP;
				CharacterState(currentState);
			}
			
			if(jumpCount >= 0 && crash == 0 && Moving)
			{
				currentState = playerState43.MOVINGRIGHT;
				CharacterState(currentState);
			}

			if(jumpCount == 0 && crash == 1 && Moving)
			{
				currentState = playerState43.MOVINGRIGHT;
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

		// The body turns after the step, so on the first frame after a direction change it still
		// moves along the old facing. From then on, y 270 points forward to world left and y 90
		// points forward to world right.
		if(runState == 1) transform.rotation = UnityEngine.Quaternion.Euler(0,270,0);
		if(runState == 2) transform.rotation = UnityEngine.Quaternion.Euler(0,90,0);
		
		if(runState == 0)
		{
			// Only the run, crouched run and push clips stop, so jump and landing clips keep
			// playing when input ends.
			if(animation.IsPlaying("run") || animation.IsPlaying("sRun") || animation.IsPlaying("push"))
				animation.Stop();
		}

		if(lastX == transform.position.x && jumpCount == 0 && upDownState==0)
		{
			// && binds tighter than ||, so rest starts when neither run nor a landing clip is
			// playing, or when jump or djump is still playing while the body is grounded and
			// still.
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
			currentState = playerState43.STOP;
			CharacterState(currentState);
		}
	}

	public void  CharacterState(playerState43 state)
	{
		if(state==playerState43.MOVINGLEFT)
		{
			// Both directions use the same step because the facing, not a sign, sets the
			// direction. At speed 1.2 and 60 frames per second the body moves about 0.02 units
			// along forward each frame. STOP does nothing.
			UnityEngine.Vector3 direction = transform.forward * UnityEngine.Time.deltaTime * speed;
			transform.Translate(direction,Space.World);
		}
		else if(state==playerState43.MOVINGRIGHT)
		{
			UnityEngine.Vector3 direction = transform.forward * UnityEngine.Time.deltaTime * speed;
			transform.Translate(direction,Space.World);
		}
		else if(state==playerState43.STOP)
		{
			
		}
	}
}
