/*
 * Raising switch and platform tied together by the static cubeUpmode. An object set to SW acts as
 * a trigger: touching it as Player sets the flag, and the object is shown translucent while the
 * flag is on. Objects set to CUBE rise at 30 units per second to CUBEy, stay about three seconds,
 * then clear the flag and sink back to their start. Player death returns cubes home and clears the
 * flag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class crashAppear : MonoBehaviour
{
    //UP方法种类
    [Tooltip("开关，SW是碰撞点，CUBE是放入的object")]
    public choseMode choseMode;

    public float CUBEy = 6.5f;

    Vector3 velocity = Vector3.zero;
    Vector3 homePoint = Vector3.zero;

    [System.NonSerialized]
    public static bool cubeUpmode;
    /// <summary>
    /// Time spent at or above CUBEy. It is reset once the wait ends and whenever the cube is
    /// descending or at home.
    /// </summary>
    float i;
    public AudioClip soundD;
    public virtual void Start()
    {
        if (choseMode == choseMode.CUBE)
        {
            homePoint = transform.position;
        }

    }

    public virtual void Update()
    {
        CUBEScript();
        if (choseMode == choseMode.CUBE)
        {
            transform.Translate(velocity * Time.deltaTime);
        }

        if (choseMode == choseMode.SW)
        {
            if (cubeUpmode)
            {
                Color tmpcolor = gameObject.GetComponent<Renderer>().material.color;
                tmpcolor.a = 0.2f;
                gameObject.GetComponent<Renderer>().material.color = tmpcolor;
            }

            else
            {
                Color tmpcolor = gameObject.GetComponent<Renderer>().material.color;
                tmpcolor.a = 1;
                gameObject.GetComponent<Renderer>().material.color = tmpcolor;
            }
        }
    }

    public virtual void LateUpdate()
    {
        if (choseMode == choseMode.CUBE)
            if (playerconfig.dead)
            {
                transform.position = homePoint;
                velocity.x = 0;
                velocity.y = 0;
                cubeUpmode = false;
            }
    }
  

    public virtual void OnTriggerEnter(Collider other)
    {
        if (choseMode == choseMode.SW)
            if (other.tag == "Player")
                SWScript();
    }

   
    public virtual void SWScript()
    {
        // The sound plays only when the flag turns on, so touching the switch again while it is
        // raised stays silent.
        if (!cubeUpmode)
        {
            GetComponent<AudioSource>().clip = soundD;
            GetComponent<AudioSource>().Play();
        }
        cubeUpmode = true;
    }

    public virtual void CUBEScript()
    {
        if (choseMode == choseMode.CUBE)
        {
            // Reaching CUBEy stops the rise. After three seconds there, the shared flag clears for
            // every crashAppear object.
            if (transform.position.y >= CUBEy)
            {
                velocity.y = 0f;
                if (i >= 3.0f)
                {
                    cubeUpmode = false;
                    i = 0;

                }

                i += Time.deltaTime;
            }

            if (cubeUpmode)
            {
                // The rise stops only once the height passes CUBEy, so it can overshoot by one
                // frame's step, for example 30 × 0.016 = 0.48 units.
                if (transform.position.y <= CUBEy)
                {
                    velocity.y = 30 * 1;
                }

            }

            else
            {
                if (transform.position.y >= homePoint.y)
                {
                    velocity.y = -30 * 1;
                    i = 0;
                }

                else if (transform.position.y <= homePoint.y)
                {
                    velocity.y = 0;
                    i = 0;
                }
            }
        }
    }
	public void Main()
	{
	}
}
