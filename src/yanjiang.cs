/*
 * Keeps the object parked at (780, -30) until the static start flag is set. It then snaps to
 * homePoint on the first frame and moves along local y at speed units per second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class yanjiang : MonoBehaviour {
	
	public static float speed = 5;
	public Vector3 homePoint;
	private Vector3 velocity = Vector3.zero;
	
	public static bool start;
	
	private bool homeChk = false;
	

	// Use this for initialization
	public virtual void Start () {
		homePoint = transform.position;
		start = false;
	}
	

	public virtual void LateUpdate(){
		// On death the object goes home, and the next Update parks it again.
		if(playerconfig.dead){
			transform.position = homePoint;
			start = false;
		}
	}
	

	public virtual void Update () {
		
		if (!start) {

			Vector3 position = transform.position;
			position.x = 780;
			position.y = -30;
			transform.position = position;
			
			
			homeChk = true;
		} 

		else {
			
			if(homeChk){
				transform.position = homePoint;
				homeChk = false;
			}
			velocity.y = speed;
			transform.Translate( velocity * Time.deltaTime );
		}
		
		
	}
	public virtual void Main() {}
}
