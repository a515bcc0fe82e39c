/*
 * Runs a scripted conversation. Start locks player control and turns on talk mode. Update advances
 * the line index i on each Jump, Fire1 or left-click press and picks the text for the current
 * language. OnGUI draws that text as a label scaled from a 960x540 layout. From index 15 obj
 * glides toward target, and once obj sits at least 0.5 units left of target on x, gameStart sends
 * fadeOut to the main camera and loads scene index 25 two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class storySelectStage : MonoBehaviour
{
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public bool talkSave = true;
	public GameObject obj;
	public Transform target;
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	
	
	void Start()
	{
		playerControls.cancontrol = false;
		talkMode = true;
	}
	
	
	void OnGUI()
	{
		GUI.skin = customSkin;
		// Font sizes and the label rect use the scale left by the previous OnGUI call, because the
		// scale is recomputed below; at 1920x1080 the scale is 2, giving 60-point text in a
		// 1860x120 rect at (40, 50).
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		if(talkMode)GUI.Label (new Rect (20*m_fScaleWidth, 25*m_fScaleHeight, 930*m_fScaleWidth, 60*m_fScaleHeight), text);

		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	
	
	void Update()
	{

		
		if(talkMode&&talkSave)
		{
			if(Input.GetButtonDown("Jump"))i++;
			// If a click also registers as Fire1, the else makes it advance only one line.
			if(Input.GetButtonDown("Fire1"))i++;
			else if(Input.GetMouseButtonDown(0))i++;
			// Only the exact value ChineseTraditional selects this set; any other language gets
			// the simplified-character lines below.
			if(gameConfig.language=="ChineseTraditional")
			{
			if(i==0)text="你是？";
			if(i==1)text="為了讓你無法見到我，我還讓夥伴們專門設計了勸退關";
			if(i==2)text="還是自我介紹下吧，我是囧之國的創造者之一QS君";
			if(i==3)text="大家都叫我酷炫與城府";
			if(i==4)text="所以，你想問我國王在哪裡對嗎";
			if(i==5)text="國王還在另一座城堡裡呢";
			
			if(i==6)text="國王的考驗暫時結束了";
			if(i==7)text="但是國王仍然在讓我們創建新的世界";
			if(i==8)text="或許囧之國給你的感覺是破破爛爛的";
			if(i==9)text="不過正因為有你們觀光者，所以我才在努力創建啊";
			if(i==10)text="希望有一天國王可以看見繁榮的王國";
			if(i==11)text="啊.....自說自話了很久";
			if(i==12)text="你能來到這裡，當然會讓你留下一些紀念的";
			if(i==13)text="如果喜歡這個王國，記得給我們好評哦";
			if(i==14)text="接下來就留下你的紀念吧";
			
			// From line 15 on, the last line stays up and the speaker eases toward target at a
			// rate of 5 per second of frame time.
			if(i>=15)
			{
				text="我們下次見！";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}

			}
			else
			{
			if(i==0)text="你是？";
			if(i==1)text="为了让你无法见到我，我还让伙伴们专门设计了劝退关";
			if(i==2)text="还是自我介绍下吧，我是囧之国的创造者之一QS君";
			if(i==3)text="大家都叫我酷炫与城府";
			if(i==4)text="所以，你想问我国王在哪里对吗";
			if(i==5)text="国王还在另一座城堡里呢";
			
			if(i==6)text="国王的考验暂时结束了";
			if(i==7)text="但是国王仍然在让我们创建新的世界";
			if(i==8)text="或许囧之国给你的感觉是破破烂烂的";
			if(i==9)text="不过正因为有你们观光者，所以我才在努力创建啊";
			if(i==10)text="希望有一天国王可以看见繁荣的王国";
			if(i==11)text="啊.....自说自话了很久";
			if(i==12)text="你能来到这里，当然会让你留下一些纪念的";
			if(i==13)text="如果喜欢这个王国，记得给我们好评哦";
			if(i==14)text="接下来就留下你的纪念吧";
			
			if(i>=15)
			{
				text="我们下次见！";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime*5);
			}
			}
			// The coroutine sets talkMode false before its first yield, so Update stops entering
			// this block and the scene change starts only once.
			if(obj.transform.position.x - target.position.x <= -0.5f)
			{StartCoroutine("gameStart");}
			
			if(talkSave==false)
			{
				StartCoroutine("gameStart");
				Destroy(target.gameObject);
			}

		}
	}
	
	
	IEnumerator gameStart()
	{
		talkMode=false;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Application.LoadLevel(25);
	}
	
}
