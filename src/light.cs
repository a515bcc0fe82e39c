/*
 * Pulses the attached Light's range between 0.4 and 0.8 of originalRange, which is set only in
 * Main.
 */
using UnityEngine;

[System.Serializable]
public class light : MonoBehaviour 
{

	public float duration;
	private float originalRange;

	public light ()
	{
		duration = 3;
	}
	
	public virtual void Update ()
	{
		float lerp = Mathf.PingPong(Time.time, duration);
		// For example, with duration 3 and PingPong at 1.5, the factor is 0.6.
		lerp = lerp/duration*0.4f+0.4f;
		GetComponent<Light>().range= originalRange * lerp;
	}
	
	public virtual void Main ()
	{
		originalRange = GetComponent<Light>().range;
	}
}
