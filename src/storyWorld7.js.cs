/*
 * Plays the caption conversation after the player enters this trigger. Entering turns on talkMode
 * and freezes control, and input steps i through 12 lines in English or Chinese. Past the last
 * line, obj glides toward target, and once obj is at least 0.5 below target the music steps down
 * and gameStart loads world6-7-2 after 3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storyWorld7 : MonoBehaviour
{

	public GUISkin customSkin;
	
	public int i;

	private float m_fScreenWidth = 960;
	private float m_fScreenHeight = 540;

	
	/// <summary>
	/// Both stay 0 until the first OnGUI call sets them, so the first label and font size are
	/// computed with a scale of 0.
	/// </summary>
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
		
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth; //this is to resize the GUI elements to work in different resolutions.
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight; //this is to resize the GUI elements to work in different resolutions.
	
	}
	
	public void Update () {
	
	// While talkMode is false, the dialogue, glide and fade are all skipped, so nothing happens
	// until OnTriggerEnter.
	if(talkMode){
		
		if(Input.GetButtonDown ("Jump"))
			i++;
		if(Input.GetButtonDown ("Fire1"))
			i++;
		if(Input.GetMouseButtonDown(0) && Input.touchCount > 0) {
		touchTips = true;
		i++;
		}
		
		
		if(gameConfig.language=="English"){
		
			if(i==0) text = "What!You found 12 dianonds wuu?";
			if(i==1) text = "wuuuuu!I'm lost!!!";
			if(i==2) text = "I konw you want me return them original wuu";
			if(i==3) text = "but, I don't konw how to do...wuu";
			if(i==4) text = "I just.. just want you play with me wuu";
			if(i==5) text = "I hope you can remember me wuu..";
			if(i==6) text = "I konw you from the other world wuu";
			if(i==7) text = "I don't think that you can find me at last wuu";
			if(i==8) text = "Wuu you will forgot me in the future wuu";
			if(i==9) text = "So I made one and one challenge wuu";
			if(i==10) text = "At last the challenge have been overed wuu";
			if(i==11) text = "Nobody remember me,I'm a along ghost forever wuu";
			// Every i of 12 or more shows this line and keeps moving obj a Time.deltaTime * 5
			// share of the remaining distance toward target each frame.
			if(i>=12) {text = "see you!wuu";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}

		
		}else{
		
			if(i==0) text = "我这精心设计的钻石挑战，居然也达成了呜";
			if(i==1) text = "好呜，我承认你们战胜我了呜";
			if(i==2) text = "我知道呜，你们要想让我把你们变回去呜";
			if(i==3) text = "只是呜，我不知道变回去的方法呜";
			if(i==4) text = "我只是想愚弄你们呜，想让你们陪我玩呜";
			if(i==5) text = "只是希望你们记得我这个幽灵呜";
			if(i==6) text = "我知道你不是这个世界的人呜，就像游戏一样呜";
			if(i==7) text = "我根本就没有想过你还能最后见到我呜";
			if(i==8) text = "不过，最后总会忘记的呜";
			if(i==9) text = "所以为了多让你留在这里，我设计了一个又一个挑战呜";
			if(i==10) text = "但是我的精力也是有限的呜，我只能做到这样了呜";
			if(i==11) text = "最后没有人会记得我，我还是那个孤独的幽灵呜";
			if(i>=12) {text = "再见呜";
				
				obj.transform.position = Vector3.Lerp(obj.transform.position, 
											target.position, Time.deltaTime * 5);
				}

		
		}
		
		// After obj is 0.5 below target, gameStart is started once.
		if(obj.transform.position.y - target.position.y <= -0.5f)
		{
		
		if(!gameStarted){gameStarted = true;StartCoroutine(gameStart());}

		
		// Because nextFire starts at 0, the first step lands on the first frame the position test
		// holds; five steps take the volume from 1 to 0.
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
		Application.LoadLevel("world6-7-2");

	}
	
	/// <summary>
	/// Only colliders tagged "Player" start the talk. A second entry sets talkMode again but leaves
	/// i where it was.
	/// </summary>
	public void OnTriggerEnter(Collider other){
	if(other.tag == "Player"){
	talkMode = true;
	playerControls.cancontrol = false;
	}
	}
}
