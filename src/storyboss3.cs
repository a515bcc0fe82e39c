/*
 * Drives a three-round boss encounter that alternates between dialogue and fighting. While the
 * static talkMode is on, Update locks player and boss control, eases two cameras toward a close
 * zoom and advances the dialogue index i on each button press. Certain i values start a gameStart
 * coroutine, which switches to combat and sets i to the next round's first line (101, 201 or 301).
 * LateUpdate reacts to player death by setting i and counting deaths, and gameStart4 records the
 * stage as cleared and loads world4.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storyboss3 : MonoBehaviour {
	 public  GUISkin customSkin; 
	/// <summary>
	/// Dialogue index: 0–7 is the opening, 101–103, 201–203 and 301–303 follow each round, and 500
	/// is shown after a death while talking.
	/// </summary>
	public int i;
	public string text; 
	public AudioClip soundMusicStart; 
	public AudioClip soundMusic; 
   [System.NonSerialized]
	public static bool talkMode; 
	public bool talkSave = true;
	public Transform tarCamera1;
	public Transform tarCamera2;
	public float smoothTime = 0.01f;
	/// <summary>
	/// Reaching 3 deaths switches to the shorter opening, where i == 2 already starts round one.
	/// </summary>
	public int playerDead;
	public float fireRate = 0.2f;
	/// <summary>
	/// Time before which audiodown ignores further calls.
	/// </summary>
	float nextFire;
	/// <summary>
	/// Volume level that audiodown steps down from; each gameStart coroutine resets it to 1.
	/// </summary>
	public float audioValue = 1;
	/// <summary>
	/// Reference resolution that the GUI layout below is authored against.
	/// </summary>
	public float m_fScreenWidth = 960; 
	public float m_fScreenHeight = 540;

	public float m_fScaleWidth;
	public float m_fScaleHeight;
	/// <summary>
	/// Set to 0 on every talk frame and incremented by the first gameStart coroutine that plays
	/// music, so Play() runs at most once per combat start.
	/// </summary>
	public int j;

	void Start () {
		talkMode = true;
		Component gameConfigScript = this.gameObject.GetComponent("gameConfig");
		firstStage();
	}

	void OnGUI(){
	
		GUI.skin = customSkin; 
	     // Fonts scale with width, so at 1920 px wide the scale is 2 and the size is 60.
	     GUI.skin.label.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30*m_fScaleWidth);
		if(talkMode&&gameConfig.player>=0){

			// The label uses the scale values computed by the previous OnGUI pass, because they
			// are only updated below.
			GUI.Label (new Rect (20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight), text);

		}

		// Example: a 1920x1080 screen gives 1920/960 = 2 and 1080/540 = 2.
		m_fScaleWidth = Mathf.Round(Screen.width)/m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height)/m_fScreenHeight;
	}

	void LateUpdate () {
		// A death during dialogue sets i to 500, so the taunt at 500 is shown and one press takes
		// i to 501, which resets the dialogue to 0. A death during combat resets it to 0 directly.
		if(playerconfig.dead){
			if(talkMode)
				i = 500;
			else
				i = 0;
			this.GetComponent<AudioSource>().clip = soundMusicStart;
			playerDead++;
			// The music is muted here, and gameStart1 raises it again to 1.
			this.GetComponent<AudioSource>().volume=0f;

		}

	}
	void Update(){

	

		if(talkMode&&talkSave&&gameConfig.player>=0)
		{
			playerControls.cancontrol=false;
			enemy_boss3.cancontrol = false;
			j=0;
			if(gameConfig.plantform=="ipad"){
				// Lerp with Time.deltaTime*smoothTime moves only a small fraction per frame. At 60
				// fps with smoothTime 0.01, t is about 0.00017, so the zoom-in is gradual.
				this.GetComponent<Camera>().orthographicSize=Mathf.Lerp(this.GetComponent<Camera>().orthographicSize,12f ,Time.deltaTime*smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize=Mathf.Lerp( tarCamera1.GetComponent<Camera>().orthographicSize,   12f ,Time.deltaTime*smoothTime);

			}else{
				this.GetComponent<Camera>().orthographicSize=Mathf.Lerp(this.GetComponent<Camera>().orthographicSize,9f ,Time.deltaTime*smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize=Mathf.Lerp( tarCamera1.GetComponent<Camera>().orthographicSize,   9f ,Time.deltaTime*smoothTime);
			}

			if(Input.GetButtonDown("Jump")){
				i = i+1;
			}

			// Because of else-if, a Fire1 press and a mouse click in the same frame add only 1.
			// Jump is checked on its own and can add a second step.
			if(Input.GetButtonDown("Fire1")){
				i = i+1;
			}

			else if(Input.GetMouseButtonDown(0)){
				i = i+1;
			}
			//chinese
			if(gameConfig.language == "ChineseTraditional"){

				if(i == 0&&playerDead<3)
					text = "哈哈哈哈，我又回来了";
				if(i == 0&&playerDead>=3)
					text = "哈哈哈哈，這下你過不到我這關了吧！";
				if(i == 1&&playerDead<3){
					text = "上次我居然不小心跳坑死掉了";

				}
				if(i == 1&&playerDead>=3){
					text = "我才不會像上次那麼傻告訴你怎麼打敗我呢";
				}
				if(i == 2&&playerDead<3){
					text = "所以這次我决定飛行了";
				}
				if(i == 2&&playerDead>=3){
					text = "接著死吧";
					StartCoroutine(gameStart1());
				}
				if(i == 3&&playerDead<3){
					text = "這下你就沒辦法讓我掉下去了吧";
				}
				if(i == 4&&playerDead<3){
					text = "這次你肯定過不到我這關了";
				}
				if(i == 5&&playerDead<3){
					text = "我决定用炸彈炸死你";
				}
				if(i == 6&&playerDead<3){
					text = "開始吧";
				}
				// Index 7 starts the fight whatever playerDead is.
				if(i == 7)
					StartCoroutine(gameStart1());

				// Lines from 101 call audiodown as they are shown, so the music fades while the
				// boss talks between rounds.
				if(i == 101&&playerDead<3){
					audiodown();
					text = "不得了！我居然炸到自己了"; 

				}
				if(i == 101&&playerDead>=3){
					audiodown();
					text = "糟了！你居然研究出打败我的方法了吗"; 

				}
				if(i == 102&&playerDead<3){
					audiodown();
					text = "不过下次我就不会那么傻了"; 
				}
				if(i == 102&&playerDead>=3){
					audiodown();
					text = "不过接下来没有那么容易了"; 
				}
				if(i == 103){
					text = "再来！";
					StartCoroutine(gameStart2());
				}
				if(i == 201&&playerDead<3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";

				}
				if(i == 201&&playerDead>=3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";

				}
				if(i == 202){
					audiodown();
					text = "接下来我不会那么傻了！";
				}
				if(i == 203){
					audiodown();
					text = "准备受死吧！";
					StartCoroutine(gameStart3());
				}
				if(i == 301){
					audiodown();
					text = "好吧，我真的是傻子";
				}
				if(i == 302){
					audiodown();
					text = "不过接下来的考验你肯定是无法通过的";
				}
				if(i == 303){
					audiodown();
					text = "哈哈哈哈哈";
					StartCoroutine(gameStart4());
				}
				if(i == 500)
					text = "笑死我了，刚才你是怎么死的，哈哈哈哈";

				// Wraps the death taunt back to the start of the opening.
				if(i == 501)
					i=0;
				//english
			}else if(gameConfig.language == "English"){
				// Same index flow as the branch above, with English lines.
				if(i == 0&&playerDead<3)
					text = "hahahah,I'm back again";
				if(i == 0&&playerDead>=3)
					text = "hahahahah,You can't beat me now!";
				if(i == 1&&playerDead<3){
					text = "The last time I accidentally jumped and died";

				}
				if(i == 1&&playerDead>=3){
					text = "The same thing won't happen again";
				}
				if(i == 2&&playerDead<3){
					text = "I will fly";
				}
				if(i == 2&&playerDead>=3){
					text = "die again!";
					StartCoroutine(gameStart1());
				}
				if(i == 3&&playerDead<3){
					text = "You can't get me down here";
				}
				if(i == 4&&playerDead<3){
					text = "You won't be able to beat me this time";
				}
				if(i == 5&&playerDead<3){
					text = "I decided to kill you with a bomb";
				}
				if(i == 6&&playerDead<3){
					text = "now start!";
				}
				if(i == 7)
					StartCoroutine(gameStart1());

				if(i == 101&&playerDead<3){
					audiodown();
					text = "I actually bombed myself"; 

				}
				if(i == 101&&playerDead>=3){
					audiodown();
					text = "what?!you konw how to beat me now?"; 

				}
				if(i == 102&&playerDead<3){
					audiodown();
					text = "But next time I won't be so stupid"; 
				}
				if(i == 102&&playerDead>=3){
					audiodown();
					text = "But next time I won't be so stupid"; 
				}
				if(i == 103){
					text = "start again!";
					StartCoroutine(gameStart2());
				}
				if(i == 201&&playerDead<3){
					audiodown();
					text = "Do you think I'm a fool? ";

				}
				if(i == 201&&playerDead>=3){
					audiodown();
					text = "Do you think I'm a fool? ";

				}
				if(i == 202){
					audiodown();
					text = "Every time I'm killed by my own bomb.";
				}
				if(i == 203){
					audiodown();
					text = "Be ready to die";
					StartCoroutine(gameStart3());
				}
				if(i == 301){
					audiodown();
					text = "Well, I'm really a fool";
				}
				if(i == 302){
					audiodown();
					text = "But you will not be able to pass the next test.";
				}
				if(i == 303){
					audiodown();
					text = "hahahaha";
					StartCoroutine(gameStart4());
				}
				if(i == 500)
					text = "How did you die just now?hahahahahaha";

				if(i == 501)
					i=0;
			}else{
				// Used for any other language value, with the same index flow as the branches
				// above.
				if(i == 0&&playerDead<3)
					text = "哈哈哈哈，我又回来了";
				if(i == 0&&playerDead>=3)
					text = "哈哈哈哈，这下你过不到我这关了吧！";
				if(i == 1&&playerDead<3){
					text = "上次我居然不小心跳坑死掉了";

				}
				if(i == 1&&playerDead>=3){
					text = "我才不会像上次那么傻告诉你怎么打败我呢";
				}
				if(i == 2&&playerDead<3){
					text = "所以这次我决定飞行了";
				}
				if(i == 2&&playerDead>=3){
					text = "接着死吧";
					StartCoroutine(gameStart1());
				}
				if(i == 3&&playerDead<3){
					text = "这下你就没办法让我掉下去了吧";
				}
				if(i == 4&&playerDead<3){
					text = "这次你肯定过不到我这关了";
				}
				if(i == 5&&playerDead<3){
					text = "我决定用炸弹炸死你";
				}
				if(i == 6&&playerDead<3){
					text = "开始吧";
				}
				if(i == 7)
					StartCoroutine(gameStart1());

				if(i == 101&&playerDead<3){
					audiodown();
					text = "不得了！我居然炸到自己了"; 

				}
				if(i == 101&&playerDead>=3){
					audiodown();
					text = "糟了！你居然研究出打败我的方法了吗"; 

				}
				if(i == 102&&playerDead<3){
					audiodown();
					text = "不过下次我就不会那么傻了"; 
				}
				if(i == 102&&playerDead>=3){
					audiodown();
					text = "不过接下来没有那么容易了"; 
				}
				if(i == 103){
					text = "再来！";
					StartCoroutine(gameStart2());
				}
				if(i == 201&&playerDead<3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";

				}
				if(i == 201&&playerDead>=3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";

				}
				if(i == 202){
					audiodown();
					text = "接下来我不会那么傻了！";
				}
				if(i == 203){
					audiodown();
					text = "准备受死吧！";
					StartCoroutine(gameStart3());
				}
				if(i == 301){
					audiodown();
					text = "好吧，我真的是傻子";
				}
				if(i == 302){
					audiodown();
					text = "不过接下来的考验你肯定是无法通过的";
				}
				if(i == 303){
					audiodown();
					text = "哈哈哈哈哈";
					StartCoroutine(gameStart4());
				}
				if(i == 500)
					text = "笑死我了，刚才你是怎么死的，哈哈哈哈";

				if(i == 501)
					i=0;
			}

		}
		//non-talk
		if(!talkMode)
			if(gameConfig.plantform=="ipad"){
				this.GetComponent<Camera>().orthographicSize=Mathf.Lerp(this.GetComponent<Camera>().orthographicSize,14f ,Time.deltaTime*smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize=Mathf.Lerp( tarCamera1.GetComponent<Camera>().orthographicSize,   14f ,Time.deltaTime*smoothTime);

			}else{
				this.GetComponent<Camera>().orthographicSize=Mathf.Lerp(this.GetComponent<Camera>().orthographicSize,11f ,Time.deltaTime*smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize=Mathf.Lerp( tarCamera1.GetComponent<Camera>().orthographicSize,   11f ,Time.deltaTime*smoothTime);
			}
	}

	/// <summary>
	/// Waits half a second, then sets up round one: i = 101 so the next dialogue starts at the
	/// post-round lines, the boss gets hp 3, the music clip is swapped in, and both sides regain
	/// control.
	/// </summary>
	public virtual IEnumerator  gameStart1 (){
		
		yield return new WaitForSeconds(0.5f);
		i = 101;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 3;
		this.GetComponent<AudioSource>().clip = soundMusic;
		if(j==0){
			this.GetComponent<AudioSource>().Play();
			this.GetComponent<AudioSource>().pitch=1;
			this.GetComponent<AudioSource>().volume=1f;
			audioValue=1;
			j++;
		}

		playerControls.cancontrol = true;

	}

	/// <summary>
	/// Round two: same handoff as gameStart1 but with boss hp 2 and the next dialogue at 201. It
	/// does not change the clip.
	/// </summary>
	public virtual IEnumerator  gameStart2 (){
		
		yield return new WaitForSeconds(0.5f);
		i = 201;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 2;
		if(j==0){
			this.GetComponent<AudioSource>().Play();
			this.GetComponent<AudioSource>().volume=1f;
			this.GetComponent<AudioSource>().pitch=1;
			j++;
		}
		playerControls.cancontrol = true;
		audioValue=1;
	}

	/// <summary>
	/// Round three: boss hp 1, the next dialogue at 301, and pitch 1.1 if the music is restarted
	/// here.
	/// </summary>
	public virtual IEnumerator  gameStart3 (){
		
		yield return new WaitForSeconds(0.5f);
		i = 301;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 1;
		if(j==0){
			this.GetComponent<AudioSource>().Play();
			this.GetComponent<AudioSource>().volume=1f;
			this.GetComponent<AudioSource>().pitch=1.1f;
			j++;
		}
		playerControls.cancontrol = true;
		audioValue=1;
	}

	/// <summary>
	/// Unlocks world 4 if 3 is the highest world reached, saves, and fades out after 2 seconds. If
	/// stage index 9 was not yet cleared, it sets stgOverMode and, after 2 more seconds, marks the
	/// stage cleared and adds a star. It then saves again and loads world4, about 4 seconds in all.
	/// </summary>
	public virtual IEnumerator  gameStart4 (){
		if(gameConfig.worldMostNumber==3)
			gameConfig.worldMostNumber=4;
		gameConfig.saveStageDate();
		yield return new WaitForSeconds(2f);
		Camera.main.SendMessage("fadeOut");
		if(gameConfig.stages[9]==0)
			gameConfig.stgOverMode = true;
		yield return new WaitForSeconds(2);
		if(gameConfig.stages[9]==0){
			gameConfig.stages[9]=1;
			gameConfig.allStar++;
		}
		gameConfig.saveStageDate();

		Application.LoadLevel("world4");

	}

	public virtual void  audiodown (){
		// Throttled by fireRate, so when this is called every frame the volume drops only once per
		// 0.2 s. From 1, the steps are 0.8, 0.6, and so on.
		if(Time.time>nextFire)   {

			nextFire = Time.time + fireRate;
		
		audioValue=audioValue-0.2f;
		// This writes to the main camera's AudioSource, which is not necessarily the one this
		// component plays music on.
		Camera.main.GetComponent<AudioSource>().volume=audioValue;
		}
	}
	/// <summary>
	/// Called once from Start. It sets stgOverStart only while stage index 9 is still uncleared.
	/// </summary>
	public virtual void  firstStage (){
		if(gameConfig.stages[9]==0)
			gameConfig.stgOverStart = true;
	}
}
