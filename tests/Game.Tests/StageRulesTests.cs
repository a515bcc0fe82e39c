/*
 * Tests the rules of the world door (stageIntro), the stage goals (stageOver, stageOverLast), the
 * hint box and the tip board by building scenes in the test engine and running frames. Each test
 * first sets gameConfig statics, then loads a scene whose builder lambda creates the objects, then
 * reads gameConfig, PlayerPrefs or the active scene. World puts a door at (4,1), and Walk moves
 * the player into it or out of it. Clear drives a full goal sequence, so that mission ratings can
 * be checked clear after clear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageRulesTests : ZoneTest
{
	/// <summary>
	/// Set by the scene builders in World and in the hint-box test, and read by Walk, so one of
	/// those scenes must be loaded before Walk is called.
	/// </summary>
	GameObject player;

	/// <summary>
	/// getStarNum is the star count the door asks for; it is compared with gameConfig.allStar when
	/// the scene starts, as the first test shows.
	/// </summary>
	void World(int getStarNum = 0)
	{
		Engine.AddScene("world1", () =>
		{
			MainCamera();
			player = Player(0, 0);
			var door = Zone<stageIntro>("door", 4, 1);
			door.stageName = "stage1";
			door.Glight = Engine.Prefab("Glight");
			door.shieldGUI = Engine.Prefab("shield");
			door.getStarNum = getStarNum;
		});
		Engine.LoadScene("world1");
	}

	/// <summary>
	/// With y = 1, x = 4 puts the player on the door at (4,1) and x = 0 puts it outside. The single
	/// frame lets the trigger enter or exit event fire before the next input.
	/// </summary>
	void Walk(float x) { player.transform.position = new Vector3(x, 1, 0); Engine.Run(1); }

	// The goal of a stage touched at once; after the banner Jump goes on to build index 0.
	void Clear(int stageID, string scene)
	{
		Engine.AddScene(scene, () =>
		{
			MainCamera();
			Player(0, 0);
			var goal = Zone<stageOver>("goal", 0, 0);
			goal.stageID = stageID;
			goal.claerUI = Engine.Prefab("stageClear");
			goal.clearList = Engine.Prefab("clearList");
		});
		Engine.LoadScene(scene);
		// The 3.1 s and 2.1 s waits sit just past the times the goal test in StageTests finds, so
		// the rating has been stored and the next scene loaded before the caller asserts.
		RunSeconds(3.1f);
		Press(1, "Jump");
		RunSeconds(2.1f);
	}

	[Fact]
	public void DoorWithTooFewStarsIsReplacedByItsShield()
	{
		// allStar 2 is less than the door's getStarNum of 3, so on the first frame the door is
		// removed and the shield takes its exact position.
		gameConfig.allStar = 2;
		World(3);
		Engine.Run(1);
		Assert.Null(GameObject.Find("door"));
		Assert.Equal(new Vector3(4, 1, 0), GameObject.Find("shield(Clone)").transform.position);
	}

	[Fact]
	public void DoorIsArmedOnlyWithPowerAndWhileThePlayerIsInside()
	{
		// With no power, Fire1 on the door does nothing and control stays. Later, with power 2,
		// the player enters and leaves before Fire1, and nothing is spent: only a press while
		// inside counts. That press takes power from 2 to 1 and takes control away.
		gameConfig.powerPoint = 0;
		World();
		Walk(4);
		Press(1, "Fire1");
		Assert.True(playerControls.cancontrol);
		gameConfig.powerPoint = 2;
		Walk(0);
		Walk(4);
		Walk(0);
		Press(1, "Fire1");
		Assert.Equal(2, gameConfig.powerPoint);
		Walk(4);
		Press(1, "Fire1");
		Assert.Equal(1, gameConfig.powerPoint);
		Assert.False(playerControls.cancontrol);
	}

	[Fact]
	public void TouchEntersOnlyOnTheRightHalfOfTheScreen()
	{
		gameConfig.powerPoint = 2;
		World();
		Walk(4);
		// Under the test engine's screen, x = 300 falls on the left half and is ignored, while x =
		// 700 spends one power. About six seconds later the door loads stageName.
		Input.touches.Add(new Touch { position = new Vector2(300, 200) });
		Engine.Run(1);
		Assert.Equal(2, gameConfig.powerPoint);
		Input.touches[0] = new Touch { position = new Vector2(700, 200) };
		Engine.Run(1);
		Input.touches.Clear();
		Assert.Equal(1, gameConfig.powerPoint);
		RunSeconds(6.1f);
		Assert.Equal("stage1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TouchAndFire1InOneFrameSpendOnePower()
	{
		gameConfig.powerPoint = 2;
		World();
		Walk(4);
		// A touch and a Fire1 press in the same frame enter the door once, so power goes from 2 to
		// 1, not to 0.
		Input.touches.Add(new Touch { position = new Vector2(700, 200) });
		Press(1, "Fire1");
		Input.touches.Clear();
		Assert.Equal(1, gameConfig.powerPoint);
	}

	[Fact]
	public void MissionList1GoldRatesNineAndMostRatesTen()
	{
		// With missionList 1, a higher missionNum is better. 7 reaches missionGoldNum 5 but not
		// missionMostNum 10, so the rating is 9. 12 reaches 10, so the rating is 10. stageID n
		// writes stages[n-1]. Each first clear adds one emerald and one to allStar, whatever the
		// rating.
		gameConfig.missionMode = true;
		gameConfig.missionList = 1;
		gameConfig.missionGoldNum = 5;
		gameConfig.missionMostNum = 10;
		gameConfig.missionNum = 7;
		Clear(1, "stage1");
		Assert.Equal(9, gameConfig.stages[0]);
		Assert.Equal(1, gameConfig.emerald);
		gameConfig.missionNum = 12;
		Clear(2, "stage2");
		Assert.Equal(10, gameConfig.stages[1]);
		Assert.Equal(2, gameConfig.emerald);
		Assert.Equal(2, gameConfig.allStar);
		Assert.Equal(2, PlayerPrefs.GetInt("emerald"));
	}

	[Fact]
	public void GoalWithoutStageIDEndsTheStageWhenAMissionGoalIsMet()
	{
		// The goal has NOClear set and no stageID. Because missionNum 7 meets the gold goal of 5,
		// the stage goes on to world1 by itself after about five seconds, with no Jump pressed.
		gameConfig.missionMode = true;
		gameConfig.missionList = 1;
		gameConfig.missionGoldNum = 5;
		gameConfig.missionNum = 7;
		Engine.buildScenes.Add("world1");
		Engine.AddScene("world1", () => MainCamera());
		Engine.AddScene("stage9", () =>
		{
			MainCamera();
			Player(0, 0);
			var goal = Zone<stageOver>("goal", 0, 0);
			goal.NOClear = true;
			goal.claerUI = Engine.Prefab("stageClear");
		});
		Engine.LoadScene("stage9");
		RunSeconds(5.1f);
		Assert.Equal("world1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MissionList2ReplayOnlyRaisesTheRatingWithoutAnotherEmerald()
	{
		// With missionList 2, a lower missionNum is better. 7 is within gold 10 but above most 5,
		// so the rating is 9. On the replay, 3 is within 5, so the rating rises to 10. The replay
		// adds to Gemerald instead of emerald, and it leaves allStar at 1.
		gameConfig.missionMode = true;
		gameConfig.missionList = 2;
		gameConfig.missionGoldNum = 10;
		gameConfig.missionMostNum = 5;
		gameConfig.missionNum = 7;
		Clear(1, "stage1");
		Assert.Equal(9, gameConfig.stages[0]);
		Assert.Equal(1, gameConfig.emerald);
		Assert.Equal(0, gameConfig.Gemerald);
		gameConfig.missionNum = 3;
		Clear(1, "stage1");
		Assert.Equal(10, gameConfig.stages[0]);
		Assert.Equal(10, PlayerPrefs.GetInt("stage1"));
		Assert.Equal(1, gameConfig.emerald);
		Assert.Equal(1, gameConfig.Gemerald);
		Assert.Equal(1, gameConfig.allStar);
		// A worse replay keeps the best rating.
		gameConfig.missionMode = false;
		Clear(1, "stage1");
		Assert.Equal(10, gameConfig.stages[0]);
		Assert.Equal(10, PlayerPrefs.GetInt("stage1"));
	}

	[Fact]
	public void FirstClearOfStage7OpensWorld3()
	{
		// A first clear of stageID 7 while worldMostNumber is 2 raises it to 3, saves it to
		// PlayerPrefs and leaves intoGameSave false.
		gameConfig.worldMostNumber = 2;
		Clear(7, "stage7");
		Assert.Equal(3, gameConfig.worldMostNumber);
		Assert.Equal(3, PlayerPrefs.GetInt("worldMostNumber"));
		Assert.False(gameConfig.intoGameSave);
	}

	[Fact]
	public void LastGoalShowsBannerAndLoadsWithoutRating()
	{
		// stageOverLast shows the banner on the first frame and takes control away. After 4 s it
		// loads "end", which is the only build scene here, gives control back and never touches
		// allStar.
		Engine.buildScenes.Add("end");
		Engine.AddScene("stage20", () =>
		{
			MainCamera();
			Player(0, 0);
			Zone<stageOverLast>("goal", 0, 0).claerUI = Engine.Prefab("stageClear");
		});
		Engine.LoadScene("stage20");
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("stageClear(Clone)"));
		Assert.False(playerControls.cancontrol);
		RunSeconds(4);
		Assert.Equal("end", SceneManager.GetActiveScene().name);
		Assert.True(playerControls.cancontrol);
		Assert.Equal(0, gameConfig.allStar);
	}

	[Fact]
	public void HintBoxNextSaysCoinsAreShortAndExitClosesForASecond()
	{
		PlayerPrefs.SetString("language", "English");
		// One coin against a price of 3. The click at (45,240) shows the coin-short line and
		// charges nothing. The click at (920,240) closes the box and restores timeScale.
		gameConfig.jiongBi = 1;
		tipsbox box = null;
		Engine.AddScene("stage1", () =>
		{
			MainCamera();
			player = Player(0, 1);
			box = Zone<tipsbox>("tipsbox", 4, 1, typeof(Renderer));
			box.jiongbi = 3;
			box.textQEng = "Q?";
			box.textAEng = "A!";
		});
		Engine.LoadScene("stage1");
		Walk(4);
		Assert.Equal("Q?", box.text);
		Input.mousePosition = new Vector3(45, 240, 0);
		Press(1, "mouse0");
		Engine.Run(1);
		Assert.Equal("Is your coin enough to pay?", box.text);
		Assert.Equal(1, gameConfig.jiongBi);
		Input.mousePosition = new Vector3(920, 240, 0);
		Press(1, "mouse0");
		Assert.False(box.talkMode);
		Assert.Equal(1, Time.timeScale);
		// Walking out and back in within the first second does not reopen the box. After
		// RunSeconds(1) the same walk opens it again.
		Walk(0);
		Walk(4);
		Assert.False(box.talkMode);
		RunSeconds(1);
		Walk(0);
		Walk(4);
		Assert.True(box.talkMode);
	}

	[Fact]
	public void TipBoardShowsEnglishTextureAndTipGoesWhenPassed()
	{
		PlayerPrefs.SetString("language", "English");
		var english = new Texture2D();
		tips board = null;
		Engine.AddScene("stage1", () =>
		{
			MainCamera();
			player = Player(0, 1);
			board = Make("board", "Untagged", 0, 3, typeof(Renderer), typeof(tips)).GetComponent<tips>();
			board.tilingX = 2;
			board.tilingY = 1;
			board.offsetX = 0.5f;
			board.engTure = english;
			// destroyTips at (4,1) removes both the touchTips copy and its own object once the
			// player walks in.
			Object.Instantiate(Engine.Prefab("touchTips"), Vector3.zero, Quaternion.Euler(0, 0, 0));
			Zone<destroyTips>("tipEnd", 4, 1);
		});
		Engine.LoadScene("stage1");
		Engine.Run(1);
		var material = board.GetComponent<Renderer>().material;
		// With the language set to English, the board uses engTure, and it applies tilingX as the
		// texture scale and offsetX as the offset.
		Assert.Same(english, material.mainTexture);
		Assert.Equal(2, material.mainTextureScale.x);
		Assert.Equal(0.5f, material.mainTextureOffset.x);
		Assert.NotNull(GameObject.Find("touchTips(Clone)"));
		Walk(4);
		Assert.Null(GameObject.Find("touchTips(Clone)"));
		Assert.Null(GameObject.Find("tipEnd"));
	}
}
