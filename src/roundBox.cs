/*
 * Spins the object around its local z axis at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

[System.Serializable]
public class roundBox : MonoBehaviour
{
    public float speed = 5f;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
	public void Main()
	{
	}
}
