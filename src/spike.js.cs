/*
 * Toggles the object every rateF seconds between its start position and y = -10, keeping x and z,
 * and plays soundClose as it drops.
 */
using UnityEngine;

[System.Serializable]
public class spike : MonoBehaviour
{

public Vector3 homePoint;

public bool spikeClose;
public AudioClip soundClose;

	public float rateF = 2.8f;
	private float nextF = 0.0f;

	
	public void Start(){
	homePoint = transform.position;
	}
	
	public void Update(){
	countDown();
		
		if(spikeClose){
		Vector3 pos = transform.position;
		pos.y = -10;
		transform.position = pos;
		}else{
		
		transform.position = homePoint;
		
		}
	
	}


	public void countDown(){
	
		// With rateF 2.8, the first frame past time 0 drops it, near 2.8 s it returns, and near
		// 5.6 s it drops again.
		if (Time.time > nextF)
    		{
        			nextF = Time.time + rateF;
					if(spikeClose) spikeClose = false;
					else{
					GetComponent<AudioSource>().clip = soundClose;
					GetComponent<AudioSource>().Play();
					spikeClose = true;
					}
			}
	
	}
}
