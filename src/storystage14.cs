/*
 * Plays a short dialogue at scene start: control is locked, each Jump, Fire1 or touch-backed click
 * advances i, and OnGUI shows the current line with the same 960x540 scaling. After the last line
 * obj lerps toward target. When obj sits at least 0.5 units above target on y, gameStart ends talk
 * mode, plays soundMusic on this object's AudioSource and gives control back.
 */
using UnityEngine;

[System.Serializable]
public class storystage14 : MonoBehaviour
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
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;

	
	
	void Start()
	{
		playerControls.cancontrol = false;
		talkMode = true;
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
			// A mouse click counts only while a touch is active, so a plain desktop click does not
			// advance the text; touchTips records that touch was used.
			if(Input.GetMouseButtonDown(0)&&(Input.touchCount>0))
			{
			touchTips=true;
			i ++;
			}
			


			if(i==0)text="xe hre heywhs?";
			if(i==1)text="aaaa???yd fhenda???";
			if(i==2)text="orz!otl!ost!omg!u konw english?";
			if(i==3)text="i can't find her";
			if(i==4)text="her name is elfy";
			if(i==5)text="she is an elf!";
			if(i==6)text="you can help me?";
			if(i>=7)
			{
				text="waaaaaa";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}
			
			if(obj.transform.position.y - target.position.y >= 0.5f)
			gameStart();
		}
	}
	
	
	
	void gameStart()
	{
		talkMode=false;
		GetComponent<AudioSource>().clip=soundMusic;
		GetComponent<AudioSource>().Play();
		playerControls.cancontrol = true;
	}
	
}
