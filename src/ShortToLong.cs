/*
 * Swings the object's local X scale between minX and maxX. Each Update applies the width a, flips
 * direction at either bound, and steps a by speedX once i has gathered 0.01 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class ShortToLong : MonoBehaviour
{
	private float a; 
	private bool longMode; 
	private float i; 
	[Header ("设置X的最大值和最小值")]
	public float minX = 5;
	public float maxX = 20;
	[Header ("设置X的速度")]
	public float speedX = 0.1f;// x的增加数值
	
	/// <summary>
	/// Starting at maxX makes the first Update clear longMode, so the object begins by shrinking.
	/// </summary>
	public virtual void Start() => a = maxX;
	public virtual void Update()
	{
		Vector3 _t0;
		float _t1;
		_t1 = a;
		_t0 = transform.localScale;
		_t0.x = _t1;
		Vector3 _t2;
		transform.localScale = _t2 = _t0;
	 
		if(!(a > minX))
		{
			longMode = true;
		}
		
		if(!(a < maxX))
		{
			longMode = false;
		}
		
		if(longMode)
		{
			toLong();
		}
		else
		{
			toShort();
		}
	}
	public virtual void toLong()
	{
		if(!(i < 0.01f))
		{
			a += speedX;
			i = 0;
		}
		i += Time.deltaTime;
	}
	public virtual void toShort()
	{
		if(!(i < 0.01f))
		{
			a -= speedX;
			i = 0;
		}
		i += Time.deltaTime;
	}
}
