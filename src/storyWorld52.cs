/*
 * Handles a triggered dialogue before the story5-3 scene: talk mode turns on and
 * playerControls.cancontrol is cleared when a Player-tagged collider enters the trigger. Presses
 * advance i through five lines, and from index 5 obj eases toward target. When the position test
 * holds, gameStart is started once as a coroutine that fades the camera, waits three seconds and
 * loads story5-3, while the music volume is stepped down.
 */
using UnityEngine;
using System.Collections;

public class storyWorld52 : MonoBehaviour {
	public GUISkin customSkin;
	
	private float m_fScreenWidth = 960;
	private float m_fScreenHeight = 540;
	private float m_fScaleWidth;
	private float m_fScaleHeight;	
	
	public int i = 0;
	public string text;
	
	public AudioClip soundMusic;
	
	public bool talkMode = false;
	
	public GameObject obj;
	public GameObject objTips;
	public Transform target;
	
	private float fireRate = 0.2F;
	private float nextFire = 0.0F;
	bool gameStarted;
	
	private float audioValue = 1;
	
	public bool touchTips = false;
	
	public void Start(){
		// Talk mode starts off here, so no line is drawn and no input is read until OnTriggerEnter
		// enables it.
		talkMode = false;
		Component Config = gameObject.GetComponent("gameConfig");
	}
	
	public void OnGUI(){
		GUI.skin = customSkin;
		
		GUI.skin.label.fontSize = (int)Mathf.Round(30  * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		if(talkMode)GUI.Label(new Rect(20 * m_fScaleWidth,25 * m_fScaleHeight,930 * m_fScaleWidth,60 * m_fScaleHeight),text);
		
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	public void Update () {
		
		if(talkMode){
			if(Input.GetButtonDown("Jump")){
				i ++;
			}
		
			if(Input.GetButtonDown("Fire1")){
				i ++;
			}
			
			if(Input.GetMouseButtonDown(0)){
				if(Input.touchCount > 0){
					// This script only ever sets touchTips to true and never resets it.
					touchTips = true;
					i ++;
				}
			}
			else{
				if(i == 0)text = "收到了方块酱的求救信息";
				if(i == 1)text = "所以这种时候肯定又要靠我了吧";
				if(i == 2)text = "不过它在城堡顶端呢";
				if(i == 3)text = "我这样要怎么帮助他呢";
				if(i == 4)text = "哦对了！";
					
				if(i >= 5){
					text = "看我飞上去";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			
			// Once the object is 0.5 or more below the target, the fade and the coroutine start and
			// the volume drops.
			if(obj.transform.position.y - target.position.y <= -0.5){
				if(!gameStarted){gameStarted = true;StartCoroutine("gameStart");}
				
				if(Time.time > nextFire){
					nextFire = Time.time + fireRate;
					
					audioValue -= 0.2f;
					
					Camera.main.GetComponent<AudioSource>().volume = audioValue;
				}
			}
		}
	}
	
	public IEnumerator gameStart(){
		// SendMessage invokes fadeOut on the main camera's components. The wait that follows uses
		// WaitForSeconds, which counts scaled game time.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(3);
		talkMode = false;
		Application.LoadLevel("story5-3");
	}
	
	public void OnTriggerEnter (Collider other) {
		if(other.tag == "Player"){
			talkMode = true;
			playerControls.cancontrol = false;
		}
	}
}
