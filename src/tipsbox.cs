/*
 * Shows a paid hint when the player walks in. The trigger picks the question text for
 * gameConfig.language, pauses time and takes control away, and OnGUI then draws the text with Next
 * and Exit buttons. Fire1 or Next pays jiongbi from gameConfig.jiongBi once and swaps in the
 * answer. Jump or Exit runs tipsClose, which resumes play and dims the box for one second, during
 * which the trigger is ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class tipsbox : MonoBehaviour {
	
	public GUISkin customSkin;
	
	public int jiongbi;
	
	public string text;
	
	public string textQ;
	
	public string textA;
	
	public string textQT;
	
	public string textAT;
	
	public string textQEng;
	
	public string textAEng;
	
	public bool talkMode;
	
	public bool touchGetdown;
	
	private bool waitTimeMode;
	
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;

	public virtual void OnGUI () {
		
		GUI.skin = customSkin;

		
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);

		if (talkMode) {
			
			
			
			GUI.Label (new Rect (20 * m_fScaleWidth, 80 * m_fScaleHeight, 930 * m_fScaleWidth, 60 * m_fScaleHeight), text);
			
			// C# binds the else to the nearest if, so the language test picks the button text, and
			// the button appears in either language only while touchGetdown is false.
			if (!touchGetdown) if(gameConfig.language == "English") {if (GUI.Button (new Rect (0 * m_fScaleWidth, 175 * m_fScaleHeight, 90 * m_fScaleWidth, 300 * m_fScaleHeight), "Next")) touchGetdown = true;}
			else {if (GUI.Button (new Rect (0 * m_fScaleWidth, 175 * m_fScaleHeight, 90 * m_fScaleWidth, 300 * m_fScaleHeight), "继续")) touchGetdown = true;}


			if(gameConfig.language == "English") {if (GUI.Button (new Rect (880 * m_fScaleWidth, 175 * m_fScaleHeight, 90 * m_fScaleWidth, 300 * m_fScaleHeight), "Exit"))
				StartCoroutine (tipsClose());}
			else{if (GUI.Button (new Rect (880 * m_fScaleWidth, 175 * m_fScaleHeight, 90 * m_fScaleWidth, 300 * m_fScaleHeight), "退出"))
				StartCoroutine (tipsClose());}
		}


		// These are computed after drawing, so each OnGUI call lays out with the previous call's
		// scale; at 1920 pixels wide the factor is 2 and fonts become 60.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;



	}
	public virtual void Start() {

		Component gameConfigset = gameObject.GetComponent("gameConfig");
	}
	
	// Update is called once per frame
	public virtual void Update () {

		
		if(talkMode && Input.GetButtonDown("Fire1") || 

		   talkMode && touchGetdown){

			// Only a question or another non-answer text can charge. With jiongBi 10 and a cost of
			// 3, the balance becomes 7 and the answer shows, after which later presses just show
			// it again.
			if(text != textA && text != textAT && text != textAEng){
				
				if(gameConfig.jiongBi - jiongbi >= 0){
					
					gameConfig.jiongBi -= jiongbi;
					if(gameConfig.language == "ChineseTraditional") text = textAT;
					else if(gameConfig.language == "English") text = textAEng;
					else text = textA;					
				}
				
				
				else{
					if(gameConfig.language == "English") text = "Is your coin enough to pay?";
					else text = "你的币真够支付吗？";
				}
				
				
				
			}
			else{
				if(gameConfig.language == "ChineseTraditional") text = textAT;
				else if(gameConfig.language == "English") text = textAEng;
				else text = textA;		
			}
			
		}

		if (talkMode && Input.GetButtonDown ("Jump")) StartCoroutine (tipsClose());
		

	
	}

	public virtual void OnTriggerEnter(Collider other){
		if(!waitTimeMode){
			if(other.gameObject.tag == "Player"){
				if(gameConfig.language == "ChineseTraditional") text = textQT;
				else if(gameConfig.language == "English") text = textQEng;
				else text = textQ;
				talkMode = true;
				Time.timeScale = 0;
				playerControls.cancontrol = false;
			}
		}
	}
	
	public virtual IEnumerator tipsClose(){
		talkMode = false;
		touchGetdown = false;
		// timeScale is restored before the wait because WaitForSeconds counts scaled time and
		// would never finish at 0.
		Time.timeScale = 1;
		playerControls.cancontrol = true;
		waitTimeMode = true;
		
		Color color = gameObject.GetComponent<Renderer> ().material.color;
		color.a = 0.2f;
		gameObject.GetComponent<Renderer> ().material.color = color;
		
		yield return new WaitForSeconds(1);
		waitTimeMode = false;
		color = gameObject.GetComponent<Renderer> ().material.color;
		color.a = 1;
		gameObject.GetComponent<Renderer> ().material.color = color;
		
	}
	public virtual void Main() {}
}
