/*
 * Component with no behaviour, holding only the static integer field I.
 */
using System;
using UnityEngine;

[Serializable]
public class stageUI : MonoBehaviour
{
	[NonSerialized]
	public static int I;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	
	}
}
