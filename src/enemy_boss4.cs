/*
 * Moves a boss enemy through a CharacterController, and only the instance with bossID 2 runs the
 * chase logic. While storyboss4.hp is 2 and no talk is running, it runs left. When it falls more
 * than 30 units behind chaseTarget it flips its sprite, reappears 35 units behind and runs right
 * at bzSpeed. Once it is more than 30 units ahead it flips back, reappears 35 units ahead and runs
 * left. moveLife records which of these two passes is active. LateUpdate sends it home on bonus
 * mode, or on player death when bossID is 2.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using AnimationState = UnityEngine.AnimationState;
using UnityEngine.SceneManagement;
[Serializable]
public class enemy_boss4 : MonoBehaviour
{
	public float searchRange;
	
	public Transform chaseTarget;
	
	public bool gizmoToggle;
	
	public float moveSpeed;
	
	public float bzSpeed;
	
	public float jumpSpeed;
	
	public Vector3 homePoint;
	
	private Vector3 velocity;
	
	private float gravity;
	
	private Vector3 myTransform;
	
	private float distanceToTarget;
	
	private CharacterController controller;
	
	public bool moveLife;
	
	public GameObject jiongbi;
	
	public int bossID;
	
	public enemy_boss4()
	{
		searchRange = 3f;
		gizmoToggle = true;
		moveSpeed = 20f;
		bzSpeed = 20f;
		velocity = Vector3.zero;
		gravity = 20f;
		moveLife = true;
	}
	
	public virtual void Start()
	{
		myTransform = transform.position;
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		homePoint = transform.position;
	}
	
	public virtual void LateUpdate()
	{
		// && binds tighter than ||, so bonusMode.start resets a boss with any bossID, while player
		// death resets only bossID 2.
		if (playerconfig.dead && bossID == 2 || bonusMode.start)
		{
			gohomePoint();
		}
	}
	
	public virtual void Update()
	{
		distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
		// Only x is set here, and velocity.x keeps that value on later frames until another branch
		// changes it.
		if (storyboss4.hp == 2 && bossID == 2 && !storyboss4.talkMode && moveLife)
		{
			velocity.x = - moveSpeed;
		}
		// The boss is pinned at (-30, -60) on every frame while hp is 1, so it never drifts more
		// than one frame's Move away.
		if (storyboss4.hp == 1 && bossID == 2)
		{
			var pos = transform.position;
			float temp = -30;
			pos.x = temp;
			transform.position = pos;
			var pos2 = transform.position;
			float temp2 = -60;
			pos2.y = temp2;
			transform.position = pos2;
		}
		// Example: boss at x 10, target at x 45 gives -35 < -30, so the boss moves to x 10 (45 -
		// 35) at y -2, is mirrored, and heads right. Setting moveLife to false keeps this branch
		// from firing again until the return branch below.
		if (transform.position.x - chaseTarget.transform.position.x < - 30 && moveLife && bossID == 2)
		{
			var pos = transform.localScale;
			float x = transform.localScale.x * - 1;
			pos.x = x;
			transform.localScale = pos;
			var pos2 = transform.position;
			float temp = chaseTarget.transform.position.x - 35;
			pos2.x = temp;
			transform.position = pos2;
			var pos3 = transform.position;
			float temp2 = -2;
			pos3.y = temp2;
			transform.position = pos3;
			velocity.x = bzSpeed;
			moveLife = false;
		}
		// Mirror of the branch above. Example: target at 45 and boss beyond x 75 puts the boss at
		// x 80, heading left at a fixed 15 instead of moveSpeed.
		if (transform.position.x - chaseTarget.transform.position.x > 30 && moveLife == false && bossID == 2)
		{
			var pos = transform.localScale;
			float x = transform.localScale.x * - 1;
			pos.x = x;
			transform.localScale = pos;
			var pos2 = transform.position;
			float temp = chaseTarget.transform.position.x + 35;
			pos2.x = temp;
			transform.position = pos2;
			var pos3 = transform.position;
			float temp2 = -2;
			pos3.y = temp2;
			transform.position = pos3;
			velocity.x = - 15;
			moveLife = true;
		}
		// PingPong(Time.time, 4) climbs 0 to 4 and back over 8 seconds, so the vertical speed bobs
		// between -2 and 2.
		velocity.y = Mathf.PingPong(Time.time, 4) - 2;
		controller.Move(velocity * Time.deltaTime);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "killbox")
		{
			velocity.x = 0;
		}
		// Only when this object itself is tagged enemyHit does touching an enemy spawn jiongbi
		// here and destroy that enemy.
		if (this.gameObject.tag == "enemyHit" && other.tag == "enemy")
		{
			Instantiate(jiongbi, transform.position, transform.rotation);
			Destroy(other.gameObject);
		}
	}
	
	/// <summary>
	/// Scale x is forced to 4 whatever the flips in Update left it at, and the chase restarts from
	/// the left-running pass.
	/// </summary>
	public virtual void gohomePoint()
	{
		moveLife = true;
		transform.position = homePoint;
		velocity.x = 0;
		velocity.y = 0;
		var pos = transform.localScale;
		float x = 4;
		pos.x = x;
		transform.localScale = pos;
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, searchRange);
	}
}
