/*
 * Moves a platform diagonally back and forth within moveRange of its start while the storyboss51
 * fight is active, and carries the player by passing its velocity into the player controls' drag.
 * Touching it opens the boss talk, and player death or bonus start returns it and player2 to their
 * start points.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class h : MonoBehaviour
{
	public float moveSpeedX;
	public float moveSpeedY;
	public float moveRange;
	public Vector3 homePoint;
	public Vector3 P2HomePoint;
    
	private Vector3 velocity;
	private int moveDirection; 
	private float gravity;
	private Vector3 myTransform;
	private Vector3 chkVel;
	[System.NonSerialized]
	public static bool chk;
	private bool moveChk;
	public bool playerMove;

	public GameObject player2;

	public h()
	{
		moveSpeedX = 20;
                moveSpeedY = 20;
		moveRange = 5;
		velocity = Vector3.zero;
		gravity = 20;
		chkVel = Vector3.zero;
		playerMove = true;
	}

	static h()
	{
	
	}

	public void Start()
	{
		myTransform = transform.position;
		homePoint = transform.position;
	        P2HomePoint = player2.transform.position;

		if(storyboss51.hp == 3)
			velocity.x = 0;
	}

	public void LateUpdate()
	{
		if (playerconfig.dead || bonusMode.start)
			gohomePoint();
	}

	public void Update()
	{
		// Velocity is only set while boss hp is below 3 or the talk runs; direction 0 moves toward
		// positive x and y, and direction 1 moves toward negative x and y.
		if(moveDirection == 0)
		{
			if(storyboss51.hp < 3 || storyboss51.talkMode)
			{
				velocity.x = moveSpeedX; 
                                velocity.y = moveSpeedY; 
			}
		}

		if(moveDirection == 1)
		{
			if(storyboss51.hp < 3 || storyboss51.talkMode)
			{
				velocity.x = -moveSpeedX; 
                                velocity.y = -moveSpeedY; 
			}
		}

		if(storyboss51.talkMode)
			velocity.x = 0;

		if(storyboss51.hp == 1)
		     moveSpeedX = 25;

                if(storyboss51.hp == 0)
		     player2.transform.Translate(Vector3.up * 10 * Time.deltaTime);
		
		// Passing the range on either axis flips the direction; with moveRange 5 and home x 0,
		// reaching x 5.1 switches to direction 1.
		if(homePoint.x-transform.position.x < -moveRange || homePoint.y-transform.position.y < -moveRange)
		{ 
			moveDirection = 1;
		}
		if(homePoint.x-transform.position.x > moveRange || homePoint.y-transform.position.y > moveRange)
		{ 
			moveDirection = 0; 
		}

		// Drag is only pushed while the player is on this platform, the shared chk flag is set and
		// playerMove allows it.
		if(moveChk && chk && playerMove)
		{
			playerControls.drag = velocity;
			bigPlayerControl.drag = velocity;
		}

		transform.Translate(velocity * Time.deltaTime);
	}

	public IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
                        moveChk = true;
			velocity.x = 0;
			yield return new WaitForSeconds(0.05f);
			storyboss51.talkMode = true;
		}
	}

        public void OnTriggerExit(Collider other)
        {
	        if(other.tag == "Player")
	                moveChk = false;
	}

	public void gohomePoint()
	{
		transform.position = homePoint;
		player2.transform.position = P2HomePoint;
		velocity.x = 0;
		velocity.y = 0;
		moveSpeedX = 5;
	}
}
