/*
 * Moves a side-on player character from on-screen GUITexture buttons and keyboard keys. Each
 * frame, Update reads every touch and key, sets runState, jumpCount and upDownState, and passes a
 * playerState to CharacterState, which translates along the facing direction, sets jump velocity
 * or plays the sit and stand animations. Collision and trigger callbacks zero jumpCount on landing
 * and track box contact (crash, boxState) and walls (wall, Moving), which gate the movement
 * branches. The static hold gates touch input, and GravitySpeed is pushed into Physics.gravity
 * every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class touchPlayer : MonoBehaviour
{
	public playerState currentState;
	/// <summary>
	/// Translation speed in units per second: 1.2 or 1.8 depending on cnt, 0.35 when crouched, and
	/// 0.4 against a box.
	/// </summary>
	public float speed;
	public float lastY;
	public int pushState;
	/// <summary>
	/// Upward velocity given by a jump; the constructor sets it to 2.8.
	/// </summary>
	public float jumpSpeed;
	public float lastX;
	/// <summary>
	/// 0 on the ground, 1 after a jump, 2 after a double jump; a new jump needs it to be below 2.
	/// </summary>
	public int jumpCount;
	/// <summary>
	/// The kind of the last jump (1 or 2), which picks the landing animation; landing does not
	/// reset it.
	/// </summary>
	public int jumpState;
	/// <summary>
	/// 0 means no direction, 1 left and 2 right; it also sets the facing rotation.
	/// </summary>
	public int runState;
	public int jumpPress;
	public int upDownState;
	/// <summary>
	/// Raised by each jump, reset to 0 on landing on a ground-like tag, and set to 1 on leaving
	/// ground; box pushing and the 0.4 box speed both need it to be 0.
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
	public GUITexture Joy;
	public Texture Joy_Ori;
	public Texture RightBtn_press;
	public Texture LeftBtn_press;
	[NonSerialized]
	public static float GravitySpeed;
	[NonSerialized]
	public static bool hold;
	/// <summary>
	/// False while a wall blocks the held direction.
	/// </summary>
	public bool Moving;
	/// <summary>
	/// The runState recorded on touching a wall; the value 3 matches no direction.
	/// </summary>
	public int wall;
	public int crash;
	/// <summary>
	/// Selects run speed: 0 gives 1.2, 1 gives 1.8, and any other value keeps the last speed.
	/// </summary>
	public int cnt;
	public AudioClip[] WDsound;
	public touchPlayer()
	{
		this.jumpSpeed = 2.8f;
		this.Moving = true;
	}
	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "ground" || col.gameObject.tag == "MV" || col.gameObject.tag == "MV2")
		{
			this.jumpCount = 0;
			this.boxState = 0;
			// jumpCount was just zeroed, so only jumpState decides; because jumpState keeps its
			// value, later ground contacts replay the last jump's landing animation.
			if (this.jumpCount == 0 && this.jumpState == 2)
			{
				this.animation.Play("djumpDown");
			}
			if (this.jumpCount == 0 && this.jumpState == 1)
			{
				this.animation.Play("jumpDown");
			}
			// Resumes footstep loop clip 3 if a direction is still held while standing.
			if (this.runState == 1 || this.runState == 2)
			{
				if (this.upDownState == 0)
				{
					AMmanager.instance.SoundLoopPlay(3);
				}
			}
			// Landing while crouched switches to crouch-run and silences the loop.
			if (this.upDownState == 1)
			{
				this.animation.Play("sRun");
				AMmanager.instance.SoundStop();
			}
			// Zeroes z to keep the character on the z = 0 plane.
			Vector3 position = this.transform.position;
			position.z = 0;
			this.transform.position = position;
		}
		// Landing on a box sets crash but leaves boxState as the jump raised it, so pushing stays
		// off until the next ground landing.
		if (col.gameObject.tag == "box")
		{
			this.jumpCount = 0;
			this.crash = 1;
			if (this.jumpCount == 0 && this.jumpState == 2)
			{
				this.animation.Play("djumpDown");
			}
			if (this.jumpCount == 0 && this.jumpState == 1)
			{
				this.animation.Play("jumpDown");
			}
			// Walking into a box on the ground stops the footstep loop.
			if (this.runState == 1 && this.jumpCount == 0 && this.boxState == 0)
			{
				AMmanager.instance.SoundStop();
			}
			if (this.runState == 2 && this.jumpCount == 0 && this.boxState == 0)
			{
				AMmanager.instance.SoundStop();
			}
		}
		if (col.gameObject.tag == "WarpPoint")
		{
			this.jumpCount = 0;
			this.boxState = 0;
			if (this.jumpCount == 0 && this.jumpState == 2)
			{
				this.animation.Play("djumpDown");
			}
			if (this.jumpCount == 0 && this.jumpState == 1)
			{
				this.animation.Play("jumpDown");
			}
		}
		if (col.gameObject.tag == "Ex")
		{
			this.jumpCount = 0;
		}
		if (col.gameObject.tag == "wall")
		{
			// Records the held direction; because wall now equals runState, the test below is
			// always true and Moving becomes false.
			this.wall = this.runState;
			if (this.wall == this.runState)
			{
				this.Moving = false;
			}
			else
			{
				this.Moving = true;
			}
		}
	}
	public virtual void OnCollisionStay(Collision col)
	{
		if (col.gameObject.tag == "box")
		{
			// Pushes the box along its own local up axis at 0.3 units per second, positive when
			// moving left and negative when moving right, only when grounded with boxState at 0.
			if (this.runState == 1 && this.jumpCount == 0 && this.boxState == 0)
			{
				col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * 0.3f);
				this.animation.Play("push");
			}
			if (this.runState == 2 && this.jumpCount == 0 && this.boxState == 0)
			{
				col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * -0.3f);
				this.animation.Play("push");
			}
		}
		if (col.gameObject.tag == "wall")
		{
			// Stays blocked while facing the recorded wall; for example, with wall at 2 from
			// running right, holding left makes runState 1 and re-enables Moving.
			if (this.wall == this.runState)
			{
				this.Moving = false;
			}
			else
			{
				this.Moving = true;
			}
		}
	}
	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag == "box")
		{
			this.crash = 0;
		}
		// Leaving the ground sets boxState to 1, which disables pushing until the next ground
		// landing.
		if (col.gameObject.tag == "ground")
		{
			this.boxState = 1;
		}
		if (col.gameObject.tag == "wall")
		{
			// 3 equals no runState, so the wall check no longer blocks.
			this.wall = 3;
			this.Moving = true;
		}
	}
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Respawn")
		{
			this.jumpCount = 0;
		}
		if (col.gameObject.tag == "wall")
		{
			this.wall = this.runState;
			if (this.wall == this.runState)
			{
				this.Moving = false;
			}
			else
			{
				this.Moving = true;
			}
		}
		if (col.gameObject.tag == "Star")
		{
			AMmanager2.instance.SoundPlay(2);
		}
	}
	public virtual void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "wall")
		{
			if (this.wall == this.runState)
			{
				this.Moving = false;
			}
			else
			{
				this.Moving = true;
			}
		}
	}
	public virtual void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "wall")
		{
			this.wall = 3;
			this.Moving = true;
		}
	}
	public virtual void Start()
	{
		this.animation.Stop();
		this.Moving = true;
		// Enables touch handling; the goal scripts set hold to false to freeze touch input.
		touchPlayer.hold = true;
		touchPlayer.GravitySpeed = -9f;
	}
	public virtual void Update()
	{
		// Reapplied every frame, so a new GravitySpeed set elsewhere takes effect on the next
		// frame.
		Physics.gravity = new Vector3(0f, touchPlayer.GravitySpeed, 0f);
		int touchCount = Input.touchCount;
		// Each finger is handled separately, so one finger can run while another jumps.
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				if (touchPlayer.hold)
				{
					// The first press gives a jump with clip 0 and the second a double jump with
					// clip 1; the jumpCount < 2 guard blocks a third until a landing resets the
					// count.
					if (this.JumpBtn.HitTest(touch.position) && this.jumpCount < 2)
					{
						this.JumpBtn.texture = this.JumpBtn_press;
						this.jumpCount++;
						this.boxState++;
						AMmanager.instance.SoundStop();
						CamSwitch.Jump = 1;
						if (this.jumpCount == 1)
						{
							this.jumpState = 1;
							AMmanager.instance.SoundPlay(0);
							this.currentState = playerState.JUMP;
							this.CharacterState(this.currentState);
							this.animation.Play("jump");
						}
						if (this.jumpCount == 2)
						{
							this.jumpState = 2;
							AMmanager.instance.SoundPlay(1);
							this.currentState = playerState.JUMP;
							this.CharacterState(this.currentState);
							this.animation.Play("djump");
						}
						if (this.jumpCount > 2)
						{
							this.jumpCount = 2;
						}
					}
					if (this.RightBtn.HitTest(touch.position) || this.LeftBtn.HitTest(touch.position))
					{
						// On the ground, starts the footstep loop when standing; when crouched, it
						// stops sound instead.
						if (this.jumpCount == 0 && this.upDownState == 0)
						{
							AMmanager.instance.SoundLoopPlay(3);
						}
						if (this.jumpCount == 0 && this.upDownState == 1)
						{
							AMmanager.instance.SoundStop();
						}
					}
					if (this.DownBtn.HitTest(touch.position))
					{
						this.DownBtn.texture = this.DownBtn_press;
						AMmanager.instance.SoundStop();
						this.currentState = playerState.DOWN;
						this.CharacterState(this.currentState);
					}
				}
			}
			if (touch.phase == TouchPhase.Moved)
			{
				// A finger sliding off all four buttons counts as releasing them: direction and
				// crouch are cleared and button textures restored, without playing the up
				// animation.
				if (!(this.LeftBtn.HitTest(touch.position) || this.RightBtn.HitTest(touch.position) || this.JumpBtn.HitTest(touch.position) || this.DownBtn.HitTest(touch.position)))
				{
					this.runState = 0;
					this.upDownState = 0;
					AMmanager.instance.SoundStop();
					this.JumpBtn.texture = this.JumpBtn_Ori;
					this.DownBtn.texture = this.DownBtn_Ori;
					this.Joy.texture = this.Joy_Ori;
				}
			}
			if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
			{
				// Runs every frame the finger rests on Right. In the air against a box the state
				// is STOP and nothing moves; otherwise it moves right unless a wall blocks, and
				// since crash is either 0 or 1, at most one move branch fires.
				if (this.RightBtn.HitTest(touch.position))
				{
					this.runState = 2;
					this.Joy.texture = this.RightBtn_press;
					if (this.jumpCount > 0 && this.crash == 1)
					{
						this.currentState = playerState.STOP;
						this.CharacterState(this.currentState);
					}
					if (this.jumpCount >= 0 && this.crash == 0 && this.Moving == true)
					{
						this.currentState = playerState.MOVINGRIGHT;
						this.CharacterState(this.currentState);
					}
					if (this.jumpCount == 0 && this.crash == 1 && this.Moving == true)
					{
						this.currentState = playerState.MOVINGRIGHT;
						this.CharacterState(this.currentState);
					}
					// Speed is chosen after CharacterState has already moved this frame, so it
					// applies from the next frame; the first frame moves at the previous speed.
					if (this.jumpCount == 0 && this.upDownState == 0)
					{
						if (this.cnt == 0)
						{
							this.speed = 1.2f;
						}
						if (this.cnt == 1)
						{
							this.speed = 1.8f;
						}
						if (!this.animation.IsPlaying("push"))
						{
							this.animation.Play("run");
						}
					}
					if (this.jumpCount == 0 && this.upDownState == 1)
					{
						this.speed = 0.35f;
						this.animation.Play("sRun");
						this.animation["sRun"].speed = 0.5f;
					}
					// Box contact on the ground overrides the speed with a slower 0.4.
					if (this.crash == 1 && this.boxState == 0)
					{
						this.speed = 0.4f;
					}
				}
				if (this.LeftBtn.HitTest(touch.position))
				{
					this.runState = 1;
					this.Joy.texture = this.LeftBtn_press;
					if (this.jumpCount > 0 && this.crash == 1)
					{
						this.currentState = playerState.STOP;
						this.CharacterState(this.currentState);
					}
					if (this.jumpCount >= 0 && this.crash == 0 && this.Moving == true)
					{
						this.currentState = playerState.MOVINGLEFT;
						this.CharacterState(this.currentState);
					}
					if (this.jumpCount == 0 && this.crash == 1 && this.Moving == true)
					{
						this.currentState = playerState.MOVINGLEFT;
						this.CharacterState(this.currentState);
					}
					if (this.jumpCount == 0 && this.upDownState == 0)
					{
						if (this.cnt == 0)
						{
							this.speed = 1.2f;
						}
						if (this.cnt == 1)
						{
							this.speed = 1.8f;
						}
						if (!this.animation.IsPlaying("push"))
						{
							this.animation.Play("run");
						}
					}
					if (this.jumpCount == 0 && this.upDownState == 1)
					{
						this.speed = 0.35f;
						this.animation.Play("sRun");
						this.animation["sRun"].speed = 0.5f;
					}
					if (this.crash == 1 && this.boxState == 0)
					{
						this.speed = 0.4f;
					}
				}
			}
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				if (touchPlayer.hold)
				{
					// Releasing Down stands the character up and resumes the loop if a direction
					// is held.
					if (this.DownBtn.HitTest(touch.position))
					{
						this.DownBtn.texture = this.DownBtn_Ori;
						this.currentState = playerState.UP;
						this.CharacterState(this.currentState);
						if (this.runState == 1 || this.runState == 2)
						{
							AMmanager.instance.SoundLoopPlay(3);
						}
					}
					if (this.JumpBtn.HitTest(touch.position))
					{
						this.JumpBtn.texture = this.JumpBtn_Ori;
						this.jumpPress = 0;
					}
					// Releasing a direction button clears runState and stops the loop.
					if (this.RightBtn.HitTest(touch.position) || this.LeftBtn.HitTest(touch.position))
					{
						this.Joy.texture = this.Joy_Ori;
						this.runState = 0;
						AMmanager.instance.SoundStop();
					}
				}
			}
		}

		// Keyboard input repeats the touch logic and is not gated by hold.
		if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
		{
			this.runState = 0;
			AMmanager.instance.SoundStop();
		}
		if (Input.GetButtonDown("Jump") && this.jumpCount < 2)
		{
			this.jumpCount++;
			this.boxState++;
			CamSwitch.Jump = 1;
			AMmanager.instance.SoundStop();
			if (this.jumpCount == 1)
			{
				this.jumpState = 1;
				AMmanager.instance.SoundPlay(0);
				this.currentState = playerState.JUMP;
				this.CharacterState(this.currentState);
				this.animation.Play("jump");
			}
			if (this.jumpCount == 2)
			{
				this.jumpState = 2;
				AMmanager.instance.SoundPlay(1);
				this.currentState = playerState.JUMP;
				this.CharacterState(this.currentState);
				this.animation.Play("djump");
			}
			if (this.jumpCount > 2)
			{
				this.jumpCount = 2;
			}
		}
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			this.runState = 1;
			if (this.jumpCount > 0 && this.crash == 1)
			{
				this.currentState = playerState.STOP;
				this.CharacterState(this.currentState);
			}
			if (this.jumpCount >= 0 && this.crash == 0 && this.Moving == true)
			{
				this.currentState = playerState.MOVINGLEFT;
				this.CharacterState(this.currentState);
			}
			if (this.jumpCount == 0 && this.crash == 1 && this.Moving == true)
			{
				this.currentState = playerState.MOVINGLEFT;
				this.CharacterState(this.currentState);
			}
			if (this.jumpCount == 0 && this.upDownState == 0)
			{
				if (this.cnt == 0)
				{
					this.speed = 1.2f;
				}
				if (this.cnt == 1)
				{
					this.speed = 1.8f;
				}
				if (!this.animation.IsPlaying("push"))
				{
					this.animation.Play("run");
				}
			}
			if (this.jumpCount == 0 && this.upDownState == 1)
			{
				this.speed = 0.35f;
				this.animation.Play("sRun");
				this.animation["sRun"].speed = 0.5f;
			}
			if (this.crash == 1 && this.boxState == 0)
			{
				this.speed = 0.4f;
			}
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			this.runState = 2;
			if (this.jumpCount > 0 && this.crash == 1)
			{
				this.currentState = playerState.STOP;
				this.CharacterState(this.currentState);
			}
			if (this.jumpCount >= 0 && this.crash == 0 && this.Moving == true)
			{
				this.currentState = playerState.MOVINGRIGHT;
				this.CharacterState(this.currentState);
			}
			if (this.jumpCount == 0 && this.crash == 1 && this.Moving == true)
			{
				this.currentState = playerState.MOVINGRIGHT;
				this.CharacterState(this.currentState);
			}
			if (this.jumpCount == 0 && this.upDownState == 0)
			{
				if (this.cnt == 0)
				{
					this.speed = 1.2f;
				}
				if (this.cnt == 1)
				{
					this.speed = 1.8f;
				}
				if (!this.animation.IsPlaying("push"))
				{
					this.animation.Play("run");
				}
			}
			if (this.jumpCount == 0 && this.upDownState == 1)
			{
				this.speed = 0.35f;
				this.animation.Play("sRun");
				this.animation["sRun"].speed = 0.5f;
			}
			if (this.crash == 1 && this.boxState == 0)
			{
				this.speed = 0.4f;
			}
		}
		// Key up is checked before key down; the increment in the key-down branch is overwritten
		// when DOWN sets upDownState to 1.
		if (Input.GetKeyUp("q"))
		{
			this.currentState = playerState.UP;
			this.CharacterState(this.currentState);
		}
		if (Input.GetKeyDown("q"))
		{
			this.upDownState++;
			this.currentState = playerState.DOWN;
			this.CharacterState(this.currentState);
		}
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			AMmanager.instance.SoundLoopPlay(3);
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			AMmanager.instance.SoundLoopPlay(3);
		}
		// Facing sets the direction of travel, since CharacterState moves along transform.forward;
		// the rotation is applied after this frame's movement, so the first frame after a switch
		// still moves along the old facing.
		if (this.runState == 1)
		{
			this.transform.rotation = Quaternion.Euler(0f, 270f, 0f);
		}
		if (this.runState == 2)
		{
			this.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		}
		// With no direction held, run or push changes to rest and crouch-run stops.
		if (this.runState == 0)
		{
			if (this.animation.IsPlaying("run") || this.animation.IsPlaying("push"))
			{
				this.animation.Play("rest");
			}
			else if (this.animation.IsPlaying("sRun"))
			{
				this.animation.Stop("sRun");
			}
		}
		// Idle check: x unchanged since last frame, grounded and standing. Because && binds before
		// ||, rest plays at 0.3 speed unless run or a landing animation is playing, and it always
		// plays when jump, djump or sRun is playing.
		if (this.lastX == this.transform.position.x && this.jumpCount == 0 && this.upDownState == 0)
		{
			if (!this.animation.IsPlaying("run") && !this.animation.IsPlaying("jumpDown") && !this.animation.IsPlaying("djumpDown") || this.animation.IsPlaying("jump") || this.animation.IsPlaying("djump") || this.animation.IsPlaying("sRun"))
			{
				this.animation.Play("rest");
				this.animation["rest"].speed = 0.3f;
			}
			// A landing animation fades into rest over 3 seconds instead.
			if (this.animation.IsPlaying("jumpDown") || this.animation.IsPlaying("djumpDown"))
			{
				this.animation.CrossFade("rest", 3f);
			}
		}
		this.lastX = this.transform.position.x;
		if (!this.Moving)
		{
			this.currentState = playerState.STOP;
			this.CharacterState(this.currentState);
		}
	}
	public virtual void CharacterState(playerState state)
	{
		switch (state)
		{
		case playerState.JUMP:
		{
			// With the y-only facing rotation that Update sets, this is (0, jumpSpeed, 0), which
			// replaces the whole velocity and so drops horizontal velocity to zero.
			this.rigidbody.velocity = this.transform.TransformDirection(Vector3.up * this.jumpSpeed);
			break;
		}
		case playerState.MOVINGLEFT:
		{
			// Left and right both move along forward, and the facing rotation gives the direction.
			// The step is speed times deltaTime, for example 1.2 × 0.02 = 0.024 units.
			Vector3 leftMove = this.transform.forward * Time.deltaTime * this.speed;
			this.transform.Translate(leftMove, Space.World);
			break;
		}
		case playerState.MOVINGRIGHT:
		{
			Vector3 rightMove = this.transform.forward * Time.deltaTime * this.speed;
			this.transform.Translate(rightMove, Space.World);
			break;
		}
		case playerState.DOWN:
		{
			this.upDownState = 1;
			this.animation.Play("sit");
			break;
		}
		case playerState.UP:
		{
			this.upDownState = 0;
			this.animation.Play("up");
			break;
		}
		case playerState.STOP:
		{
			break;
		}
		}
	}
	public virtual void OnDestroy()
	{
		// Dropping these texture references lets UnloadUnusedAssets free them when nothing else
		// holds them; GC.Collect then runs a managed collection.
		this.JumpBtn_press = null;
		this.DownBtn_Ori = null;
		this.JumpBtn_Ori = null;
		this.DownBtn_press = null;
		this.RightBtn_press = null;
		this.LeftBtn_press = null;
		this.Joy_Ori = null;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
}
