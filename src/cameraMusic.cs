/*
 * While an object tagged Player is inside this trigger, the soundD clip is restarted every 0.48
 * seconds of FixedUpdate time. i starts at 1, so the first tick after entering can fire
 * immediately.
 */
using UnityEngine;

[System.Serializable]
public class cameraMusic : MonoBehaviour
{
    public AudioClip soundD;
    public float i = 0;
    public float j = 0;
    public bool soundEf = false;

    public virtual void Start()
    {
        i = 1;
        GetComponent<AudioSource>().clip=soundD;

    }


    public virtual void FixedUpdate()
    {
        if (i >= 0.48f)
        {
            if (soundEf)
            GetComponent<AudioSource>().Play();
            i = 0;
        }

        i += Time.deltaTime;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            soundEf = true;
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
            soundEf = false;
    }
	public void Main()
	{
	}
}
