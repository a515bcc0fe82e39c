/*
 * Runs a talk-and-chase stage on a camera object. A dialogue index i, advanced by presses, selects
 * a line for the current language. gameStart1 starts play and the music, then timed coroutines
 * step i through 101, 201, 301, 401 and 501, and each step shows its line while talk mode is on.
 * The static talkMode and musicPlay are shared with other classes, and musicPlay requests a pause
 * or a resume that LateUpdate carries out. While i is 100 or less, Update keeps the player and
 * enemy_boss1 frozen. LateUpdate resets i on death and counts deaths in playerDead, which selects
 * the short opening from the third death.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storystage7 : MonoBehaviour {
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	[System.NonSerialized]
	public static bool talkMode;
	public bool talkSave=true;
	public Transform tarCamera1;
	public Transform tarCamera2;
	public float smoothTime=0.01f;
	public int playerDead;
	public float fireRate = 0.2f;
	private float nextFire;
	public float audioValue=1;
	[System.NonSerialized]
	public static int musicPlay;
	/// <summary>
	/// Gates the Jump and Fire1 advances. gameStart1 clears it, and a death sets it again.
	/// </summary>
	public bool startTalk=true;
	public float m_fScreenWidth=960;
	public float m_fScreenHeight=540;
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	/// <summary>
	/// Music guard: reset to 0 on talk frames and set to 1 by gameStart1 when it plays the clip.
	/// </summary>
	public int j;
	
	// Use this for initialization
	void Start () {
		talkMode = true;
		Component vc = gameObject.GetComponent("gameConfig");
	}
	
	/// <summary>
	/// Runs after Update, so a death this frame overrides the index Update set.
	/// </summary>
	void LateUpdate(){
		if (playerconfig.dead == true) {
			// Dying at the final taunt or the end line leads to the "died with me" line 502, which
			// only the default language has; a tap from there restarts the talk. Any other death
			// restarts it at once.
			if(i==401||i==501)i=502;
			else i=0;
			startTalk=true;
			// Clearing the clip and the volume leaves the music silent until gameStart1 assigns
			// soundMusic again.
			this.GetComponent<AudioSource>().clip = null;
			playerDead=playerDead+1;
			this.GetComponent<AudioSource>().volume=0;
		}
		if (musicPlay == 1) {
			this.GetComponent<AudioSource>().Pause ();
			gameConfig.pauseMode=true;
			musicPlay = 0;
		}
		if (musicPlay == 2) {
			this.GetComponent<AudioSource>().Play ();
			gameConfig.pauseMode=false;
			this.GetComponent<AudioSource>().volume=1;
			musicPlay = 0;
		}
	}
	// Update is called once per frame
	void Update () {
		// While i is 100 or below, which covers the opening talk and the 0.5 s wait in gameStart1,
		// any control granted elsewhere is taken back.
		if (i <= 100) {
			if(playerControls.cancontrol==true){
				playerControls.cancontrol=false;
				enemy_boss1.cancontrol=false;
			}
		}
		if (talkMode == true) {
			if(talkSave==true && gameConfig.player>=0){
				j=0;
				// On ipad only this camera zooms, toward 12; elsewhere both cameras ease toward 9.
				if(gameConfig.plantform=="ipad"){
					this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
				}else{
					this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
					tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
				}	
				
				// Jump and Fire1 count only while startTalk is true. The mouse else-branch has no
				// such gate, so a mouse press still moves i after gameStart1 clears startTalk.
				if (Input.GetButtonDown("Jump") && startTalk==true){
					i += 1;
				}
				if (Input.GetButtonDown("Fire1") && startTalk==true){
					i += 1;
				}
				else if (Input.GetMouseButtonDown (0)) {
					i += 1;
				}
				switch(gameConfig.language){
				case "ChineseTraditional":
					
					if(i==0 && playerDead<3){
						playerControls.cancontrol=false;
						enemy_boss1.cancontrol=false;
						text="喲，你好啊，我是這裡的守關人";
					}
					if(i==0 && playerDead>=3){
						playerControls.cancontrol=false;
						enemy_boss1.cancontrol=false;
						
						
						text="哈哈哈哈，你知道嗎你死了"+playerDead+"次了";
					}
					if(i==1 && playerDead<3){
						text="你可以叫我兔君";
					}
					if(i==1 && playerDead>=3){
						text="放棄就不會死，怎麼就不明白！";
					}
					if(i==2 && playerDead<3){
						text="聽說你一點戰鬥力都沒有，所以我們換個玩法吧";
					}
					if(i==2 && playerDead>=3){
						text="好了準備BGM,再繼續對話就開始了！";
					}
					if(i==3 && playerDead<3){
						text="我們來玩跑酷吧，不過我沒給你裝自動跑動裝置";
					}
					if(i==3 && playerDead>=3){
						// Setting i to 8 at once means this branch matches on one frame only, so
						// gameStart1 starts once; 8 has no line of its own.
						i=8;
						StartCoroutine(gameStart1());
					}
					if(i==4 && playerDead<3){
						text="記得手動跑動哦，能超過我就算你贏";
					}
					if(i==5 && playerDead<3){
						text="順帶不跑是不行的，後面有東西會追你";
					}
					if(i==6 && playerDead<3){
						text="好了準備BGM,再繼續對話就開始了！順帶這關不能按暫停哦，因為...";
					}
					if(i==7 && playerDead<3){
						i=8;
						StartCoroutine(gameStart1());
					}
					// Each timed line starts its coroutine again on every frame it is shown. The
					// coroutines check that i is unchanged after the wait, so only the first copy
					// advances it. A press during the wait moves i to 102, which has no branch,
					// and the chain stops there.
					if(i==101){
						text="你覺得這樣傻跑有意思嗎，所以前方准備跳躍運動！";
						StartCoroutine(gameStart2());
					}
					if(i==201){
						text="居然這樣都能過來，看我仍蘿蔔砸死你！";
						StartCoroutine(gameStart3());
					}
					if(i==301){
						text="居然還能挺住，那我要使用超高能絕招了！！";
						StartCoroutine(gameStart4());
					}
					if(i==401){
						text="哈哈哈我贏了，你果然永遠跑不過我！！";
						StartCoroutine(gameStart5());
					}
					// 501 follows 401 after gameStart5's 5 s wait.
					if(i==501){
						text="旁白：雖然不太明白，但是兔君不見了呢，那就算過關了吧";
						gameStart6();
					}
					if(i==503){
						i=0;
					}
					break;
				case "English":
					if(i==0 && playerDead<3){
						playerControls.cancontrol=false;
						enemy_boss1.cancontrol=false;
						text="Oh, Hello, I'm the gatekeeper here";
					}
					if(i==0 && playerDead>=3){
						playerControls.cancontrol=false;
						enemy_boss1.cancontrol=false;
						
						
						text="Hahaha, do you know that you died"+playerDead+"times";
					}
					if(i==1 && playerDead<3){
						text="You can call me a rabbikun";
					}
					if(i==1 && playerDead>=3){
						text="Give up will not die, how do not understand!";
					}
					if(i==2 && playerDead<3){
						text="I heard you can't battle, so let's play another game.";
					}
					if(i==2 && playerDead>=3){
						text="Good! prepare BGM, and then continue tap to start!";
					}
					if(i==3 && playerDead<3){
						text="Let's play parkour, but you must Manual mode.";
					}
					if(i==3 && playerDead>=3){
						i=8;
						StartCoroutine(gameStart1());
					}
					if(i==4 && playerDead<3){
						text="Remember to run by hand. I can beat me even if you win";
					}
					if(i==5 && playerDead<3){
						text="If you don't run,something in the back that will chase you";
					}
					if(i==6 && playerDead<3){
						text="prepare BGM!OH this stage you can't pause,because..";
					}
					if(i==7 && playerDead<3){
						i=8;
						StartCoroutine(gameStart1());
					}
					if(i==101){
						text="Just run?Ready for jumping ahead!";
						StartCoroutine(gameStart2());
					}
					if(i==201){
						text="Let me still kill you with the radish!";
						StartCoroutine(gameStart3());
					}
					if(i==301){
						text="Can still hold up?So I'm going to use a super skill";
						StartCoroutine(gameStart4());
					}
					if(i==401){
						text="Ha ha ha, I won. You can never win from me!";
						StartCoroutine(gameStart5());
					}
					if(i==501){
						text="Narrator: where did the rabbikun?";
						gameStart6();
					}
					if(i==503){
						i=0;
					}
					break;
				default:
					if(i==-1){
						text="哈哈哈哈放弃吧";
					}
					if(i==0 && playerDead<3){
						playerControls.cancontrol=false;
						enemy_boss1.cancontrol=false;
						text="哟，你好啊，我是这里的守关人";
					}
					if(i==0 && playerDead>=3){
						playerControls.cancontrol=false;
						enemy_boss1.cancontrol=false;


						text="哈哈哈哈，你知道吗你死了"+playerDead+"次了";
					}
					if(i==1 && playerDead<3){
						text="你可以叫我兔君";
					}
					if(i==1 && playerDead>=3){
						text="放弃就不会死，怎么就不明白！";
					}
					if(i==2 && playerDead<3){
						text="听说你一点战斗力都没有，所以我们换个玩法吧";
					}
					if(i==2 && playerDead>=3){
						text="好了准备BGM,再继续对话就开始了！";
					}
					if(i==3 && playerDead<3){
						text="我们来玩跑酷吧，不过我没给你装自动跑动装置";
					}
					if(i==3 && playerDead>=3){
						i=8;
						StartCoroutine(gameStart1());
					}
					if(i==4 && playerDead<3){
						text="记得手动跑动哦，能超过我就算你赢";
					}
					if(i==5 && playerDead<3){
						text="顺带不跑是不行的，后面有东西会追你";
					}
					if(i==6 && playerDead<3){
						text="好了准备BGM,再继续对话就开始了！顺带这关不能按暂停哦，因为...";
					}
					if(i==7 && playerDead<3){
						i=8;
						StartCoroutine(gameStart1());
					}
					if(i==101){
						text="你觉得这样傻跑有意思吗，所以前方准备跳跃运动！";
						StartCoroutine(gameStart2());
					}
					if(i==201){
						text="居然这样都能过来，看我仍萝卜砸死你！";
						StartCoroutine(gameStart3());
					}
					if(i==301){
						text="居然还能挺住，那我要使用超高能绝招了！！";
						StartCoroutine(gameStart4());
					}
					if(i==401){
						text="哈哈哈我赢了，你果然跑不过我，看我华丽的跳到达终点吧！！";
						StartCoroutine(gameStart5());
					}
					if(i==501){
						text="兔君不小心掉下了悬崖，那..就算过关了吧";
						gameStart6();
					}
					if(i==502){
						text="哈哈哈哈，你居然和我一起挂掉了，笑死我了！";
					}
					if(i==503){
						i=0;
					}
					break;
				}
			}
		} else {
			if(gameConfig.plantform=="ipad"){
				this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
			}else{
				this.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(this.GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
			}
		}
	}
	/// <summary>
	/// Starts play 0.5 s after the opening ends. It clears startTalk, sets enemy_bomb.moveLife,
	/// sets enemy_boss2.hp to 4 and the fire speed to 12, leaves talk mode and frees both sides.
	/// </summary>
	public IEnumerator gameStart1(){
		yield return new WaitForSeconds (0.5f);
		startTalk=false;
		enemy_bomb.moveLife=true;
		talkMode = false;
		enemy_boss1.cancontrol=true;
		playerControls.cancontrol=true;
		enemy_boss2.hp = 4;
		fire.start = true;
		fire.speed = 12;
		
		// The music and the jump to 101 happen only if i is still in 8–100. A death during the
		// wait resets i to 0 and skips both.
		if(i<=100 && i>=8){
			if(j==0){
				this.GetComponent<AudioSource>().clip = soundMusic;
				this.GetComponent<AudioSource>().Play ();
				this.GetComponent<AudioSource>().pitch = 1;
				this.GetComponent<AudioSource>().volume = 1;
				j=j+1;
			}
			audioValue=1;
			i = 101;
		}
	}
	public IEnumerator gameStart2(){
		// Each step waits (2, 2, 3 and 5 s) and advances only if i still holds the index that
		// started it.
		yield return new WaitForSeconds (2);
		if(i==101){
			talkMode = false;
			i = 201;
		}
	}
	public IEnumerator gameStart3(){
		yield return new WaitForSeconds (2);
		if(i==201){
			talkMode = false;
			i=301;
		}
	}
	public IEnumerator gameStart4(){
		yield return new WaitForSeconds (3);
		if(i==301){
			talkMode = false;
			i=401;
		}
	}
	public IEnumerator gameStart5(){
		// Unlike the other steps it leaves talkMode on, so the 501 line shows on the next frame.
		yield return new WaitForSeconds (5);
		if(i==401){
			i=501;
		}
	}
	public void gameStart6(){
	}
	void OnGUI() {
		GUI.skin = customSkin; 
		GUI.skin.label.fontSize =(int)Mathf.Round(30* m_fScaleWidth);
		GUI.skin.button.fontSize =(int)Mathf.Round(30* m_fScaleWidth);
		
		if(talkMode==true && gameConfig.player>=0){
			GUI.Label (new Rect (20*m_fScaleWidth, 25*m_fScaleHeight, 930*m_fScaleWidth, 60*m_fScaleHeight), text);
		}
		// Recomputed after drawing. A 960x540 screen gives scale 1 and 30-point text from the next
		// call.
		m_fScaleWidth = Mathf.Round (Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round (Screen.height) / m_fScreenHeight;
	}
	public void audiodown() {
		// Throttled to at most one 0.2 volume step per fireRate seconds.
		if (Time.time > nextFire){
			nextFire = Time.time + fireRate;
			audioValue=audioValue-0.2f;
			Camera.main.GetComponent<AudioSource>().volume=audioValue;
		}		
	}
}
