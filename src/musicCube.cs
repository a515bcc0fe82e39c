/*
 * Moves the object through a repeating four-step vertical cycle, one step every seTime seconds:
 * rest, travel to movePoint, rest, then travel back to homePoint.y. FixedUpdate picks the speed
 * for the current step and snaps the position onto the target once it is reached or passed.
 * LateUpdate turns that speed into a Translate along y. The mode sets the signs: up climbs to
 * movePoint and comes back down, down does the reverse.
 */
using System;
using UnityEngine;

[Serializable]
public class musicCube : MonoBehaviour
{
	public virtual void Start()
	{
		// i starts at 1, which is at or above the default seTime of 0.48. So the first FixedUpdate
		// moves j from 0 to 1 and travel begins at once.
		i = 1;
		homePoint = transform.position;
	}
	public AudioClip soundD;
	public float i;
	public float j;
	private Vector3 velocity = Vector3.zero;
	private float speed;
	public virtual void LateUpdate()
	{
		transform.Translate(velocity*Time.deltaTime);
		velocity.x = 0;
		// Speed is copied after the Translate, so a value chosen in FixedUpdate is applied on the
		// next LateUpdate.
		velocity.y = speed;
	}
	public Vector3 homePoint;
	public float movePoint;
	public float moveSpeed;
	public float seTime = 0.48f;
	public boss5Mode mode;
	public virtual void FixedUpdate()
	{
		if(!(i < seTime))
		{
			j += 1;
			if(j == 4) j = 0;
			i = 0;
	}
	i += Time.deltaTime;
	if(j == 0) speed = 0;
	else
	{
		if(j == 1)
		{
			if(mode == boss5Mode.up)
			{
				speed = moveSpeed;
				if(!(transform.position.y < movePoint))
				{
					speed = 0;
					float _t0;
					Vector3 _t1;
					_t0 = movePoint;
					_t1 = transform.position;
					_t1.y = _t0;
					Vector3 _t2;
					transform.position = _t2 = _t1;
				}
			}
			else if(mode == boss5Mode.down)
			{
				speed = moveSpeed*-1;
				if(!(transform.position.y > movePoint))
				{
					speed = 0;
					float _t3;
					Vector3 _t4;
					_t3 = movePoint;
					_t4 = transform.position;
					_t4.y = _t3;
					Vector3 _t5;
					transform.position = _t5 = _t4;
				}
			}
		}
		else if(j == 2) speed = 0;
		else if(j == 3)
		{
			if(mode == boss5Mode.up)
			{
				speed = moveSpeed*-1;
				if(!(transform.position.y > homePoint.y))
				{
					speed = 0;
					float _t6;
					Vector3 _t7;
					_t6 = homePoint.y;
					_t7 = transform.position;
					_t7.y = _t6;
					Vector3 _t8;
					transform.position = _t8 = _t7;
				}
			}
			else if(mode == boss5Mode.down)
			{
				speed = moveSpeed;
				if(!(transform.position.y <homePoint.y))
				{
					speed = 0;
					float _t9;
					Vector3 _t10;
					_t9 = homePoint.y;
					_t10 = transform.position;
					_t10.y = _t9;
					Vector3 _t11;
					transform.position = _t11 = _t10;
				}
			}
		}
	}
	}
}
