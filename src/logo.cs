/*
 * Runs the startup scene. On first launch it stores a default language and loads the language
 * selection scene. It seeds missing PlayerPrefs keys and has gameConfig load or save stage data.
 * From the first Update it starts coroutines: one fades the main camera and loads scene N after S
 * plus 2 seconds. When a saved startSences key exists, another restores the player and jiongBi
 * counts and loads that saved scene after 3 seconds. Pressing h loads scene N at once.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

[System.Serializable]
public class logo : MonoBehaviour 
{
	public int N;
	public int S;
	// Set on the first Update, which starts the loading coroutines.
	private bool loadStarted;
	
	public virtual void Awake ()
	{
		if(!PlayerPrefs.HasKey("language"))
		{
			PlayerPrefs.SetString("language","CN");
			#pragma warning disable 618
			Application.LoadLevel("selectlanguage");
			#pragma warning restore 618
		}
	}
		
	public virtual void Start ()
	{	
		Component gameConfig = gameObject.GetComponent ("gameConfig");
		if(SceneManager.GetActiveScene().name == "logo")
		{
			DataIns();
		}
		if(!PlayerPrefs.HasKey("AD"))
		{
			PlayerPrefs.SetInt ("AD", 0);
		}
		if(!PlayerPrefs.HasKey("buyGame"))
		{
			PlayerPrefs.SetInt ("buyGame", 0);
		}
		if(!PlayerPrefs.HasKey("info"))
		{
			PlayerPrefs.SetString ("info", "0000O00O0O00OO00");
			
		}
	}
	
	public virtual void Update ()
	{
		// This sits before the one-time guard, so the h key is checked on every frame.
		if(Input.GetKey("h"))
		{						 
			#pragma warning disable 618
			Application.LoadLevel(N);
			#pragma warning restore 618
		}
		// Starts the loading coroutines on the first frame only. loadlogo fades the camera and
		// loads scene N after its waits.
		if(loadStarted) return;
		loadStarted = true;
		StartCoroutine(loadlogo());
		
		if(SceneManager.GetActiveScene().name == "logo")
		{
			if(PlayerPrefs.HasKey("startSences"))
			{
				StartCoroutine(loadDate());
			}
			else
			{
				StartCoroutine(loadlogo());
			}
		}
	}
	
	public virtual void DataIns ()
	{	
		if(PlayerPrefs.HasKey("startSences"))
		{
				gameConfig.loadStageDate();
		}
		else
		{
				gameConfig.saveStageDate();
		}
	}
	

	public virtual IEnumerator loadlogo ()
	{
		
		// The fade is requested by message, so any component on the main camera with a fadeOut
		// method handles it.
		yield return new WaitForSeconds(S);
		(UnityEngine.Camera.main.gameObject).SendMessage("fadeOut");
	
		yield return new WaitForSeconds(2);
		#pragma warning disable 618
		Application.LoadLevel(N);
		#pragma warning restore 618
	}
	
	public virtual IEnumerator loadDate ()
	{	
		// Runs before the saved values are read, so a startJiong reset made here is the value that
		// gets loaded.
		starCheck();
		
		yield return new WaitForSeconds(3);
		gameConfig.player = PlayerPrefs.GetInt ("startPlayer");
		gameConfig.jiongBi = PlayerPrefs.GetInt ("startJiong");
		gameConfig.firstGame = false;
		SceneManager.LoadScene(PlayerPrefs.GetString ("startSences"));
	}
	
	public virtual void starCheck ()
	{
		// The branch fires when power is above 899, startJiong is 10001 or more, startPlayer is
		// 1001 or more, or info differs from the default string written in Start.
		if(PlayerPrefs.GetInt ("power")> 899 ||
		PlayerPrefs.GetInt ("startJiong")>=10001 || 
		PlayerPrefs.GetInt ("startPlayer")>=1001|| 
		PlayerPrefs.GetString ("info") != "0000O00O0O00OO00")
		{
			// Writes a different info string, so the info comparison above keeps matching on later
			// launches.
			PlayerPrefs.SetString ("info", "0O00O00O0O0OOO00");
			gameConfig.powerPoint = -1;
			PlayerPrefs.SetInt("startJiong",-1);
		}
		
	}
	
	public virtual void Main ()
	{
	}
}
