/*
 * Plays a two-line narration that starts with the scene: Start disables player control through the
 * static flag and sets talk mode. Update advances i on input and picks the English or other line.
 * From index 2 it shows an ellipsis and eases obj toward target. When the position test holds,
 * gameStart ends talk mode and loads boss5-1 at once.
 */
using UnityEngine;

public class storyWorld51 : MonoBehaviour {
	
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
		
		// Font size tracks only the width factor. At 1280x720 the size is 30 times 1.333, which
		// rounds to 40.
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
			
			if(gameConfig.language == "English"){
				if(i == 0)text = "Through continuous exploration and hard work";
				if(i == 1)text = "Sunglasses finally came to this place";
					
				// Index 2 is reached after two advances; two presses are enough.
				if(i >= 2){
					text = "...";
					// Vector3.Lerp clamps its fraction, so if Time.deltaTime*5 exceeds 1 (frames
					// slower than 5 fps) obj lands on target in one frame.
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			else{
				if(i == 0)text = "通过不断的探索与努力";
				if(i == 1)text = "只会跳跃的墨镜君终于来到了这个地方";
					
				if(i >= 2){
					text = "...";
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
		Application.LoadLevel("boss5-1");
	}
}
