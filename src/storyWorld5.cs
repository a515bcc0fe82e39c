/*
 * Runs the triggered boss taunt before the next story scene. A Player-tagged collider entering the
 * trigger turns talk mode on and clears playerControls.cancontrol, and presses then walk i through
 * four lines in English or the other language. From index 4, obj eases toward target. When the
 * position test holds, a guarded coroutine fades the camera, waits three seconds and loads
 * story4-5-2, while Update lowers the main camera's audio volume in 0.2 steps every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class storyWorld5 : MonoBehaviour {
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
					touchTips = true;
					i ++;
				}
			}
			
			// The language check compares with the exact string English; any other value,
			// including null, takes the second branch.
			if(gameConfig.language == "English"){
				if(i == 0)text = "wuhuhuhu,you can't move";
				if(i == 1)text = "I said that you can't beat me.";
				if(i == 2)text = "Now you and the sunglasses are defeated by me";
				if(i == 3)text = "Nobody can stop me!";
					
				// Index 4 is reached after four advances, and since further presses keep raising
				// i, every later value stays in this branch.
				if(i >= 4){
					text = "wuhuhuhuhu";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			else{
				if(i == 0)text = "呜呼呼呼呼呼，动不了了吧";
				if(i == 1)text = "我可说过你是不可能战胜我的呜";
				if(i == 2)text = "现在你和墨镜都被我战胜了呜";
				if(i == 3)text = "已经没有人可以阻止我了呜！";
					
				if(i >= 4){
					text = "呜呼呼呼呼！";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			
			if(obj.transform.position.y - target.position.y <= -0.5){
				if(!gameStarted){gameStarted = true;StartCoroutine("gameStart");}
				
				if(Time.time > nextFire){
					// nextFire is set from the current time, so volume steps are at least 0.2
					// seconds apart whatever the frame rate.
					nextFire = Time.time + fireRate;
					
					audioValue -= 0.2f;
					
					Camera.main.GetComponent<AudioSource>().volume = audioValue;
				}
			}
		}
	}
	
	public IEnumerator gameStart(){
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(3);
		talkMode = false;
		Application.LoadLevel("story4-5-2");
	}
	
	public void OnTriggerEnter (Collider other) {
		if(other.tag == "Player"){
			talkMode = true;
			playerControls.cancontrol = false;
		}
	}
}
