/*
 * Removes its game object about waitTime seconds after it starts updating, using a coroutine that
 * waits and then destroys it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyPsc : MonoBehaviour 
{

	public float waitTime;

	public destroyPsc ()
	{
		waitTime = 3;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		StartCoroutine(des());
	}
	
	public virtual IEnumerator des ()
	{
		
		yield return new WaitForSeconds(waitTime);
		
		Destroy(gameObject);

	}
	
	public virtual void Main ()
	{
	}
}
