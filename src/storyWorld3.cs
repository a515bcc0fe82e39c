/*
 * Drives a triggered villain speech: a Player-tagged collider entering the trigger switches talk
 * mode on and clears playerControls.cancontrol. Presses then advance i through nine lines, and
 * from index 9 obj eases toward target. When the position test passes, a single coroutine sends
 * fadeOut to the main camera, waits three seconds and loads world3, while Update steps the
 * camera's audio volume down every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class storyWorld3 : MonoBehaviour {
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
				// The mouse-button check counts only when at least one touch is active, so a plain
				// mouse click with no touches does not advance i.
				if(Input.touchCount > 0){
					touchTips = true;
					i ++;
				}
			}
			else{
				if(i == 0)text = "呜呼呼呼呼呼";
				if(i == 1)text = "你是不是以为那个傻乎乎的墨镜还在等你呜";
				if(i == 2)text = "他已经被我们捉走了呜";
				if(i == 3)text = "忘记自我介绍了，我就是捉走国王的头目，幽灵君呜！";
				if(i == 4)text = "你是不可能战胜我的，因为我不是即将被你打败的BOSS呜";
				if(i == 5)text = "之后你就会知道了，这个世界的主宰是我们呜";
				if(i == 6)text = "我知道你肯定觉得“你这boss迟早会被我消灭”呜";
				if(i == 7)text = "然而这种情况只会在正能量的游戏里才有呜";
				if(i == 8)text = "不过我倒想看看你最后的挣扎，加油呜";
					
				if(i >= 9){
					text = "希望还能见到你呜，呜呼呼呼呼";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			
			// Same 0.5 threshold as the other scenes; holds on every frame while below, and the
			// coroutine is started on the first.
			if(obj.transform.position.y - target.position.y <= -0.5){
				if(!gameStarted){gameStarted = true;StartCoroutine("gameStart");}
				
				if(Time.time > nextFire){
					nextFire = Time.time + fireRate;
					
					audioValue -= 0.2f;
					
					// Expects Camera.main to exist and to carry an AudioSource; each step lowers
					// the volume by 0.2, starting from 1.
					Camera.main.GetComponent<AudioSource>().volume = audioValue;
				}
			}
		}
	}
	
	public IEnumerator gameStart(){
		Camera.main.SendMessage("fadeOut");
		// During the three-second wait talkMode is still true, so Update keeps lowering the volume
		// until the level loads.
		yield return new WaitForSeconds(3);
		talkMode = false;
		Application.LoadLevel("world3");
	}
	
	public void OnTriggerEnter (Collider other) {
		if(other.tag == "Player"){
			talkMode = true;
			playerControls.cancontrol = false;
		}
	}
}
