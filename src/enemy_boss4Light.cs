/*
 * Drives a CharacterController object that acts as an enemy or a bomb. When eid is 6 and the chase
 * target comes within searchRange, it runs right with a sine-wave vertical speed. It falls under
 * gravity while airborne and is sent back through gohomePoint when the player dies, bonus mode
 * starts or it reaches x -30. Collisions, chosen by tag, destroy enemies, park objects near
 * (-20,-60) or (-30,-60) and raise the shake flag on cameraSmooth2D. Because the parking spots sit
 * at x -30 or more, the next LateUpdate runs gohomePoint for them, which resets their velocity and
 * moveLife.
 */
using UnityEngine;

[System.Serializable]
public class enemy_boss4Light : MonoBehaviour 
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

	public enemy_boss4Light ()
	{
		searchRange = 3;
		gizmoToggle = true;
		moveSpeed = 20;
		velocity = Vector3.zero;
		gravity = 20;
		moveLife = true;
	}
	
	public virtual void Start ()
	{
		myTransform = transform.position;
		controller = (CharacterController)(GetComponent(typeof(CharacterController)));
		homePoint = transform.position;
	}
	
	public virtual void LateUpdate ()
	{
		distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
		if(distanceToTarget <= searchRange && eid == 6)
		{
			velocity.x = moveSpeed;
			// This overwrites the vertical speed every frame, so the gravity step below subtracts
			// only one frame's worth. With jumpSpeed 5 the speed swings between -5 and 5, with a
			// period of pi seconds.
			velocity.y = Mathf.Sin(Time.time*2) * jumpSpeed;
		}
		
		// This holds once the object is more than 1000 units left of the target. Enemy objects
		// are parked at (-30,-60) once, and moveLife stays false until gohomePoint.
		if(transform.position.x - chaseTarget.transform.position.x < -1000 && moveLife)
		{
			if(gameObject.tag == "enemyHit" )
			{
				transform.position = new Vector3(-30,-60,transform.position.z);
			}
			
			if(gameObject.tag == "enemy")
			{
				transform.position = new Vector3(-30,-60,transform.position.z);
			}
			moveLife = false;
		}
			
		
		if(!controller.isGrounded)
		{
			// Gravity builds up only while airborne. For example, 20 units/s² at 0.02 s per frame
			// lowers velocity.y by 0.4 each frame.
			velocity.y = velocity.y -gravity * Time.deltaTime; 
		}
		
		// Movement stops while storyboss4.talkMode is set, but velocity keeps being updated above.
		if(!storyboss4.talkMode)controller.Move(velocity * Time.deltaTime);
		
		
		if(playerconfig.dead || bonusMode.start)
		{
			gohomePoint();
		}
		
		// Any position at x -30 or more, including the parking spots, resets the object through
		// gohomePoint.
		if(transform.position.x >= -30)gohomePoint();
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.tag == "killbox" )
		{
			velocity.x = 0;
		}
		
		// An enemyHit object that touches an enemy spawns jiongbi at its own position and destroys
		// that enemy.
		if(gameObject.tag == "enemyHit" && other.tag == "enemy")
		{
			Instantiate(jiongbi,transform.position,transform.rotation);
			Destroy(other.gameObject);
		}
		
		if(gameObject.tag == "bomb")
		{
			if(other.tag == "enemy")
			{
				Instantiate(jiongbi,transform.position,transform.rotation);
				cameraSmooth2D.cameraShake = true;
				// Moves the struck enemy and this bomb to the parking area instead of destroying
				// them.
				other.gameObject.transform.position = new Vector3(-30,-60,other.gameObject.transform.position.z);
				transform.position = new Vector3(-20,-60,transform.position.z);
				(GetComponent<AudioSource>()).clip = crashSound;
				(GetComponent<AudioSource>()).Play ();
			}
			
			if(other.tag == "boss")
			{
				Instantiate(jiongbi,transform.position,transform.rotation);
				cameraSmooth2D.cameraShake = true;
				transform.position = new Vector3(-20,-60,transform.position.z);
				(GetComponent<AudioSource>()).clip = crashSound;
				(GetComponent<AudioSource>()).Play ();
				
			}
			
			if(other.tag == "Player" && !playerconfig.superTime)
			{
				Instantiate(jiongbi,transform.position,transform.rotation);
				cameraSmooth2D.cameraShake = true;
				transform.position = new Vector3(-20,-60,transform.position.z);
				(GetComponent<AudioSource>()).clip = crashSound;
				(GetComponent<AudioSource>()).Play ();
				
			}
			
			if(other.tag == "moveLand")
			{
				velocity.x  = 5;
			}
		}
		
	}
	
	public virtual void gohomePoint ()
	{
		moveLife = true;
		stageClearFool = false;
		velocity.x = 0;
		velocity.y = 0;
		
		if(eid == 2)
		{
			gravity = 20;
			j = 0;
		}
		
		// eid 3 objects are removed instead of reset.
		if(eid == 3)Destroy(gameObject);
		
		
		
		if(eid == 6)
		{
			
			// Only x is restored: homePoint.x normally, or x 30 when storyboss4.advMode is set.
			if(!storyboss4.advMode)transform.position = new Vector3(homePoint.x,transform.position.y,transform.position.z);
			else
				transform.position = new Vector3(30,transform.position.y,transform.position.z);
		}
		
	}
	
	/// <summary>
	/// Shows the search radius in the editor as a blue wire sphere.
	/// </summary>
	public virtual void OnDrawGizmos ()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, searchRange);
	}
	
	public virtual void Main ()
	{
	}
}
