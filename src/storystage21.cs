/*
 * Uses the same trigger-started dialogue and exit as the other stage scripts. The Player entering
 * locks control, input steps through five lines, and then obj moves toward target. When obj is at
 * least 0.5 units below target on y, fadeOut is sent to the main camera and its audio volume drops
 * by 0.2 every 0.2 s. Three seconds later story5-3 loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class storystage21 : MonoBehaviour
{
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public GameObject obj;
	public GameObject objTips;
	public Transform target;
	public bool touchTips;
	private float m_fScreenWidth = 960;
	private float m_fScreenHeight = 540;
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	
	private float fireRate = 0.2f;
    private float nextFire = 0.0f; 
    bool gameStarted;
    private float audioValue = 1;


	
	
	void Start()
	{
		talkMode=false;
		
		Component config = gameObject.GetComponent("gameConfig");
	}
	
	
	void OnGUI()
	{
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		if(talkMode)GUI.Label (new Rect (20*m_fScaleWidth, 25*m_fScaleHeight, 930*m_fScaleWidth, 60*m_fScaleHeight), text);

		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	
	
	void Update()
	{

		
		if(talkMode)
		{
			if(Input.GetButtonDown("Jump"))i++;
			if(Input.GetButtonDown("Fire1"))i++;
			if(Input.GetMouseButtonDown(0)&&(Input.touchCount>0))
			{
			touchTips=true;
			i ++;
			}
			else{
			
			if(i==0)text="呵！这真是史上最远距离的跳高！";
			if(i==1)text="已经看到国王了，说话都断断续续！";
			if(i==2)text="一看就是被操控了，而且话中还有错别字";
			if(i==3)text="这么不严谨的操作一看就是那幽灵搞的鬼";
			if(i==4)text="好了快要到顶了，我要开始表演了";
			
			
			// From index 5 the closing text stays, and each frame obj covers a Time.deltaTime*5
			// fraction of its remaining distance to target, about 8% per frame at 60 fps.
			if(i>=5)
			{
				text="哈哈哈哈哈";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}
			
			}
			
			
			if(obj.transform.position.y - target.position.y <= -0.5f)
			{
			// gameStarted guards the coroutine, because this branch is hit on every frame until
			// the new scene loads.
			if(!gameStarted){gameStarted = true;StartCoroutine("gameStart");}
			
			if(Time.time > nextFire)
			{
			nextFire = Time.time + fireRate;
			audioValue -= 0.2f;
			Camera.main.GetComponent<AudioSource>().volume=audioValue; 
			}
			}
		}
	}
	
	
	
	
	IEnumerator gameStart()
	{
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(3);
		// talkMode only turns off after the wait, which keeps the volume fade in Update running
		// for the whole three seconds.
		talkMode=false;
		Application.LoadLevel("story5-3");
	}
	
	
	void OnTriggerEnter(Collider other)
	{
	if(other.tag=="Player")
		{
		talkMode=true;
		playerControls.cancontrol = false;
		}
	}
	
}
