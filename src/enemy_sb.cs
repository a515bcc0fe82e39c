/*
 * Drives several enemy kinds from one class, chosen by eid and all run in LateUpdate on a
 * CharacterController. Some jump when the player comes near, others hover and drop jiongbi copies,
 * others weave on a sine wave, and eid 7 patrols around home while the player is away. Every kind
 * shares gravity while airborne, a fall speed clamp at -20, and a reset to home on player death or
 * bonus mode. An instance tagged bomb instead explodes on touching an enemy, a boss or a player
 * without superTime.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using AnimationState = UnityEngine.AnimationState;
using UnityEngine.SceneManagement;
[Serializable]
public class enemy_sb : MonoBehaviour
{
	public float searchRange;
	
	public Transform chaseTarget;
	
	public bool gizmoToggle;
	
	public int eid;
	
	public float moveSpeed;
	
	public float jumpSpeed;
	
	public Vector3 homePoint;
	
	private Vector3 velocity;
	
	public float gravity;
	
	private Vector3 myTransform;
	
	private float distanceToTarget;
	
	private CharacterController controller;
	
	public bool moveLife;
	
	public GameObject jiongbi;
	
	private bool stageClearFool;
	
	private float i;
	
	private float j;
	
	public AudioClip crashSound;
	
	private bool dir;
	
	public enemy_sb()
	{
		searchRange = 3f;
		gizmoToggle = true;
		moveSpeed = 20f;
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
		distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
		// isGrounded reports the result of the previous frame's Move, because this method calls
		// Move only near its end.
		if (controller.isGrounded && distanceToTarget <= searchRange && eid == 0)
		{
			velocity.y = jumpSpeed;
			velocity.x = - moveSpeed;
		}
		if (controller.isGrounded && distanceToTarget <= searchRange && eid == 1)
		{
			velocity.y = jumpSpeed;
			velocity.x = moveSpeed;
			GetComponent<AudioSource>().clip = crashSound;
			GetComponent<AudioSource>().Play();
			// This flag marks an active leap so the next check can stop the eid 1 foe once it has
			// landed with the player out of range.
			stageClearFool = true;
		}
		if (controller.isGrounded && stageClearFool && distanceToTarget >= searchRange && eid == 1)
		{
			velocity.x = 0;
			stageClearFool = false;
		}
		if (controller.isGrounded && distanceToTarget <= searchRange && eid == 2)
		{
			GetComponent<AudioSource>().clip = crashSound;
			GetComponent<AudioSource>().Play();
			velocity.y = jumpSpeed;
			stageClearFool = true;
			// Setting i to 0.2 primes the drop timer, so the first drop happens on the first
			// hovering frame.
			i = 0.2f;
		}
		if (stageClearFool && eid == 2)
		{
			// Once up at y=5, the foe hovers there with gravity turned off. gohomePoint restores
			// gravity 20 and the drop count.
			if (transform.position.y >= 5)
			{
				var pos = transform.position;
				float temp = 5;
				pos.y = temp;
				transform.position = pos;
				velocity.y = 0;
				gravity = 0;
				velocity.x = moveSpeed;
				// j caps the drops at 45. Example: at 60 fps, i gains about 0.017 per frame, so
				// one drop comes about every 12 frames.
				if (i >= 0.2f && j < 45)
				{
					// The drop spawns 1 unit below the foe, and the Vector2 converts to a Vector3
					// with z 0.
					Instantiate(jiongbi, new Vector2(transform.position.x, transform.position.y - 1), transform.rotation);
					j += 1;
					i = 0;
				}
				i += Time.deltaTime;
			}
		}
		if (distanceToTarget <= searchRange && eid == 4)
		{
			// eid 4 uses the same i timer starting from 0, so its first drop comes after 2 seconds
			// in range and then one every 2 seconds.
			if (i >= 2)
			{
				Instantiate(jiongbi, new Vector2(transform.position.x, transform.position.y - 1), transform.rotation);
				i = 0;
			}
			i += Time.deltaTime;
		}
		if (controller.isGrounded)
		{
			// The difference is also below 25 when the target is behind the foe, so eid 5 jumps
			// left whenever it is grounded and more than 5 units above the target, unless the
			// target is 25 or more units ahead.
			if (chaseTarget.transform.position.x - transform.position.x < 25)
			{
				if (transform.position.y - chaseTarget.transform.position.y > 5 && eid == 5)
				{
					velocity.y = jumpSpeed;
					velocity.x = - moveSpeed;
				}
			}
		}
		if (distanceToTarget <= searchRange && eid == 6)
		{
			velocity.x = moveSpeed;
			// Vertical speed follows the sine scaled by jumpSpeed, and the gravity step below
			// still subtracts from it while the foe is airborne.
			velocity.y = (Mathf.Sin(Time.time * 2)) * jumpSpeed;
		}
		if (distanceToTarget <= searchRange && eid == 7)
		{
			if (chaseTarget.transform.position.x >= transform.position.x)
			{
				velocity.x = - moveSpeed;
			}
			else
			{
				velocity.x = moveSpeed;
			}
			velocity.y = (Mathf.Sin(Time.time * 2)) * jumpSpeed;
		}
		else
		{
			if (eid == 7)
			{
				// dir flips at 5 units right of home and back at 5 units left, so the foe patrols
				// homePoint.x ± 5 at speed 2.
				if (transform.position.x - homePoint.x >= 5 && !dir)
				{
					dir = true;
				}
				else
				{
					if (transform.position.x - homePoint.x <= - 5 && dir)
					{
						dir = false;
					}
				}
				if (!dir)
				{
					velocity.x = 2;
				}
				else
				{
					velocity.x = - 2;
				}
				velocity.y = (Mathf.Sin(Time.time * 2)) * jumpSpeed;
			}
		}
		// A foe left more than 1000 units behind the target is parked at (-30, -60) once, and
		// moveLife stops this from repeating until gohomePoint.
		if (transform.position.x - chaseTarget.transform.position.x < - 1000 && moveLife)
		{
			if (this.gameObject.tag == "enemyHit")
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
			if (this.gameObject.tag == "enemy")
			{
				var pos3 = transform.position;
				float temp3 = -30;
				pos3.x = temp3;
				transform.position = pos3;
				var pos4 = transform.position;
				float temp4 = -60;
				pos4.y = temp4;
				transform.position = pos4;
			}
			moveLife = false;
		}
		if (!controller.isGrounded)
		{
			// Gravity is in units per second squared. eid 2 sets it to 0 while hovering.
			velocity.y = velocity.y - gravity * Time.deltaTime;
		}
		controller.Move(velocity * Time.deltaTime);
		// The clamp runs after Move, so it caps the speed used next frame. Example: -20.3 becomes
		// -20.
		if (velocity.y <= - 20)
		{
			velocity.y = -20;
		}
		// This reset runs after Move, so every frame ends with the foe at home while the player is
		// dead or bonus mode is on.
		if (playerconfig.dead || bonusMode.start)
		{
			gohomePoint();
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "killbox")
		{
			velocity.x = 0;
		}
		if (this.gameObject.tag == "enemyHit" && other.tag == "enemy")
		{
			Instantiate(jiongbi, transform.position, transform.rotation);
			Destroy(other.gameObject);
		}
		// A bomb hitting an enemy spawns jiongbi, shakes the camera, sends the enemy to (-30, -60)
		// and itself to (-20, -60), then plays the crash sound. Hitting a boss or the player
		// removes only the bomb.
		if (this.gameObject.tag == "bomb")
		{
			if (other.tag == "enemy")
			{
				Instantiate(jiongbi, transform.position, transform.rotation);
				cameraSmooth2D.cameraShake = true;
				var pos = other.gameObject.transform.position;
				float temp = -30;
				pos.x = temp;
				other.gameObject.transform.position = pos;
				var pos2 = other.gameObject.transform.position;
				float temp2 = -60;
				pos2.y = temp2;
				other.gameObject.transform.position = pos2;
				var pos3 = transform.position;
				float temp3 = -20;
				pos3.x = temp3;
				transform.position = pos3;
				var pos4 = transform.position;
				float temp4 = -60;
				pos4.y = temp4;
				transform.position = pos4;
				GetComponent<AudioSource>().clip = crashSound;
				GetComponent<AudioSource>().Play();
			}
			if (other.tag == "boss")
			{
				Instantiate(jiongbi, transform.position, transform.rotation);
				cameraSmooth2D.cameraShake = true;
				var pos5 = transform.position;
				float temp5 = -20;
				pos5.x = temp5;
				transform.position = pos5;
				var pos6 = transform.position;
				float temp6 = -60;
				pos6.y = temp6;
				transform.position = pos6;
				GetComponent<AudioSource>().clip = crashSound;
				GetComponent<AudioSource>().Play();
			}
			// A player with superTime set passes through without setting the bomb off.
			if (other.tag == "Player" && !playerconfig.superTime)
			{
				Instantiate(jiongbi, transform.position, transform.rotation);
				cameraSmooth2D.cameraShake = true;
				var pos7 = transform.position;
				float temp7 = -20;
				pos7.x = temp7;
				transform.position = pos7;
				var pos8 = transform.position;
				float temp8 = -60;
				pos8.y = temp8;
				transform.position = pos8;
				GetComponent<AudioSource>().clip = crashSound;
				GetComponent<AudioSource>().Play();
			}
			if (other.tag == "moveLand")
			{
				velocity.x = 5;
			}
		}
	}
	
	public virtual void gohomePoint()
	{
		moveLife = true;
		stageClearFool = false;
		// eid 6 keeps its current height, and only its x is returned to home below.
		if (eid != 6)
		{
			transform.position = homePoint;
		}
		velocity.x = 0;
		velocity.y = 0;
		if (eid == 2)
		{
			gravity = 20;
			j = 0;
		}
		// eid 3 is destroyed instead of kept, even though its position was already reset above.
		if (eid == 3)
		{
			Destroy(this.gameObject);
		}
		if (eid == 6)
		{
			var pos = transform.position;
			float temp = homePoint.x;
			pos.x = temp;
			transform.position = pos;
		}
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, searchRange);
	}
}
