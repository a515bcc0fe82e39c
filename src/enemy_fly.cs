/*
 * Moves a flying enemy that charges left at moveSpeed once chaseTarget is within searchRange, then
 * circles past the target in two passes tracked by moveLife. When it is more than 30 units behind,
 * it reappears 20 to 49 units behind at y -2 and flies right at bzSpeed. When it is more than 30
 * units ahead, it reappears 20 to 49 units ahead and flies left at 10. On player death or bonus
 * mode, LateUpdate restarts it ahead of the target if its home lies ahead, and otherwise sends it
 * home.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using AnimationState = UnityEngine.AnimationState;
using UnityEngine.SceneManagement;
[Serializable]
public class enemy_fly : MonoBehaviour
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
	
	public enemy_fly()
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
		if (playerconfig.dead || bonusMode.start)
		{
			// With home at or ahead of the target, the flyer is dropped a random 20 to 49 units
			// ahead, moving left at 10, instead of teleporting back to a home point the target has
			// not reached yet.
			if (homePoint.x >= chaseTarget.transform.position.x)
			{
				var pos = transform.position;
				// Random.Range with int arguments excludes the maximum, so the offset is a whole
				// number from 20 to 49.
				float temp = chaseTarget.transform.position.x + UnityEngine.Random.Range(20, 50);
				pos.x = temp;
				transform.position = pos;
				velocity.x = - 10;
				moveLife = true;
			}
			else
			{
				gohomePoint();
			}
		}
	}
	
	public virtual void Update()
	{
		distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
		// The charge only starts on the left-moving pass, when moveLife is true.
		if (distanceToTarget <= searchRange && moveLife)
		{
			velocity.x = - moveSpeed;
		}
		// Example: target at x 100 and flyer at 65 gives -35, so the flyer is placed at x 100
		// minus 20 to 49 (51 to 80), at y -2, and moves right.
		if (transform.position.x - chaseTarget.transform.position.x < - 30 && moveLife)
		{
			var pos = transform.position;
			float temp = chaseTarget.transform.position.x - UnityEngine.Random.Range(20, 50);
			pos.x = temp;
			transform.position = pos;
			var pos2 = transform.position;
			float temp2 = -2;
			pos2.y = temp2;
			transform.position = pos2;
			velocity.x = bzSpeed;
			moveLife = false;
		}
		if (transform.position.x - chaseTarget.transform.position.x > 30 && moveLife == false)
		{
			var pos = transform.position;
			float temp = chaseTarget.transform.position.x + UnityEngine.Random.Range(20, 50);
			pos.x = temp;
			transform.position = pos;
			var pos2 = transform.position;
			float temp2 = -2;
			pos2.y = temp2;
			transform.position = pos2;
			velocity.x = - 10;
			moveLife = true;
		}
		// Vertical speed bobs between -2 and 2 over an 8 second cycle, and Update overwrites it
		// every frame.
		velocity.y = Mathf.PingPong(Time.time, 4) - 2;
		controller.Move(velocity * Time.deltaTime);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "killbox")
		{
			velocity.x = 0;
		}
		// Only an instance tagged enemyHit destroys the enemy it touches, leaving a jiongbi spawn
		// at its own position.
		if (this.gameObject.tag == "enemyHit" && other.tag == "enemy")
		{
			Instantiate(jiongbi, transform.position, transform.rotation);
			Destroy(other.gameObject);
		}
	}
	
	public virtual void gohomePoint()
	{
		moveLife = true;
		transform.position = homePoint;
		velocity.x = 0;
		velocity.y = 0;
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, searchRange);
	}
}
