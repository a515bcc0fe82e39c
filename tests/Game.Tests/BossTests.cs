using System;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	// A tap: held for one frame, let go for one.
	static void Tap(string name, int times = 1)
	{
		// Seven taps therefore take 14 frames.
		for (int n = 0; n < times; n++) { Press(1, name); Engine.Run(1); }
	}

	// The main camera with the stage's story script, and the second camera it zooms.
	static T Story<T>() where T : MonoBehaviour
	{
		// The story script is read back from the main camera object, so MainCamera must have added
		// a T there.
		var story = MainCamera(typeof(T)).GetComponent<T>();
		var tar = Make("Camera2", "Untagged", 0, 0, typeof(Camera)).transform;
		// Reflection is needed because T is only known to be a MonoBehaviour; if T has no public
		// field of this name, GetField gives null and SetValue throws.
		typeof(T).GetField("tarCamera1").SetValue(story, tar);
		return story;
	}

	static GameObject Box(string name, string tag, float x, float y, float w, float h, bool trigger)
	{
		var g = Make(name, tag, x, y, typeof(Collider));
		g.transform.localScale = new Vector3(w, h, 1);
		g.GetComponent<Collider>().isTrigger = trigger;
		return g;
	}

	// Runs frames until the condition holds (at most a minute of game time).
	static void Until(Func<bool> done) { for (int n = 0; n < 3600 && !done(); n++) Engine.Step(); }

	/// <summary>
	/// Joining with "|" means a comparison with one line also proves that no second label is shown.
	/// </summary>
	static string Label() { return string.Join("|", Engine.labels); }

	// Boss 1 on a ledge right of a pit with a killbox, the player on the left side.
	storystage3 Stage3()
	{
		// The lambda fills this only when LoadScene runs the builder, so it stays null until then.
		storystage3 story = null;
		Engine.AddScene("stage3", () =>
		{
			story = Story<storystage3>();
			// groundL spans x -15 to -5 and groundR spans 5 to 15, both with tops at y -0.5, which
			// leaves a pit from -5 to 5.
			Box("groundL", "Untagged", -10, -1, 10, 1, false);
			Box("groundR", "Untagged", 10, -1, 10, 1, false);
			// The trigger spans x -5 to 5 and y -8 to -6, under the whole pit.
			Box("killbox", "killbox", 0, -7, 10, 2, true);
			var player = Make("player", "Player", -10, 0.5f, typeof(Collider), typeof(AudioSource), typeof(Renderer), typeof(playerconfig));
			player.GetComponent<playerconfig>().deadsign = Engine.Prefab("deadsign");
			player.GetComponent<playerconfig>().savePoint = new Vector2(-10, 0.5f);
			// A default controller is 2 high, so at y 0.5 its box runs from -0.5 to 1.5 and rests
			// exactly on groundR's top without overlapping it.
			var boss = Make("boss1", "boss", 10, 0.5f, typeof(CharacterController), typeof(enemy_boss1)).GetComponent<enemy_boss1>();
			boss.chaseTarget = player.transform;
			// 30 is more than the 20 units between the boss and the player.
			boss.searchRange = 30;
		});
		Engine.LoadScene("stage3");
		Engine.Run(2);
		return story;
	}

	// Plays boss 1 to the end: the talk, then three falls into the killbox, each followed by a talk.
	static void BeatBoss1()
	{
		Tap("Jump", 7);
		RunSeconds(0.6f);
		Assert.False(storystage3.talkMode);
		foreach (int hp in new[] { 2, 1, 0 })
		{
			Until(() => storystage3.talkMode);
			Assert.Equal(hp, enemy_boss1.hp);
			// Precision 1 rounds both values to one decimal, so 9.96 passes and 9.94 fails.
			Assert.Equal(10, GameObject.Find("boss1").transform.position.x, 1);
			Tap("Jump", 2);
			RunSeconds(0.7f);
		}
	}

	[Fact]
	public void Boss1FallsThreeTimesThenFirstClearSavesAndOpensStory()
	{
		Stage3();
		Assert.Equal("你好啊，欢迎来到我的领地", Label());
		Assert.True(gameConfig.stgOverStart);
		BeatBoss1();
		// This is checked before the four-second wait, so the raise happens when the fight ends,
		// not when the next scene is requested.
		Assert.Equal(2, gameConfig.worldMostNumber);
		RunSeconds(4);
		// No builder is registered for story1-2, so the request shows up in Engine.missingScene.
		Assert.Equal("story1-2", Engine.missingScene);
		Assert.Equal(1, PlayerPrefs.GetInt("stage3"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("allStar"));
		Assert.Equal(2, PlayerPrefs.GetInt("worldMostNumber"));
	}

	[Fact]
	public void Boss1LaterClearGoesToWorld2WithoutANewStar()
	{
		// With stage3's entry already 2, the clear leaves the stored stage3 value at 2 and adds no
		// star, unlike the first clear, which stores 1 and one star.
		gameConfig.stages[2] = 2;
		gameConfig.worldMostNumber = 3;
		Stage3();
		Assert.False(gameConfig.stgOverStart);
		BeatBoss1();
		RunSeconds(4);
		Assert.Equal("world2", Engine.missingScene);
		Assert.Equal(2, PlayerPrefs.GetInt("stage3"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("allStar"));
		Assert.Equal(3, PlayerPrefs.GetInt("worldMostNumber"));
	}

	// The player falls into the killbox and the death plays out.
	static void Die()
	{
		// This moves the player to the killbox centre (0, -7), inside the trigger, without any
		// walking.
		GameObject.Find("player").transform.position = GameObject.Find("killbox").transform.position;
		RunSeconds(1.5f);
	}

	[Fact]
	public void Boss1DeathsResetTheFightAndFromTheThirdTheTalkIsShort()
	{
		var story = Stage3();
		Tap("Jump", 7);
		RunSeconds(0.6f);
		// The boss has left its start at x 10 before the death, so the check after it shows a real
		// reset.
		Assert.True(GameObject.Find("boss1").transform.position.x < 10);
		Die();
		Assert.Equal(3, enemy_boss1.hp);
		Assert.Equal(10, GameObject.Find("boss1").transform.position.x, 1);
		Assert.True(storystage3.talkMode);
		Assert.Equal(0, story.i);
		// The second death brings a different opening line.
		Die();
		Assert.Equal("哈哈哈你在卖萌吗?你这怎么死掉的笑死我了", Label());
		Die();
		// From the third death, one tap shows a cut-short greeting and two more taps close the
		// talk.
		Tap("Jump");
		Assert.Equal("你好啊，欢...我好像说了多少次重复的话了！", Label());
		Tap("Jump", 2);
		RunSeconds(0.6f);
		Assert.False(storystage3.talkMode);
	}

	// In each language a death at the end line restarts the talk after one tap.
	[Fact]
	public void Boss2RunsThroughFourFinishLinesAndEndsOnTheNarratorLine()
	{
		Boss2("CN", "哟，你好啊，我是这里的守关人", "兔君不小心掉下了悬崖，那..就算过关了吧");
		Boss2("English", "Oh, Hello, I'm the gatekeeper here", "Narrator: where did the rabbikun?");
	}

	void Boss2(string language, string first, string narrator)
	{
		// Boss2 runs twice in one test, so all engine and static state is cleared first.
		Engine.Reset();
		PlayerPrefs.SetString("language", language);
		storystage7 story = null;
		Engine.AddScene("stage7", () =>
		{
			story = Story<storystage7>();
			// The ground spans x -20 to 300, under the fire at -15, the player and all four goals.
			Box("ground", "Untagged", 140, -1, 320, 1, false);
			var player = Make("player", "Player", -5, 0.5f);
			var bomb = Engine.Prefab("bomb");
			bomb.tag = "bomb";
			bomb.AddComponent<CharacterController>();
			bomb.AddComponent<enemy_bomb>();
			var boss = Make("boss2", "boss", 0, 0.5f, typeof(CharacterController), typeof(enemy_boss2)).GetComponent<enemy_boss2>();
			boss.chaseTarget = player.transform;
			boss.bomb = bomb;
			Make("fire", "killbox", -15, 0, typeof(fire));
			// Four trigger goals 1 wide and 10 tall (y -3 to 7) stand at x 30, 70, 110 and 170,
			// one for each hp step from 3 down to 0.
			foreach (float x in new[] { 30f, 70f, 110f, 170f }) Box("goal", "Finish", x, 2, 1, 10, true);
		});
		Engine.LoadScene("stage7");
		Engine.Run(2);
		Assert.Equal(first, Label());
		Tap("Jump", 7);
		RunSeconds(0.6f);
		Assert.Equal(4, enemy_boss2.hp);
		Assert.True(fire.start);
		foreach (int hp in new[] { 3, 2, 1, 0 })
		{
			Until(() => storystage7.talkMode);
			Assert.Equal(hp, enemy_boss2.hp);
			// The wait ends when the talk closes or when story.i is 501; after the fourth pass the
			// narrator line is expected.
			Until(() => !storystage7.talkMode || story.i == 501);
		}
		Engine.Run(2);
		Assert.Equal(narrator, Label());
		Assert.True(GameObject.Find("fire").transform.position.x > 100);
		Assert.NotNull(GameObject.Find("bomb(Clone)"));
		// The flag is held for a single frame and cleared again before the tap.
		playerconfig.dead = true;
		Engine.Run(1);
		playerconfig.dead = false;
		Tap("Jump");
		Assert.Equal(first, Label());
	}

	[Fact]
	public void Boss2JumpsForASecondAfterTouchingAUsedSavePoint()
	{
		Box("ground", "Untagged", 0, -1, 20, 1, false);
		// The trigger spans y -0.5 to 1.5, resting on the ground's top, so the boss dropping from
		// y 3 lands inside it.
		Box("save", "oldsave", 0, 0.5f, 2, 2, true);
		var boss = Make("boss2", "boss", 0, 3, typeof(CharacterController), typeof(enemy_boss2));
		boss.GetComponent<enemy_boss2>().chaseTarget = Make("player", "Player", -5, 0.5f).transform;
		// It falls into the save point, lands and jumps within the second.
		float top = 0;
		// The first 36 frames are left for the fall and landing, and the highest y is taken over
		// frames 36 to 59; when standing, the boss's y is 0.5, so top above 1.5 means it rose by
		// more than 1.
		for (int n = 0; n < 60; n++) { Engine.Step(); if (n > 35) top = Math.Max(top, boss.transform.position.y); }
		Assert.True(top > 1.5f);
	}

	[Fact]
	public void Boss3BombsItselfThreeTimesThenWorld4OpensAndLoads()
	{
		gameConfig.worldMostNumber = 3;
		enemy_boss3.cancontrol = true; // left on by a fight the player walked out of
		Engine.AddScene("stage10", () =>
		{
			Story<storyboss3>();
			Box("ground", "Untagged", 0, -8, 60, 1, false);
			var player = Make("player", "Player", 0, -7);
			var bomb = Engine.Prefab("bomb");
			bomb.tag = "bomb";
			bomb.AddComponent<Collider>().isTrigger = true;
			var boss = Make("boss3", "boss", 12, 4, typeof(CharacterController), typeof(enemy_boss3)).GetComponent<enemy_boss3>();
			boss.chaseTarget = player.transform;
			boss.bomb = bomb;
		});
		Engine.LoadScene("stage10");
		Engine.Run(2);
		Assert.True(gameConfig.stgOverStart);
		// Loading the stage turns off the flag that was left on.
		Assert.False(enemy_boss3.cancontrol);
		// This talk advances on Fire1.
		Tap("Fire1", 7);
		RunSeconds(0.6f);
		Assert.Equal(3, enemy_boss3.hp);
		foreach (int hp in new[] { 2, 1, 0 })
		{
			Until(() => storyboss3.talkMode);
			Assert.Equal(hp, enemy_boss3.hp);
			Tap("Fire1", 2);
			RunSeconds(0.7f);
		}
		Assert.Equal(4, PlayerPrefs.GetInt("worldMostNumber"));
		RunSeconds(4);
		Assert.Equal("world4", Engine.missingScene);
		Assert.Equal(1, PlayerPrefs.GetInt("stage10"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("allStar"));
	}

	[Fact]
	public void Boss4TakesThreeLightsThenStoryOpensWithTheStageSaved()
	{
		gameConfig.worldMostNumber = 4;
		storyboss4 story = null;
		GameObject player = null, light = null, ghost = null, glow = null;
		Engine.AddScene("stage16", () =>
		{
			story = Story<storyboss4>();
			story.tips3 = Engine.Prefab("tips3");
			player = Make("player", "Player", 0, 0, typeof(Collider), typeof(AudioSource), typeof(playerconfig));
			light = Box("light", "boss4Light", 10, -2, 1, 1, true);
			Make("boss4", "boss", 20, 0, typeof(boss4));
			ghost = Make("ghost", "enemy", 40, 5, typeof(CharacterController), typeof(enemy_boss4));
			ghost.GetComponent<enemy_boss4>().bossID = 2;
			ghost.GetComponent<enemy_boss4>().chaseTarget = player.transform;
			glow = Make("glow", "enemy", -40, 0, typeof(CharacterController), typeof(enemy_boss4Light));
			var drift = glow.GetComponent<enemy_boss4Light>();
			// With gravity 0 the foe keeps y 0, which is checked below.
			drift.eid = 6; drift.searchRange = 60; drift.moveSpeed = 5; drift.gravity = 0; drift.chaseTarget = player.transform;
		});
		Engine.LoadScene("stage16");
		Engine.Run(2);
		Tap("Jump", 7);
		RunSeconds(1.1f);
		Assert.False(storyboss4.talkMode);
		// The light foe drifts right from its home and goes back there at x -30.
		Assert.InRange(glow.transform.position.x, -39.9f, -30);
		Assert.Equal(0, glow.transform.position.y);
		// Each round puts the player on the light, taps through the talk and checks the hp
		// afterwards; the third round expects hp to stay at 1.
		foreach (var (taps, hp) in new[] { (2, 2), (3, 1), (2, 1) })
		{
			// One frame is enough for the trigger overlap to open the talk.
			player.transform.position = light.transform.position;
			Engine.Run(1);
			Assert.True(storyboss4.talkMode);
			Tap("Jump", taps);
			RunSeconds(1.1f);
			Assert.Equal(hp, storyboss4.hp);
		}
		// Precision 0 rounds to whole numbers, so roughly -30.5 to -29.5 passes.
		Assert.Equal(-30, ghost.transform.position.x, 0);
		Assert.NotNull(GameObject.Find("tips3(Clone)"));
		RunSeconds(4);
		Assert.Equal("story4-5", Engine.missingScene);
		Assert.Equal(1, PlayerPrefs.GetInt("stage16"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("allStar"));
		Assert.Equal(5, PlayerPrefs.GetInt("worldMostNumber"));
	}

	[Fact]
	public void Boss51IsBumpedThreeTimesThenWorld5OpensAndLoads()
	{
		gameConfig.worldMostNumber = 4;
		GameObject player = null, cage = null;
		Engine.AddScene("stage18", () =>
		{
			Story<storyboss51>();
			player = Make("player", "Player", -50, 0, typeof(Collider));
			cage = Box("cage", "Untagged", 0, 5, 2, 2, true);
			cage.AddComponent<h>().player2 = Make("player2", "Untagged", 0, 7);
		});
		Engine.LoadScene("stage18");
		Engine.Run(2);
		Tap("mouse0", 7);
		RunSeconds(1.1f);
		Assert.False(storyboss51.talkMode);
		foreach (var (taps, hp) in new[] { (2, 2), (3, 1), (2, 0) })
		{
			// The player touches the cage for one frame and is then moved away before the talk is
			// checked.
			player.transform.position = cage.transform.position;
			Engine.Run(1);
			player.transform.position = new Vector3(-50, 0, 0);
			RunSeconds(0.1f);
			Assert.True(storyboss51.talkMode);
			Tap("mouse0", taps);
			// The wait is 7.1 s while hp remains and 0.1 s after the last bump.
			RunSeconds(hp > 0 ? 7.1f : 0.1f);
			Assert.Equal(hp, storyboss51.hp);
		}
		Assert.Equal(5, gameConfig.worldMostNumber);
		RunSeconds(4);
		Assert.Equal("world5", Engine.missingScene);
		Assert.Equal(5, PlayerPrefs.GetInt("worldMostNumber"));
	}

	[Fact]
	public void Boss52IsHitByTheThunderThreeTimesThenStorySavesAndLoads()
	{
		GameObject boss = null;
		Engine.AddScene("stage19", () =>
		{
			Story<storyboss52>();
			var player = Make("player", "Player", 0, -6);
			boss = Make("boss5", "boss", 10, 3, typeof(CharacterController), typeof(AudioSource), typeof(enemy_boss5));
			// Controller moves skip trigger boxes, so other controllers pass through the boss
			// instead of being blocked by it.
			boss.GetComponent<CharacterController>().isTrigger = true;
			boss.GetComponent<enemy_boss5>().chaseTarget = player.transform;
			var thunder = Make("thunder", "bomb", -10, 0, typeof(CharacterController), typeof(boss5Thunder)).GetComponent<boss5Thunder>();
			thunder.speedX = 5;
			thunder.speedY = 4;
			var pillar = Make("pillar", "enemy", 0, -5, typeof(boss5_1));
			pillar.GetComponent<boss5_1>().moveSpeed = 4;
			pillar.GetComponent<boss5_1>().movePoint = -8;
		});
		Engine.LoadScene("stage19");
		Engine.Run(2);
		Tap("Jump", 6);
		RunSeconds(1.1f);
		// The first phase already on the first try: the boss keeps away from the player.
		Assert.True(boss.transform.position.x > 10);
		foreach (var (taps, hp) in new[] { (2, 2), (1, 1), (1, 1) })
		{
			Until(() => storyboss52.talkMode);
			Tap("Jump", taps);
			RunSeconds(1.1f);
			Assert.Equal(hp, storyboss52.hp);
		}
		RunSeconds(3);
		Assert.Equal("story5-3", Engine.missingScene);
		Assert.Equal(1, PlayerPrefs.GetInt("stage19"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("allStar"));
	}

	[Fact]
	public void Boss2PauseTrapFreezesTimeAndMusicUntilItLetsGoByChance()
	{
		GameObject player = null, trap = null;
		Engine.AddScene("stage7", () =>
		{
			Story<storystage7>();
			player = Make("player", "Player", 0, 0, typeof(Collider));
			trap = Box("trap", "Untagged", 5, 0, 1, 1, true);
			trap.AddComponent<AudioSource>();
			trap.AddComponent<boss2pause>();
			Make("pause", "Untagged", 0, 0, typeof(GUITexture), typeof(pauseGUI));
		});
		Engine.LoadScene("stage7");
		Engine.Run(2);
		player.transform.position = trap.transform.position;
		Engine.Run(2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(gameConfig.pauseMode);
		Assert.True(trap.GetComponent<AudioSource>().isPlaying);
		Assert.Contains("BOSS：看我让你暂停！", Engine.labels);
		// The loop stops on its own after 30000 steps, so if the trap never lets go, the next
		// assertion fails.
		for (int n = 0; n < 30000 && boss2pause.pauseBoo; n++) Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(gameConfig.pauseMode);
		// The stage music on the main camera plays again once the trap lets go.
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
	}
}
