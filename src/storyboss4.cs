/*
 * Runs the scripted dialogue and music for this boss stage. Update advances the dialogue index i
 * on Jump, Fire1 or left click while talkMode is on, picks the line by language, index and death
 * count, and OnGUI draws it. Reaching certain indices starts the gameStart1, gameStart2 or
 * gameStart3 coroutine, which ends the talk, sets the next index block and starts a fight phase;
 * gameStart4 finishes the stage. LateUpdate resets the dialogue and boss when playerconfig.dead is
 * set. talkMode, hp and advMode are static, so every instance and other scripts share them.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class storyboss4 : MonoBehaviour
{
	public GUISkin customSkin;
	/// <summary>
	/// Dialogue index: 0 to 7 open the stage, 101 to 103, 201 to 204 and 301 to 303 come after each
	/// phase, and 500 to 501 follow a death.
	/// </summary>
	public int i;
	public string text;
	public AudioClip soundMusic;
	public AudioClip soundMusic3;
	/// <summary>
	/// Static flag shared with other scripts; while true, Update locks player control and steps
	/// through dialogue, and while false the cameras zoom out for play.
	/// </summary>
	[NonSerialized]
 static  public bool talkMode;
	/// <summary>
	/// Must be true, together with talkMode, for dialogue to advance.
	/// </summary>
	public bool talkSave = true;
	public Transform tarCamera1;
	public Transform tarCamera2;
	/// <summary>
	/// Multiplies Time.deltaTime in the zoom Lerp; with 0.01 and a 0.016 s frame, each frame moves
	/// only 0.016% of the way to the target size.
	/// </summary>
	public float smoothTime = 0.01f;
	/// <summary>
	/// Counts frames in LateUpdate with playerconfig.dead set; at 3 or more, the opening dialogue
	/// is shortened and some lines change.
	/// </summary>
	public int playerDead;
	/// <summary>
	/// Minimum seconds between two volume drops in audiodown, tracked with nextFire.
	/// </summary>
	public float fireRate = 0.2f;
	private float nextFire;
	/// <summary>
	/// Music volume that audiodown lowers step by step; each gameStart coroutine sets it back to 1.
	/// </summary>
	public float audioValue = 1;
	/// <summary>
	/// Reference resolution; the GUI scale is the real screen size divided by these values.
	/// </summary>
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	/// <summary>
	/// Guard so that only the first gameStart coroutine to finish after a talk restarts the music;
	/// Update sets it to 0 on every talk frame.
	/// </summary>
	public int j;
	/// <summary>
	/// Boss health shared with other scripts: 3 at rest or after a death, 2 after gameStart2, 1
	/// from dialogue index 201.
	/// </summary>
	[NonSerialized]
 static public int hp = 3;
	public GameObject tips3;
	[NonSerialized]
 static  public bool advMode;
	
	/// <summary>
	/// Turns the talk on before the first frame, so the stage always opens with dialogue.
	/// </summary>
	public virtual void  Start (){
		talkMode = true;
		Component gameConfigScript = gameObject.GetComponent("gameConfig");

		firstStage();
	}
	
	/// <summary>
	/// Font sizes scale with screen width: on a 1920-pixel-wide screen the scale is 2, so 30
	/// becomes 60. The label is drawn with the scale from the previous call, because the scale is
	/// recomputed after drawing.
	/// </summary>
	public virtual void  OnGUI (){
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round (30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round (30*m_fScaleWidth);
		if(talkMode && gameConfig.player >= 0)GUI.Label (new Rect (20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight), text);
		m_fScaleWidth = Mathf.Round(Screen.width)/m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height)/m_fScreenHeight;
	}
	
	/// <summary>
	/// On death, index 500 is chosen if a talk was under way, otherwise 0, so the next talk either
	/// shows the death line or restarts the opening. The music is cleared and silenced, and the
	/// boss clone is destroyed.
	/// </summary>
	public virtual void  LateUpdate (){
		if(playerconfig.dead){
			if(talkMode)i = 500;
			else i = 0;
			talkMode = true;
			hp = 3;
			GetComponent<AudioSource>().clip = null;
			playerDead ++;
			GetComponent<AudioSource>().volume = 0;
			if(GameObject.Find("boss4(Clone)") != null)Destroy(GameObject.Find("boss4(Clone)"));
		}
	}

	/// <summary>
	/// Dialogue and zoom run only while talking and gameConfig.player is 0 or more; talk zooms the
	/// cameras in to 12 on "ipad" or 9 elsewhere, play zooms them out to 14 or 11.
	/// </summary>
	public virtual void Update (){
		if(talkMode && talkSave && gameConfig.player >= 0){ 
			playerControls.cancontrol = false;
			enemy_boss1.cancontrol = false;
			j = 0;
			if(gameConfig.plantform=="ipad")
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 12, Time.deltaTime*smoothTime);
					tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime*smoothTime);
			}		
			else
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 9, Time.deltaTime*smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime*smoothTime);
			}
			// Jump and Fire1 are checked separately, so pressing both in one frame advances two
			// lines; the mouse counts only when Fire1 is not pressed.
			if(Input.GetButtonDown ("Jump"))	i ++;
			if(Input.GetButtonDown ("Fire1"))	i ++;
			else if(Input.GetMouseButtonDown(0))		i ++;
			// Each index line below is checked every frame, so a line that starts a coroutine
			// starts it again on every frame until that coroutine changes i, half a second later.
			if(gameConfig.language == "ChineseTraditional"){
				  if(i==0 && playerDead<3 ){text="你居然来到这里了呜";}	if(i==0 && playerDead>=3 ){text="我说过你过不到这关的呜！";}
				  if(i==1 && playerDead<3 ){text="你以为你可以战胜我并把国王带走呜";}	if(i==1 && playerDead>=3 ){text="因为我就没有想让你过呜";}
				  if(i==2 && playerDead<3 ){text="那是不可能的！";}	if(i==2 && playerDead>=3){text="你为什么不明白呜";StartCoroutine(gameStart1());}
				  if(i==3 && playerDead<3 ){text="因为我就是不！可！打！败！最·终·幽灵呜";}
				  if(i==4 && playerDead<3 ){text="你真的不可能赢到我！";}
				  if(i==5 && playerDead<3 ){text="不过先陪你这个小家伙玩玩呜";}
				  if(i==6 && playerDead<3 ){text="别掉下去呜";}
				  if(i==7){StartCoroutine(gameStart1());}

				  // audiodown is called on every frame spent on these indices, so the music keeps
				  // fading while the line is shown.
				  if(i==101 && playerDead<3){audiodown();text="呜！哪里来的灯泡呜";}	if(i==101 && playerDead>=3){audiodown();text="呜！反正这关是过不了呜！";}
				  if(i==102 && playerDead<3){audiodown();text="看来我要搞死你了呜";}			if(i==102 && playerDead>=3){audiodown();text="你再怎么挣扎也过不了呜";}
				  if(i==103){text="死呜呜呜呜！";StartCoroutine(gameStart2());}			
					
				  // Both death-count cases give the same line and set boss health to 1.
				  if (i==201 && playerDead<3){audiodown();text="呜呜呜呜呜呜呜灯光好可怕呜";hp=1;}	if (i==201 && playerDead>=3){audiodown();text="呜呜呜呜呜呜呜灯光好可怕呜";hp=1;}
				  if (i==202){audiodown();text="你以为你赢了呜";}
				  if (i==203){audiodown();text="我说过你是不可能战胜我的呜呜呜！";}
				  if (i==204){audiodown();text="让我用华丽的BGM消灭掉你吧！";StartCoroutine(gameStart3());}

				  if(i==301){audiodown();text="呜呜呜呜，灯泡并没有被你得到呜";}
				  if(i==302){audiodown();text="你以为你胜利了？我说过我是不可战胜的！";}
				  if(i==303){audiodown();text="闪光吧！世界！";StartCoroutine(gameStart4());}
				  
				  if(i==500){text="难道你获得灯泡的同时也顺带死掉了呜，如此萌的呜！";}
				// Index 501 wraps to 0, so after the death line the opening dialogue plays again.
				if(i==501)
				{i=0;}
			}else if(gameConfig.language == "English"){
				  if(i==0 && playerDead<3 ){text="Hello, welcome to my world wuu";}	if(i==0 && playerDead>=3 ){text="I don't think you can pass this stage wuu";}
				  if(i==1 && playerDead<3 ){text="You think you can beat me and take the king away wuu?";}	if(i==1 && playerDead>=3 ){text="Because I didn't want you to pass wuu";}
				  if(i==2 && playerDead<3 ){text="That's impossible wuu";}	if(i==2 && playerDead>=3){text="Why don't you understand that wuu";StartCoroutine(gameStart1());}
				  if(i==3 && playerDead<3 ){text="Because I'm the final BOSS, you! can't! beat! me!";}
				  if(i==4 && playerDead<3 ){text="You can't win me wuu";}
				  if(i==5 && playerDead<3 ){text="But first I'll play with you wuu";}
				  if(i==6 && playerDead<3 ){text="Don't fall down wuu";}
				  if(i==7){StartCoroutine(gameStart1());}

				  if(i==101 && playerDead<3){audiodown();text="wuu!Where's the light!?";}	if(i==101 && playerDead>=3){audiodown();text="wuu!You can't pass it anyway wuu!!";}
				  if(i==102 && playerDead<3){audiodown();text="NO!You're dead wuu!";}			if(i==102 && playerDead>=3){audiodown();text="Death is your end wuu!";}
				  if(i==103){text="die wuuuuuu!";StartCoroutine(gameStart2());}			
					
				  if (i==201 && playerDead<3){audiodown();text="wuwuwuwu The lights are awful";hp=1;}	if (i==201 && playerDead>=3){audiodown();text="wuwuwuw The lights are awful";hp=1;}
				  if (i==202){audiodown();text="You think you win wuu?";}
				  if (i==203){audiodown();text="I said you can't beat me!wuwuwu!";}
				  if (i==204){audiodown();text="Let me kill you!";StartCoroutine(gameStart3());}

				  if(i==301){audiodown();text="wuwuwu!You konw?You don't get the light";}
				  if(i==302){audiodown();text="You think you won?NO!";}
				  if(i==303){audiodown();text="shake!";StartCoroutine(gameStart4());}
				  
				  if(i==500){text="Did you get the bulb and die?hahahaha wuwuuwu";}
				if(i==501)
				{i=0;}
			}else{
				  if(i==0 && playerDead<3 ){text="你居然来到这里了呜";}	if(i==0 && playerDead>=3 ){text="我说过你过不到这关的呜！";}
				  if(i==1 && playerDead<3 ){text="你以为你可以战胜我并把国王带走呜";}	if(i==1 && playerDead>=3 ){text="因为我就没有想让你过呜";}
				  if(i==2 && playerDead<3 ){text="那是不可能的！";}	if(i==2 && playerDead>=3){text="你为什么不明白呜";StartCoroutine(gameStart1());}
				  if(i==3 && playerDead<3 ){text="因为我就是不！可！打！败！最·终·幽灵呜";}
				  if(i==4 && playerDead<3 ){text="你真的不可能赢到我！";}
				  if(i==5 && playerDead<3 ){text="不过先陪你这个小家伙玩玩呜";}
				  if(i==6 && playerDead<3 ){text="别掉下去呜";}
				  if(i==7){StartCoroutine(gameStart1());}

				  if(i==101 && playerDead<3){audiodown();text="呜！哪里来的灯泡呜";}	if(i==101 && playerDead>=3){audiodown();text="呜！反正这关是过不了呜！";}
				  if(i==102 && playerDead<3){audiodown();text="看来我要搞死你了呜";}			if(i==102 && playerDead>=3){audiodown();text="你再怎么挣扎也过不了呜";}
				  if(i==103){text="死呜呜呜呜！";StartCoroutine(gameStart2());}			
					
				  if (i==201 && playerDead<3){audiodown();text="呜呜呜呜呜呜呜灯光好可怕呜";hp=1;}	if (i==201 && playerDead>=3){audiodown();text="呜呜呜呜呜呜呜灯光好可怕呜";hp=1;}
				  if (i==202){audiodown();text="你以为你赢了呜";}
				  if (i==203){audiodown();text="我说过你是不可能战胜我的呜呜呜！";}
				  if (i==204){audiodown();text="让我用华丽的BGM消灭掉你吧！";StartCoroutine(gameStart3());}

				  if(i==301){audiodown();text="呜呜呜呜，灯泡并没有被你得到呜";}
				  if(i==302){audiodown();text="你以为你胜利了？我说过我是不可战胜的！";}
				  if(i==303){audiodown();text="闪光吧！世界！";StartCoroutine(gameStart4());}
				  
				  if(i==500){text="难道你获得灯泡的同时也顺带死掉了呜，如此萌的呜！";}
				if(i==501)
				{i=0;}
			}
		}
		// After the talk the cameras zoom out to 14 on "ipad" or 11 elsewhere.
		if(!talkMode) if(gameConfig.plantform=="ipad")
			{
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14, Time.deltaTime*smoothTime);
					tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14, Time.deltaTime*smoothTime);
			}else{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11, Time.deltaTime*smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11, Time.deltaTime*smoothTime);
			}
	}
	
	/// <summary>
	/// Ends the opening talk, moves the index to 101 and starts soundMusic at pitch 1.
	/// </summary>
	public virtual IEnumerator gameStart1 (){
		yield return new WaitForSeconds(0.5f);
		i=101;talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		if(j == 0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().volume = 1;
			audioValue = 1;
			j ++;
		}
		playerControls.cancontrol = true;
	}
	
	/// <summary>
	/// Starts the second phase with index 201 and boss health 2, replaying the current clip at
	/// pitch 1.1.
	/// </summary>
	public virtual IEnumerator gameStart2 (){
		yield return new WaitForSeconds(0.5f);
		i=201; talkMode = false;hp = 2;
		if(j == 0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 1;	
			GetComponent<AudioSource>().pitch = 1.1f;
			j ++;
		}
		playerControls.cancontrol = true;
		audioValue = 1;
	}
	
	/// <summary>
	/// Starts the final phase: it sets advMode, lets enemy_boss3 act with 1 health, switches to
	/// soundMusic3 and spawns tips3 once at (30, -2, 0).
	/// </summary>
	public virtual IEnumerator gameStart3 (){
		yield return new WaitForSeconds(0.5f);
		i=301;advMode = true;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 1;
		GetComponent<AudioSource>().clip = soundMusic3;
		if(j == 0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 1;	
			GetComponent<AudioSource>().pitch = 1.0f;
			Instantiate (tips3, new Vector3 (30,-2,0),transform.rotation);
			j ++;
		}
		playerControls.cancontrol = true;
		audioValue = 1;
		print(advMode);
	}
	
	/// <summary>
	/// Ends the stage. It unlocks world 5 when 4 is the highest, fades the main camera out, records
	/// the first clear, saves and loads "story4-5".
	/// </summary>
	public virtual IEnumerator gameStart4 (){
		if(gameConfig.worldMostNumber == 4)gameConfig.worldMostNumber = 5;
		yield return new WaitForSeconds(2);
		Camera.main.SendMessage("fadeOut");
		// stages[15] == 0 means this stage was not cleared before, so the clear flag and the extra
		// star are granted only the first time.
		if(gameConfig.stages[15]  == 0)gameConfig.stgOverMode = true;
		yield return new WaitForSeconds(2);
		
		
		if(gameConfig.stages[15]  == 0){
			gameConfig.stages[15] = 1;gameConfig.allStar ++;
		}
		hp = 3;
		gameConfig.saveStageDate();
		Application.LoadLevel ("story4-5");
	}
	
	/// <summary>
	/// Lowers the volume at most once every fireRate seconds: at 0.2 s and steps of 0.2, volume 1
	/// reaches 0 after five steps, about one second.
	/// </summary>
	public virtual void  audiodown (){
		if (Time.time > nextFire) {
			nextFire = Time.time + fireRate;
			audioValue -= 0.2f;
			Camera.main.GetComponent<AudioSource>().volume = audioValue;
		}
	}
	
	/// <summary>
	/// Sets stgOverStart only if stages[15] is still 0, before this stage has first been cleared.
	/// </summary>
	public virtual void  firstStage (){
		if(gameConfig.stages[15]  == 0)gameConfig.stgOverStart = true;
	}
}
