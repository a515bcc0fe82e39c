/*
 * Eases the attached Light's range toward 0 while the shared static lightDark is set, and toward
 * its starting range otherwise. The range is forced to 0 while the player is dead.
 */
using UnityEngine;

[System.Serializable]
public class lightapper : MonoBehaviour 
{

	public float smooth;
	private float lightRange;
	[System.NonSerialized]
	public static bool lightDark= true;

	public lightapper ()
	{
		smooth = 3;
	}
	
	public virtual void Start ()
	{
		lightRange = GetComponent<Light>().range;
	}
	
	public virtual void Update ()
	{
		if(lightDark)GetComponent<Light>().range = Mathf.Lerp(GetComponent<Light>().range, 0, Time.deltaTime * smooth);
		else GetComponent<Light>().range = Mathf.Lerp(GetComponent<Light>().range, lightRange, Time.deltaTime * smooth);
		// Once the range climbs to within 10 of the start, for example above 20 for a start of 30,
		// the light switches back to darkening.
		if(GetComponent<Light>().range > lightRange-10)lightDark = true;
		if(playerconfig.dead)GetComponent<Light>().range = 0;
	}
	
	public virtual void Main ()
	{
	}
}
