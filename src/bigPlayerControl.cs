/*
 * Player controller built on a CharacterController. Each Update turns keyboard axes and buttons,
 * or two-finger touch zones, into a velocity, applies gravity or a platform's vertical drag, and
 * then moves. Static flags (cancontrol, canJump, stop, deadRecover, drag) are shared with other
 * scripts, which write them to freeze, halt or carry the player. OnControllerColliderHit and
 * crashTopMode change state that the next Update reads: spring flags, drag, gravity. The same
 * component draws a pause button and toggles pause through gamePause, which also sets the time
 * scale and the camera's music.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bigPlayerControl : MonoBehaviour
{
	public GUISkin customSkin;
    public GUISkin pauseSkin;

    //玩家按钮设定尺寸
    public float m_fScreenWidth = 960;
    public float m_fScreenHeight = 540;

    [System.NonSerialized]
    public static bool deadRecover;	//壳死掉
    [System.NonSerialized]
    public static bool cancontrol = true; //操作旗标
    [System.NonSerialized]
    public static bool canJump = true;	// Jump键可不可用（解决移动物体弹出bug）
    [System.NonSerialized]
    public static bool stop;	//停止旗标
    [System.NonSerialized]
    public static float startPos = 20; // 积分计算用（高山初期位置固定在21所以到20加载）
    [System.NonSerialized]
    public static Vector3 drag = Vector3.zero; // platform 拖带量

    // Player值设定
    public float walkSpeed = 1.5f;
    public float runSpeed = 2f;
    public float fallSpeed = 1f;
    public float walkJump = 9f;
    public float runJump = 9f;
    public float gravity = 20f;
    /// <summary>
    /// Copy of the starting gravity. Jumps negate gravity, and only crashTopMode or the death
    /// branch of LateUpdate restore it from this copy.
    /// </summary>
    public float saveGrav;

    /// <summary>
    /// 1 after moving right and 0 after moving left. It is left unchanged when velocity.x is
    /// exactly 0.
    /// </summary>
    public int moveDirection = 1;

    public AudioClip soundJump;
    public AudioClip soundTop;
    private float soundRate = 0;
    private float soundDelay = 0;

    private Vector3 velocity = Vector3.zero;
    public bool jumpEnable = false; // 唯一一次起跳旗标
    private bool runJumpEnable=false; //唯一一次斜极击
    private float afterHitForceDown=2f; // 硬角色下移
    public bool spring=false;
    public bool spring_low=false;
    private bool chkmoveLand = false;//行走地面入场检查
    public bool crashTop;	// 激浊车身触顶旗标

    public Vector2 sPos;
    public Vector2 direction;
    /// <summary>
    /// touchJumpDown acts as a one-frame press: it is set on TouchPhase.Began and cleared at the
    /// end of Update. touchJumpUp is set on release and cleared on landing.
    /// </summary>
    private bool touchJumpDown, touchJumpUp, touching;
    /// <summary>
    /// touchMove is the touch direction (-1, 0 or 1). touchMode1 or touchMode2 records whether the
    /// first finger landed on the left or right half, and stays set until every finger lifts.
    /// </summary>
    private int touchMove = 0, touchMode1 = 0, touchMode2 = 0;
    public GameObject pauseUI;
    // 引用关于动画
    public Animator anim;
    public GameObject player2;
    public int thisTimeHigh;//记录时间通关时间
    public bool crshTopSoundCheck;
    
    public virtual void Start()
    {
        gameConfig.pauseMode = false; // 取消 暂停旗标

        anim = (Animator)GetComponent("Animator");
        // Must run after the inspector value is applied, because every gravity restore reads this
        // copy.
        saveGrav = gravity;
    }
    
    public virtual void OnGUI()
    {
        GUI.skin = customSkin;
        GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
        GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
        
        ////游戏暂停界面
        GUI.skin = pauseSkin;

        ////游戏暂停判定
        if (cancontrol && !gameConfig.pauseMode) 
        {
            // The pause button is drawn only while control is allowed, the game is not paused, and
            // the active scene is none of these six. Its rect (880,28, 40x40) is in the 960x540
            // reference space and is then scaled.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "stage15") if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "title2") if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world1") if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world2") if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world3") if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world4")
                        if (GUI.Button(new Rect(880 * m_fScaleWidth, 28 * m_fScaleHeight, 40 * m_fScaleWidth, 40 * m_fScaleHeight), string.Empty))
                        gamePause();
        }
    }
    
    public virtual void LateUpdate()
    {
        if (playerconfig.preDead)
        {
            // 前置死亡
		}
        // Runs every LateUpdate while dead. It puts gravity back to its positive value and sets a
        // fixed downward speed, the same reset crashTopMode does.
        if (playerconfig.dead)
        {
            gravity = saveGrav;
            velocity.y = 0;	//保险起见
            velocity.y -= afterHitForceDown;
            crashTop = false;
        }
    }
    public float m_fScaleWidth;
    public float m_fScaleHeight;
    
    public virtual void Update()
    {
        /////按配置image宽度比获得缩放比///////
        m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
        m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;

        // 解决物体脱离影响
        if (transform.position.z != -0.1f)
        {
            Vector3 tmp0 =transform.position;
            tmp0.z = -0.1f;
            transform.position = tmp0;
        }

		// 取得角色移动以外数值
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
        // With a single finger, touch1 stays default at position (0,0), so the jump-zone test on
        // touch1 below cannot pass.
        Touch touch0, touch1 = default(Touch);
        if (Input.touchCount > 0)
        {
            touch0 = Input.GetTouch(0);
            if (Input.touchCount > 1)
                touch1 = Input.GetTouch(1);

            /////检测是否第一次按下屏幕
            if (touch0.position.x >= (Screen.width/2)) touchMode2 = 1; 
            else touchMode1 = 1;

            /////两个按键事件一致
            if (touchMode1 == 1)
            {
                if (touch0.position.x < 140 * m_fScaleWidth && touch0.position.y < 250 * m_fScaleHeight)
                {
                    touchMove = -1;
                    print("touchMode = 1 and  touch0 = left");
                }
                else if (touch0.position.x > 180 * m_fScaleWidth && touch0.position.x < 400 * m_fScaleWidth && touch0.position.y < 250 * m_fScaleHeight)
                {
                    touchMove = 1;
                    print("touchMode = 1 and  touch0 = right");
                }
                else if (touch0.position.x > 140 * m_fScaleWidth && touch0.position.x < 180 * m_fScaleWidth)
                    touchMove = 0;
                
                if(touch1.position.x > Screen.width - 200 * m_fScaleWidth && touch1.position.y < 250 * m_fScaleHeight)
                {
                    if (touch1.phase == TouchPhase.Began)
                    {

                        touchJumpDown = true;
                        touching = true;
                        print("touchMode = 1 and  touch1 = jumpDown");
                    }
                    else if (touch1.phase == TouchPhase.Ended)
                    {

                        touchJumpDown = false;
                        touching = false;
                        // Releasing jump clears touchMode1, so the mode is decided again from
                        // touch0's half on the next frame.
                        touchMode1 = 0;
                        touchJumpUp = true;
                        print("touchMode = 1 and  touch1 = jumpUp");
                    }
                }

            }
            /////两手反向指示
            if (touchMode2 == 1)
            {
                if (Input.touchCount > 1 && touch1.position.x < 140 * m_fScaleWidth && touch1.position.y < 250 * m_fScaleHeight)
                {
                    touchMove = -1;
                    print("touchMode = 2 and  touch1 = left");
                }
                else if (Input.touchCount > 1 && touch1.position.x > 180 * m_fScaleWidth && touch1.position.x < 400 * m_fScaleWidth && touch1.position.y < 250 * m_fScaleHeight)
                {
                    touchMove = 1;
                    print("touchMode = 2 and  touch1 = right");
                }
                else if (Input.touchCount > 1 && touch1.position.x > 140 * m_fScaleWidth && touch1.position.x < 180 * m_fScaleWidth)
                {
                    touchMove = 0;
                }
                else if (Input.touchCount <= 1 && touch0.position.x > Screen.width - 200*m_fScaleWidth && touch0.position.y < 250 * m_fScaleHeight)
                {
                    touchMove = 0;
                }
                
                if (touch0.position.x > Screen.width - 200*m_fScaleWidth && touch0.position.y < 250 * m_fScaleHeight)
                {
                    if (touch0.phase == TouchPhase.Began)
                    {
                        touchJumpDown = true;
                        touching = true;
                        print("touchMode = 2 and  touch0 = jumpDown");
                    }
                    else if (touch0.phase == TouchPhase.Ended)
                    {
                        touchJumpDown = false;
                        touching = false;
                        touchMode1 = 0;
                        touchJumpUp = true;
                        print("touchMode = 2 and  touch0 = jumpUp");
                    }
                }

                
            }

           
        }

        /////离开屏幕后重置状态///////
        if (Input.touchCount == 0 && touchMode1 != 0|| Input.touchCount == 0 && touchMode2 != 0)
        {
            touchMode1 = 0;
            touchMode2 = 0;
            touchMove = 0;
            touching = false;
        }
        
        /////玩家角色左右方向调整///////
        if (cancontrol)
        if (Input.GetAxis("Horizontal") > 0 || touchMove == 1)
        {
            Vector3 tmp01 = player2.transform.localScale;
            float a= 0.9f;
            tmp01.x = a;
            player2.transform.localScale = tmp01;
        }
        else if (Input.GetAxis("Horizontal") < 0 || touchMove == -1)
        {
            Vector3 tmp01 = player2.transform.localScale;
            float a = -0.9f;
            tmp01.x = a;
            player2.transform.localScale = tmp01;
        }

		// 跳跃相关
        if (cancontrol)
        {
            // 落地后通常速度
            if (controller.isGrounded||chkmoveLand)
            {
                //初期化
                jumpEnable = false;
                runJumpEnable = false;
                touchJumpUp = false;
                crshTopSoundCheck = false;
                startPos = transform.position.y; // 起跳时遗失初期位置 解决浮游类物体上的bug
                velocity = new Vector3(Input.GetAxis("Horizontal"), 0, 0);

                // Any active touch overrides the keyboard axis.
                if (Input.touchCount > 0)
                {
                    velocity = new Vector3(touchMove, 0, 0);
                }

                // Both directions scale by walkSpeed. For example, an axis of 1 gives 1.5, and an
                // axis of 0 stays 0.
                if (velocity.x > 0) velocity *= walkSpeed;
                if (velocity.x < 0) velocity *= walkSpeed;
               

                //不入场的话
                velocity += drag;

                // 法线方向斜极
                if (velocity.x > 0) 
                    moveDirection = 1;
                else if (velocity.x < 0) 
                    moveDirection = 0;

                //通常跳跃指令差异判定
                if (canJump && (Input.GetButtonDown("Jump")
                    && (!Input.GetButton("Fire1") || (Input.GetButton("Fire1") && velocity.x == 0))
                    || (touchJumpDown && velocity.x == 0)))
                {
                    drag.y = 0;
                    // moveLand.chk is set by OnControllerColliderHit on touching a moveLand-tagged
                    // object and is cleared here on takeoff.
                    moveLand.chk = false;//通常跳跃
                    velocity.y = runJump;
                    // Negating gravity turns the subtraction below into an addition, so the player
                    // keeps speeding upward until crashTopMode or the death branch restores
                    // saveGrav. A second jump without a restore flips it back to positive.
                    gravity *= -1;
                    GetComponent<AudioSource>().PlayOneShot(soundJump,1);
                    jumpEnable = true;
                    anim.SetBool("jump", true);// 动作指令
                }

          
                if (canJump && (Input.GetButtonDown("Jump") && Input.GetButton("Fire1")&& velocity.x != 0 
                    ||(touchJumpDown && velocity.x != 0)
                    ))
                {
                    drag.y = 0;
                    velocity.y = runJump;
                    gravity *= -1;
                    moveLand.chk = false;
                    GetComponent<AudioSource>().PlayOneShot(soundJump, 1);
                    runJumpEnable = true;
                    anim.SetBool("jump", true);// 动作指令
                }
                // Spring flags are set by collisions and used here only while grounded. With
                // runJump 9, a spring gives 18 and a low spring gives 10.8. Gravity is not
                // negated, so the arc falls normally.
                if (spring)
                {
                    drag.y = 0;
                    velocity.y = runJump * 2f;
                    moveLand.chk = false;
                    runJumpEnable = true;
                    spring = false;
                }
                if (spring_low)
                {
                    drag.y = 0;
                    velocity.y = runJump * 1.2f;
                    moveLand.chk = false;
                    runJumpEnable = true;
                    spring_low = false;
                }
                
            }

            // 中途加速
            if (!controller.isGrounded)
            {
                // 空中可加速类型
                if (Input.GetButton("Fire1"))
                {
                    velocity.x = Input.GetAxis("Horizontal");
                    if (Input.touchCount > 0)
                    {
                        velocity.x = touchMove;
                    }

                    velocity.x *= runSpeed;
                }
                else
                {
                    velocity.x = Input.GetAxis("Horizontal");
                    if (Input.touchCount > 0)
                    {
                        velocity.x = touchMove;
                    }
                    velocity.x *= walkSpeed;
                }

                //一次自动跳跃用
                if (jumpEnable)
                {
                    velocity.x = Input.GetAxis("Horizontal");
                    if (Input.touchCount > 0)
                    {
                        velocity.x = touchMove;
                    }
                    velocity.x *= walkSpeed;
                    velocity.x += drag.x;
                }

                if (runJumpEnable)
                {
                    velocity.x = Input.GetAxis("Horizontal");
                    if (Input.touchCount > 0)
                    {
                        velocity.x = touchMove;
                    }
                    velocity.x *= runSpeed;
                    velocity.x += drag.x;
                }
            }

            // 头碰到砖块
            if ((controller.collisionFlags & CollisionFlags.Above) != 0)
            {
                crashTop = true; // 激浊车身触顶旗标
                // The bump sound and the two-second wait start once per airtime; landing clears
                // crshTopSoundCheck.
                if (!crshTopSoundCheck)
                {
                    GetComponent<AudioSource>().PlayOneShot(soundTop,1);
                    StartCoroutine(crashTopMode());
                    crshTopSoundCheck = true;
                }
            }
        }
        else
        {
            // Without control only horizontal speed is zeroed; gravity and Move still run.
            velocity.x = 0;
        }

		// 重力是否有效
		if (drag.y == 0)
		{
			chkmoveLand=false;			
			velocity.y -= gravity * Time.deltaTime;
            
			if (velocity.y < -35)
				velocity.y = -35;// 下落速度限制
		}
        else
        {// 高度按照平台变化
			chkmoveLand=true;
            velocity.y = drag.y;
        }

		//终前最终速度将被积体位移
        controller.Move(velocity * Time.deltaTime);

        // 接近死亡时瞬移
        if (deadRecover)
        {
            velocity.x = 0;
            velocity.y = 0;
            drag = Vector3.zero;
        }

        // 被打歇停
        if (stop)
        {
            velocity.x = 0;
            velocity.y = 0;
            stop = false;
        }
        // Clearing touchJumpDown at the end of every Update that has an active touch mode makes a
        // touch jump last a single frame.
        if (touchJumpDown&&(touchMode1!=0||touchMode2!=0))
        {
            touchJumpDown = false;
        }

        ////游戏暂停判定
        if (Input.GetButtonDown("Fire3")&& cancontrol)
        {
            gamePause();
            
        }
        


        // Restarts the camera's music whenever it stops outside pause.
        if (!Camera.main.GetComponent<AudioSource>().isPlaying&&!gameConfig.pauseMode)
            Camera.main.GetComponent<AudioSource>().Play();

    }
    
    /// <summary>
    /// Toggles pause. A time scale of 0 freezes all deltaTime-based motion and the WaitForSeconds
    /// in crashTopMode. The pause UI is removed by looking it up by its clone name, so the pauseUI
    /// prefab must produce an object named pause(Clone).
    /// </summary>
    public virtual void gamePause()
    {
        if (!gameConfig.pauseMode)
        {
            gameConfig.pauseMode = true;
            Camera.main.GetComponent<AudioSource>().Pause();
            Time.timeScale = 0;
        }
        else
        {
            gameConfig.pauseMode = false;
            Camera.main.GetComponent<AudioSource>().Play();
            Time.timeScale = 1;
        }

        if (gameConfig.pauseMode)
            GameObject.Instantiate(pauseUI, this.transform.position, this.transform.rotation);
        else
            Object.Destroy(GameObject.Find("pause(Clone)"));
    }
    
    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Any contact with an object not tagged moveLand, the ground included, drops the platform
        // carry.
        if (hit.gameObject.tag != "moveLand")
            drag = Vector3.zero;

        if (hit.gameObject.tag == "moveLand") // platform上 drag
            moveLand.chk = true;

        if (hit.gameObject.tag == "spring")
            spring = true;

        if (hit.gameObject.tag == "spring_low")
            spring_low = true;
        
    }
    // 死亡最后结局动画flash
    public virtual void dieAniClose()
    {
        anim.SetBool("dieDisk", false);	// 死亡动作指令
		playerconfig.preDead=false;
    }
    // 碰撞头部后距离
    public virtual IEnumerator crashTopMode()
    {
        yield return new WaitForSeconds(2f);
        gravity = saveGrav;
        velocity.y = 0;	// 保险起见
        velocity.y -= afterHitForceDown;
        crashTop = false;
    }
	public void Main()
	{
	}
}
