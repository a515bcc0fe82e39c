/*
 * Runs a trigger-started dialogue that ends in a forced scene change. The Player entering locks
 * control and shows text, input advances i, and from index 15 obj moves toward target. Once obj is
 * at least 0.5 units below target on y, gameStart is started once behind the gameStarted flag
 * while Update lowers the main camera's audio volume. After three seconds gameStart sets
 * gameConfig.hp to 0 and loads story5-2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class storystage20 : MonoBehaviour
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
			
			if(i==0)text="你以为..这关有..出口吗";
			if(i==1)text="我..就是..囧之国的国王呢";
			if(i==2)text="哈哈哈哈..你救我做什么";
			if(i==3)text="国王..不需要..被拯救..";
			if(i==4)text="难道..你准备..和我战斗";
			if(i==5)text="你以为..你能..打败我吗..";
			if(i==6)text="口合.口合口合口合";
			if(i==7)text="其实..你是能..打败我..的";
			if(i==8)text="所以..我为什么要..和你打..呢";
			if(i==9)text="你以为..我就像游戏..里的BOSS";
			if(i==10)text="总是..傻傻的..在关底..等你打败我吗..";
			if(i==11)text="所以..这一关..没有出口..";
			if(i==12)text="对话..永远..不会..结束..";
			if(i==13)text="暂停..也是..不行..的..";
			if(i==14)text="你将..永远..被..限制在..这里..";
			
			if(i>=15)
			{
				text="哈哈哈哈...";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}
			
			}
			
			
			if(obj.transform.position.y - target.position.y <= -0.5f)
			{
			if(!gameStarted){gameStarted = true;StartCoroutine("gameStart");}
			
			// talkMode stays true during the coroutine's wait, so this runs every frame: starting
			// from 1, each 0.2 s step lowers the volume by 0.2, reaching about 0 after five steps,
			// close to one second.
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
		talkMode=false;
		
		gameConfig.hp = 0;
		Application.LoadLevel("story5-2");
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
