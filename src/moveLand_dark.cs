/*
 * Holds a platform still until the player enters its trigger, then slides it along x at moveSpeedX
 * until it is moveRange past its start. While the player is on it, its velocity is passed to
 * playerControls. When the player dies, the platform snaps back home and stops.
 */
using UnityEngine;

[System.Serializable]
public class moveLand_dark : MonoBehaviour 
{
	public float moveSpeedX;
	public float moveSpeedY;
	public float moveRange;
	public Vector3 homePoint;
	private Vector3 velocity;
	private int moveDirection;
	private float gravity;
	private Vector3 myTransform;
	private bool moveChk;
	public bool playerMove;
	
	public moveLand_dark ()
	{
		moveSpeedX = 20;
		moveSpeedY = 20;
		moveRange = 5;
		velocity = Vector3.zero;
		gravity = 20;
		playerMove = true;
	}
	
	public virtual void Start ()
	{
		myTransform = transform.position;
		homePoint = transform.position;
	}
	
	public virtual void LateUpdate ()
	{
		if(playerconfig.dead)
		{
			transform.position = homePoint;
			velocity.x = 0;
			velocity.y = 0;
			
		}
	}
	
	public virtual void Update ()
	{
		transform.Translate(velocity * Time.deltaTime);
		
		// This is checked after the move, so the platform can overshoot by one frame's step, for
		// example 0.4 units at speed 20 and 0.02 s.
		if(transform.position.x - homePoint.x >= moveRange)
		{
			velocity.x = 0;
		}
		
		if(playerMove && moveChk)
		{
			playerControls.drag = velocity;
		}
		
		
		
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player")
		{
			
			// Every entry by the player restarts the slide, even after it has stopped at the range
			// limit.
			velocity.x = moveSpeedX;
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
