/*
 * Moves left at speed once it is within 15 units right of the target's x. It is destroyed once it
 * is more than 25 units left of the target, or when it touches a Player or ci tagged object. For
 * example, with the target at x 100, it starts moving below 115 and is removed below 75.
 */
using UnityEngine;

[System.Serializable]
public class monster1 : MonoBehaviour 
{

	public Transform target;
	public float speed;
	
	public monster1 ()
	{
	}
	
	public virtual void Update ()
	{
		if(transform.position.x < target.position.x + 15)
		{
			// SendMessage reaches every component on this object that has an atk or death method.
			SendMessage("atk",true);
		}
		if(transform.position.x < target.position.x - 25)
		{
			SendMessage("death");
		}
	}
	
	public virtual void atk (bool start)
	{
		if(start)
		{
			transform.position = new Vector3(transform.position.x  - speed * Time.deltaTime, transform.position.y, transform.position.z);
		}
	}
	
	public virtual void death ()
	{
		Destroy(gameObject);
	}
	
	public virtual void OnTriggerEnter (Collider otherObject)
	{
		if(otherObject.gameObject.tag == "Player")
		{
			death();
		}
		
		if(otherObject.gameObject.tag == "ci")
		{
			death();
		}
		
	}
	
	public virtual void Main ()
	{
	}
}
