/*
 * Runs a timed, click-through caption scene. Start takes control from the player, and each Update
 * starts openTalk, which turns on talkMode after 15 seconds. While talkMode is on, input steps the
 * counter i through the caption lines that OnGUI draws. After the last line, obj glides toward
 * target. Once obj is at least 0.5 below target, the music volume steps down and gameStart loads
 * stageUI17.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dm : MonoBehaviour
{

	public GUISkin customSkin;

	public int i;

	/// <summary>
	/// Reference resolution: at 1920x1080 both scale factors become 2, so the 30-point font is
	/// drawn at 60 and the label at (40, 50) sized 1860x120.
	/// </summary>
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;

	public float m_fScaleWidth; //x
	public float m_fScaleHeight; //y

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
	playerControls.cancontrol = false;
	var run = gameObject.GetComponent("gameConfig");
	}
	
	public void OnGUI() {
		
		GUI.skin = customSkin; //Select the custom GUI Skin i made in the inspector.
		
		GUI.skin.label.fontSize = (int)Mathf.Round (30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int) Mathf.Round (30 * m_fScaleWidth);

		// Uses the scale factors from the previous OnGUI call, because they are recomputed only
		// after this draw.
		if (talkMode) GUI.Label (new Rect (20* m_fScaleWidth, 25* m_fScaleHeight, 930* m_fScaleWidth, 60* m_fScaleHeight), text);
		
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth; //this is to resize the GUI elements to work in different resolutions.
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight; //this is to resize the GUI elements to work in different resolutions.
	
	}
	
	public void Update () {
	// A new openTalk coroutine starts on every frame, so talkMode turns on 15 seconds after the
	// first frame and each later coroutine sets it true again.
	StartCoroutine(openTalk());
	
	if(talkMode){
		
		if(Input.GetButtonDown ("Jump"))
			i++;
		if(Input.GetButtonDown ("Fire1"))
			i++;
		if(Input.GetMouseButtonDown(0) && Input.touchCount > 0) {
		touchTips = true;
		i++;
		}	
		
		// Any language value other than "English" takes the second script, which has one more line
		// and so begins the glide at i 4 instead of 3.
		if(gameConfig.language=="English"){
		
			if(i==0) text = "Hey! Wait! Who tell you it's end! ? (Touch continue)";
			if(i==1) text = "I am still there";
			if(i==2) text = "Hey! Can this STAFF stop?";

			
			if(i>=3) {text = "....";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}
		
		}else{
		
			if(i==0) text = "喂！等等！谁告诉你结束了！？(点击继续）";
			if(i==1) text = "方块酱也被抓走了就结束了吗？";
			if(i==2) text = "我还在呢，急什么急啊！";
			if(i==3) text = "喂！这个字幕能不能停下来啊！";

			
			if(i>=4) {text = "....";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}

		
		}
		
		// The check runs every frame once obj is 0.5 below target; gameStart is started once.
		if(obj.transform.position.y - target.position.y <= -0.5f)
		{
		
		if(!gameStarted){gameStarted = true;StartCoroutine(gameStart());}

		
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

		Application.LoadLevel("stageUI17");

	}
	
	public IEnumerator openTalk(){
	
	yield return new WaitForSeconds (15);
	talkMode = true;
	
	}
	
}
