/*
 * Moves a player character from on-screen touch buttons and keyboard keys, with gravity that can
 * flip upside down. Each frame, Update copies GravitySpeed into the global Physics.gravity. It
 * then reads touches and keys to set integer flags (jumpCount, runState, upDownState, boxState,
 * crash) and calls CharacterState, which applies the matching jump velocity, forward step or
 * crouch change. The collision and trigger callbacks reset those flags on landing, push boxes and
 * block movement inside walls. A second jump sets GravityChange, which flips the sign of gravity
 * and rolls the body 180 degrees about Z.
 */
using UnityEngine;

[System.Serializable]
public class JumpGravity : MonoBehaviour
{
    /// <summary>
    /// Last state passed to CharacterState; only used as the argument of that call.
    /// </summary>
    public playerState47 currentState;
    /// <summary>
    /// Units per second used by MOVINGLEFT/MOVINGRIGHT: 1.2 when running, 0.35 when crouched, 0.4
    /// when crash is 1 on the ground.
    /// </summary>
    public float speed;
    public float lastY;
    /// <summary>
    /// Z euler angle that goes into the snapped rotation: 180 while gravity is inverted, 0 while it
    /// is normal.
    /// </summary>
    public int ZRotation;
    /// <summary>
    /// Upward speed applied in the body's local up direction, so it points away from whichever
    /// surface is currently "down".
    /// </summary>
    public float jumpSpeed = 2.8f;
    /// <summary>
    /// X position from the previous frame, compared exactly to detect standing still.
    /// </summary>
    public float lastX;
    /// <summary>
    /// Number of jumps since last landing: 0 grounded, 1 single, 2 double; the jump input checks
    /// keep it at most 2.
    /// </summary>
    public int jumpCount;
    /// <summary>
    /// Which jump started last (1 or 2); chooses jumpDown or djumpDown on landing and is not
    /// cleared afterwards.
    /// </summary>
    public int jumpState;
    /// <summary>
    /// Held direction: 0 none, 1 left, 2 right.
    /// </summary>
    public int runState;
    public int jumpPress;
    /// <summary>
    /// 1 while crouched, 0 while standing; CharacterState DOWN/UP set it, and a touch off every
    /// button clears it.
    /// </summary>
    public int upDownState;
    /// <summary>
    /// 0 after landing; incremented on each jump and set to 1 on leaving ground, so box pushing and
    /// the 0.4 push speed only apply while grounded.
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
    /// Vertical gravity: -9 normal, 9 inverted.
    /// </summary>
    public float GravitySpeed;

    public GUITexture Joy;
    public Texture Joy_Ori;
    /// <summary>
    /// Static gate for touch Began and Ended handling; Start sets it true.
    /// </summary>
    public static bool hold;
    /// <summary>
    /// False while overlapping a wall trigger; movement branches require it and Update forces STOP
    /// while it is false.
    /// </summary>
    public bool Moving = true;
    /// <summary>
    /// Compared with 1 to block movement in the air and to select the 0.4 ground speed; reset to 0
    /// when box contact ends.
    /// </summary>
    public int crash;
    /// <summary>
    /// Yaw: 90 faces right, -90 (inverted) or 270 (normal) faces left.
    /// </summary>
    public int rotateY;
    /// <summary>
    /// 0 until the first double jump, then 1 for inverted gravity and 2 for normal; it stays set,
    /// so the matching block near the end of Update runs every frame.
    /// </summary>
    public int GravityChange;
    public Transform target;

    public void OnCollisionEnter(Collision col)
    {        
     
            // Landing on any of these surfaces restores both jumps and re-enables box pushing.
            if (col.gameObject.tag == "ground" || col.gameObject.tag == "MV" || col.gameObject.tag == "MV2" )
            {
                jumpCount = 0;
                boxState = 0;

                // jumpCount was just zeroed, so only jumpState picks the landing animation.
                if (jumpCount == 0 && jumpState == 2) animation.Play("djumpDown");
                if (jumpCount == 0 && jumpState == 1 ) animation.Play("jumpDown");
                
                // If a direction is still held while standing, the running loop sound (index 3)
                // restarts on landing.
                if (runState == 1 || runState == 2)
                {if (upDownState == 0)                
                    AMmanager.instance.SoundLoopPlay(3);            
                }
                if (upDownState == 1)
                { animation.Play("sRun");
                AMmanager.instance.SoundStop();
                }
                
                // Pins the body to z = 0 so collisions cannot push it off the play plane.
                Vector3 pos = transform.position;
                pos.z = 0;
                transform.position = pos;

            }
        // Ex contact only refills jumps; no landing animation, sound or z clamp.
        if (col.gameObject.tag == "Ex")
        {
            jumpCount = 0;
        }
    }
    public void OnCollisionStay(Collision col)
    {

        // While grounded and holding a direction, the box moves along its own up axis at 0.4 units
        // per second, positive for left and negative for right; at 60 fps that is about 0.0067
        // units per frame.
        if (col.gameObject.tag == "box")
        {
            if (runState == 1 && jumpCount == 0 && boxState == 0)
            {
                col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * 0.4F);
                animation.Play("push");
            }

            if (runState == 2 && jumpCount == 0 && boxState == 0)
            {
                col.gameObject.transform.Translate(Vector3.up * Time.deltaTime * -0.4F);
                animation.Play("push");
            } 
        }
    }
    public void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "box")
        {
            crash = 0;
        }
        // Leaving ground marks the body airborne for box logic until the next landing zeroes
        // boxState.
        if (col.gameObject.tag == "ground")
        {
            boxState = 1;
        }
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Star")
        {
            AMmanager2.instance.SoundPlay(2);
        } 
    }

    public void OnTriggerStay(Collider col)
    {
        // Called every physics step while inside the wall, so Moving stays false until
        // OnTriggerExit.
        if (col.gameObject.tag == "wall")
        {
            Moving = false;
        } 
    }
    
    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "wall")
        {
            Moving = true;
        }
    }
    
    
    public void Start()
    {
        // Stops any automatically playing clip so the first clip comes from input.
        animation.Stop();
        Moving = true;
         hold = true;
        // Normal downward gravity and right-facing yaw as the starting pose.
        GravitySpeed = -9;
        rotateY = 90;
    }

    public void Update()
    {
       
        // Written every frame, so the flip affects every rigidbody in the scene, not just this
        // one.
        Physics.gravity = new Vector3(0,GravitySpeed,0);
       
        // counts the amount of touches
        var count= Input.touchCount;
        // Each touch is handled on its own, so one finger can hold a direction while another
        // jumps.
        for (var i = 0; i < count; i++)
        {
            var touch = Input.GetTouch(i);

            if (touch.phase == TouchPhase.Began && hold)
            {               
                // The jumpCount < 2 check allows at most a single and a double jump before
                // landing.
                if (JumpBtn.HitTest(touch.position) && jumpCount < 2)
                {
                    jumpCount++;
                    JumpBtn.texture = JumpBtn_press;
                    // Makes boxState nonzero in the air, which stops OnCollisionStay from pushing
                    // boxes mid-jump.
                    boxState++;
                    AMmanager.instance.SoundStop();
                    if (jumpCount == 1)
                    {
                        jumpState = 1;
                        AMmanager.instance.SoundPlay(0);
                        currentState = playerState47.JUMP;
                        CharacterState(currentState);
                        animation.Play("jump");
                    }
                    if (jumpCount == 2)
                    {
                        jumpState = 2;
                        AMmanager.instance.SoundPlay(1);
                        currentState = playerState47.JUMP;
                        CharacterState(currentState);
                        animation.Play("djump");
                        // The double jump toggles gravity: from -9 it sets GravityChange 1, and
                        // later in this same Update GravitySpeed becomes 9; from 9 it sets 2,
                        // which restores -9. The jump velocity above is applied before the roll
                        // changes.
                        if (GravitySpeed == -9) GravityChange = 1;
                        if (GravitySpeed == 9) GravityChange = 2;                        
                    }
                    if (jumpCount > 2) jumpCount = 2;
                    
                }
                
                    // A direction press on the ground starts the run loop, or keeps it silent when
                    // crouched.
                    if (RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position))
                    {                        
                        if (jumpCount == 0 && upDownState == 0) 
                            AMmanager.instance.SoundLoopPlay(3);
                        else if (jumpCount == 0 && upDownState == 1) AMmanager.instance.SoundStop();
                    }
                    if (DownBtn.HitTest(touch.position))
                    {
                        DownBtn.texture = DownBtn_press;
                        AMmanager.instance.SoundStop();
                        currentState = playerState47.DOWN;
                        CharacterState(currentState);
                    }
                
            }
            // A touch that starts or moves off all four buttons releases direction and crouch and
            // resets the textures. It does not play "up".
            if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved)
            {
                   if (!LeftBtn.HitTest(touch.position)
                   && !RightBtn.HitTest(touch.position) 
                    && !JumpBtn.HitTest(touch.position)
                    && !DownBtn.HitTest(touch.position))
                    {
                        runState = 0; 
                        upDownState = 0;
                        JumpBtn.texture = JumpBtn_Ori;
                        DownBtn.texture = DownBtn_Ori;
                        Joy.texture = Joy_Ori;
                    }
                    
                
            }
            // Held or sliding touches on a direction button move the player every frame.
            if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
            {


                if (RightBtn.HitTest(touch.position))
                {                                     
                    runState = 2;                    
                    Joy.texture = RightBtn_press;
                    
                    
                    // crash == 1 only blocks movement in the air; on the ground the third branch
                    // still moves. The translation uses speed from the previous frame, because
                    // speed is assigned further down.
                    if (jumpCount > 0 && crash == 1)
                    {
                        currentState = playerState47.STOP;
                        CharacterState(currentState);
                    }
                    if (jumpCount >= 0 && crash == 0 && Moving)
                    {
                        currentState = playerState47.MOVINGRIGHT;
                        CharacterState(currentState);
                    }
                    if (jumpCount == 0 && crash == 1 && Moving)
                    {
                        currentState = playerState47.MOVINGRIGHT; 
                        CharacterState(currentState);
                    }
                    // Ground speed: full run unless the push clip is playing, or a slow crouched
                    // run with sRun at half playback speed.
                    if (jumpCount == 0 && upDownState == 0)
                    {
                        speed = 1.2F;
                        if (!animation.IsPlaying("push"))
                            animation.Play("run");
                    }
                    if (jumpCount == 0 && upDownState == 1)
                    {
                        speed = 0.35F;
                        animation.Play("sRun");
                        animation["sRun"].speed = 0.5f;
                    }

                    // Overrides the speed to 0.4 while crash is 1 after landing; it takes effect
                    // from the next frame's step.
                    if (crash == 1 && boxState == 0) speed = 0.4F;
                    
                }
                // Mirror of the right button, with runState 1 and MOVINGLEFT.
                if (LeftBtn.HitTest(touch.position))
                {
                                     
                    runState = 1;                    
                    Joy.texture = LeftBtn_press;
                    
                    if (jumpCount > 0 && crash == 1)
                    {
                        currentState = playerState47.STOP;
                        CharacterState(currentState);
                    }
                    if (jumpCount >= 0 && crash == 0 && Moving)
                    {
                        currentState = playerState47.MOVINGLEFT;
                        CharacterState(currentState);
                    }
                    
                    if (jumpCount == 0 && crash == 1 && Moving)
                    {
                        currentState = playerState47.MOVINGLEFT;
                        CharacterState(currentState);
                    }
                    if (jumpCount == 0 && upDownState == 0)
                    {
                        speed = 1.2F;
                        if (!animation.IsPlaying("push"))
                            animation.Play("run");
                    }
                    if (jumpCount == 0 && upDownState == 1)
                    {
                        speed = 0.35F;
                        animation.Play("sRun");
                        animation["sRun"].speed = 0.5f;

                    }
                    if (crash == 1 && boxState == 0) speed = 0.4F;

                     
                }

            }

            // When ended value is true 
            if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && hold)
            {

                // Releasing Down stands the player up and resumes the run loop if a direction is
                // held.
                if ( DownBtn.HitTest(touch.position))
                {
                    DownBtn.texture = DownBtn_Ori;
                    currentState = playerState47.UP;
                    CharacterState(currentState);
                    if (runState == 1 || runState == 2)
                        AMmanager.instance.SoundLoopPlay(3);
                }
                if (JumpBtn.HitTest(touch.position)){
                    JumpBtn.texture = JumpBtn_Ori; 
                    jumpPress = 0;                       
                }
                // Releasing either direction stops the run and its sound.
                if (RightBtn.HitTest(touch.position) || LeftBtn.HitTest(touch.position))
                {
                    Joy.texture = Joy_Ori;
                    runState = 0;
                    AMmanager.instance.SoundStop();
                }
            }

        }
        // Keyboard arrow release and press mirror the touch handling of the direction buttons.
        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            runState = 0;
            AMmanager.instance.SoundStop();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (jumpCount == 0 && upDownState == 0)
                AMmanager.instance.SoundLoopPlay(3);
            else if (jumpCount == 0 && upDownState == 1) AMmanager.instance.SoundStop();
        }

        // Keyboard jump mirrors the touch jump, including the gravity toggle, but plays no jump
        // sounds and swaps no textures.
        if (Input.GetButtonDown("Jump") && jumpCount < 2)
        {
            jumpCount++;
            boxState++;
            
            if (jumpCount == 1)
            {
                jumpState = 1;
                currentState = playerState47.JUMP;
                CharacterState(currentState);
                animation.Play("jump");
                
            }
            if (jumpCount == 2)
            {
                jumpState = 2;
                currentState = playerState47.JUMP;
                CharacterState(currentState);
                animation.Play("djump");
                if (GravitySpeed == -9) GravityChange = 1;
                if (GravitySpeed == 9) GravityChange = 2;
            }
            if (jumpCount > 2) jumpCount = 2;
            
        }


        // Held left arrow mirrors the left touch button. Here the slow crouched run also requires
        // boxState 0.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            runState = 1;
            
            if (jumpCount > 0 && crash == 1){
                currentState = playerState47.STOP;
                CharacterState(currentState);}
            if (jumpCount >= 0 && crash == 0 && Moving)
            {
                currentState = playerState47.MOVINGLEFT;
                CharacterState(currentState);
            }
            if (jumpCount == 0 && crash == 1 && Moving)
            {
                currentState = playerState47.MOVINGLEFT;
                CharacterState(currentState);
            }
            if (jumpCount == 0 && upDownState == 0)
            {
                speed = 1.2F;
                if(!animation.IsPlaying("push"))
                animation.Play("run");
            }
            if (jumpCount == 0 && upDownState == 1 && boxState == 0)
            {
                speed = 0.35F;
                animation.Play("sRun");
                animation["sRun"].speed = 0.5f;
            }
            if (crash == 1 && boxState == 0) speed = 0.4F;

           
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            runState = 2;
            
            if (jumpCount > 0 && crash == 1){
                currentState = playerState47.STOP;
                CharacterState(currentState);}
            if (jumpCount >= 0 && crash == 0 && Moving)
            {
                currentState = playerState47.MOVINGRIGHT;
                CharacterState(currentState);
            }
            if (jumpCount == 0 && crash == 1 && Moving)
            {
                currentState = playerState47.MOVINGRIGHT;
                CharacterState(currentState);
            }
            if (jumpCount == 0 && upDownState == 0)
            {
                speed = 1.2F;
                if(!animation.IsPlaying("push"))
                animation.Play("run");
            }
            if (jumpCount == 0 && upDownState == 1)
            {
                speed = 0.35F;
                animation.Play("sRun");
                animation["sRun"].speed = 0.5f;
            }
            if (crash == 1 && boxState == 0) speed = 0.4F;

        }

        // Q crouches on press and stands on release, only while grounded.
        if (Input.GetKeyUp(KeyCode.Q) && jumpCount == 0)
        {
            currentState = playerState47.UP;
            CharacterState(currentState);
        }
        if (Input.GetKeyDown(KeyCode.Q) && jumpCount == 0)
        {
            upDownState++;
            currentState = playerState47.DOWN;
            CharacterState(currentState);
        }


        // Chooses yaw from direction and gravity and snaps the rotation. While GravityChange is
        // still 0, none of these branches runs.
        if (runState == 1 && GravityChange == 2)
        {
            rotateY = 270;
            transform.rotation = Quaternion.Euler(0, rotateY, ZRotation);
        }
        if (runState == 2 && GravityChange == 2)
        {
            rotateY = 90;
            transform.rotation = Quaternion.Euler(0, rotateY, ZRotation);
        }
        if (runState == 1 && GravityChange == 1)
        {
            rotateY = -90;
            transform.rotation = Quaternion.Euler(0, rotateY, ZRotation);
        }
        if (runState == 2 && GravityChange == 1)
        {
            rotateY = 90;
            transform.rotation = Quaternion.Euler(0, rotateY, ZRotation);
        }

        // Inverted gravity: +9 and a 180 degree roll, slerped at deltaTime*8, about 13 percent of
        // the remaining angle per frame at 60 fps. From the next frame on, a held direction snaps
        // the roll directly through ZRotation, so the slerp mostly smooths it when no direction is
        // held.
        if (GravityChange == 1)
        {
            GravitySpeed = 9;
            ZRotation = 180;
            var newRotation = Quaternion.Euler(0, rotateY, 180);
            var smooth = 8;
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
        }
        if (GravityChange == 2)
        {
            GravitySpeed = -9;
            ZRotation = 0;
            var newRotation = Quaternion.Euler(0, rotateY, 0);
            var smooth = 8;
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * smooth);
        }

        
        // With no direction held, the run or push clip changes to rest and a crouched run stops.
        if (runState == 0)
        {
            if (animation.IsPlaying("run") || animation.IsPlaying("push")) animation.Play("rest");
            else if (animation.IsPlaying("sRun")) animation.Stop("sRun");
        }

        

        // Standing still on the ground: x has not changed since the last frame.
        if (lastX == transform.position.x && jumpCount == 0 && upDownState == 0)
        {
            // && binds tighter than ||, so rest plays when no run or landing clip is playing, or
            // whenever a jump clip is still playing.
            if (!animation.IsPlaying("run") && !animation.IsPlaying("jumpDown") && !animation.IsPlaying("djumpDown")|| animation.IsPlaying("jump") || animation.IsPlaying("djump"))
            {
                animation.Play("rest");
                animation["rest"].speed = 0.3f;
            }
            // Landing clips cross-fade into rest over 3 seconds instead of cutting.
            if (animation.IsPlaying("jumpDown") || animation.IsPlaying("djumpDown"))
            animation.CrossFade("rest",3);
        }
        // Recorded after all movement so the next frame compares against this frame's final
        // position.
        lastX = transform.position.x;
        lastY = transform.position.y;

        // Inside a wall, STOP is issued every frame; it only updates currentState.
        if (Moving == false)
        {
            currentState = playerState47.STOP;
            CharacterState(currentState);
        }

        
    }


    public void CharacterState(playerState47 state)
    {
        switch (state)
        {

            case playerState47.JUMP:
                {
                    // Replaces the current velocity rather than adding to it. Under a 180 degree
                    // roll, local up points world-down, away from the ceiling.
                    rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);                   
                    break;
                }
            case playerState47.MOVINGLEFT:
                {
                    // Both directions step along forward; which way that is comes from the yaw set
                    // in Update. For example, 1.2 units/s at 60 fps is 0.02 units per frame.
                    Vector3 pos = transform.forward * Time.deltaTime * speed;
                    transform.Translate(pos, Space.World);
                    break;
                }
            case playerState47.MOVINGRIGHT:
                {
                    Vector3 pos = transform.forward * Time.deltaTime * speed;
                    transform.Translate(pos, Space.World);
                    break;
                }
            case playerState47.DOWN:
                {
                    // Crouch: flag set and sit clip played; the UP case below reverses both.
                    upDownState = 1;
                    animation.Play("sit");
                    break;
                }
            case playerState47.UP:
                {
                    upDownState = 0;
                    animation.Play("up");
                    break;
                }
            case playerState47.STOP:
                {                  
                    break;
                }       
            
               
        }
    }


    public void OnDestroy()
    {
        // Drops the texture references when the component is destroyed.
        JumpBtn_press = null;
        DownBtn_Ori = null;
        JumpBtn_Ori = null;
        DownBtn_press = null;
        RightBtn_press = null;
        LeftBtn_press = null;
        Joy_Ori = null;
    } 
}
