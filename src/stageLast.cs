/*
 * Sets the static totalScore at Start from gameConfig.player times 100 plus gameConfig.jiongBi.
 * While playerControls.cancontrol is set, OnGUI shows the death count stored under the PlayerPrefs
 * key alldead, in English or in the fallback language.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class stageLast : MonoBehaviour
{
	public GUISkin customSkin;
	[NonSerialized]
	public static int totalScore;
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	public virtual void Start()
	{
		Component _t0 = gameObject.GetComponent("gamecenter");
		// For example, player 3 and jiongBi 45 give 345.
		totalScore = gameConfig.player*100 + gameConfig.jiongBi;
		getNewScore();
	}
	public virtual void getNewScore()
	{
	 
	}
	public virtual void OnGUI()
	{
		if(playerControls.cancontrol)
		{
			GUI.skin = customSkin;
			GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
			if(gameConfig.language == "English") GUI.Label(new Rect(100*m_fScaleWidth,10*m_fScaleHeight,900*m_fScaleWidth,100),RuntimeServices.op_Addition("Yor are all dead: ",PlayerPrefs.GetInt("alldead")));
			else GUI.Label(new Rect(100*m_fScaleWidth,10*m_fScaleHeight,900*m_fScaleWidth,100),RuntimeServices.op_Addition("在整个游戏中，一共失败的次数是：",PlayerPrefs.GetInt("alldead")));
		}
	 
		// The factors are computed after drawing, so each OnGUI call uses the previous call's
		// values. The label height stays a fixed 100 pixels.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	public virtual void Update()
	{
	 
	}
}
