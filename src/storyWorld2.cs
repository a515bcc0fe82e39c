/*
 * Plays a triggered dialogue: talk mode stays off until a collider tagged Player enters this
 * object's trigger, which also clears playerControls.cancontrol. While talking, each Jump, Fire1
 * or touch-backed mouse press advances i, and Update maps i to one of twelve lines in the chosen
 * language. From index 12, obj is lerped toward target. When the position test holds, gameStart
 * runs once as a coroutine and the main camera's music volume is stepped down until the coroutine
 * loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class storyWorld2 : MonoBehaviour {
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
	
	/// <summary>
	/// fireRate is the spacing in seconds between volume steps, and nextFire is the earliest
	/// Time.time at which the next step may happen.
	/// </summary>
	private float fireRate = 0.2F;
	private float nextFire = 0.0F;
	bool gameStarted;
	
	/// <summary>
	/// Starts at full volume and loses 0.2 per step: 1, 0.8, 0.6, 0.4, 0.2, then about 0, so the
	/// music is near silent roughly one second after the condition first holds.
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
				if(i == 0)text = "I saw you fought with that very strange man";
				if(i == 1)text = "I'm still thinking how to help you";
				if(i == 2)text = "It turned out that you were better than me";
				if(i == 3)text = "It seems that we do not mean that there is no fighting power";
				if(i == 4)text = "It's very good";
				if(i == 5)text = "Ha ha you don't say I like a cameo role";
				if(i == 6)text = "I can guess what you want to say";
				if(i == 7)text = "I saw it,the king was in the world 5 of the castle";
				if(i == 8)text = "The next we will go to the world 2";
				if(i == 9)text = "Ah? Why do you say why I know it so clearly";
				if(i == 10)text = "Because I can jump very high, ha ha ha";
				if(i == 11)text = "Next we continue their efforts, jump now!";
				
				if(i >= 12){
					text = "flyyyyyyyy!";
					// Lerp by deltaTime*5 covers a fixed fraction of the remaining gap each frame,
					// about 8% at 60 fps, so obj eases in and slows as it nears target.
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			else{
				if(i == 0)text = "刚才我看到你和那个长的极其奇怪的家伙对战了";
				if(i == 1)text = "我还在想怎么可以帮助一下你";
				if(i == 2)text = "结果没想到你比我更有办法啊";
				if(i == 3)text = "看来我们变成这样也不是说就没有战斗力啊";
				if(i == 4)text = "突然觉得这副身体好像也是很不错的";
				if(i == 5)text = "哈哈哈哈你就不要说我就像龙套角色一样的了";
				if(i == 6)text = "我发现我可以读心哦，就现在你肯定在吐槽我";
				if(i == 7)text = "说起来之前我看了下，国王被关在第五世界的城堡里";
				if(i == 8)text = "之前的叫做第一世界，接下来要去的是第二世界吧";
				if(i == 9)text = "啊？你说为什么我知道的那么清楚啊";
				if(i == 10)text = "因为刚才我在半空中把这片大地一眼看透了，就是五块大陆哦";
				if(i == 11)text = "接下来我们继续各自努力吧，我先跳囖";
				
				if(i >= 12){
					text = "看我飞行！！";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			
			if(obj.transform.position.y - target.position.y <= -0.5){
				// gameStarted keeps the coroutine from being started again on later frames while
				// the condition still holds.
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
		talkMode = false;
		Application.LoadLevel("ADsences");
	}
	
	public void OnTriggerEnter (Collider other) {
		if(other.tag == "Player"){
			talkMode = true;
			playerControls.cancontrol = false;
		}
	}
}
