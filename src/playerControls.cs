/*
 * Moves a CharacterController platformer character each frame from keyboard and gamepad axes and
 * buttons, or from touches on fixed screen zones. Update merges both input sources into touchMove
 * and velocity, handles grounded jumps, spring launches and steering in the air, applies gravity
 * or the vertical speed held in the static drag vector, and then calls controller.Move. Collision
 * callbacks raise the spring flags or clear drag, and the next Update acts on them. Static flags
 * such as cancontrol, stop and deadRecover let other scripts freeze or reset movement. gamePause
 * toggles a shared pause flag, the time scale, the camera music and a spawned pause UI.
 */
using System;
using UnityEngine;

[System.Serializable]
public class 	playerControls : MonoBehaviour
{
	public GUISkin customSkin;
	public GUISkin pauseSkin;
	/// <summary>
	/// Static so other scripts can set it. While it is true, velocity and drag are zeroed after
	/// every Move, and nothing in this class resets it.
	/// </summary>
	static public bool deadRecover = false;
	/// <summary>
	/// One-shot: zeroes velocity after the next Move and is then cleared.
	/// </summary>
	static public bool stop = false;
	/// <summary>
	/// When false, input, jumps and facing are ignored and horizontal speed is zeroed, but gravity
	/// and Move still run.
	/// </summary>
	static public bool cancontrol = true;
	/// <summary>
	/// Gates both grounded jump branches; spring launches do not check it.
	/// </summary>
	static public bool canJump = true;
	/// <summary>
	/// Overwritten with the character's y on every controllable grounded frame.
	/// </summary>
	static public float startPos = 20f;

	/// <summary>
	/// Reference layout size. Update divides the screen size by these, so at 1920x1080 both scales
	/// are 2 and every GUI rect and touch zone doubles.
	/// </summary>
	public float m_fScreenWidth=960,m_fScreenHeight=540;
	public float m_fScaleWidth ;
	public float m_fScaleHeight ;

    /// <summary>
    /// Clears the shared pause flag on load and caches the Animator used by every animation call
    /// below.
    /// </summary>
    void Start()
    {
		gameConfig.pauseMode = false;
		anim = (Animator)GetComponent("Animator");
    }

	void OnGUI(){
		//UI 自定义
		GUI.skin = customSkin;
		// Font sizes are written into customSkin's styles, for example 60 at scale 2; the pause
		// button is then drawn with pauseSkin.
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);

		GUI.skin = pauseSkin;

		// The pause button appears only while control is allowed, the game is not paused and the
		// active scene is none of the listed names.
		if(cancontrol && gameConfig.pauseMode == false){
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "stage15")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "title2")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world1")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world2")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world3")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world4")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story1-2")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story2-3")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story3-4")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story4-5")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story4-5-2")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story4-5-3")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world5")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story5-1")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story5-2")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "story5-3")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "stage8")
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "stageLast"){
				// An unlabeled 40x40 button at (880,28) in the 960x540 reference space, near the
				// top-right because GUI coordinates start at the top-left. A click toggles pause
				// the same way Fire3 does.
				if (GUI.Button (new Rect (880 * m_fScaleWidth, 28 * m_fScaleHeight, 40 * m_fScaleWidth, 40 * m_fScaleHeight), string.Empty)) {
						gamePause ();
				}
			}
		}
	}

	/// <summary>
	/// Takes the sign of grounded horizontal velocity and keeps its last value while the character
	/// stands still.
	/// </summary>
	public int moveDirection = 1;
	public float walkSpeed = 1.5f,runSpeed = 2.0f,fallSpeed = 1f;
	public float walkJump = 9f, runJump = 9f;
    public AudioClip soundJump;
    float soundRate;
    float soundDelay;
	public float gravity = 20.0f;
	Vector3 velocity = Vector3.zero;
	/// <summary>
	/// Static velocity offset shared with other scripts. Its x is added to walking and jumping
	/// speed. A nonzero y replaces gravity, so velocity.y simply follows it. Jumps, springs,
	/// trigger exits and deadRecover reset it.
	/// </summary>
	static public Vector3 drag = Vector3.zero;
	public bool jumpEnable;
	bool runJumpEnable;
    /// <summary>
    /// After a ceiling hit, velocity.y becomes minus this value, for example -2, so the rise ends
    /// at once.
    /// </summary>
    float afterHitForceDown = 2.0f;
	public bool spring;
	public bool spring_low;
	/// <summary>
	/// Mirrors drag.y being nonzero. It lets the grounded branch run on the next frame even when
	/// the controller does not report isGrounded.
	/// </summary>
	bool chkmoveLand = false;
	public Vector2 sPos;
	public Vector2 direction = new Vector2(0,0);
	
	/// <summary>
	/// touchJumpDown lasts one frame for each touch that begins. touchJumpUp is raised on touch end
	/// and consumed by the air branch or by the next grounded frame.
	/// </summary>
	bool touchJumpDown = false;
	bool touchJumpUp = false;
	bool touching = false;
	/// <summary>
	/// Holds -1, 0 or 1. Only the screen zones set it, and it keeps its value until another zone
	/// changes it or all fingers lift.
	/// </summary>
	int touchMove;
	/// <summary>
	/// Both modes are cleared only when no finger remains, except touchMode1, which a jump release
	/// also clears, so both modes can be set at once.
	/// </summary>
	int touchMode1;
	int touchMode2;
	public GameObject pauseUI;

	public Animator anim;
	public int thisTimeHigh;
	public GameObject jumpEffect;
	/// <summary>
	/// The visible body. Its x scale is set to plus or minus 3 for facing, and y and z are left
	/// untouched.
	/// </summary>
	public GameObject player2;
	/// <summary>
	/// Steps run in this order: scale refresh, touch decoding, facing, grounded and airborne
	/// velocity, gravity or platform y, animation, Move, then post-move resets, pause and music.
	/// </summary>
	void Update()
	{
		// For example, a 1280x720 screen gives 1.333 for both scales.
		m_fScaleWidth = Mathf.Round(Screen.width)/m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height)/m_fScreenHeight;

		// Keeps the character at z = -0.1 whatever else has moved it.
		if(transform.position.z != -0.1f){
			transform.position = new Vector3(transform.position.x, transform.position.y, -0.1f);
		}

		CharacterController controller = GetComponent (typeof(CharacterController)) as CharacterController;

		//touch
		if (Input.touchCount > 0){
			// The second Touch stays default when only one finger is down; it is read only behind
			// touchCount > 1 checks.
			Touch nowTouch = Input.GetTouch (0);
			Touch nowTouch2 = new Touch();
			if(Input.touchCount>1){
				nowTouch2 = Input.GetTouch (1);
			}
			// A first finger on the left half selects mode 1, where finger 0 steers and finger 1
			// jumps. On the right half it selects mode 2, where finger 0 jumps and finger 1
			// steers. Touch positions start at the bottom-left.
			if(nowTouch.position.x < (Screen.width / 2))touchMode1 = 1;
			else touchMode2 = 1;
			//touch methord 1
			if(touchMode1 == 1){
				//往左觸控
				if(nowTouch.position.x < 130 * m_fScaleWidth && nowTouch.position.y < 250 * m_fScaleHeight){
	            	touchMove = -1;
					print("touchMode = 1 and  touch0 = left");
	            }else 
				//往右觸控
				if(nowTouch.position.x > 180 * m_fScaleWidth && nowTouch.position.x < 400 * m_fScaleWidth && nowTouch.position.y < 250 * m_fScaleHeight){
					touchMove = 1;
					print("touchMode = 1 and  touch0 = right");
				}else 
				//不移動
				if(nowTouch.position.x > 130 * m_fScaleWidth && nowTouch.position.x < 180 * m_fScaleWidth ){
					// Move zones in reference units: x below 130 with y below 250 is left, x from
					// 180 to 400 with y below 250 is right, and x from 130 to 180 at any height
					// stops. At scale 1, a touch at (150,400) gives 0 and one at (500,100) leaves
					// touchMove as it was.
					touchMove = 0;
				}
				//true跳躍與false跳躍
				if(Input.touchCount > 1){
					// The jump zone lies within 300 scaled units of the right edge and below a
					// height of 300. Began arms a jump and Ended requests the short-hop cut; other
					// phases change nothing.
					if(nowTouch2.position.x > Screen.width - 300 * m_fScaleWidth && nowTouch2.position.y < 300 * m_fScaleHeight){
						switch(nowTouch2.phase){
						case TouchPhase.Began:
							touchJumpDown = true;
							touching = true;
							print("touchMode = 1 and  touch1 = jumpDown");
							break;
						case TouchPhase.Ended:
							touchJumpDown = false;
							touching = false;
							touchMode1 = 0;
							touchJumpUp = true;
							print("touchMode = 1 and  touch1 = jumpUp");
							break;
						}
					}
				}
			}

			//touch methord 2
			if(touchMode2 == 1){
				//往左觸控
				if(Input.touchCount > 1){
					// The same move zones as mode 1, applied to the second finger.
					if(nowTouch2.position.x < 130 * m_fScaleWidth && nowTouch2.position.y < 250 * m_fScaleHeight){
						touchMove = -1;
						print("touchMode = 2 and  touch1 = left");
					}else 
						//往右觸控
					if(nowTouch2.position.x > 180 * m_fScaleWidth && nowTouch2.position.x < 400 * m_fScaleWidth && nowTouch2.position.y < 250 * m_fScaleHeight){
						touchMove = 1;
						print("touchMode = 2 and  touch1 = right");
					}else 
						//不移動
					if(nowTouch2.position.x > 130 * m_fScaleWidth && nowTouch2.position.x < 180 * m_fScaleWidth ){
						touchMove = 0;
					}
				}
				// A lone finger in the jump zone stops steering, so a mode 2 jump starts from
				// standing and takes the walk-jump branch.
				if(Input.touchCount <= 1){
					if(nowTouch.position.x > Screen.width - 300 * m_fScaleWidth && nowTouch.position.y < 300 * m_fScaleHeight){
						touchMove = 0;
					}
				}
				//true跳躍與false跳躍
				if(nowTouch.position.x > Screen.width - 300 * m_fScaleWidth && nowTouch.position.y < 300 * m_fScaleHeight){
					switch(nowTouch.phase){
					case TouchPhase.Began:
						touchJumpDown = true;
						touching = true;
						print("touchMode = 2 and  touch0 = jumpDown");
						break;
					case TouchPhase.Ended:
						touchJumpDown = false;
						touching = false;
						touchMode1 = 0;
						touchJumpUp = true;
						print("touchMode = 2 and  touch0 = jumpUp");
						break;
					}
				}
			}
			}else if((Input.touchCount == 0 && touchMode1 != 0) || (Input.touchCount == 0 && touchMode2 != 0)){
				//touch methord clear
				touchMode1 = 0;
				// Runs once when the last finger lifts; touchJumpDown and touchJumpUp are left for
				// the movement code.
				touchMode2 = 0;
				touchMove = 0;
				touching = false;
		}

		//控制角色左右方向並縮放角色方向
		if(cancontrol)
        if (Input.GetAxis("Horizontal") > 0 || touchMove == 1)
        {
            // The cancontrol check covers this whole if/else. A touch direction counts even when
            // the axis is zero, and with no input the facing stays as it is.
            int  flipX = 3;
	        Vector3 characterScale = player2.transform.localScale;
	       	characterScale.x = flipX;
			player2.transform.localScale = characterScale;
        }
        else if (Input.GetAxis("Horizontal") < 0 || touchMove == -1)
        {
            int flipX = -3;
	        Vector3 characterScale = player2.transform.localScale;
	        characterScale.x = flipX;
	        player2.transform.localScale = characterScale;
        }


	    if(cancontrol){
		    //正常跳躍
		    if (controller.isGrounded || chkmoveLand)
		    {
			    // This branch runs on real ground or while a platform holds drag.y. jumpEnable is
			    // still true on the first grounded frame after a walk jump, so the effect also
			    // marks the landing before the flags reset.
			    if(jumpEnable){
				    var effect = Instantiate(jumpEffect, new Vector3(transform.position.x,transform.position.y,-1), 
				                             Quaternion.Euler(-90,0,0));
			    }
			    jumpEnable = false;
			    runJumpEnable = false;
			    touchJumpUp = false;
			    startPos = transform.position.y;

			    // Any active touch replaces keyboard input with touchMove, even while a key is
			    // held.
			    velocity = new Vector3 (Input.GetAxis ("Horizontal"), 0, 0);
			    if(Input.touchCount > 0){
				    velocity =  new Vector3(touchMove,0,0);
			    }
                anim.SetBool("jump", false);

			    //觸控走路速度
			    if (velocity.x > 0) velocity = velocity * walkSpeed;

			    // Both signs use walkSpeed, so axis -1 gives -1.5; zero stays zero.
			    if (velocity.x < 0) velocity = velocity * walkSpeed;

			    // Added after scaling, so platform speed is not multiplied. Because velocity.x now
			    // includes drag.x, a jump on a moving platform counts as a moving jump.
			    velocity += drag;
			    if (velocity.x > 0) moveDirection = 1;
			    if (velocity.x < 0) moveDirection = -1;

			    //true跳躍與false跳躍
			    if(canJump && ((Input.GetButtonDown("Jump") && (!Input.GetButton("Fire1") || 
				                                               (Input.GetButton("Fire1") && velocity.x == 0))) ||
                   (touchJumpDown && velocity.x == 0)))
			    {
				    // Walk jump: Jump pressed without Fire1, or with Fire1 while standing, or a
				    // touch jump at zero horizontal speed. Clearing drag.y hands vertical motion
				    // back to gravity.
				    var effect = Instantiate(jumpEffect, new Vector3(transform.position.x,transform.position.y,-1), 
				                             Quaternion.Euler(-90,0,0));
				    drag.y = 0;
				    moveLand.chk = false;
				    velocity.y = walkJump;
					GetComponent<AudioSource>().PlayOneShot(soundJump, 1);
				    jumpEnable = true;
					anim.SetBool("jump", true);
			    }
			    //按住B session
                if (canJump && ((Input.GetButtonDown("Jump") && Input.GetButton("Fire1") && velocity.x != 0)||
                	(touchJumpDown && velocity.x != 0)))
			    {
				    // Run jump: Jump with Fire1 held while moving, or a touch jump while moving.
				    // It sets runJumpEnable, so the air branch steers at runSpeed.
				    var effect = Instantiate(jumpEffect, new Vector3(transform.position.x,transform.position.y,-1), 
				                             Quaternion.Euler(-90,0,0));
				    drag.y = 0;
				    velocity.y = runJump;
				    moveLand.chk = false;
					GetComponent<AudioSource>().PlayOneShot(soundJump, 1);
				    runJumpEnable = true;
					anim.SetBool("jump", true);
			    }
			    //有彈簧
				if(spring){
					// A spring launch needs no button and gives 2 × runJump, 18 by default. The
					// flag comes from the previous frame's collision.
					drag.y = 0;
					velocity.y = runJump * 2;
					moveLand.chk = false;
					runJumpEnable = true;
					spring = false;
				}
				//彈簧低等版session
				if(spring_low){
					// A low spring gives 1.2 × runJump, 10.8 by default. If both flags are set,
					// this one runs last and its speed wins.
					drag.y = 0;
					velocity.y = runJump * 1.2f;
					moveLand.chk = false;
					runJumpEnable = true;
					spring_low = false;
				}
		    }


		    //跳躍中控制
		    if (!controller.isGrounded)
		    {
			    //跑跳與走跳
			    if (Input.GetButton("Fire1"))
			    {
				    // Steering in the air is rebuilt each frame: Fire1 picks runSpeed, otherwise
				    // walkSpeed. The jump flags below override this and add drag.x, so a run jump
				    // with axis 1 and drag.x 0.5 gives 2.5.
				    velocity.x = Input.GetAxis("Horizontal");
				    if(Input.touchCount > 0){
					    velocity.x = touchMove;
				    }
					velocity.x = velocity.x * runSpeed;
			    }
			    else
			    {
				    velocity.x = Input.GetAxis("Horizontal");
				    		if(Input.touchCount > 0){
						velocity.x = touchMove;
				    }
				    velocity.x = velocity.x * walkSpeed;
			    }
			    //按下不放一樣下降
                if (Input.GetButtonUp("Jump")||
					((touchMode1 == 0 && touchJumpUp)||
					(touchMode2 == 0 && touchJumpUp))) {
					// Releasing Jump or lifting the jump finger takes fallSpeed off once, for
					// example from 9 down to 8, so a short press gives a lower jump.
					velocity.y -= fallSpeed;
					touchJumpUp = false;
				}
			    // 跳躍走路緩慢上升
			    if (jumpEnable)
			    {
					velocity.x = Input.GetAxis ("Horizontal");
					if(Input.touchCount > 0){
						velocity.x = touchMove;
				    }
					velocity.x = velocity.x * walkSpeed;
					velocity.x = velocity.x + drag.x;
			    }
				//跳躍跑步緩慢上升
			    if (runJumpEnable)
			    {
					velocity.x = Input.GetAxis ("Horizontal");
					if(Input.touchCount > 0){
						velocity.x = touchMove;
				    }
					velocity.x = velocity.x * runSpeed;
					velocity.x = velocity.x + drag.x;
			    }

		    }

		    //撞到沿遭受力量下降
		    if ((controller.collisionFlags & CollisionFlags.Above) != 0)
		    {
			    // A head hit replaces any upward speed with -afterHitForceDown at once.
			    velocity.y = 0;
			    velocity.y -= afterHitForceDown;
		    }
	    }else{//cancontrol = false
		    // Without control only horizontal speed stops; gravity and platform y still apply
		    // below.
		    velocity.x = 0;
	    }

		//產生重力效果
		if(drag.y == 0){
			chkmoveLand = false;
			// At 60 fps gravity removes about 0.33 per frame, so a jump at 9 peaks after about 27
			// frames.
			velocity.y -= gravity * Time.deltaTime;

			// Caps falling speed at 35.
			if(velocity.y < -35)velocity.y = -35;//最大落下加速度
		}else{
			// On a platform y follows drag.y exactly, and chkmoveLand keeps the grounded branch
			// active on the next frame.
			chkmoveLand = true;
			velocity.y = drag.y;
		}

		//角色動畫
		if(cancontrol){
			// The walk animation plays on the ground, or in the air while moveLand.chk is set;
			// otherwise the jump animation plays.
			if(Input.GetAxis("Horizontal") != 0 || touchMove != 0)
			{	if(controller.isGrounded){
					anim.SetBool ("walk", true);
				}
				else{
					if(moveLand.chk){
						anim.SetBool ("walk", true);
					}else{
						anim.SetBool ("jump", true);
					}
				}
			}else{
				anim.SetBool ("walk", false);
			}
		}else{
			anim.SetBool ("jump", false);
			anim.SetBool ("walk", false);
		}

		//移動
        controller.Move(velocity * Time.deltaTime);

		//死亡相關設置
		if(deadRecover){
			velocity.x = 0;
			velocity.y = 0;
			drag = Vector3.zero;
		}

		//阻斷移動
		if(stop){
			velocity.x = 0;
			velocity.y = 0;
			stop = false;
		}

		// Clears touchJumpDown at the end of the frame it was set while a touch mode is active, so
		// one touch yields at most one jump.
		if((touchJumpDown && touchMode1 != 0) || (touchJumpDown && touchMode2 != 0))
			touchJumpDown = false;

		//暫停鍵
		if(Input.GetButtonDown("Fire3") && cancontrol == true){
			// Fire3 toggles pause only while control is allowed.
			gamePause();
		}

		//音樂播放
		if(!Camera.main.GetComponent<AudioSource>().isPlaying && gameConfig.pauseMode == false){
			// Restarts the main camera's music whenever it has stopped and the game is not paused;
			// Camera.main needs an AudioSource.
			Camera.main.GetComponent<AudioSource>().Play();
		}
    }


	//暫停
	public void gamePause()
	{
		// With timeScale at 0, every Time.deltaTime step is zero, so movement freezes while Update
		// keeps running.
		if(gameConfig.pauseMode == false){
			gameConfig.pauseMode = true;
			Camera.main.GetComponent<AudioSource>().Pause();
			Time.timeScale = 0f;
		}else{
			gameConfig.pauseMode = false;
			Camera.main.GetComponent<AudioSource>().Play();
			Time.timeScale = 1f;
		}
		
		
		if(gameConfig.pauseMode == true){
			Instantiate (pauseUI, transform.position, transform.rotation);
		}else{
			// Instantiate names copies with a (Clone) suffix, so this lookup expects the pauseUI
			// prefab to be named pause.
			GameObject obj = GameObject.Find("pause(Clone)");
			Destroy (obj);
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Leaving any trigger clears both drag axes, which ends platform influence.
		if(drag.y != 0)drag = Vector3.zero;
	}

	//控制碰撞
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Touching anything not tagged moveLand drops drag only when drag.y is already 0; moveLand
		// hits set moveLand.chk. The spring tags are checked independently.
		if (hit.gameObject.tag != "moveLand" ) {
			if(drag.y == 0)drag = Vector3.zero;
		}else
			moveLand.chk = true;

		if (hit.gameObject.tag == "spring")
			spring = true;

		if (hit.gameObject.tag == "spring_low")
			spring_low = true;
	}

	//死亡session
	public void LateUpdate()
	{
		// dead is checked second, so it overrides preDead and forces dieDisk off.
		if(playerconfig.preDead)anim.SetBool ("dieDisk", playerconfig.preDead);
		if (playerconfig.dead)
		{
			anim.SetBool ("dieDisk", false);
		}
	}

	public void dieAniClose(){
		// Resets all animation flags, faces the body right and clears preDead, so LateUpdate stops
		// raising dieDisk.
		anim.SetBool ("dieDisk", false);
		anim.SetBool ("jump", false);
		anim.SetBool ("walk", false);
		int flipX = 3;
		Vector3 characterScale = player2.transform.localScale;
		characterScale.x = flipX;
		player2.transform.localScale = characterScale;
		playerconfig.preDead = false;
	}
}
