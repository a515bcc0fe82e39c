/*
 * Plays a short scripted talk before a stage, then hands control back to the player. Start locks
 * movement through the static bigPlayerControl.cancontrol, Update moves index i on each press and
 * picks text, and OnGUI draws that text while talkMode holds. From index 8, obj eases toward
 * target, and once it sits half a unit below target, gameStart ends the talk.
 */
using UnityEngine;
using System;

[System.Serializable]
public class bo : MonoBehaviour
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

	public float m_fScreenWidth = 960f;

	public float m_fScreenHeight = 540f;

	public float m_fScaleWidth = (float)0;

	public float m_fScaleHeight = (float)0;

	public virtual void Start()
	{
		bigPlayerControl.cancontrol = false;
		talkMode = true;
		Component m = gameObject.GetComponent("gameConfig");
	}

	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		// Sizes follow a 960-wide layout: at 1920 pixels wide the factor is 2, so fonts are 60.
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		if (talkMode)
		{
			GUI.Label(new Rect(20 * m_fScaleWidth, 25 * m_fScaleHeight, 930 * m_fScaleWidth, 60 * m_fScaleHeight), text);
		}
		// These are refreshed after drawing, so each call draws with the previous call's factors,
		// and the first call draws with 0.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}

	public virtual void Update()
	{
		if (talkMode)
		{
			if (Input.GetButtonDown("Jump"))
			{
				i++;
			}
			if (Input.GetButtonDown("Fire1"))
			{
				i++;
			}
			if (Input.GetMouseButtonDown(0) && Input.touchCount > 0)
			{
				touchTips = true;
				i++;
			}
			if (i == 0)
			{
				text = "嘿，方块酱，我来了！";
			}
			if (i == 1)
			{
				text = "被关在笼子里真是辛苦你了，而且这笼子这么鬼畜的运动";
			}
			if (i == 2)
			{
				text = "这到底是什么鬼啊！！！";
			}
			if (i == 3)
			{
				text = "你还好吗，这么久都这样不晕吗";
			}
			if (i == 4)
			{
				text = "啊，什么，是因为我来到这里之后笼子才这样奇妙运动的吗";
			}
			if (i == 5)
			{
				text = "难道是笼子知道我要救你出去，它故意不配合我吗";
			}
			if (i == 6)
			{
				text = "总之，我还是要试试把你救出来";
			}
			if (i == 7)
			{
				text = "应该跳起来撞关你的笼子就可以了";
			}
			if (i >= 8)
			{
				text = "不过好像撞不准我就飞走了呢";
				// At 60 fps the factor is about 0.083, so obj closes roughly a twelfth of the
				// remaining gap each frame and eases in.
				obj.transform.position = Vector3.Lerp(obj.transform.position, target.position, Time.deltaTime * 5);
			}
			if (obj.transform.position.y - target.position.y <= -0.5f)
			{
				gameStart();
			}
		}
	}

	public virtual void gameStart()
	{
		talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		GetComponent<AudioSource>().Play();
		bigPlayerControl.cancontrol = true;
	}

	public virtual void Main()
	{
	}
}
