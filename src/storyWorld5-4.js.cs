using UnityEngine;
using System.Collections;

/// <summary>
/// Cutscene started by the player entering this trigger. It has Chinese lines only and loads boss5
/// when obj has moved past target.
/// </summary>
[System.Serializable]
public class storyWorld54 : MonoBehaviour
{

	public GUISkin customSkin;
	
	public int i;

	private float m_fScreenWidth = 960;
	private float m_fScreenHeight = 540;

	
	private float m_fScaleWidth; //x
	private float m_fScaleHeight; //y

	public string text;
	public AudioClip soundMusic;
	
	public bool talkMode;
	
	public GameObject obj;
	public GameObject objTips;
	public Transform target;
	public bool touchTips;
	
	private float fireRate = 0.2f;
   private float nextFire = 0.0f;
   bool gameStarted;
   private float audioValue = 1;
   
	
	// Use this for initialization

	public void Start(){
	
	talkMode = false;
	
	var run = gameObject.GetComponent("gameConfig");
	}
	
	public void OnGUI() {
		
		GUI.skin = customSkin; //Select the custom GUI Skin i made in the inspector.
		
		GUI.skin.label.fontSize = (int)Mathf.Round (30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round (30 * m_fScaleWidth);

		// Font and Rect use the scale from the previous OnGUI call. At 1920x1080 the scale is 2.
		if (talkMode) GUI.Label (new Rect (20* m_fScaleWidth, 25* m_fScaleHeight, 930* m_fScaleWidth, 60* m_fScaleHeight), text);
		
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth; //this is to resize the GUI elements to work in different resolutions.
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight; //this is to resize the GUI elements to work in different resolutions.
	
	}
	
	public void Update () {
	// The camera shake flag is cleared on every frame while this object is active.
	cameraSmooth2D.cameraShake = false;
	
	if(talkMode){
		
		if(Input.GetButtonDown ("Jump"))
			i++;
		if(Input.GetButtonDown ("Fire1"))
			i++;
		if(Input.GetMouseButtonDown(0) && Input.touchCount > 0) {
		touchTips = true;
		i++;
		}
		
		
		
			if(i==0) text = "呜呜呜，你们再飞呜？世界已经被我停止了呜！";
			if(i==1) text = "国王又被我抓起来了呜？";
			if(i==2) text = "在这里告诉你们个可怕的事呜";
			if(i==3) text = "其实把你们变成方块的就是我呜，呜呜呜";
			if(i==4) text = "国王被捉走，让你们挑战的都是我呜";
			if(i==5) text = "所以我说过许多次了，我是这个世界的主宰呜呜呜";
			if(i==6) text = "好了呜，最后的时刻了，我就让你和国王同归于尽呜";

			
			if(i>=7) {text = "呜呜呜！！";
				
				// Each frame closes 5*deltaTime of the remaining gap to target, so obj eases in.
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}


		
		// This stays true on every later frame; gameStart is started on the first.
		if(obj.transform.position.y - target.position.y <= -0.5f)
		{
		
		if(!gameStarted){gameStarted = true;StartCoroutine(gameStart());}

		
		// Music volume falls 0.2 per 0.2 seconds, reaching 0 after five steps.
		if (Time.time > nextFire)
    		{
        			nextFire = Time.time + fireRate;
					audioValue = audioValue - 0.2f;
					Camera.main.GetComponent<AudioSource>().volume = audioValue;
			}
		}

	}
	
	
	}

	public IEnumerator gameStart(){
	    Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds (3);
        talkMode = false;

		Application.LoadLevel("boss5");

	}
	
	/// <summary>
	/// Only an object tagged Player starts the talk, and it also takes away player control.
	/// </summary>
	public void OnTriggerEnter(Collider other){
	if(other.tag == "Player"){
	talkMode = true;
	playerControls.cancontrol = false;
	}
	}
}
