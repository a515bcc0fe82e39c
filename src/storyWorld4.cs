/*
 * Shows a four-line monologue that starts with the scene. Start clears playerControls.cancontrol
 * and enables talk mode, and Update advances i on each press. From index 4, Update blanks the text
 * and eases obj toward target. Once the position test passes, gameStart turns talk mode off and
 * loads world1 directly, with no fade or coroutine.
 */
using UnityEngine;

public class storyWorld4 : MonoBehaviour {
	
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
			else{
				if(i == 0)text = "通过了层层阻碍后终于再一次战胜了强敌";
				if(i == 1)text = "没有了墨镜先生的指引所以我应该走向何方呢";
				if(i == 2)text = "不过也只能前进了吧，前方的风格很诡异呢";
				if(i == 3)text = "好像是要与之前的幽灵头目进行最终决战了";
					
				if(i >= 4){
					text = "";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			
			if(obj.transform.position.y - target.position.y <= -0.5){
				gameStart();
			}
		}
	}
	public void gameStart(){
		// Clearing talkMode means later Update calls skip the whole dialogue block, including the
		// call that leads here.
		talkMode = false;
		Application.LoadLevel("world1");
	}
}
