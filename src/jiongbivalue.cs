/*
 * Shows gameConfig.jiongBi in a GUIText whose font size scales with screen width against a 960x540
 * reference.
 */
using UnityEngine;

[System.Serializable]
public class jiongbivalue : MonoBehaviour 
{

	public float m_fScreenWidth;
	public float m_fScreenHeight;
	public float m_fScaleWidth;
	public float m_fScaleHeight;

	public jiongbivalue ()
	{
		m_fScreenWidth = 960;
		m_fScreenHeight = 540;
	}
	
	public virtual void Start ()
	{	
		Component gameConfig = gameObject.GetComponent ("gameConfig");
	}
	
	public virtual void Update ()
	{
		// Uses the scale from the previous frame, because it is recomputed below. At 1920 pixels
		// wide the scale is 2 and the size is 80.
		GetComponent<GUIText>().fontSize = (int)Mathf.Round(40 * m_fScaleWidth);//Œ ∫≈AÕ –
		GetComponent<GUIText>().text = gameConfig.jiongBi.ToString();
		m_fScaleWidth = Mathf.Round((float)Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round((float)Screen.height) / m_fScreenHeight;
	}
	
	public virtual void Main ()
	{
	}
}
