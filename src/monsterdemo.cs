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
		// Only moves while at least 2 units to the right of the target.
		if(transform.position.x >= target.position.x + 2)
		{
			move();
		}
	}
	
	public virtual void move ()
	{
		// The factor is deltaTime, so each frame's position is a point near start, not accumulated
		// progress toward end.
		transform.position = Vector3.Lerp(start.position, end.position, Time.deltaTime);
	}
	
	public virtual void Main ()
	{
	}
}
