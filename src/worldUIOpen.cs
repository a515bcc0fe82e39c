/*
 * Holds a worldUI object reference that Update never uses.
 */
using System;
using UnityEngine;

[Serializable]
public class worldUIOpen : MonoBehaviour
{
	public GameObject worldUI;
	public virtual void Update()
	{
	 
	}
}
