/*
 * Runs a stage's talk sequence on a camera object. A dialogue index i, advanced by Jump, Fire1 or
 * a mouse press, selects a line of text for the current language. At fixed indices it starts
 * coroutines that end the talk and hand control to the player and enemy_boss1. The static talkMode
 * flag splits frames between talk view (zoom in, text, input) and play view (zoom out). Indices
 * 0–7 are the opening talk, 101–103, 201–203 and 301–303 the later talks, and 500–501 the talk
 * after a death. LateUpdate resets i on death, and the last talk saves progress and loads the next
 * scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storystage3 : MonoBehaviour {
	public GUISkin customSkin;
	/// <summary>
	/// Dialogue index. Each talk block reads a range (0–7, 101–103, 201–203, 301–303, 500–501), and
	/// the coroutines jump it to the start of the next range.
	/// </summary>
	public int i;
	public string text;
	public AudioClip soundMusicStart;
	public AudioClip soundMusic;
	[System.NonSerialized]
	public static bool talkMode;
	public bool talkSave=true;
	public Transform tarCamera1;
	public Transform tarCamera2;
	public float smoothTime=0.01f;
	/// <summary>
	/// Incremented by LateUpdate while playerconfig.dead is set. At 3 or more the opening talk
	/// switches to its short variant, which hands over control at i==2 instead of i==7.
	/// </summary>
	public int playerDead;
	public float fireRate = 0.2f;
	private float nextFire;
	/// <summary>
	/// Volume level that audiodown lowers in 0.2 steps and that gameStart1–3 restore to 1.
	/// </summary>
	public float audioValue=1;
	/// <summary>
	/// Guards the music start in gameStart1–3. Update resets it to 0 on every talk frame, and the
	/// first coroutine to run sets it to 1, so copies started on later frames do not call Play
	/// again.
	/// </summary>
	public int j;
	public bool clearMode;
	/// <summary>
	/// Reference resolution; OnGUI divides the screen size by these to get the scale factors.
	/// </summary>
	public float m_fScreenWidth=960;
	public float m_fScreenHeight=540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;

	// Use this for initialization
	void Start () {
		talkSave=true;
		GameObject config = this.gameObject;
		gameConfig gameConfigs = config.GetComponent<gameConfig>();
		talkMode = true;
		Component vc = gameObject.GetComponent("gameConfig");
		firstStage ();
		//check story process
	}
	void firstStage(){
		// Only when gameConfig.stages[2] is still 0, the value gameStart4 later replaces with 1,
		// is stgOverStart raised.
		if(gameConfig.stages[2]==0){
			gameConfig.stgOverStart=true;
		}
	}

	// Update is called once per frame
	void Update () {

		if (talkMode == true) {
			// Nothing in the talk view runs until gameConfig.player is non-negative: no text, no
			// input and no zoom.
			if(talkSave==true && gameConfig.player>=0){
				// Re-applied on every talk frame so neither side can move while text is on screen.
				playerControls.cancontrol=false;
				enemy_boss1.cancontrol=false;
				j=0;
					//stage start talk

				switch(gameConfig.plantform){
				case "ipad":
					// Lerp with t = deltaTime * smoothTime is a slow ease. At 60 fps and 0.01, t
					// is about 0.00017, so a size of 11 moves only to about 10.9997 toward 9 in
					// one frame.
					this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
					tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
					break;
				default:
					this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
					tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
					break;
				}
				// Jump and Fire1 are tested separately, so both pressed in one frame advance i by
				// 2. Fire1 and the mouse button share an else-if and count once.
				if (Input.GetButtonDown("Jump")){
					i += 1;
				}
				if (Input.GetButtonDown("Fire1")){
					i += 1;
				}
				else if (Input.GetMouseButtonDown (0)) {
					i += 1;
				}
				switch(gameConfig.language){
				case "ChineseTraditional":
					// Each index is matched on every frame it holds. A StartCoroutine call inside
					// these blocks therefore starts a new coroutine each frame until a coroutine
					// moves i away.
					if(i==0 && playerDead<3){
						text="你好啊，歡迎來到我的領地";
						// After 2.5 s, gameStart0 swaps in a prompt line if the player has not yet
						// moved past index 0.
						StartCoroutine(gameStart0());
					}
					if(i==0 && playerDead>=3){
						text="你好啊，歡...我好像說了多少次重複的話了！";
					}
					if(i==1 && playerDead<3){
						text="我是守關人，所以你需要打敗我才可以繼續前進";
					}
					if(i==1 && playerDead>=3){
						text="好吧你真有毅力，反正你是不可能讓我掉下去的";
					}
					if(i==2 && playerDead<3){
						text="聽說你沒有任何攻擊敵人的能力，所以我奉勸你到此為止吧";
					}
					if(i==2 && playerDead>=3){
						text="接著死吧";
						StartCoroutine(gameStart1());
					}
					if(i==3 && playerDead<3){
						text="什麼？你覺得你能贏我？";
					}
					if(i==4 && playerDead<3){
						text="你說你沒認為能贏我？不管！我就要強行推動劇情的發展";
					}
					if(i==5 && playerDead<3){
						text="哈哈哈哈，你這個弱者，你絕不可能贏我的";
					}
					if(i==6 && playerDead<3){
						text="開始吧";
					}
					// Index 7, or 2 on the short variant, ends the opening talk; gameStart1 then
					// jumps i to 101.
					if(i==7){
						StartCoroutine(gameStart1());
					}
					// The 101–303 lines call audiodown on each frame, fading the main camera's
					// music while the talk is shown.
					if(i==101 && playerDead<3){
						audiodown();
						text="切！疏忽了不小心掉下去了";
					}
					if(i==101 && playerDead>=3){
						audiodown();
						text="你終於傷了我一下了";
					}
					if(i==102 && playerDead<3){
						audiodown();
						text="看我這次跳低點";
					}
					if(i==102 && playerDead>=3){
						audiodown();
						text="不過接下來沒有那麼容易了";
					}
					// 103, 203 and 303 close each later talk. gameStart2 and gameStart3 set i to
					// 201 and 301, and gameStart4 leaves the scene.
					if(i==103){
						text="再来！";
						StartCoroutine(gameStart2());
					}
					if(i==201 && playerDead<3){
						audiodown();
						text="好吧你果然很強";
					}
					if(i==201 && playerDead>=3){
						audiodown();
						text="到這裡了，看來你要死了，然後再接著重新看剛才那些廢話";
					}
					if(i==202){
						audiodown();
						text="好吧，我不跳了，看你还怎么把我弄下去";
					}
					if(i==203){
						audiodown();
						text="準備受死吧！";
						StartCoroutine(gameStart3());
					}
					if(i==301){
						audiodown();
						text="啊我認輸了"; 
					}
					if(i==302){
						audiodown();
						text="你可以直接去下一个世界了";
					}
					if(i==303){
						audiodown();
						text=  "但我相信你一定会在下个世界止步不前";
						StartCoroutine(gameStart4());
					}
					// LateUpdate sets i to 500 when the player dies during a talk. One more press
					// reaches 501, which restarts the talk at 0.
					if(i==500){
						text=  "哈哈哈你在賣萌嗎?你這怎麼死掉的笑死我了";
					}
					if(i==501){
						i=0;
					}
					break;
				case "English":
					if(i==0 && playerDead<3){
						text="Hello, welcome to my territory";
						StartCoroutine(gameStart0());
					}
					if(i==0 && playerDead>=3){
						text="Hello, welc...I seem to say how many times I repeat it!";
					}
					if(i==1 && playerDead<3){
						text="I'm Keepman, so you need to beat me";
					}
					if(i==1 && playerDead>=3){
						text="Well, you have a stamina. You can't get me fall, anyway";
					}
					if(i==2 && playerDead<3){
						text="I advise you to stop here.";
					}
					if(i==2 && playerDead>=3){
						text="Die again!";
						StartCoroutine(gameStart1());
					}
					if(i==3 && playerDead<3){
						text="Because you can't beat me";
					}
					if(i==4 && playerDead<3){
						text="Huh? Do you think you can win me?";
					}
					if(i==5 && playerDead<3){
						text="Hahaha, you can never win me";
					}
					if(i==6 && playerDead<3){
						text="Now Start!!";
					}
					if(i==7){
						StartCoroutine(gameStart1());
					}
					if(i==101 && playerDead<3){
						audiodown();
						text="Careless fall off";
					}
					if(i==101 && playerDead>=3){
						audiodown();
						text="You're finally attacking me";
					}
					if(i==102 && playerDead<3){
						audiodown();
						text="Watch me jump down this time";
					}
					if(i==102 && playerDead>=3){
						audiodown();
						text="But it's not so easy,Next";
					}
					if(i==103){
						text="Again!";
						StartCoroutine(gameStart2());
					}
					if(i==201 && playerDead<3){
						audiodown();
						text="Wow, you're really strong";
					}
					if(i==201 && playerDead>=3){
						audiodown();
						text="Now The last... It looks like you're going to die";
					}
					if(i==202){
						audiodown();
						text="OK, I'm not jumping, and see how you're going to get me down";
					}
					if(i==203){
						audiodown();
						text="Be ready to die!";
						StartCoroutine(gameStart3());
					}
					if(i==301){
						audiodown();
						text="I am lost."; 
					}
					if(i==302){
						audiodown();
						text="You can go straight to the next world";
					}
					if(i==303){
						audiodown();
						text=  "But I believe you're going to stop in the next world";
						StartCoroutine(gameStart4());
					}
					if(i==500){
						text=  "HAHAHAHAHA,What are you doing?";
					}
					if(i==501){
						i=0;
					}
					break;
				default:
					if(i==0 && playerDead<3){
						text="你好啊，欢迎来到我的领地";
						StartCoroutine(gameStart0());
					}
					if(i==0 && playerDead>=3){
						text="你好啊，欢...我好像说了多少次重复的话了！";
					}
					if(i==1 && playerDead<3){
						text="我是守关人，所以你需要打败我才可以继续前进";
					}
					if(i==1 && playerDead>=3){
						text="好吧你真有毅力，反正你是不可能让我掉下去的";
					}
					if(i==2 && playerDead<3){
						text="听说你没有任何攻击敌人的能力，所以我奉劝你到此为止吧";
					}
					if(i==2 && playerDead>=3){
						text="接着死吧";
						StartCoroutine(gameStart1());
					}
					if(i==3 && playerDead<3){
						text="什么？你觉得你能赢我？";
					}
					if(i==4 && playerDead<3){
						text="你说你没认为能赢我？不管！我就要强行推动剧情的发展";
					}
					if(i==5 && playerDead<3){
						text="哈哈哈哈，你这个弱者，你绝不可能赢我的";
					}
					if(i==6 && playerDead<3){
						text="开始吧";
					}
					if(i==7){
						StartCoroutine(gameStart1());
					}
					if(i==101 && playerDead<3){
						audiodown();
						text="切！疏忽了不小心掉下去了";
					}
					if(i==101 && playerDead>=3){
						audiodown();
						text="你终于伤了我一下了";
					}
					if(i==102 && playerDead<3){
						audiodown();
						text="看我这次跳低点";
					}
					if(i==102 && playerDead>=3){
						audiodown();
						text="不过接下来没有那么容易了";
					}
					if(i==103){
						text="再来！";
						StartCoroutine(gameStart2());
					}
					if(i==201 && playerDead<3){
						audiodown();
						text="好吧你果然很强";
					}
					if(i==201 && playerDead>=3){
						audiodown();
						text="到这里了，看来你要死了，然后再接着重新看刚才那些废话";
					}
					if(i==202){
						audiodown();
						text="好吧，我不跳了，看你还怎么把我弄下去";
					}
					if(i==203){
						audiodown();
						text="准备受死吧！";
						StartCoroutine(gameStart3());
					}
					if(i==301){
						audiodown();
						text="啊我认输了"; 
					}
					if(i==302){
						audiodown();
						text="你可以直接去下一个世界了";
					}
					if(i==303){
						audiodown();
						text=  "但我相信你一定会在下个世界止步不前";
						StartCoroutine(gameStart4());
					}
					if(i==500){
						text=  "哈哈哈你在卖萌吗?你这怎么死掉的笑死我了";
					}
					if(i==501){
						i=0;
					}
					break;
				}

			}

		} else {
			// The play-view zoom-out target is 14 or 11. tarCamera1's new size is derived from
			// this camera's current size, not from its own.
			switch(gameConfig.plantform){
			case "ipad":
				this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
				break;
			default:
				this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
				break;
			}
		}
	}
	public IEnumerator gameStart0(){
		yield return new WaitForSeconds (2.5f);
		// Checked again after the wait, because the player may have advanced or died in the
		// meantime.
		if(i==0 && playerDead<3){
			if(gameConfig.language=="English")
				text="Why do not you touch screen?";
			else
				text="你快按啊，你不按我的对话怎么继续啊！！";
		}
	}
	/// <summary>
	/// Ends a talk after 0.5 s. It sets the next talk index, leaves talk mode, frees the player and
	/// enemy_boss1, and starts the music once through the j guard.
	/// </summary>
	public IEnumerator gameStart1(){
		yield return new WaitForSeconds (0.5f);
		i=101;
		talkMode = false;
		enemy_boss1.cancontrol=true;
		
		// Puts soundMusic back as the clip, since LateUpdate switches it to soundMusicStart on a
		// death. gameStart2 and gameStart3 keep whichever clip is set.
		this.GetComponent<AudioSource>().clip = soundMusic;
		
		if(j==0){
			this.GetComponent<AudioSource>().Play ();
			this.GetComponent<AudioSource>().pitch = 1;
			this.GetComponent<AudioSource>().volume = 1;
			j=j+1;
		}
		audioValue=1;
		playerControls.cancontrol=true;
	}
	public IEnumerator gameStart2(){
		yield return new WaitForSeconds (0.5f);
		i=201;
		talkMode = false;
		enemy_boss1.cancontrol=true;
		if(j==0){
			
			this.GetComponent<AudioSource>().Play ();
			this.GetComponent<AudioSource>().volume = 1;
			// Each later phase replays the clip at a higher pitch: 1 after the opening, 1.2 here
			// and 1.5 in gameStart3.
			this.GetComponent<AudioSource>().pitch = 1.2f;
			j=j+1;
			
		}
		
		
		
		playerControls.cancontrol=true;
		audioValue=1;

	}
	public IEnumerator gameStart3(){
		yield return new WaitForSeconds (0.5f);
		i=301;
		talkMode = false;
		enemy_boss1.cancontrol=true;
		if(j==0){
			this.GetComponent<AudioSource>().Play ();
			this.GetComponent<AudioSource>().volume = 1;
			this.GetComponent<AudioSource>().pitch = 1.5f;
			j=j+1;
		}
		
		playerControls.cancontrol=true;
		audioValue=1;
	}
	public IEnumerator gameStart4(){
		// Runs when the last talk ends. It raises worldMostNumber from 1 to 2, fades out, and
		// after 2 more seconds saves and loads the next scene.
		if (gameConfig.worldMostNumber == 1) {
			gameConfig.worldMostNumber = 2;
		}
		yield return new WaitForSeconds (2);
		Camera.main.SendMessage ("fadeOut");
		// While stages[2] is still 0, the entry is set to 1, allStar grows by one and story1-2
		// loads. Otherwise world2 loads.
		if (gameConfig.stages [2] == 0) {
			gameConfig.stgOverMode = true;
			gameConfig.allStar = gameConfig.allStar + 1f;
			gameConfig.stages [2] = 1;
			yield return new WaitForSeconds (2);
			gameConfig.saveStageDate ();
			Application.LoadLevel ("story1-2");
		} else {
			yield return new WaitForSeconds (2);
			gameConfig.saveStageDate ();
			Application.LoadLevel ("world2");
		}
	}
	void LateUpdate(){
		// Runs after Update, so death handling overrides the index set this frame. It acts on
		// every LateUpdate while the flag stays true, adding to playerDead each time.
		if (playerconfig.dead == true) {
			if(talkMode==true)i=500;
			else i=0;
			// Mutes the music and swaps in the start clip; gameStart1 restores soundMusic and the
			// volume.
			this.GetComponent<AudioSource>().clip = soundMusicStart;
			playerDead=playerDead+1;
			this.GetComponent<AudioSource>().volume=0;
		}
	}
	void OnGUI() {
		GUI.skin = customSkin; 
		// Font size scales with width: a 1920-wide screen gives scale 2 and 60-point text.
		GUI.skin.label.fontSize =(int)Mathf.Round(30* m_fScaleWidth);
		GUI.skin.button.fontSize =(int)Mathf.Round(30* m_fScaleWidth);
		
		if(talkMode==true && gameConfig.player>=0){
			GUI.Label (new Rect (20*m_fScaleWidth, 25*m_fScaleHeight, 930*m_fScaleWidth, 60*m_fScaleHeight), text);
		}
		// The scale is recomputed after drawing, so each draw uses the factor from the previous
		// OnGUI call.
		m_fScaleWidth = Mathf.Round (Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round (Screen.height) / m_fScreenHeight;
	}
	public void audiodown() {
		// Throttled by fireRate to at most one 0.2 step per 0.2 s. Starting from 1, the volume
		// reaches about 0 after five steps, roughly one second.
		if (Time.time > nextFire){
			nextFire = Time.time + fireRate;
			audioValue=audioValue-0.2f;
			Camera.main.GetComponent<AudioSource>().volume=audioValue;
		}
	}
}
