/*
 * Scripts a three-round boss encounter: dialogue between rounds, camera zoom, background music per
 * round, and a final clear that saves progress and loads the next story scene. The index i encodes
 * the stage: 0–6 is the intro, 101–103, 201–202 and 301–302 follow each round, and 500–501 follows
 * a death. Update advances i on input and shows the matching line. Certain lines start coroutines
 * that close the dialogue after a delay, jump i to the next round's base and release control.
 * LateUpdate resets the encounter when playerconfig.dead is set. audiodown fades the main camera's
 * music during taunts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[System.Serializable]
public class storyboss52 : MonoBehaviour
{
	
	public GUISkin customSkin;
	
	public int i;
	
	public string text;
	
	public AudioClip soundMusicStart;
	
	public AudioClip soundMusic;
	
	/// <summary>
	/// Static, so every instance and other classes share the flag. Update and OnGUI act on it only
	/// while gameConfig.player is not negative.
	/// </summary>
	static public bool talkMode;
	
	public bool talkSave = true;
	
	public Transform tarCamera1;
	
	public Transform tarCamera2;
	
	public float smoothTime = 0.01f;
	
	/// <summary>
	/// Incremented in every LateUpdate while playerconfig.dead holds; from 3 on, the intro uses
	/// shorter lines and starts round one already at i==2.
	/// </summary>
	public int playerDead;
	
	/// <summary>
	/// Static; reset to 3 after a death and set to 2 and 1 by the later round coroutines.
	/// </summary>
	static public int hp = 3;
	
	public float fireRate = 0.2f;
	
	/// <summary>
	/// Earliest Time.time at which audiodown may lower the volume again.
	/// </summary>
	private float nextFire;
	
	public float audioValue = 1;
	
	/// <summary>
	/// Zeroed on every dialogue frame, so the first round coroutine to run after a dialogue
	/// restarts the music and then increments it to block further restarts.
	/// </summary>
	public int j;
	
	public bool clearMode;
	
	public float m_fScreenWidth = 960;
	
	public float m_fScreenHeight = 540;
	
	public float m_fScaleWidth;
	
	public float m_fScaleHeight;
	
	//程序开始执行语句
	public virtual void  Start ()
	{
		talkMode = true;
		
		Component gameConfigge = this.gameObject.GetComponent("gameConfig");
	}
	
	//文字输出方法
	public virtual void  OnGUI ()
	{
		GUI.skin = customSkin;
		
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		if (talkMode && gameConfig.player>=0)
		{		
			GUI.Label(new Rect(20 * m_fScaleWidth, 25 * m_fScaleHeight, 930 * m_fScaleWidth, 60 * m_fScaleHeight), text);
		}
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	//在实例更新完成后调用改方法
	public virtual void  LateUpdate (){
		// Runs on every LateUpdate while the dead flag holds. It reopens the dialogue at the taunt
		// line, restores hp to 3 and loads the start clip at volume 0. The next press moves i to
		// 501, which wraps it to 0 and replays the intro.
		if (playerconfig.dead) {
			talkMode = true;
			if (talkMode) i = 500;
			else i = 0;
		hp = 3 ;
			GetComponent<AudioSource>().clip = soundMusicStart;
			playerDead++;
			GetComponent<AudioSource>().volume =0;
	}
	}
	
	//在实例更新时调用该方法
	public virtual void  Update (){
		
		//如果对话开启
		if (talkMode && talkSave && gameConfig.player>=0) {
			//禁止控制主角
			playerControls.cancontrol = false;
			//禁止控制boss1
			enemy_boss1.cancontrol = false;
		j = 0;
			//如果游戏平台为ipad
			if(gameConfig.plantform == "ipad")
			{
				// The zoom eases very slowly: smoothTime 0.01 at 60 fps gives t ≈ 0.00017, so an
				// 11 to 9 gap closes about 0.0003 per frame. The ipad target is 12; other
				// platforms use 9.
				GetComponent<Camera>().orthographicSize = Mathf.Lerp (GetComponent<Camera>().orthographicSize,12, Time.deltaTime * smoothTime); 
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp (tarCamera1.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
			}
			else
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp (GetComponent<Camera>().orthographicSize,9, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp (tarCamera1.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
			}
			//设置下一句话
			if (Input.GetButtonDown("Jump"))i++; 
			if (Input.GetButtonDown("Fire1"))i++; 
			else if (Input.GetMouseButtonDown(0))i++; 

			
			//根据释放等级释放不同语言
			if (gameConfig.language == "ChineseTraditional")
			{
			//根据i值输出不同的对话
			if (i == 0&& playerDead<3)
			{
				text="你你你是什么人！";
				// gameStart0 replaces this line after 2.5 s if i is still 0 and fewer than 3
				// deaths have counted.
				StartCoroutine(gameStart0());
			}
				if (i == 0&& playerDead>=3)text="你你你不是已经被我打败了吗";
				if (i == 1 && playerDead<3)text="来人护驾！你为什么闯入王宫！"; 
				if (i == 1 && playerDead>=3)text="怎么还在这里啊，你是不死的小强吗！"; 
				if (i == 2 && playerDead<3){
				text="什么！你是来救我的？"; 
				}
				if (i == 2 && playerDead>=3){
					text="那让我再消灭你一次！"; 
					StartCoroutine(gameStart1());
				}
				if (i == 3 && playerDead<3)text="我可没明白呢，我好好的在王宫里怎么就要救我";
				if (i == 4)text="来人啊！抓住这个入侵者！";
				if (i == 5)text="怎么没人来，看来只能我亲自收拾你了";
				if (i == 6)StartCoroutine(gameStart1());
				// The 101–103 lines follow round one. Each call to audiodown lowers the music, and
				// 103 starts round two.
				if (i ==101 && playerDead <3){
				audiodown();
				text="哇哦！这个闪电球是什么东西，什么时候在这里的"; 
			}
				if (i ==101 && playerDead >=3){
					audiodown();
					text="啊啊啊，这个该死的家伙"; 
				}
				if (i ==102 && playerDead <3){
					audiodown();
					text="是你带来的吗，你你你，你给我去死吧！"; 
				}
				if (i ==102 && playerDead >=3){
					audiodown();
					text="我不会放过你的！"; 
				}
				if (i ==103)
				{
					text="再来！";
					StartCoroutine(gameStart2());
				}
				// With 3 or more deaths no 201 line is set, so the previous text stays until 202
				// starts round three.
				if (i ==201 && playerDead <3){
				audiodown();
				text="啊啊啊啊！怎么还没有人来救我啊！"; 
			}
				if (i ==202){
				audiodown();
				text="来人啊！这个自称救我的人要把我捉走啦！";
				StartCoroutine(gameStart3());
			}
				if (i==  301)text="啊啊啊啊！";	
				// The last line shakes the camera and starts gameStart4, the clear sequence.
				if (i ==302){
					audiodown();
					cameraSmooth2D.cameraShake =true;
					text="救命！我已经动不了了";  
					StartCoroutine(gameStart4());
				}
				if (i ==500)text="啊哈哈哈哈，你死的那熊样真好笑，啊哈哈哈哈";
				if (i ==501)i=0;  
		}
			//如果是英语
			else if (gameConfig.language == "English")
			{
				//根据i值输出不同的对话
				if (i == 0&& playerDead<3)
				{
					text="WWWWWhat are you!?";
					StartCoroutine(gameStart0());
				}
				if (i == 0&& playerDead>=3)text="HHHHave you already been defeated by me?";
				if (i == 1 && playerDead<3)text="Come and protect! Why did you break into the palace!"; 
				if (i == 1 && playerDead>=3)text="Why are you here, you are a NotDeadMan?!"; 
				if (i == 2 && playerDead<3){
					text="what! Are you coming to save me?"; 
				}
				if (i == 2 && playerDead>=3){
					text="Then let me destroy you again!"; 
					StartCoroutine(gameStart1());
				}
				if (i == 3 && playerDead<3)text="I don't understand, do I need to be saved?";
				if (i == 4)text="Come on! Grab this intruder";
				if (i == 5)text="No one came, it seems that I can only do it myself";
				if (i == 6)StartCoroutine(gameStart1());
				if (i ==101 && playerDead <3){
					audiodown();
					text="Wow! What is this shake ball, when is it here?"; 
				}
				if (i ==101 && playerDead >=3){
					audiodown();
					text="Ahhhhhhhhhhhhh, this damn guy"; 
				}
				if (i ==102 && playerDead <3){
					audiodown();
					text="Did you bring it, yyyyyyyyou, you give me to die!"; 
				}
				if (i ==102 && playerDead >=3){
					audiodown();
					text="I will not let you go"; 
				}
				if (i ==103)
				{
					text="die!";
					StartCoroutine(gameStart2());
				}
				if (i ==201 && playerDead <3){
					audiodown();
					text="Ahhhhhh,Help meHelp meHelp meHelp me"; 
				}
				if (i ==202){
					audiodown();
					text="This person who claimed to save me wants to kill me";
					StartCoroutine(gameStart3());
				}
				if (i==  301)text="Ahhhhhhh";	
				if (i ==302){
					audiodown();
					cameraSmooth2D.cameraShake =true;
					text="Help! The castle is going to collapse!";  
					StartCoroutine(gameStart4());
				}
				if (i ==500)text="Ahhhhh hahahaha, you are dead, ahhhhhh haaaaa";
				if (i ==501)i=0;  
			}
			else
			{
				//根据i值输出不同的对话
				if (i == 0&& playerDead<3)
				{
					text="你你你是什么人！";
					StartCoroutine(gameStart0());
				}
				if (i == 0&& playerDead>=3)text="你你你不是已经被我打败了吗";
				if (i == 1 && playerDead<3)text="来人护驾！你为什么闯入王宫！"; 
				if (i == 1 && playerDead>=3)text="怎么还在这里啊，你是不死的小强吗！"; 
				if (i == 2 && playerDead<3){
					text="什么！你是来救我的？"; 
				}
				if (i == 2 && playerDead>=3){
					text="那让我再消灭你一次！"; 
					StartCoroutine(gameStart1());
				}
				if (i == 3 && playerDead<3)text="我可没明白呢，我好好的在王宫里怎么就要救我";
				if (i == 4)text="来人啊！抓住这个入侵者！";
				if (i == 5)text="怎么没人来，看来只能我亲自收拾你了";
				if (i == 6)StartCoroutine(gameStart1());
				if (i ==101 && playerDead <3){
					audiodown();
					text="哇哦！这个闪电球是什么东西，什么时候在这里的"; 
				}
				if (i ==101 && playerDead >=3){
					audiodown();
					text="啊啊啊，这个该死的家伙"; 
				}
				if (i ==102 && playerDead <3){
					audiodown();
					text="是你带来的吗，你你你，你给我去死吧！"; 
				}
				if (i ==102 && playerDead >=3){
					audiodown();
					text="我不会放过你的！"; 
				}
				if (i ==103)
				{
					text="再来！";
					StartCoroutine(gameStart2());
				}
				if (i ==201 && playerDead <3){
					audiodown();
					text="啊啊啊啊！怎么还没有人来救我啊！"; 
				}
				if (i ==202){
					audiodown();
					text="来人啊！这个自称救我的人要把我捉走啦！";
					StartCoroutine(gameStart3());
				}
				if (i==  301)text="啊啊啊啊！";	
				if (i ==302){
					audiodown();
					cameraSmooth2D.cameraShake =true;
					text="救命！城堡要塌掉了啊！";  
					StartCoroutine(gameStart4());
				}
				if (i ==500)text="啊哈哈哈哈，你死的那熊样真好笑，啊哈哈哈哈";
				if (i ==501)i=0;  
			}
		}
		//如果对话没开启
		if (!talkMode) {
			// Outside dialogue both cameras ease toward a wider size: 14 on ipad, 11 elsewhere.
			if(gameConfig.plantform == "ipad")
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp (GetComponent<Camera>().orthographicSize,14, Time.deltaTime * smoothTime); 
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp (GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
			}
			else
			{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp (GetComponent<Camera>().orthographicSize,11, Time.deltaTime * smoothTime); 
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp (GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
			}
		}
	}
	//计时延迟方法1
	public virtual IEnumerator  gameStart0 (){
		yield return new WaitForSeconds (2.5f);	
		if(i==0&&playerDead<3){
			if (gameConfig.language == "English")text="Tell meeeeeee!";
			else text="这玩意可是会自动放电的！";
		} 
	}
	//计时延迟方法2
	public virtual IEnumerator  gameStart1 (){
		// After 0.5 s, i jumps to 101 so the next dialogue continues with the post-round-one
		// lines. The clip switches to soundMusic, which plays at pitch 1 if j is 0, and audioValue
		// returns to 1 for the next fade.
		yield return new WaitForSeconds (0.5f);	
		i=101;
		talkMode = false;
		//取消boss5对象禁止控制
		enemy_boss5.cancontrol = true;
		//播放背景音乐
		GetComponent<AudioSource>().clip = soundMusic;
		if(j==0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().volume=1;
			
			j++;
		}
		audioValue = 1;
		//取消主角对象禁止控制
		playerControls.cancontrol = true;
	}
	//计时延迟方法3
	public virtual IEnumerator  gameStart2 (){
		// Replays whatever clip is loaded, at pitch 1.2, releases enemy_boss5 and sets hp to 2.
		yield return new WaitForSeconds (0.5f);	
		i=201;
		talkMode = false;
		//取消对象boss5禁止控制
		enemy_boss5.cancontrol = true;
		//播放背景音乐
		if(j==0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume=1;
			GetComponent<AudioSource>().pitch = 1.2f;
			j++;
		}
		//取消主角对象禁止控制
		playerControls.cancontrol = true;
		hp = 2 ;
		audioValue = 1;
	}
	//计时延迟方法4
	public virtual IEnumerator  gameStart3 (){
		// Releases enemy_boss1, plays at pitch 1.5 and sets hp to 1.
		yield return new WaitForSeconds (0.5f);	
		i=301;
		talkMode = false;
		//取消对象boss1禁止控制
		enemy_boss1.cancontrol = true;
		//播放背景音乐
		if(j==0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume=1;
			GetComponent<AudioSource>().pitch = 1.5f;
			j++;
		}
		//取消主角对象禁止控制
		playerControls.cancontrol = true;
		hp = 1 ;
		audioValue = 1;
	}
	//计时延迟方法5
	public virtual  IEnumerator  gameStart4 (){
		//统计关卡通过数量
		if (gameConfig.stages[18] == 0) {
		gameConfig.stages[18] = 1;
			gameConfig.allStar++;
			//解锁胜利过关背景播放
			gameConfig.stgOverMode = true;
			}
		//保存数据
		gameConfig.saveStageDate ();
			// The fadeOut message is sent 2 s after the save, and the scene loads 2 s after that.
			yield return new WaitForSeconds (2);	
			Camera.main.SendMessage ("fadeOut");
			yield return new WaitForSeconds (2);	
			//跳转下一个场景
			Application.LoadLevel ("story5-3");
	}
	
	public virtual  void audiodown(){
		//按fireRate间隔降低音量
		if (!(Time.time <= nextFire)) {
		nextFire = Time.time + fireRate;
			audioValue -= 0.2f;
			Camera.main.GetComponent<AudioSource>().volume=audioValue;
		}
	}
}
