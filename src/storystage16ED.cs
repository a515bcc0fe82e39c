/*
 * Starts a dialogue when an object tagged Player enters this trigger. OnTriggerEnter turns on talk
 * mode and locks player control. Update advances i on Jump, Fire1 or a touch-backed click and
 * picks English or Chinese text, and OnGUI draws the line. After the last line obj moves toward
 * target, and gameStart releases control once obj is at least 0.5 units below target on y.
 */
using UnityEngine;

[System.Serializable]
public class storystage16ED : MonoBehaviour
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
    private float audioValue = 1;


	
	
	void Start()
	{
		// Talk stays off until the trigger fires, so nothing is drawn and input is ignored before
		// the player arrives.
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
			
			
			// Only the exact value English selects these lines; every other language falls through
			// to the Chinese set.
			if(gameConfig.language=="English")
			{
			if(i==0)text="How lovely this white cube!";
			if(i==1)text="I think you originally not like this";
			if(i==2)text="I'm sorry,I can't help you";
			if(i==3)text="Have you seen a person who used a glove to attack a monster?";
			if(i==4)text="I am looking for him, he is in danger.";
			if(i==5)text="In fact, God has given him a sword of destruction.";
			if(i==6)text="Can kill all monsters";
			if(i==7)text="But he can't lift the sword, so he can only use his gloves";
			if(i==8)text="He is probably dangerous now";
			if(i==9)text="what? What, you said that he just disappeared?";
			if(i==10)text="I must go find him right away!";
			
			if(i>=11)
			{
				text="Goodbye!I wish I can meet you again.";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}
			}
			else
			{
			if(i==0)text="啊，一个可爱的白色小方块";
			if(i==1)text="你应该是被恶魔变成了这样吧";
			if(i==2)text="对不起，我也帮不了你";
			if(i==3)text="你有看见一个用拳套攻击怪物的人吗";
			if(i==4)text="我正在寻找他，他遇到危险了";
			if(i==5)text="本来神有赠送他一把灭世之剑";
			if(i==6)text="可以消灭一切魔物";
			if(i==7)text="可惜他举不起剑，所以只能用拳套了";
			if(i==8)text="他现在大概有危险吧";
			if(i==9)text="啊？什么，你说他刚才消失了？";
			if(i==10)text="我得马上去寻找他！";
			
			if(i>=11)
			{
				text="我们有缘再见！";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}
			}
			
			// gameStart turns talkMode off, so this check stops running after the first hit.
			if(obj.transform.position.y - target.position.y <= -0.5f)
			gameStart();
		}
	}
	
	
	
	void gameStart()
	{
		talkMode=false;
		playerControls.cancontrol = true;
	}
	
	
	/// <summary>
	/// i is never reset, so walking back in after the conversation reopens it at the final line,
	/// with obj moving again.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
	if(other.tag=="Player")
		{
		talkMode=true;
		playerControls.cancontrol = false;
		}
	}
	
}
