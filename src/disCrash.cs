/*
 * Obstacle that jumps 100 units straight up once the target comes within side units horizontally
 * and 30 units vertically, and returns to its start on player death or when bonusMode.start is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class disCrash : MonoBehaviour
{
    public Transform chaseTarget;
    Vector3 homePoint;
    public float side;

    public virtual void Start()
    {
        homePoint = transform.position;
    }
    public virtual void Update()
    {
        // The test runs only while the position equals homePoint exactly, so after one jump it
        // cannot fire again until LateUpdate resets it.
        if (homePoint == transform.position)
        {
            if (!playerconfig.dead)
                if (Mathf.Abs(chaseTarget.transform.position.x - transform.position.x) <= side)
                    if (Mathf.Abs(chaseTarget.transform.position.y - transform.position.y) <= 30)
                    {
                        {

                            float tmp0 = transform.position.y + 100;
                            {
                                Vector3 tmp00 = transform.position;
                                tmp00.y = tmp0;
                                transform.position = tmp00;
                            };
                        }
                    }
        }
    }

    public virtual void LateUpdate()
    {
        if (playerconfig.dead || bonusMode.start)
            transform.position = homePoint;
    }
	public void Main()
	{
	}
}
