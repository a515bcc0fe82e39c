/*
 * Every frame, sets this object's collider to a trigger while it is no lower than half a unit
 * below target, and solid otherwise.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using AnimationState = UnityEngine.AnimationState;
using UnityEngine.SceneManagement;
[Serializable]
public class grassC : MonoBehaviour
{
	
	
	public grassC()
	{
	}
	
	public virtual void Update()
	{
		// Example: target at y 3 and object at y 2.6 gives 2.6 ≥ 2.5, so the collider becomes a
		// trigger.
		if (transform.position.y >= target.position.y - 0.5f)
		{
			GetComponent<Collider>().isTrigger = true;
		}
		else
		{
			GetComponent<Collider>().isTrigger = false;
		}
	}
	
	public Transform target;
}
