/*
 * On player contact, moveScene takes control away, spawns claerUI, waits two seconds, fades the
 * camera and waits two more, then restores control and loads build index N. Meanwhile stageO
 * drives the same stepped volume fade as in stageOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class stageOverLast : MonoBehaviour {
	
	public int N;
	
	public static bool stageO = false;
	
	public float audioValue;
	
	public float nextFire;
	public float fireRate = 0.05f;
	
	public GameObject claerUI;


	void OnTriggerEnter(Collider otherObject){
		if(otherObject.gameObject.tag == "Player"){
			StartCoroutine(moveScene());
			stageO = true;

		}
	}

	
	public virtual void Update(){
		
		if(stageO && Time.time > nextFire){
			nextFire = Time.time + fireRate;
			
			audioValue -= 0.03f;
			Camera.main.GetComponent<AudioSource>().volume = (1 + audioValue);
			
		}
		

		


	}
	
	public virtual IEnumerator moveScene(){

		playerControls.cancontrol = false;
		playerControls.stop = true;
		playerconfig.superTime = true;
		
		Instantiate (claerUI, transform.position, transform.rotation);
		yield return new WaitForSeconds (2);

		Camera.main.SendMessage("fadeOut");

		yield return new WaitForSeconds (2);
		playerconfig.superTime = false;

		stageO = false;
		// Static flags outlive the scene load, so control is handed back before the load.
		playerControls.cancontrol = true;
		
		Application.LoadLevel(N);

		
	}
	
	
}
