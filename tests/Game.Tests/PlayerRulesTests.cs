/*
 * Checks player rules on the PlayerStage scene: running jumps, touch control, springs, crouching,
 * hp limits, mercy hp after many deaths, time over, pausing, camera shake, border scrolling and
 * music zones. Each test loads a stage with playerControls or bigPlayerControl and adds its
 * objects in the callback. It drives input through Hold, Press and Input.touches. It then checks
 * positions and the static state on gameConfig, playerconfig, playerControls and cameraSmooth2D.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerRulesTests : PlayerStage
{
	[Fact]
	public void RunJumpWithFire1MovesAtRunSpeedInTheAir()
	{
		Stage(typeof(playerControls));
		// Ten frames of running with Fire1 held come before the jump, so the jump starts at run
		// speed.
		Press(10, "right", "Fire1");
		Hold("right", "Fire1", "Jump");
		Engine.Step();
		float x = player.transform.position.x, y = player.transform.position.y;
		Engine.Run(30);
		// Thirty airborne frames are expected to cover 0.95 to 1.05 units, about 2 units a second.
		Assert.InRange(player.transform.position.x - x, 0.95f, 1.05f);
		Assert.True(player.transform.position.y > y + 1);
	}

	[Fact]
	public void TouchPadsWalkAndJump()
	{
		// Rows: controls, whether jumping is allowed (a touch jump obeys canJump as a key jump does).
		foreach (var (controls, canJump) in new[] { (typeof(playerControls), true), (typeof(playerControls), false), (typeof(bigPlayerControl), true), (typeof(bigPlayerControl), false) })
		{
			Stage(controls);
			// canJump is set on both control classes because the player carries only one of them.
			playerControls.canJump = bigPlayerControl.canJump = canJump;
			float y = player.transform.position.y;
			Input.touches.Clear();
			// A stationary touch at x 300 walks the player right; a second touch at x 850, present
			// for a single frame, asks for a jump.
			Input.touches.Add(new Touch { position = new Vector2(300, 100), phase = TouchPhase.Stationary });
			Engine.Run(40);
			Assert.True(player.transform.position.x > 0.9f);
			Input.touches.Add(new Touch { position = new Vector2(850, 100), phase = TouchPhase.Began });
			Engine.Step();
			// Removing index 1 drops the jump touch and keeps the walking one.
			Input.touches.RemoveAt(1);
			Engine.Run(10);
			Assert.Equal(canJump, player.transform.position.y > y + 0.5f);
		}
	}

	[Fact]
	public void SpringsLaunchHigherThanAJump()
	{
		foreach (var (tag, least, most) in new[] { ("spring", 7.5f, 8.5f), ("spring_low", 2.5f, 3.2f) })
		{
			// The spring, 1 wide and 0.5 tall at x 2, has its bottom on the ground's top at -0.5.
			Stage(typeof(playerControls), () => Make(tag, tag, 2, -0.25f, typeof(Collider)).transform.localScale = new Vector3(1, 0.5f, 1));
			Hold("right");
			float top = 0;
			// top keeps the highest rise above the standing height of 0.5 over 100 frames.
			for (int i = 0; i < 100; i++) { Engine.Step(); top = Math.Max(top, player.transform.position.y - 0.5f); }
			Hold();
			Assert.InRange(top, least, most);
		}
	}

	[Fact]
	public void LeftShiftCrouchShrinksTheControllerAndReleaseRestoresIt()
	{
		Stage(typeof(playerControls), () => player.AddComponent<duck>());
		var controller = player.GetComponent<CharacterController>();
		Hold("LeftShift");
		Engine.Step();
		// Crouched, the controller is expected at height 0.5 with its centre raised to 0.5;
		// released, back to 1 and 0.
		Assert.Equal(0.5f, controller.height);
		Assert.Equal(0.5f, controller.center.y);
		// Crouched, it sinks to the ground and walks left; released, it grows into the ground
		// and is pushed out, free to walk back toward the ground's centre.
		Hold("LeftShift", "left");
		Engine.Run(60);
		float x = player.transform.position.x;
		Hold();
		Engine.Step();
		Assert.Equal(1, controller.height);
		Assert.Equal(0, controller.center.y);
		Press(30, "right");
		Assert.True(player.transform.position.x > x + 0.5f);
		Assert.Equal(0, player.transform.position.y, 2);
	}

	[Fact]
	public void HpIsCappedAtTwoAndHitsDownToHpZeroAreSurvived()
	{
		// Set before the stage loads, hp 2 is not raised by the hp pickup, and the two enemy
		// touches take it to 0 without a death, leaving 3 lives.
		gameConfig.hp = 2;
		Stage(typeof(playerControls), () =>
		{
			Trigger("hp", "HP", 1, 0.5f);
			Trigger("enemy", "enemy", 2.5f, 1);
			Trigger("enemy", "enemy", 5, 1);
		});
		Press(220, "right");
		Assert.Equal(0, gameConfig.hp);
		Assert.Equal(3, gameConfig.player);
		Assert.False(playerconfig.superTime);
		Assert.True(player.transform.position.x > 5);
	}

	[Fact]
	public void MercyHpAfterTenAndTwentyDeathsInTheStage()
	{
		Stage(typeof(playerControls), () => Trigger("killbox", "killbox", 2, 1));
		// Nine deaths come before this one; the killbox death makes ten and is expected to leave
		// hp 1, and at the twentieth, hp 2.
		gameConfig.stageAllDead = 9;
		// Right stays held through both runs, so after respawning the player walks into the
		// killbox again.
		Hold("right");
		RunSeconds(2);
		Assert.Equal(10, gameConfig.stageAllDead);
		Assert.Equal(1, gameConfig.hp);
		gameConfig.stageAllDead = 19;
		RunSeconds(2);
		Assert.Equal(20, gameConfig.stageAllDead);
		Assert.Equal(2, gameConfig.hp);
	}

	[Fact]
	public void TimeOverAtNoLivesLeftShowsOneGameOverScreenAndKeepsControlOff()
	{
		// No lives left, and a timer of 3 seconds.
		gameConfig.player = 0;
		Stage(typeof(playerControls), () => Make("time", "Untagged", 0, 0, typeof(GUIText), typeof(timer)).GetComponent<timer>().timeR = 3);
		RunSeconds(3);
		Assert.NotNull(GameObject.Find("gameover(Clone)"));
		Assert.Equal(-1, gameConfig.player);
		Assert.False(playerControls.cancontrol);
		RunSeconds(3.5f);
		// Over the 6.5 s two time-outs are counted in the saved alldead value.
		Assert.Equal(2, PlayerPrefs.GetInt("alldead"));
		// The second time over made no second screen: taking the one away leaves none.
		UnityEngine.Object.Destroy(GameObject.Find("gameover(Clone)"));
		Engine.Step();
		Assert.Null(GameObject.Find("gameover(Clone)"));
	}

	[Fact]
	public void FlyingPlayerFire3PausesAndResumes()
	{
		Stage(typeof(bigPlayerControl));
		Press(1, "Fire3");
		Assert.True(gameConfig.pauseMode);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("pause(Clone)"));
		// One frame with nothing held separates the two presses, so the second starts from a
		// released key.
		Engine.Step();
		Press(1, "Fire3");
		Assert.False(gameConfig.pauseMode);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pause(Clone)"));
		Press(30, "right");
		Assert.True(player.transform.position.x > 0.5f);
	}

	[Fact]
	public void KillboxShakesTheCameraBriefly()
	{
		Stage(typeof(playerControls), () =>
		{
			cam.AddComponent<cameraSmooth2D>().target = player.transform;
			Trigger("killbox", "killbox", 2, 1);
		});
		Hold("right");
		// Waits up to 120 frames for the killbox touch to set cameraShake; 0.2 s later it is
		// expected off and the camera back at y 0.
		for (int i = 0; i < 120 && !cameraSmooth2D.cameraShake; i++) Engine.Step();
		Assert.NotEqual(0, cam.transform.position.y);
		RunSeconds(0.2f);
		Assert.False(cameraSmooth2D.cameraShake);
		Assert.Equal(0, cam.transform.position.y);
	}

	[Fact]
	public void BorderCameraScrollsOnlyAfterThePlayerPassesTheBorder()
	{
		Stage(typeof(playerControls), () =>
		{
			var border = cam.AddComponent<cameraBorderFollow2D>();
			border.cameraTarget = border.player = player;
			// The camera starts at y 1 so the test can show that scrolling leaves y alone.
			cam.transform.position = new Vector3(0, 1, 0);
		});
		Press(70, "right");
		// 70 frames of walking keep the camera at x 0; after 90 more it has moved past x 1.
		Assert.Equal(0, cam.transform.position.x);
		Press(90, "right");
		Assert.True(cam.transform.position.x > 1);
		Assert.Equal(1, cam.transform.position.y);
	}

	[Fact]
	public void BorderCameraTurnsBackWhenThePlayerTurnsWhileItScrolls()
	{
		Stage(typeof(playerControls), () =>
		{
			var border = cam.AddComponent<cameraBorderFollow2D>();
			border.cameraTarget = border.player = player;
		});
		Press(85, "right");
		Assert.True(cam.transform.position.x > 0);
		// Turning left while the camera scrolls must leave it behind the player's x.
		Press(60, "left");
		Assert.True(cam.transform.position.x < player.transform.position.x);
	}

	[Fact]
	public void MusicZonePlaysItsBeatWhileThePlayerIsInside()
	{
		AudioSource beat = null;
		// The zone is 4 wide at x 4, spanning x 2 to 6; the beat is expected silent after 50
		// frames of walking and playing 70 frames later.
		Stage(typeof(playerControls), () => beat = Trigger("beat", "Untagged", 4, 4, typeof(AudioSource), typeof(cameraMusic)).GetComponent<AudioSource>());
		Press(50, "right");
		Assert.False(beat.isPlaying);
		Press(70, "right");
		Assert.True(beat.isPlaying);
	}
}
