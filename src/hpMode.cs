/*
 * Records its starting position and snaps back to it on every LateUpdate while playerconfig.dead
 * is true.
 */
using UnityEngine;

[System.Serializable]
public class hpMode : MonoBehaviour
{
	public Vector3 homePoint;
	private Vector3 myTransform;
	
	public virtual void Start()
	{
		myTransform = transform.position;
		homePoint = transform.position;
	}
	
	public virtual void LateUpdate()
	{
        if (playerconfig.dead)
            transform.position = homePoint;
        
    }
	public void Main()
	{
	}
}
