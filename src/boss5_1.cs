/*
 * Vertical mover driven by a four-step cycle. FixedUpdate adds time to i, and every seTime seconds
 * it moves j through 0,1,2,3 and back to 0, except while storyboss52.talkMode holds the cycle. In
 * mode up, step 0 rises to homePoint.y and step 3 sinks to movePoint. In mode down, step 1 sinks
 * and step 2 rises. Every other step stands still. FixedUpdate only chooses a speed; LateUpdate
 * applies it with Translate.
 */
using UnityEngine;

[System.Serializable]
public class boss5_1 : MonoBehaviour
{
    public AudioClip soundD;
    public float i = 0;
    public float j = 0;

    private Vector3 velocity = Vector3.zero;
    private float speed = 0;
    public Vector3 homePoint;
    public float movePoint;
    public float moveSpeed;
    public float seTime = 0.48f;

    public monsterMode mode;

    public virtual void Start()
    {
        // Starting i at 1 (≥ the default seTime of 0.48) makes the first FixedUpdate outside talk
        // mode move straight to step 1.
        i = 1;
        homePoint = transform.position;
    }

    public virtual void LateUpdate()
    {
        transform.Translate(velocity * Time.deltaTime);
        velocity.x = 0;
        // The new speed is copied after the Translate, so a speed chosen now moves the object on
        // the next LateUpdate.
        velocity.y = speed;

        // On player death the object returns home, the cycle restarts at step 0, and talk mode is
        // switched on, which freezes the step counter.
        if (playerconfig.dead)
        {
            transform.position = homePoint;
            storyboss52.talkMode = true;
            j = 0;
        }
    }

    public virtual void FixedUpdate()
    {
        if (i >= seTime && !storyboss52.talkMode)
        {
            j++;

            // Wraps the step counter, so one full cycle lasts four seTime intervals, 1.92 seconds
            // at the default.
            if (j == 4)
                j = 0;

            i = 0;
        }

        i += Time.deltaTime;

        if (j == 0)
        {
            if (mode == monsterMode.up)
            {
                speed = moveSpeed;

                // Clamps any overshoot from the last frame's step back onto homePoint.y.
                if (transform.position.y >= homePoint.y)
                {
                    speed = 0;
                    {
                        Vector3 tmp0 = transform.position;
                        tmp0.y = homePoint.y;
                        transform.position = tmp0;
                    }
                }
            }
            else speed = 0;
        }

        else if (j == 1)
        {
            if (mode == monsterMode.up)
            {
                speed = 0;
            }
            else if (mode == monsterMode.down)
            {
                speed = moveSpeed * -1;

                // movePoint is the lower limit as an absolute y value, not an offset from home.
                if (transform.position.y <= movePoint)
                {
                    speed = 0;
                    {
                        Vector3 tmp0 = transform.position;
                        tmp0.y = movePoint;
                        transform.position = tmp0;
                    }
                }
            }
        }

        else if (j == 2)
        {
            if (mode == monsterMode.down)
            {
                speed = moveSpeed;
                if (transform.position.y >= homePoint.y)
                {
                    speed = 0;
                    {
                        Vector3 tmp0 = transform.position;
                        tmp0.y = homePoint.y;
                        transform.position = tmp0;
                    }
                }


            }
            else speed = 0;
        }

        else if (j == 3)
        {
            if (mode == monsterMode.up)
            {
                speed = moveSpeed * -1;

                if (transform.position.y <= movePoint)
                {
                    speed = 0;

                    {
                        Vector3 tmp0 = transform.position;
                        tmp0.y = movePoint;
                        transform.position = tmp0;
                    }
                }
            }
            else if (mode == monsterMode.down)
            {
                speed = 0;
            }
        }
    }
	public void Main()
	{
	}
}
