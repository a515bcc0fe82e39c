/*
 * Acts as a stage entrance on a world map. If gameConfig.allStar is below getStarNum, Start swaps
 * it for shieldGUI. Otherwise the trigger callbacks arm canIntro while a Player-tagged collider is
 * inside and power remains. Update then starts intoStage on Fire1 or a right-half touch and spends
 * one powerPoint. intoStage saves state, blocks player control, fades out, sets closeMusic so
 * Update fades the music, and loads stageName.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class stageIntro : MonoBehaviour
{
	public bool canIntro;
	public GameObject Glight;
	public string stageName;
	private bool shieldMode;
	public GameObject shieldGUI;
	private int GlightNum;
	public int getStarNum;
	private float audioValue;
	private float nextFire;
	private float fireRate = 0.05f;
	private bool closeMusic;
	public virtual void Awake()
	{
		Component _t0 = gameObject.GetComponent("gameConfig");
	}
	public virtual void Start()
	{
		if(gameConfig.allStar < getStarNum) shieldMode = true;
		if(shieldMode)
		{
			// Casting the Vector2 drops z, so the replacement appears at z = 0.
			Instantiate(shieldGUI,(Vector3)new Vector2(transform.position.x,transform.position.y),transform.rotation);
			Destroy(gameObject);
		}
	}
	public virtual void Update()
	{
		if(canIntro && playerControls.cancontrol)
		{
			if(Input.GetButton("Fire1"))
			{
				StartCoroutine(intoStage(stageName));
				// StartCoroutine runs intoStage up to its first yield at once. That clears
				// playerControls.cancontrol, so later frames no longer start it.
				gameConfig.powerPoint -= 1;
			}
		 
			// Touches count only on the right half of the screen, and not once Fire1 has entered
			// in this frame.
			if(Input.touchCount > 0)
			{
				Touch _t1 = Input.GetTouch(0);
				if(canIntro && playerControls.cancontrol)
				if(!(_t1.position.x <= Screen.width / 2))
				{
					StartCoroutine(intoStage(stageName));
					gameConfig.powerPoint -= 1;
				}
			}
		}
		 
		if(closeMusic)
		if(!(Time.time <= nextFire))
		{
			nextFire = Time.time + fireRate;
			audioValue -= 0.03f;
			Component _t2;
			AudioSource _t0;
			float _t3;
			_t2 = Camera.main.GetComponent<AudioSource>();
			_t0 = _t2 as AudioSource;
			// Volume is rebuilt from 1, not from its current value. Each 0.05-second step removes
			// 0.03, so it reaches 0 after about 34 steps, roughly 1.7 seconds, inside the 3-second
			// wait before the load.
			_t3 = 1 + audioValue;
			_t0.volume = _t3;
		}
	}
	public virtual void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.gameObject.tag == "Player" && !shieldMode && gameConfig.powerPoint > 0) canIntro = true;
	}
	public virtual void OnTriggerExit(Collider otherObject)
	{
		if(otherObject.gameObject.tag == "Player") canIntro = false;
	}
	public virtual IEnumerator intoStage(string stagename)
	{
		// Finds the object named player, so one with that exact name must exist or Find returns
		// null.
		gameConfig.intoGamePos = new Vector2(GameObject.Find("player").transform.position.x,GameObject.Find("player").transform.position.y);
		gameConfig.saveStageDate();
		if(GameObject.Find("worldUI/worldSelect")) Destroy(GameObject.Find("worldUI/worldSelect"));
		PlayerPrefs.SetString("woridName",SceneManager.GetActiveScene().name);
		// GlightNum stays at 1 after the first call, so each component spawns Glight at most once.
		if(GlightNum == 0)
		{
			Instantiate(Glight,new Vector3(GameObject.Find("player").transform.position.x,GameObject.Find("player").transform.position.y,-2),transform.rotation);
			GlightNum += 1;
		}
	 
		GameObject.Find("player").transform.rotation = Quaternion.Euler(0,0,0);
		playerControls.cancontrol = false;
		yield return new WaitForSeconds(3);
		Camera.main.SendMessage("fadeOut");
		closeMusic = true;
		yield return new WaitForSeconds(3);
		Application.LoadLevel(stagename);
	}
}
