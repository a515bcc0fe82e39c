/*
 * Plays a caption conversation after the player enters this trigger. OnTriggerEnter turns on
 * talkMode and takes away control. Each press advances i through one of four scripts, chosen by
 * gameConfig.language and by whether gameConfig.emerald is below 12, and OnGUI draws the current
 * line. After the last line, obj glides toward target. Once obj is at least 0.5 below target, the
 * music steps down and gameStart loads end1 or world6-7 using the same emerald test.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storyWorld6 : MonoBehaviour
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

		if (talkMode) GUI.Label (new Rect (20* m_fScaleWidth, 25* m_fScaleHeight, 930* m_fScaleWidth, 60* m_fScaleHeight), text);
		
		// At 1920x1080 both factors are 2, so on the next OnGUI call the label is drawn at (40,
		// 50) sized 1860x120 with a 60-point font.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth; //this is to resize the GUI elements to work in different resolutions.
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight; //this is to resize the GUI elements to work in different resolutions.
	
	}
	
	public void Update () {
	
	if(talkMode){
		
		if(Input.GetButtonDown ("Jump"))
			i++;
		if(Input.GetButtonDown ("Fire1"))
			i++;
		// A mouse press counts here only while a touch is also down. The three inputs are tested
		// separately, so two of them in one frame advance i by 2 and skip a line.
		if(Input.GetMouseButtonDown(0) && Input.touchCount > 0) {
		touchTips = true;
		i++;
		}
		
		if(gameConfig.language=="English"){
		// With fewer than 12 emeralds the script runs 12 lines (i 0 to 11); with 12 or more it
		// runs 6 lines, so the glide starts at i 12 or at i 6.
		if(gameConfig.emerald<12){
		
			if(i==0) text = "Ahhhhh, my castle, it’s like this now";
			if(i==1) text = "And, we have become like this";
			if(i==2) text = "just now , M told me";
			if(i==3) text = "All this is done by the ghost, I want him to change us back";
			if(i==4) text = "But we need to find 12 diamonds to find him";
			if(i==5) text = "It’s too hard, Ahhhh Let me GG";
			if(i==6) text = "I have heard that your soul is not from here";
			if(i==7) text = "Is from another world,Is it like this?";
			if(i==8) text = "So, can't let you help me";
			if(i==9) text = "I know how to get you home, so I will send you back.";
			if(i==10) text = "Thank you for your hard work!";
			if(i==11) text = "And Tnank you come here!";
			if(i>=12) {text = "...";
				
				// Each frame obj moves a Time.deltaTime * 5 share of its remaining distance; at 60
				// fps that is about 8% per frame, so it slows as it nears target.
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}
		
		}else{
		
			if(i==0) text = "You actually found 12 diamonds?";
			if(i==1) text = "We all gave up at the beginning";
			if(i==2) text = "Of course, thank you very much for doing this for us";
			if(i==3) text = "So at least you can find the ghost";
			if(i==4) text = "i will do accounts with he";
			if(i==5) text = "We decided to let the ghost do something for us";
			if(i>=6) {text = "...";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}
		}
		
		}else{
		if(gameConfig.emerald<12){
		
			if(i==0) text = "啊，我的城堡，现在就变成这样了";
			if(i==1) text = "以及，我们也变成这样了";
			if(i==2) text = "刚才我听艾萌告诉我了";
			if(i==3) text = "是那个幽灵做的吧，想让他把我们变回去";
			if(i==4) text = "但是他要我们收集到12块钻石才能找到他";
			if(i==5) text = "这太难了吧，还是让这个王国彻底完蛋吧";
			if(i==6) text = "另外，我有听说过，你的灵魂并不是来自于这里";
			if(i==7) text = "而是另一个世界的灵魂，是这样的吧";
			if(i==8) text = "所以，也不能强求让你帮助我";
			if(i==9) text = "我知道让你回家的方法哦，所以我送你回去吧";
			if(i==10) text = "这一路辛苦你了呢";
			if(i==11) text = "感谢你来囧之国做客，希望以后有机会再来啊";
			if(i>=12) {text = "...";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}
		
		}else{
		
			if(i==0) text = "你居然收集到了12块钻石？";
			if(i==1) text = "说起来原本我们都放弃了，变不回来也没办法了";
			if(i==2) text = "当然很感谢你能为我们做这样的事";
			if(i==3) text = "这样至少可以找到幽灵了，我们还有账要跟他算呢";
			if(i==4) text = "虽然说我们对能不能变回来都不抱以期望了";
			if(i==5) text = "不过在你的帮助下，我们决定让幽灵帮我们做些事";
			if(i>=6) {text = "...";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}
		}
		
		}
		
		
		// Once obj is 0.5 below target, this holds on every frame; gameStart is started once.
		if(obj.transform.position.y - target.position.y <= -0.5f)
		{
		
		// The position test does not look at i, so it can start the ending on any line if obj is
		// already low enough while talkMode is on.
		if(!gameStarted){gameStarted = true;StartCoroutine(gameStart());}

		
		if (Time.time > nextFire)
    		{
        			nextFire = Time.time + fireRate;
					// Lowers the volume by 0.2 every 0.2 seconds: 0.8, 0.6, 0.4, 0.2, then 0 about
					// one second after the first step.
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
        // emerald is read again here, after the 3-second wait, so the scene chosen follows its
        // value at this moment.
        if(gameConfig.emerald<12)Application.LoadLevel("end1");
        else
		Application.LoadLevel("world6-7");

	}
	
	public void OnTriggerEnter(Collider other){
	if(other.tag == "Player"){
	talkMode = true;
	
	playerControls.cancontrol = false;
	}
	}
}
