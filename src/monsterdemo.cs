/*
 * Eases toward end while its x stays at least 2 units right of the target's. Each frame covers
 * speed times deltaTime of the remaining gap, so it slows down near end.
 */
using UnityEngine;

[System.Serializable]
public class monsterdemo : MonoBehaviour 
{

	public Transform target;
	public float speed;
	public Transform start;
	public Transform end;
	
	public monsterdemo ()
	{
	}
	
	public virtual void Update ()
	{
		if(transform.position.x >= target.position.x + 2)
		{
			move();
		}
	}
	
	public virtual void move ()
	{
		transform.position = Vector3.Lerp(transform.position, end.position, Time.deltaTime * speed);
	}
	
	public virtual void Main ()
	{
	}
}
