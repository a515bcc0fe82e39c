/*
 * Flies in sweeps around chaseTarget and drops bomb prefabs on a timer, with speed and bomb
 * interval set by the static hp. Two timers drive it. j counts up to timeF and then spawns a bomb
 * 3 units below. i counts up to 2.5 s and then steps the current sweep: leftward sweeps ease
 * moveSpeed toward -1 and bob on a sine, while rightward sweeps ease down and dive to y -4 before
 * turning left. Passing the target also flips direction. Without cancontrol, velocity.x is left as
 * it is and y only bobs. A "bomb" hit costs hp and starts talk mode, and leaving the bounds or
 * touching a "killbox" re-enters from (-18,18).
 */
using UnityEngine;

public class enemy_boss3 : MonoBehaviour {
    //设置移动脚本
    //设置追踪范围
    public float searchRange = 3f;
    /// <summary>
    /// i is the sweep-step timer and j the bomb timer, both in seconds.
    /// </summary>
    public float i=3;
    public float j=3;
    public Transform chaseTarget;
    public bool gizmoToggle = true;
    //追踪速度
    public float moveSpeed = -3;
    public float moveSpeedY = -3;
    public float jumpSpeed;
    public Vector3 homePoint;
    public static int hp=3;
    //的当前速度
    private Vector3 velocity = Vector3.zero;
    //重力速度
    private float gravity;
    /// <summary>
    /// Seconds between bombs: 3, 2.2 or 1.3 for hp 3, 2 or 1.
    /// </summary>
    private float timeF=3;
    private Vector3 myTransform;
    private float distanceToTarget;
    private CharacterController controller;
    public bool moveLife=true;
    public static bool cancontrol;
    public GameObject bomb;
    public Direction myDirection;
    public static Vector3 playerPos=Vector3.zero;
	void OnGUI(){
		if (playerconfig.dead == true) {

            hp = 3;
            playerControls.cancontrol = false;
            cancontrol = false;
            storyboss3.talkMode = true;
			gohomePoint();
		}
	}
    void Start()
    {   
        myTransform = transform.position;
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        myDirection = Direction.Left;
        homePoint = transform.position;
        i = 3;
        j = 3;
        hp = 3;
    }

    void Update()
    {
        //计算目标的距离
        distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
        playerPos = chaseTarget.transform.position;
        //当处于跟踪范围并距离跟踪目标一定范围时开始跟踪
        if (cancontrol)
        {
            if (hp == 3 )
            {
                velocity.x = moveSpeed;
                timeF = 3;
            }
            if (hp == 2)
            {
                // Example: moveSpeed -3 gives -3.6 at hp 2, and -4.2 at hp 1.
                velocity.x = moveSpeed*(1.2f);
                timeF = 2.2f;
            }
            if (hp == 1)
            {
                velocity.x = moveSpeed*(1.4f);
                timeF = 1.3f;
            }
        }
        else
            velocity.y = Mathf.Sin(Time.time * 2) * 1.5f;
        // Bounds check: x below -20 or y above 20 restarts the entry.
        if (transform.position.x <-20 )
            gohomePoint2();
        if (transform.position.y >20)
            gohomePoint2();
        // Start and both home methods set j to 3, which is at least any timeF, so a bomb drops on
        // the first controlled frame.
        if (j >= timeF && cancontrol)
        {
            Instantiate(bomb, new Vector2(transform.position.x, transform.position.y-3), transform.rotation);
            j = 0;
        }
        j += Time.deltaTime;
        if (i >= 2.5 && cancontrol)
        {
            if (myDirection == Direction.Left)
            {
                // From -3 the steps give -2.5, -2, -1.5 and -1, then stop, since -1 is not below
                // -1.
                if (moveSpeed <-1)
                    moveSpeed += 0.5f;
                velocity.y = Mathf.Sin(Time.time * 2) * 1.5f;
            }
            if (myDirection == Direction.Right)
            {
                if(moveSpeed >1)
                moveSpeed -= 0.5f;
                // Dives at speed 4 until y reaches -4, then resets to a leftward sweep at -3.
                if (transform.position.y > -4)
                    velocity.y = -4;
                else
                {
                    moveSpeed = -3;
                    myDirection = Direction.Left;
                }
            }
            i = 0;
        }
        i += Time.deltaTime;
        // A left sweep can turn right only while moveSpeed is still below -1, that is, before the
        // easing steps have reached -1.
        if(moveSpeed<-1)
            if(myDirection == Direction.Left)
                if (transform.position.x < chaseTarget.transform.position.x)
                {
                    // New rightward speed: 3, 3.5 or 4.5 for hp 3, 2 or 1.
                    if(hp==3)
                        moveSpeed = 3;
                    if (hp == 2)
                        moveSpeed = 3.5f;
                    if (hp == 1)
                        moveSpeed = 4.5f;
                    myDirection = Direction.Right;
                }
        // A right sweep ends as soon as the boss passes the target.
        if (myDirection == Direction.Right)
            if (transform.position.x > chaseTarget.transform.position.x)
            {
                moveSpeed = -3;
                myDirection = Direction.Left;
            }

        //　让物体受到重力影响
        velocity.y -= gravity * Time.deltaTime;
        //　用CharacterController.Move函数移动物体
        controller.Move(velocity * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "killbox") {
            gohomePoint2();
        }
        // Besides costing hp, this clears both control flags and turns on storyboss3.talkMode
        // before the boss is sent home.
        if (other.tag == "bomb")
        {
            hp--;
            playerControls.cancontrol = false;
            cancontrol = false;
            storyboss3.talkMode = true;
            gohomePoint();
        }
    }

    public void gohomePoint() {
        moveLife = true;
        moveSpeed = -3;
        i = 3;
        j = 3;
        transform.position = homePoint;
        velocity.x = 0;
        velocity.y = 0;
        myDirection = Direction.Left;
    }
    /// <summary>
    /// Re-entry from the top left at moveSpeed 5 heading right, with i and j set to 3 so that a
    /// sweep step and a bomb both fire at once.
    /// </summary>
    public void gohomePoint2() {
        moveLife = true;
        moveSpeed = 5;
        i = 3;
        j = 3;
        transform.position = new Vector2(-18,18);
        velocity.x = 0;
        velocity.y = 0;
        myDirection = Direction.Right;
    }
	void OnDrawGizmos()
	{
        // 设置gizmos的颜色
        Gizmos.color = Color.blue;
        // 绘制一个球体范围
        Gizmos.DrawWireSphere(transform.position, searchRange);
	}
}
