/*
 * Drives the tagged player: each frame it picks one animation state, moves the CharacterController
 * from the movement joystick with its own gravity, and plays footstep clips. Death wins over hit,
 * hit over eating, and eating over attack. Only when none of these is set does the walk, run, jump
 * or idle branch move the body. Button handlers set the flags that Update reads: isJumpAnim,
 * isRun, speed and the attack cooldown arr.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (AudioSource))]
public class PlayerControls : MonoBehaviour {

    public float speed = 5.0f;
    public float turnSpeed = 90.0f;
    float vSpeed;
    public float jumpSpeed = 8.0f;
    public float gravity = 9.8f;
   	
	public CNAbstractController MovementJoystick;
	AnimationControl animControl;
	
	public bool isAtack, isHit, isWalk, isJump, isIdle, isDeath, isRun, isEating;
	bool isJumpAnim;
	public AudioClip animalSound;
	public bool isCrepping;
	public int id;
	public bool isAtackOpen;
	public AudioClip[] walk,run;
	int soundCount,walkCount;
	void Awake(){
		MovementJoystick=GameObject.Find("CNJoystickMovement").GetComponent<CNAbstractController>();
	}
	
	void Start () {
		isAtack = false;
		isHit = false;
		isWalk = false;
		isJump = false;
		isIdle = false;
		isDeath = false;
		isRun = false;
		isEating = false;
		
		sesCal();
		animControl = transform.GetChild(0).gameObject.GetComponent<AnimationControl>();
	}
	public void sesCal(){
		
		AudioSource.PlayClipAtPoint(animalSound,Camera.main.transform.position);
	}

	float atakRepeatTime=4;
	float atakTime=0;
	
	/// <summary>
	/// Attack cooldown in seconds. Update counts it down and opens isAtackOpen once it reaches
	/// zero, and PlayerAtack resets it to 1.
	/// </summary>
	public float arr=1;
	
	
    void Update() {	
	
		if(arr>0){
			isAtackOpen=false;
			arr-=Time.deltaTime;
		}else{
			isAtackOpen=true;	
		}
		
		if(!isDeath){
			animControl.isDeath = false;
			if(!isHit){
				if(!isEating){			
				
			if(!isAtack){
				PlayAudio();
						// The animation guard blocks walking only when isCheeting and isAtackAnim
						// are both true.
						if (MovementJoystick.GetAxis("Horizontal")!=0 & !isRun & !isJump && (!animControl.isCheeting||!animControl.isAtackAnim)) {
							isIdle = false;
							isWalk = true;
							animControl.walkAnimation();
							print("walk");
					} 
						else if (isRun & MovementJoystick.GetAxis("Horizontal")!=0 && (!animControl.isCheeting||!animControl.isAtackAnim)){
							isWalk = false;
							isIdle = false;
							animControl.runAnimation();
							print("run");
					}
						else if (isJump) {
						isWalk = false;
						isIdle = false;
						animControl.jumpAnimation();
						print("jump");
					} 
						else {
						    isIdle = true;
						    isWalk = false;
						    animControl.idleAnimation();
						    print("idle");
						}
				//hareket		
        		transform.Rotate(0, MovementJoystick.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
				float speedUpdate=speed;
				// Moving backwards always uses 1.5, whatever the walk or run speed.
				if(MovementJoystick.GetAxis("Vertical")<0)
				speedUpdate=1.5f;
				
        		Vector3 moveDirection = transform.forward * MovementJoystick.GetAxis("Vertical") * speedUpdate;
        		CharacterController controller = GetComponent<CharacterController>();
        		// While grounded, vertical speed restarts at zero, or at jumpSpeed while the jump
        		// button is held. Gravity then subtracts every frame, so with 8 and 9.8 the rise
        		// stops after about 0.82 s.
        		if (controller.isGrounded) {
					isJump=false;
					vSpeed = 0.0f;
					if(isJumpAnim){
            			vSpeed = jumpSpeed;
						isJump=true;
					}
				}
				
        		vSpeed -= gravity * Time.deltaTime;
        		moveDirection.y = vSpeed;
					
        		controller.Move(moveDirection * Time.deltaTime);
			}
						else{
				if(!animControl.isCheeting){
   					isAtack=false;
				}
						animControl.attackAnimation();
						isAtack=false;
						print("atack");
				}
					}
					else{
						animControl.eatingAnimation();
						print("eating");
					}
				}
				else{
					animControl.hitAnimation();
					print("hit");
				}
		}else{
			animControl.deathAnimation();
				print("death");
		}
        
    }
	
	public void PlayerJump(bool isPress){
		if(isPress){
			isJumpAnim=true;	
		}else{
			isJumpAnim=false;	
		}
	}
	public void PlayerAtack(bool isPress){
		if(isAtackOpen){
		// Without isCheeting the cooldown still restarts and damage is still applied, but isAtack
		// is not set, so no attack animation is chosen.
		if(animControl.isCheeting){
			isAtack=true;
		}
		arr=1;
		animControl.ExplosionDamage(transform.position, 0);
		}	
	}
	public void playerAtack2(){
	if(animControl.isCheeting){
			// The second attack animation is limited to once per atakRepeatTime (4 s), while the
			// damage call below runs on every press.
			if(Time.time>atakTime){
			atakTime=atakRepeatTime+Time.time;	
			animControl.attackAnimation2();
			print("atak 2");
			}	
	}
		animControl.ExplosionDamage(transform.position, 0);	
	}
	
	public void PlayerRun(bool isPress){
		if(isPress){
				isRun=true;
				speed=5; 
		}else{
				isRun=false;
				speed=2.5f; 
		}
	}
	
	public void isRunButton(Text txt){
		isRun=!isRun;
		if(isRun){
			txt.text="Run";
			speed=5; 
		}else{
			speed=2.5f; 
			txt.text="Walking";
		}
	}
	/// <summary>
	/// Walk and run clips are indexed 0 to 2, so each array needs at least three entries.
	/// soundCount is shared by both cycles.
	/// </summary>
	void PlayAudio(){
		if(isWalk){		
			if(audio.clip!=walk[0]&&audio.clip!=walk[1]&&audio.clip!=walk[2]){
			    audio.Stop();
			    audio.clip=walk[0];
			}
				// Odd-numbered restarts are muted: walkCount 1 plays walk[0] silent, 2 plays
				// walk[1] aloud, 3 plays walk[1] silent and 4 plays walk[2] aloud. A step is
				// therefore heard every other clip length.
				if(!audio.isPlaying){
		        walkCount++;
				if(walkCount%2==0){
					soundCount++;				
				    audio.volume = 1;
				}
				else{
				    audio.volume = 0;
				}
				if(soundCount>2)
					soundCount=0;
				
				audio.clip=walk[soundCount];
				audio.Play();	 
				}
			
		}else if (isRun&&!isIdle){
		    audio.volume = 1;
			if(audio.clip!=run[0]&&audio.clip!=run[1]&&audio.clip!=run[2]){
			    audio.Stop();
			    audio.clip=run[0];
			}
				if(!audio.isPlaying){
		        soundCount++;
				if(soundCount>2)
					soundCount=0;
				
				audio.clip=run[soundCount];
				audio.Play();	 
				}
				
		}else{		
			audio.Stop();	
		}
	}
	
}
