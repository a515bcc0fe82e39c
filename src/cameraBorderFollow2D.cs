/*
 * Moves the camera sideways in steps once the followed object leaves a dead zone of borderX on
 * either side of it, and holds the camera at the height it started at. Each frame Update reads the
 * player's playerControls.moveDirection. Crossing the right border while moving Right latches
 * moveScreenRight, and crossing the left border while moving Left latches moveScreenLeft. While a
 * flag is latched, the camera x is damped toward its own x plus or minus borderX, so it keeps
 * sliding until the target falls past the opposite border, which clears that flag.
 */
using UnityEngine;

public class cameraBorderFollow2D : MonoBehaviour {
    public GameObject cameraTarget; //指向玩家跟随物体，在这个物体往左右两方的边框超出一定距离截取克制
    public GameObject player;
    public float cameraHight;//相机高度
    public float smoothTime = 0.2f;//平滑移动的精度
    public float borderX = 2.0f;//设置水平的边界限制,在这个边界以内物体移动不会改变相机的位置,比如修改指2.0两边就各有2.0距离
    public float borderY = 2.0f;//垂直边界
    /// <summary>
    /// Only its y component is used, as the SmoothDamp state for both directions.
    /// </summary>
    private Vector2 velocity;//平滑移动的速度
    bool moveScreenRight = false;
    bool moveScreenLeft = false;
    // Use this for initialization
    void Start()
    {
        // Cached once so that the last block of Update can put the camera back at this height
        // every frame.
        cameraHight = this.GetComponent<Camera>().transform.position.y;
        
    }

    // Update is called once per frame
    void Update()
    {
        playerControls playerControl = (playerControls)player.GetComponent(typeof(playerControls));

        // Example: camera x 10, borderX 2, and the target at 12.5 moving Right latches the
        // rightward move.
        if (cameraTarget.transform.position.x > this.GetComponent<Camera>().transform.position.x + borderX && playerControl.moveDirection==(int)Direction.Right)
        {
            moveScreenRight = true;
        }

        if (moveScreenRight == true)
        {
            // 左右方移动开启后,且超过右跟随框  smoothTime:smoothDamp平滑时间  velocity.y 相机传感器移动参数，可不用管
            float s = Mathf.SmoothDamp(this.GetComponent<Camera>().transform.position.x, this.GetComponent<Camera>().transform.position.x + borderX, ref velocity.y, smoothTime);
            Vector3 temp = this.GetComponent<Camera>().transform.position;
            temp.x = s;
            this.GetComponent<Camera>().transform.position = temp;
        }

        //判断target是不是退出了右边界的部分,停止移动
        if (cameraTarget.transform.position.x < this.GetComponent<Camera>().transform.position.x - borderX)
        {
            // With the target at 12.5, the camera keeps moving until its x passes 14.5, which puts
            // the target behind the left border.
            moveScreenRight = false;
        }

        if (cameraTarget.transform.position.x < this.GetComponent<Camera>().transform.position.x - borderX && playerControl.moveDirection==(int)Direction.Left)
        {
            moveScreenLeft = true;
        }
        if (moveScreenLeft == true)
        {
            // 左方移动开启后,且超过左跟随框
            float s = Mathf.SmoothDamp(this.GetComponent<Camera>().transform.position.x, this.GetComponent<Camera>().transform.position.x - borderX, ref velocity.y, smoothTime);
            Vector3 temp = this.GetComponent<Camera>().transform.position;
            temp.x = s;
            this.GetComponent<Camera>().transform.position = temp;
        }
        if (cameraTarget.transform.position.x > this.GetComponent<Camera>().transform.position.x + borderX)
        {
            moveScreenLeft = false;
        }
        {
            // Runs on every frame whatever the flags are.
            float s = cameraHight;
            Vector3 temp = this.GetComponent<Camera>().transform.position;
            temp.y = s;
            this.GetComponent<Camera>().transform.position = temp;
        }

    }
}
