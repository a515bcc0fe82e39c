/*
 * Runs a short click-through dialogue with player control locked, then moves a scene object toward
 * a target and hands control back. Start locks control and opens the dialogue. Update advances the
 * line index on input, picks the line for the current language and, from the fifth line on, eases
 * obj toward target. OnGUI draws the current line scaled from a 960x540 layout. gameStart closes
 * the dialogue, starts the music and unlocks control once obj is at least half a unit below
 * target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class storyLast : MonoBehaviour {

	public GUISkin customSkin;
	
	/// <summary>
	/// Index of the current dialogue line; every value from 4 up keeps showing the last line and
	/// keeps moving obj.
	/// </summary>
	public int i;
	
	public string text;
	
	public AudioClip soundMusic;
	
	public bool talkMode ;
	
	public GameObject obj;
	
	public Transform target;

	public float m_fScreenWidth = 960;
	
	public float m_fScreenHeight = 540;
	
	public float m_fScaleWidth;
	
	public float m_fScaleHeight;
	
	// Use this for initialization
	//程序开始执行语句
	public virtual void  Start () {
		playerControls.cancontrol = false;
		talkMode = true;
	}
	
	//字符输出
	public virtual void  OnGUI ()
	{
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30 *m_fScaleWidth);
		GUI.skin.button.fontSize= (int)Mathf.Round(30 *m_fScaleWidth);
		
		//判断是否需要对话模式
		if(talkMode){
			GUI.Label(new Rect(20 *m_fScaleWidth,25 *m_fScaleHeight, 930 *m_fScaleWidth,60*m_fScaleHeight), text);
		}
		// Scale is recomputed after drawing, so each call lays out with the previous call's
		// values; at 1920x1080 both become 2, giving 60-point text in a label at 40,50 sized
		// 1860x120.
		m_fScaleWidth =  Mathf.Round(Screen.width)  /m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) /m_fScreenHeight;
	}
	
	// Update is called once per frame

	//在实例更新时调用该方法
	public virtual void  Update () {
		
		//如果对话开启
		if (talkMode) {
			if (Input.GetButtonDown("Jump"))i++; 
			// Jump and Fire1 each add one; a left click adds one only in a frame where Fire1 was
			// not pressed.
			if (Input.GetButtonDown("Fire1"))i++; 
			else if (Input.GetMouseButtonDown(0))i++; 
			//根据释放等级释放不同语言
			if (gameConfig.language == "ChineseTraditional")
				//根据i值输出不同的对话
			{
				if (i == 0)text="啊！方块酱！我还担心你回不来了呢！";
				if (i == 1)text="真是不容易啊，我们终于救出国王了";
				if (i == 2)text="只是，我们还不能变回原来的样子";
				if (i == 3)text="说起来，我发现这里有一份数据呢";
				if (i >= 4)
				{
					text="我们来看看吧";
					//移动位置
					obj.transform.position = Vector3.Lerp(obj.transform.position, target.position, Time.deltaTime * 5 );
				}
			}
			else
				if (gameConfig.language == "English")
				{
					if (i == 0)text="Hey! Cube chan! you are back!";
					if (i == 1)text="It’s not easy, we finally saved the king.";
					if (i == 2)text="but,We still can't change back to the original";
					if (i == 3)text="Then,I find a data.";
					if (i >= 4)
					{
						text="Let us see";
						//移动位置
						obj.transform.position = Vector3.Lerp(obj.transform.position, target.position, Time.deltaTime * 5 );
					}
				}
			else
			{
				if (i == 0)text="啊！方块酱！我还担心你回不来了呢！";
				if (i == 1)text="真是不容易啊，我们终于救出国王了";
				if (i == 2)text="只是，我们还不能变回原来的样子";
				if (i == 3)text="说起来，我发现这里有一份数据呢";
				if (i >= 4)
				{
					text="我们来看看吧";
					//移动位置
					obj.transform.position = Vector3.Lerp(obj.transform.position, target.position, Time.deltaTime * 5 );
				}
			}
			// Checked every dialogue frame whatever i is; with target at y 10, obj at y 9.5 or
			// lower ends the dialogue.
			if (obj.transform.position.y - target.position.y <=-0.5f)gameStart();
		}
	}
	
	//游戏开始或游戏结束时
	public virtual void  gameStart (){
		talkMode = false;
		// Needs an AudioSource on this GameObject.
		GetComponent<AudioSource>().clip = soundMusic;
		GetComponent<AudioSource>().Play();
		playerControls.cancontrol = true;
	}
}
