using UnityEngine;

public class deadvalue : MonoBehaviour {
    /// <summary>
    /// This is the reference resolution. The scale is the current width divided by 960, so a
    /// 1920-wide screen gives 2 and a font size of 80.
    /// </summary>
    public float m_fScreenWidth = 960;    //ボード版面设计（像素）
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth = 0f; 
	public float m_fScaleHeight = 0f;

    // Use this for initialization
	void Start () {
        Component config=this.gameObject.GetComponent("gameConfig");
	}
	
	// Update is called once per frame
	void Update () {
        GUI.color = Color.blue;  
		
		// The font uses the width ratio stored by the previous frame's Update.
		GetComponent<GUIText>().fontSize = (int)Mathf.Round(40 * m_fScaleWidth);
		GetComponent<GUIText>().text = gameConfig.player.ToString(); //测试玩家豆数

        // 游戏设置比例 = 当前设置分辨率除以标准宽度		
		m_fScaleWidth = Mathf.Round ((float)Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round ((float)Screen.height) / m_fScreenHeight;
	}
}
