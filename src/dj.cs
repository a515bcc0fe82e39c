/*
 * Runs a four-line monologue that starts as soon as the scene starts. Start takes control away
 * from the player through the static playerControls.cancontrol flag and turns talk mode on. Update
 * advances a line index on each press and picks the matching English or other-language line, and
 * OnGUI draws the current line scaled from a 960x540 layout. Once the index passes the last line,
 * obj is lerped toward target each frame, and the position test then calls gameStart, which ends
 * talk mode and loads the next scene.
 */
using UnityEngine;

public class dj : MonoBehaviour {
	public GUISkin customSkin;
	
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;	
	
	public int i = 0;
	public string text;
	
	public AudioClip soundMusic;
	
	public bool talkMode = false;
	
	public GameObject obj;
	public GameObject objTips;
	public Transform target;
	
	public bool touchTips = false;
	
	public void Start(){
		playerControls.cancontrol = false;
		
		talkMode = true;
		Component Config = gameObject.GetComponent("gameConfig");
	}
	
	public void OnGUI(){
		GUI.skin = customSkin;
		
		GUI.skin.label.fontSize = (int)Mathf.Round(30  * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		if(talkMode)GUI.Label(new Rect(20 * m_fScaleWidth,25 * m_fScaleHeight,930 * m_fScaleWidth,60 * m_fScaleHeight),text);
		
		// Scale is screen size over the 960x540 reference. At 1920x1080 both factors are 2, so the
		// font becomes 60 and the label is 1860 wide.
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
			
			if(gameConfig.language == "English"){
				if(i == 0)text = "All warriors are defeated";
				if(i == 1)text = "The world has also disappeared";
				if(i == 2)text = "Why is this the end?";
				if(i == 3)text = "Are you kidding me?";
					
				if(i >= 4){
					text = "....";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			else{
				if(i == 0)text = "就这样拯救囧之国的两位勇士都战败了";
				if(i == 1)text = "囧之国从此之后也走向了消失";
				if(i == 2)text = "好像是忽略了什么吗，为什么最后是这样的结局呢";
				if(i == 3)text = "或许是忽略了什么吧";
					
				
				if(i >= 4){
					text = "....";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			
			if(obj.transform.position.y - target.position.y <= -0.5){
				gameStart();
			}
		}
	}
	public void gameStart(){
		talkMode = false;
		Application.LoadLevel("story4-5-3");
	}
}
