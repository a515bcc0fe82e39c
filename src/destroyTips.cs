/*
 * When an object tagged Player enters this trigger, destroys the spawned touchTips clone found by
 * name and then this object.
 */
using UnityEngine;

[System.Serializable]
public class destroyTips : MonoBehaviour 
{

	public destroyTips ()
	{
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider otherObject)
	{
		if(otherObject.gameObject.tag == "Player")
		{
			Destroy(GameObject.Find("touchTips(Clone)"));
			Destroy(gameObject);
		}
		
	}
	
	public virtual void Main ()
	{
	}
}
