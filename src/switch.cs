/*
 * Exposes a player reference, a speed, a range and per-axis flags and offsets as inspector fields;
 * its trigger handler reacts only to Player-tagged colliders.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class @switch : MonoBehaviour {

	public Transform player;
	
	public float moveSpeed;
	
	public float playerRange;
	
	private bool moveX = false;
	private bool moveY = false;
	
	public bool Xside;
	public bool Yside;

	public float x;
	public float y;

	public bool playerMove = false;

	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") {
			

		}
	}
	public virtual void Main() {}

}
