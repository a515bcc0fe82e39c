/*
 * Moves a boss that bobs up and down on a sine wave and keeps to the side away from the player
 * inside x -15 to 15. Its horizontal speed rises as storyboss52.hp falls: 3 at hp 3, 5 at hp 2, 7
 * at hp 1. Every frame it publishes the player position in the static playerPos. Being hit by a
 * bomb turns on storyboss52.talkMode, which halts horizontal motion, and throws the bomb to the
 * far side with a crash sound. While the player is dead, OnGUI clears both control flags and sends
 * the boss home.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using AnimationState = UnityEngine.AnimationState;
using UnityEngine.SceneManagement;
[Serializable]
public class enemy_boss5 : MonoBehaviour
{
	public float searchRange;
	
	public Transform chaseTarget;
	
	public bool gizmoToggle;
	
	public float moveSpeed;
	
	public float moveSpeedY;
	
	public float jumpSpeed;

	public Vector3 homePoint;
	
	private Vector3 velocity;
	
	private float gravity;
	
	private Vector3 myTransform;
	
	private float distanceToTarget;
	
	private CharacterController controller;
	
	public bool moveLife;
	
	[NonSerialized]
	public static Vector3 playerPos = Vector3.zero;
	
	[NonSerialized]
	public static bool cancontrol;
	
	public AudioClip crashSound;
	
	public enemy_boss5()
	{
		searchRange = 3f;
		gizmoToggle = true;
		// The speed stays -3 until one of the hp cases in Update overwrites it. With -3, moveLeft
		// would actually push right.
		moveSpeed = -3;
		moveSpeedY = -3;
		velocity = Vector3.zero;
		moveLife = true;
	}
	
	/// <summary>
	/// OnGUI can run more than once per frame, so this reset repeats on each GUI event while the
	/// player is dead.
	/// </summary>
	public virtual void OnGUI()
	{
		if (playerconfig.dead)
		{
			playerControls.cancontrol = false;
			cancontrol = false;
			gohomePoint();
		}
	}
	
	public virtual void Start()
	{
		myTransform = transform.position;
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		homePoint = transform.position;
	}
	
	public virtual void Update()
	{
		distanceToTarget = Vector3.Distance(chaseTarget.transform.position, transform.position);
		playerPos = chaseTarget.transform.position;
		// The sine gives a vertical speed between -1.5 and 1.5, repeating every π seconds.
		velocity.y = (Mathf.Sin(Time.time * 2)) * 1.5f;
		if (storyboss52.hp == 3)
		{
			moveSpeed = 3;
		}
		if (storyboss52.hp == 2)
		{
			moveSpeed = 5;
		}
		if (storyboss52.hp == 1)
		{
			moveSpeed = 7;
		}
		if (storyboss52.talkMode)
		{
			velocity.x = 0;
		}
		if (!storyboss52.talkMode)
		{
			// A player at or right of the boss sends it left, and a player on its left sends it
			// right, so the boss keeps moving away from the player.
			if (playerPos.x >= transform.position.x)
			{
				moveLeft();
			}
			else
			{
				{
					if (playerPos.x <= transform.position.x)
					{
						moveRight();
					}
					else
					{
						{
							velocity.x = 0;
						}
					}
				}
			}
		}
		controller.Move(velocity * Time.deltaTime);
	}
	
	public virtual void moveLeft()
	{
		// This holds the left wall at x -15. Example: at x -15.2 the speed becomes 0 rather than
		// negative, so the boss stops there.
		if (transform.position.x >= - 15)
		{
			velocity.x = - moveSpeed;
		}
		else
		{
			{
				velocity.x = 0;
			}
		}
	}
	
	public virtual void moveRight()
	{
		// Right-side counterpart of moveLeft, holding the wall at x 15.
		if (transform.position.x <= 15)
		{
			velocity.x = moveSpeed;
		}
		else
		{
			{
				velocity.x = 0;
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "bomb")
		{
			// Talk mode makes Update zero velocity.x, freezing the boss horizontally until
			// talkMode is cleared elsewhere.
			storyboss52.talkMode = true;
			// The bomb goes to the side opposite the boss. A boss at x 3 sends it to -15.4, a boss
			// at x -3 sends it to 15.4, and its height is always set to 7.9.
			if (transform.position.x >= 0)
			{
				var pos3 = other.gameObject.transform.position;
				float temp3 = -15.4f;
				pos3.x = temp3;
				other.gameObject.transform.position = pos3;
			}
			else
			{
				var pos4 = other.gameObject.transform.position;
				float temp4 = 15.4f;
				pos4.x = temp4;
				other.gameObject.transform.position = pos4;
			}
			var pos = other.gameObject.transform.position;
			float temp = 7.9f;
			pos.y = temp;
			other.gameObject.transform.position = pos;
			GetComponent<AudioSource>().clip = crashSound;
			GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// velocity.y is not cleared here because Update recomputes it from the sine on every frame.
	/// </summary>
	public virtual void gohomePoint()
	{
		moveLife = true;
		transform.position = homePoint;
		velocity.x = 0;
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(transform.position, searchRange);
	}
}
