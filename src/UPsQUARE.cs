using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class UPsQUARE : MonoBehaviour {

	private bool moveChk;

	public float moveSpeedX;
	public float moveSpeedY;

	public bool canJump;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// drag is rewritten every frame while the player is inside.
		if (moveChk) {

			playerControls.drag.x = moveSpeedX;
			playerControls.drag.y = moveSpeedY;

		}

	}

	public virtual void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			moveChk = true;

			// Inside the zone jumping follows canJump. Leaving restores jumping and zeroes drag.
			if(canJump)  playerControls.canJump = true;
			else  playerControls.canJump = false;
		}
	}

	public virtual void OnTriggerExit(Collider other) {
		if(other.tag == "Player") {
			moveChk = false;
			playerControls.drag = Vector3.zero;
			playerControls.canJump = true;
		}
	}


}
