/*
 * Drives a character that runs continuously along x and turns around at two x limits, with jumping
 * and sitting from touch buttons and the keyboard. Jumps are counted in jumpCount, which is reset
 * on contact with a ground-tagged collider, allowing a single and a double jump. Holding the touch
 * sit button sets sitPress, which blocks jumping and slows speed. Sounds go through the AMmanager
 * and AMmanager2 singletons, and a landing picks its animation from jumpState.
 */
using UnityEngine;

public class OneSide : MonoBehaviour
{
    /// <summary>
    /// Jumps since the last ground contact, from 0 to 2; the jumpCount&lt;2 tests reject a third
    /// press.
    /// </summary>
    public int jumpCount;
    public int jumpState;
    public int jumpPress;
    public int sitPress;
    public float speed;
    public float jumpSpeed;
	public GUITexture JumpBtn;
	public Texture JumpBtn_press;
	public Texture JumpBtn_ori;
	
	public GUITexture DownBtn;
    public	Texture DownBtn_press;
	public Texture DownBtn_ori;
	
	/// <summary>
	/// True after landing; while set, Update keeps the run animation playing unless sRun is active.
	/// </summary>
	public bool Moving = true;
	/// <summary>
	/// True faces the character at 90 degrees yaw and false at 270; Update flips it at the x
	/// limits.
	/// </summary>
	public bool Turn = true;
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "ground")
        {
						jumpCount=0;
						AMmanager.instance.SoundLoopPlay(3);
						Moving =true;
						
						// jumpCount was just set to 0, so these checks depend only on jumpState,
						// which still holds the kind of the last jump.
						if(jumpCount==0&&jumpState==2){
							animation.Play("djumpDown");
						}
						if(jumpCount==0&&jumpState==1){
							animation.Play("jumpDown");
						}
						if(sitPress==0){
							AMmanager.instance.SoundLoopPlay(3);
						}
						
						if(sitPress==1){
							animation.Play("sRun");
							AMmanager.instance.SoundStop();
						}
        }
    }
		
		
		void OnTriggerEnter(Collider col){
		
			if(col.gameObject.tag == "Star"){
			AMmanager2.instance.SoundPlay(2);
			
			}
		}
	
	
    // Update is called once per frame
    void Update()
    {
        // walking
				int count = Input.touchCount;
				
			for(int i=0;i<count;i++){
					Touch myTouch =Input.GetTouch(i);
					
					if(myTouch.phase == TouchPhase.Began){
					
						// Tested for each touch in its Began phase, so several fingers can press
						// buttons in one frame.
						if(JumpBtn.HitTest(myTouch.position)&&jumpCount<2&&sitPress==0){
								 jumpCount++;
								 jumpPress=1;
								 JumpBtn.texture = JumpBtn_press;
								AMmanager.instance.SoundStop();
								Moving = false;
								// Both jumps set the velocity outright instead of adding to it, so
								// a double jump restarts the rise at jumpSpeed whatever the
								// current fall speed.
								if(jumpCount==1){
									AMmanager.instance.SoundPlay(0);
                    				jumpState = 1;
                    				rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);
                   		 			animation.Play("jump");
									
									
								}
								if(jumpCount==2){
									AMmanager.instance.SoundPlay(1);
									jumpState = 2;
                    				rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);
                   		 			animation.Play("djump");
									
									
								}
								if(jumpCount>2){jumpCount=2;}
						}
						
						if(DownBtn.HitTest(myTouch.position)){
								sitPress=1;
								AMmanager.instance.SoundStop();
								DownBtn.texture=DownBtn_press;
            					animation.Play("sRun");
           						animation	["sRun"].speed = 0.5f;
           						speed = 0.5f;
							
							
						}
					}//Begin
		
					if(myTouch.phase == TouchPhase.Ended){
					
							if (JumpBtn.HitTest(myTouch.position)){
								jumpPress=0;
								 JumpBtn.texture = JumpBtn_ori;
							}
							if (DownBtn.HitTest(myTouch.position)){
								sitPress=0;
								 DownBtn.texture = DownBtn_ori;
								 animation.Play("run");
								 speed =1.2f;
								 AMmanager.instance.SoundLoopPlay(3);
							} 
					
					}//End
				}

        // Keyboard counterpart of the touch jump; it leaves jumpPress and the button texture
        // unchanged.
        if (Input.GetButtonDown("Jump") && jumpCount < 2 &&sitPress==0)
        {
            jumpCount++;
						AMmanager.instance.SoundStop();
            if (jumpCount == 1)
            {
                jumpState = 1;
                rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);
                animation.Play("jump");
								Moving=false;
            }
            if (jumpCount == 2)
            {
                 jumpState = 2;
                rigidbody.velocity = transform.TransformDirection(Vector3.up * jumpSpeed);
                animation.Play("djump");
								Moving=false;
            }
            if (jumpCount > 2)
            {
                jumpCount = 2;
            }

        }

        // sitting
        if (Input.GetKeyUp("q")&&jumpCount==0)
        {
            // Keyboard sitting only applies on the ground (jumpCount 0) and, unlike the touch
            // button, leaves sitPress unchanged, so jumping stays allowed.
            animation.Play("run");
            speed = 1.2f;
        }
        if (Input.GetKeyDown("q")&&jumpCount==0)
        {
            animation.Play("sRun");
            animation["sRun"].speed = 0.5f;
            speed = 0.5f;
        }

        //---------
			if(Turn){
			// The walk uses transform.forward before the rotation is reset, so the frame where
			// Turn changes still moves the old way; speed 1.2 at 0.02 s gives 0.024 units.
			Vector3 walk = transform.forward * Time.deltaTime * speed;
			transform.Translate(walk, Space.World);
			transform.rotation = Quaternion.Euler(0, 90, 0);
			}else{
			Vector3 walk = transform.forward * Time.deltaTime * speed;
			transform.Translate(walk, Space.World);
			transform.rotation = Quaternion.Euler(0, 270, 0);
			}
			if(Moving){
				if (!animation.IsPlaying("sRun"))
            	{
               animation.Play("run");
            	}
				}
			// Crossing x 4.45 or -2.9 flips Turn and sets aniSpring.IsAnimating.
			if(transform.position.x>4.45f){
					Turn =false;
					aniSpring.IsAnimating = true;
				}
				if(transform.position.x<-2.9f){
					Turn =true;
					aniSpring.IsAnimating = true;
				}
    }
		

	/// <summary>
	/// Releases the references to the four button textures when the object is destroyed.
	/// </summary>
	void OnDestroy(){
		//cleanup
			JumpBtn_press = null;
			DownBtn_ori  = null;
			JumpBtn_ori  = null;
			DownBtn_press = null;
			
		}
}
