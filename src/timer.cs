/*
 * Counts timeR down by one each second while no stage is ending and shows it in a GUIText whose
 * font scales with screen width against a 960-pixel base. When the count reaches zero it raises
 * playerconfig.timeover once; LateUpdate restores the starting value on death.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class timer : MonoBehaviour {
	
	public int timeR = 5;
	private int timeSave;
	
	private float nextFire;

	private bool timeover = false;
	
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	
	// Use this for initialization
	public virtual void Start () {
		timeSave = timeR;
	}
	
	public virtual void LateUpdate(){
		if(playerconfig.dead){
			timeR = timeSave;
			timeover = false;
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		
		GetComponent<GUIText>().text = timeR.ToString();
		
		GetComponent<GUIText>().fontSize = (int)Mathf.Round(40 * m_fScaleWidth);
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;


		if (Time.time > nextFire && !stageOver.stageO) {
			nextFire = Time.time + 1;
			
			timeR --;


			
		}

		// Clamped so the display never goes below 0.
		if (timeR < 0)  timeR = 0;


		if (timeR <= 0 && !timeover) {

			playerconfig.timeover = true;
			timeover = true;
		}

	}
	public virtual void Main() {}
}
