/*
 * Moves a platform back and forth diagonally around its start point, or around a square path in
 * roundMode. While the player stands on it, it passes its velocity to the player controls. Each
 * Update picks velocity from moveDirection, changes direction based on the distance from
 * homePoint, and then translates the platform.
 */
using UnityEngine;

[System.Serializable]
public class moveLand : MonoBehaviour 
{
	public float moveSpeedX;
	public float moveSpeedY;
	public float moveRange;
	public Vector3 homePoint;
	private Vector3 velocity;
	private int moveDirection;
	private float gravity;
	private Vector3 myTransform;
	private Vector3 chkVel;
	[System.NonSerialized]
	public static bool chk;
	
	private bool moveChk;
	
	public bool playerMove;
	
	public bool roundMode;

	public moveLand ()
	{
		moveSpeedX = 20;
		moveSpeedY = 20;
		moveRange = 5;
		velocity = Vector3.zero;
		gravity = 20;
		chkVel = Vector3.zero;
		playerMove = true;
	}
	
	static moveLand ()
	{
	}
	
	public virtual void Start ()
	{
		myTransform = transform.position;
		homePoint = transform.position;
		
		if(roundMode)
		{
			moveDirection = 11;
		}
	}
	
	public virtual void Update ()
	{
		// Direction codes: 0 is +x +y and 1 is -x -y. Codes 11 to 14 are +x, +y, -x and -y in
		// turn.
		if(moveDirection == 0)
		{
			velocity.x = moveSpeedX;//FÚŒü
			velocity.y = moveSpeedY;
		}
		
		if(moveDirection == 1)
		{
			velocity.x = (- (moveSpeedX));//FÚŒü
			velocity.y = (- (moveSpeedY));
		}
		
		if(moveDirection == 11)
		{
			velocity.x = moveSpeedX;//FÚŒü
			velocity.y = 0;
		}
		
		if(moveDirection == 12)
		{
			velocity.x = 0;//FÚŒü
			velocity.y = moveSpeedY;
		}
		
		if(moveDirection == 13)
		{
			velocity.x = -moveSpeedX;//FÚŒü
			velocity.y = 0;
		}
		
		if(moveDirection == 14)
		{
			velocity.x = 0;//FÚŒü
			velocity.y = -moveSpeedY;
		}
		
		if(!roundMode)
		{
			// Reverses once the platform passes moveRange on either axis. With moveRange 5 and
			// home x 0, x above 5 sets direction 1 and x below -5 sets direction 0.
			if(homePoint.x - transform.position.x < -moveRange || homePoint.y - transform.position.y < -moveRange)
			{
				moveDirection = 1;
			}
			
			if(homePoint.x - transform.position.x > moveRange || homePoint.y - transform.position.y >  moveRange)
			{
				moveDirection = 0;
			}
		}
		else
		{
			// Each turn requires the current leg. The platform goes right until x passes home plus
			// moveRange, up until y passes it, left until x drops below home minus moveRange, then
			// down until y does, and repeats.
			if(homePoint.x - transform.position.x < -moveRange && moveDirection==11)
			{
				moveDirection = 12;
			}
			
			if(homePoint.y - transform.position.y < -moveRange && moveDirection==12)
			{
				moveDirection = 13;
			}
			
			if(homePoint.x - transform.position.x > moveRange && moveDirection==13)
			{
				moveDirection = 14;
			}
			
			if(homePoint.y - transform.position.y >  moveRange && moveDirection==14)
			{
				moveDirection = 11;
			}	
		}
		
		// The drag is written only while the player is inside the trigger, the shared static chk
		// is set and playerMove is enabled.
		if(moveChk && chk && playerMove)
		{
			playerControls.drag = velocity;
			bigPlayerControl.drag = velocity;
		}
		
		// Translate moves in local space, while the range checks above use world positions.
		transform.Translate(velocity * Time.deltaTime);
		
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player")
		{
			moveChk = true;
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if(other.tag == "Player")
		{
			moveChk = false;
		}
	}
	
	public virtual void Main ()
	{
	}
}
