/*
 * Ends a stage when the player enters this trigger. playerClear rates the run from the mission
 * counters, freezes the player and shows the clear UI, and stageO starts a stepped music fade in
 * Update. After three seconds it either goes straight to moveScene or spawns the clear list, whose
 * clone lets Jump or a touch start moveScene. moveScene fades the camera, stores the stage rating
 * in gameConfig.stages, saves, resets per-stage values and loads build index N. Awake records the
 * stage ID and start time first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class stageOver : MonoBehaviour {
	
	public int N;
	
	/// <summary>
	/// Static, so every instance shares it and timer reads it to stop its countdown; only moveScene
	/// clears it.
	/// </summary>
	public static bool stageO = false;

	public GameObject clearList;
	public float audioValue;
	
	public float nextFire;
	/// <summary>
	/// Every fireRate seconds Update lowers audioValue by 0.03 and sets the volume to 1 +
	/// audioValue. Starting from an audioValue of 0 with 0.05 s steps, the volume reaches zero
	/// after 34 steps, about 1.7 s.
	/// </summary>
	public float fireRate = 0.05f;
	// Set when moveScene starts, so a held touch or a second Jump does not start it again.
	private bool sceneMoving;
	
	[Header("勾上后不显示clear")]
	public bool NOClear;

	public GameObject claerUI;

	[Header("填写关卡ID，这个会跟word地图获得星星显示互通")]
	public int stageID;

	// Use this for initialization
	public virtual void Awake () {

		Component gameConfigset = gameObject.GetComponent("gameConfig");

		firstStage();
	}
	
	public virtual void Start () {
	}

	void OnTriggerEnter(Collider otherObject){
		if(otherObject.gameObject.tag == "Player"){
			StartCoroutine(playerClear());
			stageO = true;


		    // stages is indexed by stageID - 1, and a stored 0 means the stage is not yet cleared;
		    // stageID 0 skips the lookup.
		    if(stageID > 0 && gameConfig.stages[stageID - 1] == 0) gameConfig.stgOverMode = true;

			
		}
	}

	public virtual void Update(){
		
		if(stageO && Time.time > nextFire){
			nextFire = Time.time + fireRate;
			
			audioValue -= 0.03f;
			Camera.main.GetComponent<AudioSource>().volume = (1 + audioValue);

		}

		// && binds tighter than ||, so either Jump or any touch counts, but only once the
		// clearList clone exists, and only until moveScene has started.
		if (Input.GetButtonDown ("Jump") && GameObject.Find ("clearList(Clone)") != null || Input.touchCount > 0 && GameObject.Find ("clearList(Clone)") != null) {

			if(!sceneMoving) StartCoroutine(moveScene());



		}
	
	}

	public virtual void firstStage(){
		if(stageID > 0 && gameConfig.stages[stageID - 1] == 0) gameConfig.stgOverStart = true;
		
		gameConfig.stageID = stageID;
		
		gameConfig.stageStartTime = gameConfig.timeSpend;


	}

	public virtual IEnumerator playerClear(){

		//游戏模式
		if (gameConfig.missionNum >= gameConfig.missionGoldNum && gameConfig.missionList == 1 && gameConfig.missionMode) {

			if(stageID > 0 && gameConfig.stages[stageID - 1] < 9) gameConfig.emerald ++;
			
			gameConfig.stageOverStarCoin = 9;
		}

		if (gameConfig.missionNum >= gameConfig.missionMostNum && gameConfig.missionList == 1 && gameConfig.missionMode) {
			
			if(stageID > 0 && gameConfig.stages[stageID - 1] < 9) gameConfig.stageOverStarCoin = 10;
		}

		if (gameConfig.missionNum <= gameConfig.missionGoldNum && gameConfig.missionList == 2 && gameConfig.missionMode) {

			if(stageID > 0 && gameConfig.stages[stageID - 1] < 9) gameConfig.emerald ++;
			
			gameConfig.stageOverStarCoin = 9;
		}
		
		if (gameConfig.missionNum <= gameConfig.missionMostNum && gameConfig.missionList == 2 && gameConfig.missionMode) {

			if(gameConfig.stageOverStarCoin != 9) gameConfig.emerald ++;
			gameConfig.stageOverStarCoin = 10;
				gameConfig.Gemerald ++;
		}


        gameConfig.missionTimeOver = true;		

		// Uses the timeSpend snapshot that firstStage took in Awake.
		gameConfig.stageClearTime = gameConfig.timeSpend - gameConfig.stageStartTime;


		playerControls.cancontrol = false;
		bigPlayerControl.cancontrol = false;
		
		playerControls.stop = true;
		playerconfig.superTime = true;

		if(GameObject.Find("player") != null) GameObject.Find("player").transform.rotation = Quaternion.Euler(0,0,0);

		if (GameObject.Find ("stageClear(Clone)") == null)
			Instantiate (claerUI, new Vector3 (transform.position.x, transform.position.y, -1), transform.rotation);
		
		yield return new WaitForSeconds (3);


		if(NOClear) {
			gameConfig.intoGameSave = false;
			StartCoroutine(moveScene());
		}
		else {
			// Update checks for this clone before Jump or a touch may call moveScene.
			if (GameObject.Find ("clearList(Clone)") == null && stageID > 0)
                Instantiate (clearList, transform.position, transform.rotation);

			gameConfig.intoGameSave = true;
		}
		
	}

	public virtual IEnumerator moveScene(){
		
		sceneMoving = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds (2);
		
		playerconfig.superTime = false;
		stageO = false;
		
		gameConfig.hp = 0;

		// A first clear stores the earned rating (at least 1) and adds to allStar. A replay
		// stores stageOverStarCoin only when it beats the stored rating.
		if(stageID > 0) {
			if(gameConfig.stages[stageID - 1] == 0){
				
				if(gameConfig.stageOverStarCoin != 0) gameConfig.stages[stageID - 1] = gameConfig.stageOverStarCoin;
				else gameConfig.stages[stageID - 1] = 1;
				gameConfig.allStar ++;
				
				if(SceneManager.GetActiveScene().name == "stage7") {
					
					if(gameConfig.worldMostNumber == 2) gameConfig.worldMostNumber = 3;
					
					gameConfig.intoGameSave = false;
				}
				

				if(SceneManager.GetActiveScene().name == "stage20")  gameConfig.intoGameSave = false;

               gameConfig.saveStageDate();
			}
			else {
				
				if(gameConfig.stageOverStarCoin > gameConfig.stages[stageID - 1]) gameConfig.stages[stageID - 1] = gameConfig.stageOverStarCoin;

                gameConfig.saveStageDate();
			}

		}
		
		gameConfig.stageOverStarCoin = 1;
		
		gameConfig.stageAllDead = 0;
		
		gameConfig.easyMode = false;
		
		
		Application.LoadLevel(N);
		
		
	}
	
	


}
