/*
 * Plays a dialogue before the stage. Input is blocked, presses advance a line index, and the final
 * line eases obj toward target. When obj is above target.y − 0.5, the stage music starts and
 * control returns.
 */
using UnityEngine;

[System.Serializable]
	
public class story12 : MonoBehaviour
{
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public GameObject obj;
	public Transform target;

	public float m_fScreenWidth=960,m_fScreenHeight=540;
	public float m_fScaleWidth ;
	public float m_fScaleHeight ;

	/// <summary>
	/// Player input stays blocked until the dialogue ends.
	/// </summary>
	public void Start()
	{
		playerControls.cancontrol = false;
		talkMode = true;
	}
	public void OnGUI(){
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		if(talkMode){
			GUI.Label(new Rect(0 * m_fScaleWidth + 20 * m_fScaleWidth,0 * m_fScaleHeight + 25 * m_fScaleHeight,0 * m_fScaleWidth + 930 * m_fScaleWidth,0 * m_fScaleHeight + 60 * m_fScaleHeight), text);
		}
		// The scales are refreshed after drawing, so each frame uses the previous frame's values.
		m_fScaleWidth = Mathf.Round(Screen.width)/m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height)/m_fScreenHeight;
	}

	public void Update()
	{
		if(talkMode){
			if(Input.GetButtonDown ("Jump")){
				i += 1;
			}
			if(Input.GetButtonDown("Fire1")){
				i += 1;
			}
			else if (Input.GetMouseButtonDown(0)){
				// Fire1 and a mouse click are exclusive within one frame through else-if, though
				// Jump can still add another step. No touch is required here.
				i += 1;
			}
			if(gameConfig.language == "English"){
				if(i == 0)text="hi!long time no see";
				
				if(i == 1)text="This stage is very difficult";
				
				if(i == 2)text="its a challenge stage";
				
				if(i == 3)text="If you think it's very hard";
				
				if(i == 4)text="you can try to exit this stage";
				
				if(i == 5)text="now first, let's try it.";
				
				if(i >= 6){
					text="hurry up！";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}else{
				if(i == 0)text="总觉得好像我们曾经在这个地方遇见过";
				
				if(i == 1)text="哦对了，看来我们是乱入到了挑战模式里了";
				
				if(i == 2)text="我发现这里除了普通关卡外，还有挑战关卡";
				
				if(i == 3)text="挑战关卡感觉就是之前某个关卡的加强版";
				
				if(i == 4)text="不过好像难度提高了不少";
				
				if(i == 5)text="但愿可以顺利通过吧";
				
				if(i == 6)text="总之我会和你一起努力的！";

				if(i >= 7){
					text="加油哦！";
					// Eases obj about 8% of the remaining gap per frame at 60 fps.
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			// Checked on every talk frame, even before the last line appears.
			if(obj.transform.position.y - target.position.y > -0.5f)
				gameStart();
		}
	}
	/// <summary>
	/// Runs once, because cleared talkMode stops further checks.
	/// </summary>
	public void gameStart(){
		talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		GetComponent<AudioSource>().Play();
		playerControls.cancontrol = true;
	}
}
