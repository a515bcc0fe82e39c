/*
 * Plays a timed caption sequence and then loads scene 4. Main, run as a coroutine, picks one of
 * three caption sets by gameConfig.language and writes each caption into text. OnGUI draws text
 * every frame. While the screen is faded it moves Obj, then it stops the main music, blackens this
 * camera and plays slash. Update keeps the scale factors that map a 960x540 layout onto the real
 * screen.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class opGUI : MonoBehaviour
{
	public GUISkin customSkin;
	public string text;
	public AudioClip slash;
	public GameObject Obj;
	/// <summary>
	/// This is the reference resolution. OnGUI's rectangle numbers are in this space and are
	/// multiplied by the factors that Update computes.
	/// </summary>
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		// Font size follows the width factor only. At 1920x1080 both factors are 2, which gives
		// font size 60 and a label rect of (40, 50, 1860, 120). The factors are zero until the
		// first Update runs.
		GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.Label(new Rect(20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight),text);
	}
	public virtual void Update()
	{
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the device screen on while the
		// sequence plays.
		Screen.sleepTimeout = -1;
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	/// <summary>
	/// All three branches follow the same timeline and differ in their captions. They wait 33.5
	/// seconds in total in the ChineseTraditional branch and 30 seconds in the others before the
	/// load.
	/// </summary>
	public virtual IEnumerator Main()
	{
		// The match is an exact string comparison. Any value other than the two checked falls
		// through to the last branch.
		if(gameConfig.language == "ChineseTraditional")
		{
			text = "在一堆高樓大廈下有一座矮房子";
			yield return new WaitForSeconds(5);
			// A component on the main camera must handle fadeOut and fadeIn. SendMessage with its
			// default options reports an error when no receiver exists.
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(1);
			int _t1;
			int _t0;
			_t0 = _t1 = 0;
			Vector3 _t2;
			Vector3 _t3;
			// Obj moves to y = 0 while the screen is faded out, so the jump is hidden. Its x and z
			// are kept.
			_t3 = _t2 = Obj.transform.position;
			float _t4;
			_t3.y = _t4 = _t0;
			Vector3 _t5;
			Obj.transform.position = _t5 = _t3;
			text = "這裡有一比特喜歡玩遊戲的少年";
			yield return new WaitForSeconds(1);
			Camera.main.SendMessage("fadeIn");
			yield return new WaitForSeconds(2.5f);
			text = "他正在想这款游戏应该是怎样的";
			yield return new WaitForSeconds(2.5f);
			text = "這個遊戲的開場好像讓他有點受不了";
			yield return new WaitForSeconds(2.5f);
			text = "就是為什麼開篇動畫就是這樣的靜止畫面";
			yield return new WaitForSeconds(2.5f);
			text = "而且好像還不允許跳過";
			yield return new WaitForSeconds(2.5f);
			text = "這種枯燥無聊的開始畫面到底有什麼意義啊";
			yield return new WaitForSeconds(6);
			int _t8;
			int _t7;
			_t7 = _t8 = 17;
			Vector3 _t9;
			Vector3 _t10;
			// Obj jumps to y = 17 in the same frame that the caption clears, the music stops and
			// the background turns black.
			_t10 = _t9 = Obj.transform.position;
			float _t11;
			_t10.y = _t11 = _t7;
			Vector3 _t12;
			Obj.transform.position = _t12 = _t10;
			text = string.Empty;
			// The main camera's AudioSource stops while slash plays on this object's own
			// AudioSource. This object therefore needs both an AudioSource and a Camera component.
			Camera.main.GetComponent<AudioSource>().Stop();
			GetComponent<Camera>().backgroundColor = Color.black;
			GetComponent<AudioSource>().PlayOneShot(slash);
			yield return new WaitForSeconds(3);
			text = "這是發生什麼事情了！";
			yield return new WaitForSeconds(3);
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(2);
			// Loads build index 4, as the other two branches do.
			Application.LoadLevel(4);
		}
		else if(gameConfig.language == "English")
		{
			text = "There is a building here";
			yield return new WaitForSeconds(5);
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(1);
			int _t14;
			int _t13;
			_t13 = _t14 = 0;
			Vector3 _t15;
			Vector3 _t16;
			_t16 = _t15 = Obj.transform.position;
			float _t17;
			_t16.y = _t17 = _t13;
			Vector3 _t18;
			Obj.transform.position = _t18 = _t16;
			text = "There's a teenager who likes to play games";
			yield return new WaitForSeconds(1);
			Camera.main.SendMessage("fadeIn");
			yield return new WaitForSeconds(2.5f);
			text = "He is thinking about what kind of game it is";
			yield return new WaitForSeconds(2.5f);
			text = "but...";
			yield return new WaitForSeconds(2.5f);
			text = "Why is the op not moving";
			yield return new WaitForSeconds(2.5f);
			text = "How to play it";
			yield return new WaitForSeconds(2.5f);
			text = "aaaaaa....";
			yield return new WaitForSeconds(2.5f);
			int _t21;
			int _t20;
			_t20 = _t21 = 17;
			Vector3 _t22;
			Vector3 _t23;
			_t23 = _t22 = Obj.transform.position;
			float _t24;
			_t23.y = _t24 = _t20;
			Vector3 _t25;
			Obj.transform.position = _t25 = _t23;
			text = string.Empty;
			Camera.main.GetComponent<AudioSource>().Stop();
			GetComponent<Camera>().backgroundColor = Color.black;
			GetComponent<AudioSource>().PlayOneShot(slash);
			yield return new WaitForSeconds(3);
			text = "What happened!!!???";
			yield return new WaitForSeconds(3);
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(2);
			Application.LoadLevel(4);
		}
		else
		{
			text = "在一堆高楼大厦下有一座矮房子";
			yield return new WaitForSeconds(5);
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(1);
			int _t27;
			int _t26;
			_t26 = _t27 = 0;
			Vector3 _t28;
			Vector3 _t29;
			_t29 = _t28 = Obj.transform.position;
			float _t30;
			_t29.y = _t30 = _t26;
			Vector3 _t31;
			Obj.transform.position = _t31 = _t29;
			text = "这里有一位喜欢玩游戏的少年";
			yield return new WaitForSeconds(1);
			Camera.main.SendMessage("fadeIn");
			yield return new WaitForSeconds(2.5f);
			text = "他正在想这款游戏应该是怎样的";
			yield return new WaitForSeconds(2.5f);
			text = "这个游戏的开场好像让他有点受不了";
			yield return new WaitForSeconds(2.5f);
			text = "为什么开篇动画就是这样的静止画面";
			yield return new WaitForSeconds(2.5f);
			text = "而且好像还不允许跳过";
			yield return new WaitForSeconds(2.5f);
			text = "这种枯燥无聊的开始画面到底有什么意义啊";
			yield return new WaitForSeconds(2.5f);
			int _t34;
			int _t33;
			_t33 = _t34 = 17;
			Vector3 _t35;
			Vector3 _t36;
			_t36 = _t35 = Obj.transform.position;
			float _t37;
			_t36.y = _t37 = _t33;
			Vector3 _t38;
			Obj.transform.position = _t38 = _t36;
			text = string.Empty;
			Camera.main.GetComponent<AudioSource>().Stop();
			GetComponent<Camera>().backgroundColor = Color.black;
			GetComponent<AudioSource>().PlayOneShot(slash);
			yield return new WaitForSeconds(3);
			text = "哇！怎么突然我的身后电闪雷鸣了！";
			yield return new WaitForSeconds(3);
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(2);
			Application.LoadLevel(4);
		}
	 
	}
}
