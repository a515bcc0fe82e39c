/*
 * Hops toward chaseTarget when grounded and within searchRange, with its speeds picked from the
 * static hp. Each Update publishes the target position in playerPos, sets velocity only on
 * grounded frames, then applies gravity and moves through the CharacterController. Entering a
 * "killbox" trigger sends the boss home and costs one hp. Going home also clears both this boss's
 * and the player's cancontrol and turns on storystage3.talkMode, so chasing stops until cancontrol
 * is set again. While playerconfig.dead is true, OnGUI puts hp back to 3 and sends the boss home.
 */
using UnityEngine;

public class enemy_boss1 : MonoBehaviour {
    //设置移动脚本
    //设置追踪范围
    public float searchRange = 3f;
    public Transform chaseTarget;
    public bool gizmoToggle = true;
    //追踪速度
    public float moveSpeed = 20;
    public float jumpSpeed;
    public Vector3 homePoint;
    /// <summary>
    /// Static, so it is shared by every instance. Only the values 3, 2 and 1 change the speeds, and
    /// any other value keeps the last ones.
    /// </summary>
    public static int hp=3;
    //的当前速度
    private Vector3 velocity = Vector3.zero;
    //重力速度
    private float gravity = 20f;
    private Vector3 myTransform;
    private float distanceToTarget;
    private CharacterController controller;
    public static bool cancontrol=true;
	public bool moveLife=true;
	public static Vector3 playerPos=Vector3.zero;
	/// <summary>
	/// OnGUI can run several times per frame, so this reset repeats for as long as dead stays true.
	/// </summary>
	void OnGUI(){
		if (playerconfig.dead == true) {
			hp = 3;
			gohomePoint();
		}
	}
    void Start()
    {   
        myTransform = transform.position;
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        hp = 3;
        homePoint = transform.position;
    }

    void Update()
    {
        //计算目标的距离
        distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
		playerPos = chaseTarget.transform.position;
        //当处于跟踪范围并距离跟踪目标一定范围时开始跟踪
        if (controller.isGrounded)
            if (distanceToTarget <= searchRange && cancontrol)
            {
                    velocity.y = jumpSpeed;
                // Facing is set by the sign of the x scale: 2 when the target is to the left, -2
                // when it is to the right.
                if (chaseTarget.position.x - transform.position.x < 0) { 
                    velocity.x = -moveSpeed;
                    transform.localScale = new Vector3(2, transform.localScale.y, transform.localScale.z);
                    
                }
                else { 
                    velocity.x = moveSpeed;
                    transform.localScale = new Vector3(-2, transform.localScale.y, transform.localScale.z);
                }
            }
            else
                velocity.x = 0;
        // These run after the jump has been set, so a changed hp takes effect on the next grounded
        // hop.
        if (hp == 3)
        {
            this.moveSpeed = 8;
            this.jumpSpeed = 12;
        }
        if (hp == 2)
        {
            this.moveSpeed = 8;
            this.jumpSpeed = 8;
        }
        if (hp == 1)
        {
            this.moveSpeed = 7;
            this.jumpSpeed = 0;
        }

        //　让物体受到重力影响
        velocity.y -= gravity * Time.deltaTime;
        //　用CharacterController.Move函数移动物体
        controller.Move(velocity * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "killbox") {
            gohomePoint();
            hp--;
        }
    }

    public void gohomePoint() {
        moveLife = true;
        transform.position = homePoint;
        velocity.x = 0;
        velocity.y = 0;
        playerControls.cancontrol = false;
        cancontrol = false;
        storystage3.talkMode = true;
    }

	void OnDrawGizmos()
	{
        // 设置gizmos的颜色
        Gizmos.color = Color.blue;
        // 绘制一个球体范围
        Gizmos.DrawWireSphere(transform.position, searchRange);
	}
}
