/*
 * Runs the trigger-started caption flow. A Player entering the trigger turns on talkMode and
 * freezes control, and input steps i through 14 lines in English or Chinese. Then obj glides
 * toward target, and once obj is at least 0.5 below target the music steps down and gameStart
 * loads end2 after 3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storyWorld72 : MonoBehaviour
{

	public GUISkin customSkin;
	
	public int i;

	private float m_fScreenWidth = 960;
	private float m_fScreenHeight = 540;

	
	private float m_fScaleWidth; //x
	private float m_fScaleHeight; //y

	public string text;
	public AudioClip soundMusic;
	
	/// <summary>
	/// Set by OnTriggerEnter and cleared by gameStart before the load. While it is false, Update
	/// skips all dialogue logic and OnGUI draws no label.
	/// </summary>
	public bool talkMode;
	
	public GameObject obj;
	public GameObject objTips;
	public Transform target;
	public bool touchTips;
	
	/// <summary>
	/// These drive the music fade: every fireRate seconds audioValue drops by 0.2 and is written to
	/// the main camera's AudioSource.
	/// </summary>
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
		
		// Scale is the screen size over 960x540; at 1280x720 it is about 1.33, so fonts come out
		// at 40.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth; //this is to resize the GUI elements to work in different resolutions.
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight; //this is to resize the GUI elements to work in different resolutions.
	
	}
	
	public void Update () {
	
	if(talkMode){
		
		if(Input.GetButtonDown ("Jump"))
			i++;
		if(Input.GetButtonDown ("Fire1"))
			i++;
		if(Input.GetMouseButtonDown(0) && Input.touchCount > 0) {
		touchTips = true;
		i++;
		}
		
		
		// Both scripts have 14 lines (i 0 to 13), so the glide starts at i 14 in either language.
		// Any value other than "English" selects the Chinese script.
		if(gameConfig.language=="English"){
		
			if(i==0) text = "Wait!!";
			if(i==1) text = "Danm ghost!You think it's over?";
			if(i==2) text = "You can't return ours to original?";
			if(i==3) text = "Okey...The king told me....";
			if(i==4) text = "If you can't return,We have no way too";
			if(i==5) text = "Now,We have to keep this appearance...";
			if(i==6) text = "But you must atone and find how to return us";
			if(i==7) text = "And bulid our country with us!";
			if(i==8) text = "We want change our country,Make it a park";
			if(i==9) text = "You must do this";
			if(i==10) text = "I wish everyone love here in the future";
			if(i==11) text = "Thank you Cube Chan";
			if(i==12) text = "I don't know you are from other world";
			if(i==13) text = "good bye!!";
			
			if(i>=14) {text = "...";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}

		
		}else{
		
			if(i==0) text = "等一等！";
			if(i==1) text = "可恶的幽灵！你以为这样就完了吗";
			if(i==2) text = "你不仅把我们变成这样，居然还没办法变回去！";
			if(i==3) text = "不过，之前我已经和国王商讨过了";
			if(i==4) text = "现在已经这样了，怎么抱怨也没用的对吧";
			if(i==5) text = "所以既然都无法改变，那就暂时让我们保持这样吧";
			if(i==6) text = "所以你得赎罪，一方面要帮助我们找回变回原样的办法";
			if(i==7) text = "另外就是帮助我们一起发展王国吧！";
			if(i==8) text = "吸引那些游客前来观光，把囧之国打造成一个挑战的乐园";
			if(i==9) text = "这也就是你赎罪的方法了";
			if(i==10) text = "我希望以后大家都会喜欢囧之国的";
			if(i==11) text = "对了，方块酱的话，感谢你一路的帮助";
			if(i==12) text = "在一开始，我根本不知道你不是这里的人";
			if(i==13) text = "也没有什么多余想说的，只有一句：谢谢你";
			if(i>=14) {text = "再见啦...";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}
		}
		
		// This holds on every frame once obj is 0.5 below target; gameStart is started once.
		if(obj.transform.position.y - target.position.y <= -0.5f)
		{
		
		if(!gameStarted){gameStarted = true;StartCoroutine(gameStart());}

		
		// nextFire starts at 0, so the first volume step happens on the very first frame the
		// position test holds.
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
		// talkMode is cleared first, so the label is gone when the load runs, 3 seconds after
		// fadeOut is sent.
		Application.LoadLevel("end2");

	}
	
	public void OnTriggerEnter(Collider other){
	if(other.tag == "Player"){
	talkMode = true;
	playerControls.cancontrol = false;
	}
	}
}
