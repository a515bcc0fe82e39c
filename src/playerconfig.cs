/*
 * Drives the player's life cycle: it places the player at a saved or scene start point, reacts to
 * trigger contacts (save points, pickups, hazards, enemies), and runs the hurt, death and respawn
 * sequence. Static flags shared with other scripts (superTime, dead, preDead, timeover) carry
 * state between frames. A hit starts deadAnimation, which either restores control or, once hp
 * drops below zero, sets dead. Update then picks up dead and calls createnew to respawn at
 * savePoint, or gameover when no lives remain. Start-point coordinates, scene name, lives and coin
 * count persist through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerconfig : MonoBehaviour
{
	/// <summary>
	/// Respawn position used by createnew; updated by "startpoint" and "savepoint" triggers.
	/// </summary>
	public Vector2 savePoint;
	public Transform startPoint;
	public AudioClip soundDead;
	public AudioClip soundCoin;
	public AudioClip sound1UP;
	public AudioClip soundHP;
	public AudioClip soundSave;
	[System.NonSerialized]
	public static bool superTime;
	[System.NonSerialized]
	public static bool dead;
	[System.NonSerialized]
	public static bool preDead;
	[System.NonSerialized]
	public static bool timeover;
	public GameObject obj;
	public GameObject gameoverUI;
	public Texture save_Y;
	public GameObject deadsign;
	public GameObject coinEffect;
	
	public void Start()
	{
		var gameConfig = gameObject.GetComponent("gameConfig");
		superTime = false;
		// superTime is static, so it is reset here to clear invulnerability carried over from a
		// previous scene.
		LoadDate();
	}
	
	public void LoadDate()
	{
		// Before firstGame is set, the player starts at the persisted coordinates; after that, the
		// scene's startPoint is used and immediately saved.
		if(!gameConfig.firstGame)
		{
			float startX = PlayerPrefs.GetInt("startPointX");
			Vector3 startPos = startPoint.position;
			startPos.x = startPos.x = startX;
			startPoint.position = startPos;
			float startY = PlayerPrefs.GetInt("startPointY");
			Vector3 startPos2 = startPoint.position;
			startPos2.y = startPos2.y = startY;
			startPoint.position = startPos2;
			gameConfig.firstGame = true;
			transform.position = startPoint.position;
		}
		else
		{
			if(startPoint != null)
			{
				transform.position = startPoint.position;
				saveAll();
			}
		}
		// A pending intoGameSave overrides both branches, placing the player 3 units left of
		// intoGamePos; the flag is cleared so this happens once.
		if(gameConfig.intoGameSave)
		{
			transform.position = new Vector2(gameConfig.intoGamePos.x - 3, gameConfig.intoGamePos.y);
			gameConfig.intoGameSave = false;
		}
	}
	
	public void saveAll()
	{
		// Adding 0.5 before the int cast rounds positive x to the nearest unit, e.g. 12.7 becomes
		// 13; y is only truncated, so 4.9 becomes 4.
		PlayerPrefs.SetInt("startPointX", (int)(transform.position.x + 0.5f));
		PlayerPrefs.SetInt("startPointY", (int)transform.position.y);
		PlayerPrefs.SetString("startSences", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		PlayerPrefs.SetInt("startPlayer", gameConfig.player);
		PlayerPrefs.SetInt("startJiong", gameConfig.jiongBi);
	}
	
	public void Update ()
	{
		if(gameConfig.superMode)
		superTime = true;
		// createnew clears dead before its first yield, so each death starts only one respawn
		// coroutine even though this check runs every frame.
		if(dead)
		if(gameConfig.player > 0)
		{
			StartCoroutine(createnew());
		}
		else
		{
			gameover();
		}
		if(timeover)
		{
			StartCoroutine(deadAnimation());
			timeover = false;
		}
		// continueMode and playerControlFalse are one-shot requests from other scripts; each is
		// cleared after it is applied.
		if(gameConfig.continueMode)
		{
			bigPlayerControl.cancontrol = true;
			playerControls.cancontrol = true;
			gameConfig.continueMode = false;
		}
		if(gameConfig.playerControlFalse)
		{
			bigPlayerControl.cancontrol = false;
			playerControls.cancontrol = false;
			gameConfig.playerControlFalse = false;
		}
	}
	
	public IEnumerator OnTriggerEnter (Collider other)
	{
		// Tags are tested independently, so one collider can satisfy several blocks in sequence.
		if(other.tag == "startpoint")
		{
			savePoint = other.transform.position;
			gameConfig.superTotal = 0;
		}
		if(other.tag == "savepoint")
		{
			GetComponent<AudioSource>().clip = soundSave;
			GetComponent<AudioSource>().Play();
			other.GetComponent<Renderer>().material.mainTexture = save_Y;
			// Retagging stops the same save point from replaying its sound and texture swap on
			// later contacts.
			other.tag = "oldsave";
			savePoint = other.transform.position;
		}
		if(other.tag == "killbox")
		{
			// hp is set to -1 so the decrement in deadAnimation leaves it below zero and forces a
			// full death rather than a hit.
			gameConfig.hp = -1;
			cameraSmooth2D.cameraShake = true;
			if(!superTime)
			StartCoroutine(deadAnimation());
		}
		if(other.tag == "jiongbi")
		{
			gameConfig.jiongBi++;
			Instantiate(coinEffect, new Vector3(transform.position.x, transform.position.y, -1), Quaternion.Euler(-90, 0, 0));
			GetComponent<AudioSource>().clip = soundCoin;
			GetComponent<AudioSource>().Play();
			Destroy(other.gameObject);
		}
		if(other.tag == "HP")
		{
			// Health only rises while below 2, so 2 is the cap.
			if(gameConfig.hp<2)
			gameConfig.hp++;
			Instantiate(coinEffect, new Vector3(transform.position.x, transform.position.y, -1), Quaternion.Euler(-90, 0, 0));
			GetComponent<AudioSource>().clip = soundHP;
			GetComponent<AudioSource>().Play();
			// The pickup is moved far off to (-300, -600) rather than destroyed.
			float x = -300;
			Vector3 position = other.gameObject.transform.position;
			position.x = x = x;
			other.gameObject.transform.position = position;
			float y = -600;
			Vector3 position2 = other.gameObject.transform.position;
			position2.y = y = y;
			other.gameObject.transform.position = position2;
		}
		if(other.tag == "1up")
		{
			Instantiate(coinEffect, new Vector3(transform.position.x, transform.position.y, -1), Quaternion.Euler(-90, 0, 0));
			gameConfig.player++;
			GetComponent<AudioSource>().clip = sound1UP;
			GetComponent<AudioSource>().Play();
			Destroy(other.gameObject);
		}
		if(other.tag == "light")
		{
			lightapper.lightDark = false;
			float x = 780;
			Vector3 position = other.transform.position;
			position.x = x = x;
			other.transform.position = position;
			float y = -30;
			Vector3 position2 = other.transform.position;
			position2.y = y = y;
			other.transform.position = position2;
		}
		if(other.tag == "boss4Light")
		{
			Camera.main.SendMessage("fadeOut");
			// The light is relocated according to the boss's remaining hp (3 or 2), with a
			// different x for advMode, between a fade out and a fade in one second later.
			if(storyboss4.hp == 3)
			{
				if(!storyboss4.advMode)
				{
					float x = 80;
					Vector3 position = other.transform.position;
					position.x = x = x;
					other.transform.position = position;
				}
				else
				{
					float x = 30;
					Vector3 position = other.transform.position;
					position.x = x = x;
					other.transform.position = position;
				}
				float y = -2;
				Vector3 position2 = other.transform.position;
				position2.y = y = y;
				other.transform.position = position2;
			}
			if(storyboss4.hp == 2)
			{
				float x = 250;
				Vector3 position = other.transform.position;
				position.x = x = x;
				other.transform.position = position;
				float y = -2;
				Vector3 position2 = other.transform.position;
				position2.y = y = y;
				other.transform.position = position2;
			}
			storyboss4.talkMode = true;
			yield return new WaitForSeconds(1);
			Camera.main.SendMessage("fadeIn");
		}
		// && binds tighter than ||, so each tag is paired with !superTime.
		if(other.tag == "enemy"&& !superTime || other.tag == "enemyHit" && !superTime || other.tag == "bomb" && !superTime || other.tag == "boss" && !superTime)
		{
			// The enemy is lifted 0.5 units on contact.
			float y = other.transform.position.y + 0.5f;
			Vector3 position = other.transform.position;
			position.y = y = y;
			other.transform.position = position;
			StartCoroutine(deadAnimation());
		}
	}
	
	public void OnTriggerStay (Collider other)
	{
		// Runs every physics step while overlapping; deadAnimation sets superTime immediately,
		// which stops repeat deaths.
		if(other.tag == "yanjiang" && !superTime)
		{
			gameConfig.hp = -1;
			StartCoroutine(deadAnimation());
		}
	}
	
	public IEnumerator createnew()
	{
		// Restores the player's green and blue tint to full after the hurt tint.
		gameConfig.hp = 0;
		int g = 1;
		Color color = gameObject.GetComponent<Renderer>().material.color;
		color.g = g = g;
		gameObject.GetComponent<Renderer>().material.color = color;
		int b = 1;
		Color color2 = gameObject.GetComponent<Renderer>().material.color;
		color2.b = b = b;
		gameObject.GetComponent<Renderer>().material.color = color2;
		gameConfig.superTotal++;
		// Also reached from gameover with no lives left, e.g. player 0 becomes -1, which keeps
		// controls disabled below.
		gameConfig.player--;
		// In stage18 and stage19 the respawn is 5 units above the save point.
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "stage18" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "stage19")
		transform.position = new Vector2(savePoint.x,savePoint.y + 5);
		else
		transform.position = savePoint;
		dead = false;
		preDead = false;
		playerControls.deadRecover = false;
		bigPlayerControl.deadRecover = false;
		lightapper.lightDark = false;
        // Deaths in the stage accumulate; from the 10th respawn the player starts with hp 1, from
        // the 20th with hp 2.
        gameConfig.stageAllDead++;
		if(gameConfig.stageAllDead >= 10)
		gameConfig.hp = 1;
		if(gameConfig.stageAllDead >= 20)
		gameConfig.hp = 2;
		yield return new WaitForSeconds(0.3f);
		Camera.main.SendMessage("fadeIn");
		if(gameConfig.player >= 0)
		{
			playerControls.cancontrol = true;
			bigPlayerControl.cancontrol = true;
		}
		superTime = false;
	}
	
	public IEnumerator deadAnimation()
	{
		// A hit takes one hp; for example hp 0 becomes -1, which triggers the death branches,
		// while hp 1 becomes 0 and the player recovers.
		gameConfig.hp--;
		// The death marker is spawned at the player's position, but never below y = -8.
		if(gameConfig.hp < 0)
		if(transform.position.y > -8)
		Instantiate(deadsign, transform.position, Quaternion.Euler(0, 0, 0));
		else
		Instantiate(deadsign, new Vector2(transform.position.x, -8), Quaternion.Euler(0, 0, 0));
		superTime = true;
		float a = -5;
		Vector3 position3 = gameObject.transform.position;
		position3.z = a = a;
		gameObject.transform.position = position3;
		if(gameConfig.hp < 0)
		{
			playerControls.cancontrol = false;
			bigPlayerControl.cancontrol = false;
		}
		float g2 = 0.5f;
		Color color3 = gameObject.GetComponent<Renderer>().material.color;
		// Setting green and blue to 0.5 tints the sprite red while hurt.
		color3.g = g2 = g2;
		gameObject.GetComponent<Renderer>().material.color = color3;
		float b2 = 0.5f;
		Color color4 = gameObject.GetComponent<Renderer>().material.color;
		color4.b = b2 = b2;
		gameObject.GetComponent<Renderer>().material.color = color4;
		preDead = true;
		GetComponent<AudioSource>().clip = soundDead;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.05f);
		cameraSmooth2D.cameraShake = false;
		yield return new WaitForSeconds(0.5f);
		// On death, a persistent total death count is incremented, the screen fades out, and 0.2 s
		// later dead is set for Update to handle.
		if(gameConfig.hp < 0)
		{
			PlayerPrefs.SetInt("alldead", PlayerPrefs.GetInt("alldead") + 1);
			playerControls.deadRecover = true;
			bigPlayerControl.deadRecover = true;
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(0.2f);
			dead = true;
		}
		else
		{
			int g = 1;
			Color color = gameObject.GetComponent<Renderer>().material.color;
			color.g = g = g;
			gameObject.GetComponent<Renderer>().material.color = color;
			int b = 1;
			Color color2 = gameObject.GetComponent<Renderer>().material.color;
			color2.b = b = b;
			gameObject.GetComponent<Renderer>().material.color = color2;
			// On survival, z, tint, control and vulnerability are restored after the 0.55 s hurt
			// delay.
			float a2 = 0;
			Vector3 position = gameObject.transform.position;
			position.z = a2 = a2;
			gameObject.transform.position = position;
			playerControls.cancontrol = true;
			bigPlayerControl.cancontrol = true;
			superTime = false;
		}
	}
	
	public void gameover()
	{
		// Instantiated copies get the "(Clone)" suffix, so this check stops a second game-over
		// screen from being created.
		if(GameObject.Find("gameover(Clone)") == null)
		Instantiate(gameoverUI, transform.position, transform.rotation);
		Camera.main.SendMessage("fadeIn");
		StartCoroutine(createnew());
	}
	
}
