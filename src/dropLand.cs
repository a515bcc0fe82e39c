using UnityEngine;
using System.Collections;

/// <summary>
/// A platform that falls a delay after the player touches it. It returns to its start once it drops
/// 200 units below it, or when the player dies.
/// </summary>
public class dropLand : MonoBehaviour {

	// 重力系数
	public float gravity = 2;
    //掉落延时
    public float second=0.3f;
	// 设置出生点上下移动
	public Vector3 homePoint;
	public Vector3 targetPoint;
	//记录一下速度
	private Vector3 velocity = Vector3.zero;
	//设置速度
	private float speed;
	public bool check = false;
	private float distanceToTarget;
	public bool playerDead=false;
	// Use this for initialization
	void Start() {
		this.homePoint = this.transform.position;
		this.targetPoint = new Vector3(this.transform.position.x,this.transform.position.y - 200f , 0);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// gravity is the speed gained in a 1/60 s frame; scaled by deltaTime the fall does not
		// depend on the frame rate.
		if (check == true)
			velocity.y -= gravity * 60 * Time.deltaTime;
		this.transform.Translate (velocity * Time.deltaTime);
		if (playerconfig.dead == true)
			gohomePoint ();
		if (this.transform.position.y < targetPoint.y)
			gohomePoint ();
	}
	/// <summary>
	/// Unity runs this trigger as a coroutine: it waits "second" seconds and then arms the fall.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "Player") {
            yield return new WaitForSeconds(second);
            if (playerDead == false)
				check = true;
		}
	}
	public void gohomePoint(){
		// Clearing both check and velocity leaves the platform at rest at home until it is touched
		// again.
		check = false;
		velocity.y = 0;
		this.transform.position = homePoint;
	}

}
