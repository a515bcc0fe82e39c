/*
 * Draws the boss pause text and fades a GUITexture using static alpha and talkMode values that
 * other scripts, such as the boss pause trigger, set.
 */
using UnityEngine;

[System.Serializable]
public class pauseGUI : MonoBehaviour
{
	public GUISkin customSkin;
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;

	[System.NonSerialized]
	public static float alpha;
	[System.NonSerialized]
	public static bool talkMode;
	
	public float m_fScaleWidth;
	public float m_fScaleHeight;

	static pauseGUI()
	{

	}

	public void Start()
	{
	
	}

	public void OnGUI()
	{

		GUI.skin = customSkin;		

		if(talkMode)
                {
 	                if(gameConfig.language == "English")
			        GUI.Label(new Rect(20 * m_fScaleWidth, 25 * m_fScaleHeight, 930 * m_fScaleWidth, 60 * m_fScaleHeight), "BOSS：Pause!!");
                
                        else
                                GUI.Label(new Rect(20 * m_fScaleWidth, 25 * m_fScaleHeight, 930 * m_fScaleWidth, 60 * m_fScaleHeight), "BOSS：看我让你暂停！");
                }

		// Scale is measured against a 960 by 540 layout, so a 1920 by 1080 screen gives 2; it is
		// computed after the label, which therefore uses the previous call's values.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
	    	m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;

	}

	public void Update () 
	{
		float _alpha = alpha;
		Color _myColor = GetComponent<GUITexture>().color;
		_myColor.a = _alpha;
		GetComponent<GUITexture>().color = _myColor;	
	}
}
