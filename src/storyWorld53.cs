/*
 * Plays the rescue dialogue, which starts when a Player-tagged collider enters, and keeps the
 * camera shaking for as long as this object updates. Talk mode then blocks player control, presses
 * advance i through twelve lines in the chosen language, and from index 12 obj eases toward
 * target. When the position test holds, a single coroutine fades the camera, waits three seconds
 * and loads story5-5. Meanwhile the camera's audio volume is lowered every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class storyWorld53 : MonoBehaviour {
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
	
	/// <summary>
	/// Holds the current music volume, which each step writes to the main camera's AudioSource: it
	/// goes from 1 to 0.8 after the first step and to 0.6 after the second.
	/// </summary>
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
		// Set on every frame before the talkMode check, so the static cameraSmooth2D.cameraShake
		// flag is true even before the player reaches the trigger.
		cameraSmooth2D.cameraShake = true;
		if(talkMode){
			// Jump, Fire1 and the touch check are separate ifs, so inputs that all register in the
			// same frame each add one to i and can skip lines.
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
				if(i == 0)text = "Ahahah Fortunately, I arrived in time ";
				if(i == 1)text = "Cube Chan, I did a good job";
				if(i == 2)text = "[King] Ahhhhhhh, who am I, where am I?";
				if(i == 3)text = "[King] Who are you, why are you so strange?";
				if(i == 4)text = "Did the king wake up? I am your right guard M!";
				if(i == 5)text = "[King] How do you all become like this!";
				if(i == 6)text = "Weird magic,and you are very strange too, you don't know?";
				if(i == 7)text = "[King] Ahhhhhh, what happened!";
				if(i == 8)text = "It's a long story, in short, we finally saved you!";
				if(i == 9)text = "Cube Chan, I took the King  go now!";
				if(i == 10)text = "This king ... bigger than me .. so tired";
				if(i == 11)text = "Escape by yourself!";
				
				// Presses past the last line keep raising i, but every value from 12 up shows the
				// same farewell and keeps the movement going.
				if(i >= 12){
					text = "I am leaving first!";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}	
			}
			else{
				if(i == 0)text = "啊哈哈哈，还好我及时到场了！";
				if(i == 1)text = "方块酱我做的不错吧";
				if(i == 2)text = "【国王】 啊啊啊啊啊啊我是谁我在哪";
				if(i == 3)text = "【国王】 你们又是谁，怎么长的怪怪的";
				if(i == 4)text = "啊国王清醒了吗！我是你的右护M啊！";
				if(i == 5)text = "【国王】 你们怎么全都变成这样了！";
				if(i == 6)text = "奇怪的魔法啊，其实你也变得很奇怪了你不知道吗";
				if(i == 7)text = "【国王】 天啊，发生什么事情了！";
				if(i == 8)text = "说来话长，总之我们终于救出你了！";
				if(i == 9)text = "方块酱，我带着国王先走一步咯！";
				if(i == 10)text = "我要顶着跟我差不多大的国王出去还真有点困难啊！";
				if(i == 11)text = "你自己加油逃出来吧！";
				
				if(i >= 12){
					text = "我先走了哦";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}	
			}
			
			// The first frame below the threshold starts gameStart, which sends the fade message.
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
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(3);
        // talkMode is cleared only after the wait, so the dialogue block and its volume steps keep
        // running during the three seconds.
        talkMode = false;
        Application.LoadLevel("story5-5");
    }

    public void OnTriggerEnter (Collider other) {
        if(other.tag == "Player"){
            talkMode = true;
            playerControls.cancontrol = false;
        }
    }
}
