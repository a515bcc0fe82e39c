/*
 * Returns this object to its starting position whenever the player's death flag is set.
 */
using UnityEngine;

[System.Serializable]
public class lightPlus : MonoBehaviour
{
    public Vector3 homePoint;

    public void Start()
    {
        homePoint = transform.position;
    }

    public void LateUpdate()
    {
        if (playerconfig.dead)
            transform.position = homePoint;
    }
}
