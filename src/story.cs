/*
 * Runs an opening dialogue before play. Start blocks player input. Update advances a line index on
 * Jump, Fire1 or a touch tap and picks the text for the current language, and OnGUI draws it in a
 * banner. After the last line, obj is eased toward target each frame. Once obj is above target.y −
 * 0.5, gameStart ends talk mode, switches to the stage music and returns control.
 */
using UnityEngine;

[System.Serializable]
public class story : MonoBehaviour
{

	public GUISkin customSkin;
	/// <summary>
	/// Each advance adds 1 and the index is never reset, so values past the last line keep showing
	/// the final line.
	/// </summary>
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public GameObject obj;
	public GameObject objTips;
	public Transform target;
	public bool touchTips;

	public float m_fScreenWidth=960,m_fScreenHeight=540;
	public float m_fScaleWidth ;
	public float m_fScaleHeight ;

	/// <summary>
	/// Player input stays blocked until the dialogue finishes.
	/// </summary>
	public void Start()
	{
		playerControls.cancontrol = false;
		talkMode = true;
		Component configuraration = GetComponent("gameConfig");
	}
	/// <summary>
	/// The scales are updated after drawing, so each call uses the previous call's values and the
	/// first call uses zero.
	/// </summary>
	public void OnGUI(){
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		if(talkMode){
			// Draws the banner at (20,25) with size 930x60 in reference units, which becomes
			// (40,50,1860,120) at 1920x1080.
			GUI.Label(new Rect(0 * m_fScaleWidth + 20 * m_fScaleWidth,0 * m_fScaleHeight + 25 * m_fScaleHeight,0 * m_fScaleWidth + 930 * m_fScaleWidth,0 * m_fScaleHeight + 60 * m_fScaleHeight), text);
		}
		m_fScaleWidth = Mathf.Round(Screen.width)/m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height)/m_fScreenHeight;
	}

	public void Update()
	{
		if(talkMode){
			// Jump, Fire1 and a touch tap each add 1, so two in one frame skip a line. A mouse
			// click alone does not count, because touchCount must also be above zero.
			if(Input.GetButtonDown ("Jump")){
				i += 1;
			}
			if(Input.GetButtonDown("Fire1")){
				i += 1;
			}
			if (Input.GetMouseButtonDown(0) && Input.touchCount > 0){
				touchTips = true;
				i += 1;
			}
			// Any language value other than English shows the second set of lines.
			if(gameConfig.language == "English"){
				if(i == 0)text="Ah, I find you in the end!";
				
				if(i == 1)text="We are really cursed";
				
				if(i == 2)text="I can only jump, and jump very high";
				
				if(i == 3)text="Can't control myself at all";
				
				if(i == 4)text="looks as if you're okay, but you can't take weapons";
				
				if(i == 5)text="And you can't talk?";
				
				if(i == 6)text="Because I've been talking to myself";
				
				if(i == 7)text="（Cube nodded silently）";
				
				if(i == 8)text="All right, self - introduction. I'm M,The king's guard";
				
				if(i == 9)text="Then the king was captured, and we were now turned into this.";
				
				if(i == 10)text="We're going to save the king now, and turn back to the original";
				
				if(i == 11)text="The world is divided into blocks,";
				
				if(i == 12)text="and we have to collect lanterns and open the boundary.";
				
				if(i == 13)text="Those damn enemies I don't know how to kill them!";
				
				if(i == 14)text=" It seems to be the only way to dodge the past";
				
				if(i >= 15){
					text="I jump now!! Wow, ah ah...";
					// Lerp covers 5 × deltaTime of the remaining gap each frame, about 8% at 60
					// fps, so obj slows as it nears target.
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}else{
				if(i == 0)text="啊，总算找到你了！";
				
				if(i == 1)text="我发现我们的确是被魔王诅咒了";
				
				if(i == 2)text="我现在已经是个废物了，我只能跳跃，而且跳的非常高";
				
				if(i == 3)text="根本控记不聚记几";
				
				if(i == 4)text="不过你看起来好像还好，除了不能拿武器";
				
				if(i == 5)text="哦不，我发现你是不是失忆了，而且也不会说话了？";
				
				if(i == 6)text="因为我发现我一直在自言自语，好像你也不记得之前的事情";
				
				if(i == 7)text="（方块酱用心灵感应让墨镜酱知道了自己失忆和失语的事实）";
				
				if(i == 8)text="好吧，我从新介绍下我自己吧，我叫艾萌，我们都是国王的护卫";
				
				if(i == 9)text="之后国王被俘虏了，我们也被变成了现在这样";
				
				if(i == 10)text="所以我们现在要去救国王，以及让我们变回原本的样子";
				
				if(i == 11)text="世界也被分成了一个个区块，我们还得收集灯笼打开结界";
				
				if(i == 12)text="而且最该死的是，我们现在的这种状态，战斗力甚至连5都没有";
				
				if(i == 13)text="那些该死的敌人我都不知道怎么消灭他们！好像只能一路躲避过去了";
				
				if(i == 14)text="我们只能分头行动了，感觉你还比我更灵活，因为我只能跳";
				
				if(i >= 15){
					text="我先跳了！！哇啊啊啊啊救命啊";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			// Checked on every talk frame whatever the index, so if obj already starts above
			// target.y − 0.5 the dialogue ends at once.
			if(obj.transform.position.y - target.position.y > -0.5f)
				gameStart();
			
		}
	}
	/// <summary>
	/// Clearing talkMode stops Update's work, so this runs once. The music plays from this object's
	/// own AudioSource.
	/// </summary>
	public void gameStart(){
		talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		GetComponent<AudioSource>().Play();
		playerControls.cancontrol = true;
	}
}
