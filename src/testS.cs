/*
 * Each frame eases toward target by Time.deltaTime * smooth of the gap (about 8% at 60 fps with
 * smooth 5), then forces z to -1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class testS : MonoBehaviour {

	public Transform target;
	
	public float smooth = 5;

	// Update is called once per frame
	public virtual void Update () {

		transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * smooth);

		Vector3 position = transform.position;
		position.z = -1;
		transform.position = position;

	}
	public virtual void Main() {}

}
