/*
 * PlayerStage builds the player's stage for PlayerRulesTests and PlayerTests: a 200-wide ground, a
 * start point, and a player with playerControls or bigPlayerControl, its model and its prefabs.
 * Trigger makes trigger boxes standing on the ground for pickups, enemies, traps and zones.
 * PlayerTests then checks the flying player's gravity flip, pausing with the on-screen button,
 * pickups with the save point and the HUD, death and respawn, and the following camera.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// A stage as the player's scenes hold it: the main camera, the ground, the start point and the
// player with its controls, config, sound, animator, renderer and model, prefabs set as the scene sets them.
public abstract class PlayerStage : GameTest
{
	protected GameObject cam, player;

	protected void Stage(Type controls, Action more = null)
	{
		Engine.AddScene("stage1", () =>
		{
			cam = MainCamera();
			Make("ground", "Untagged", 0, -1, typeof(Collider)).transform.localScale = new Vector3(200, 1, 1);
			var start = Trigger("startpoint", "startpoint", 0, 1);
			player = Make("player", "Player", 0, 0.5f, typeof(CharacterController), typeof(AudioSource), typeof(Animator), typeof(Renderer), controls, typeof(playerconfig));
			var model = Make("player2", "Untagged", 0, 0.5f);
			// Only playerControls gets a jump effect; bigPlayerControl gets just the model and the
			// pause prefab.
			if (player.GetComponent<playerControls>() is playerControls c) { c.player2 = model; c.pauseUI = Engine.Prefab("pause"); c.jumpEffect = Engine.Prefab("jumpEffect"); }
			else { var b = player.GetComponent<bigPlayerControl>(); b.player2 = model; b.pauseUI = Engine.Prefab("pause"); }
			var config = player.GetComponent<playerconfig>();
			config.startPoint = start.transform;
			config.deadsign = Engine.Prefab("deadsign");
			config.coinEffect = Engine.Prefab("coinEffect");
			config.gameoverUI = Engine.Prefab("gameover");
			more?.Invoke();
		});
		Engine.LoadScene("stage1");
		// 30 frames let the player settle before each test begins.
		Engine.Run(30);
	}

	// A trigger box standing on the ground: a pickup, an enemy, a trap or a zone.
	protected static GameObject Trigger(string name, string tag, float x, float width, params Type[] more)
	{
		var g = Make(name, tag, x, 0.5f, new[] { typeof(Collider) }.Concat(more).ToArray());
		g.GetComponent<Collider>().isTrigger = true;
		// Height 2 at y 0.5 puts the box from -0.5 to 1.5, its bottom on the ground's top.
		g.transform.localScale = new Vector3(width, 2, 1);
		return g;
	}
}

public class PlayerTests : PlayerStage
{
	[Fact]
	public void FlyingPlayerJumpFlipsGravityAndCeilingHitRestoresItAfterTwoSeconds()
	{
		// A ceiling spanning y 4.5 to 5.5 over the whole ground.
		Stage(typeof(bigPlayerControl), () => Make("ceiling", "Untagged", 0, 5, typeof(Collider)).transform.localScale = new Vector3(200, 1, 1));
		var big = player.GetComponent<bigPlayerControl>();
		Press(30, "right");
		Assert.True(player.transform.position.x > 0.6f);
		// Walking right turns the flying player's model to x scale 0.9.
		Assert.Equal(0.9f, big.player2.transform.localScale.x);
		Press(1, "Jump");
		RunSeconds(2);
		// Two seconds after the jump, gravity is expected reversed with the player held at y 3.5
		// under the ceiling; half a second later it is back to 20.
		Assert.Equal(-20, big.gravity);
		Assert.Equal(3.5f, player.transform.position.y, 2);
		RunSeconds(0.5f);
		Assert.Equal(20, big.gravity);
		// Once restored, gravity pulls freely: the fall is not held at the 2-unit push down.
		RunSeconds(0.5f);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
		RunSeconds(2);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
		Assert.Equal(0.5f, player.transform.position.y, 2);
	}

	[Fact]
	public void PauseButtonPausesAndFire3Resumes()
	{
		Stage(typeof(playerControls));
		var music = cam.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Pressing mouse0 at this spot is expected to hit the pause button.
		Input.mousePosition = new Vector3(900, 540 - 48, 0);
		Press(1, "mouse0");
		Assert.True(gameConfig.pauseMode);
		Assert.Equal(0, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.NotNull(GameObject.Find("pause(Clone)"));
		float x = player.transform.position.x;
		Press(30, "right");
		// While paused, 30 frames of holding right leave the player where it was.
		Assert.Equal(x, player.transform.position.x);
		Press(1, "Fire3");
		Assert.False(gameConfig.pauseMode);
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.Null(GameObject.Find("pause(Clone)"));
	}

	[Fact]
	public void PickupsAddCoinHpAndLifeSavePointIsTakenAndHudShowsThem()
	{
		GameObject coin = null, save = null;
		GUIText lives = null, coins = null;
		Stage(typeof(playerControls), () =>
		{
			coin = Trigger("coin", "jiongbi", 1, 0.5f);
			Trigger("hp", "HP", 2, 0.5f);
			Trigger("1up", "1up", 3, 0.5f);
			save = Trigger("save", "savepoint", 4, 0.5f, typeof(Renderer));
			lives = Make("lives", "Untagged", 0, 0, typeof(GUIText), typeof(deadvalue)).GetComponent<GUIText>();
			coins = Make("coins", "Untagged", 0, 0, typeof(GUIText), typeof(jiongbivalue)).GetComponent<GUIText>();
		});
		Press(240, "right");
		// After 240 frames of walking over the four pickups: one coin, hp 1, lives 4, and the save
		// point retagged oldsave with its spot stored as savePoint.
		Assert.Equal(1, gameConfig.jiongBi);
		Assert.True(coin == null);
		Assert.Equal(1, gameConfig.hp);
		Assert.Equal(4, gameConfig.player);
		Assert.Equal("oldsave", save.tag);
		Assert.Equal(new Vector2(4, 0.5f), player.GetComponent<playerconfig>().savePoint);
		// The HUD texts show the lives and coin counts.
		Assert.Equal("4", lives.text);
		Assert.Equal("1", coins.text);
	}

	[Fact]
	public void EnemyTouchAtHpZeroKillsAndPlayerRespawnsAtSavePointWithOneLifeLess()
	{
		Stage(typeof(playerControls), () =>
		{
			Trigger("save", "savepoint", 2, 0.5f, typeof(Renderer));
			Trigger("enemy", "enemy", 4, 1);
		});
		Press(150, "right");
		// The enemy touch has killed the player and control is off. 1.2 s later it is back at the
		// save point's x 2 with 2 lives, one death counted in the stage and in the saved prefs,
		// and control restored.
		Assert.False(playerControls.cancontrol);
		RunSeconds(1.2f);
		Assert.Equal(2, gameConfig.player);
		Assert.Equal(1, gameConfig.stageAllDead);
		Assert.Equal(1, PlayerPrefs.GetInt("alldead"));
		Assert.Equal(2, player.transform.position.x, 2);
		Assert.Equal(0, gameConfig.hp);
		Assert.True(playerControls.cancontrol);
	}

	[Fact]
	public void CameraFollowsTheWalkingPlayer()
	{
		Stage(typeof(playerControls), () => cam.AddComponent<cameraSmooth2D>().target = player.transform);
		Press(120, "right");
		float x = player.transform.position.x;
		// After 120 frames the camera is past x 2 but trails the player by at least 0.1; 1.5 s of
		// standing lets it catch up.
		Assert.InRange(cam.transform.position.x, 2, x - 0.1f);
		RunSeconds(1.5f);
		Assert.Equal(x, cam.transform.position.x, 2);
	}
}
