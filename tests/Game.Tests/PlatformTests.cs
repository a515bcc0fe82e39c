/*
 * StageTest gives the enemy and platform tests a shared stage: the main camera, a 400-wide floor
 * and a player with playerControls and playerconfig, plus a callback for extra objects. Die and
 * UntilDead bring about and wait for a declared death, and Box builds sized colliders.
 * PlatformTests places moving, rising, round, falling, dark, grass, wind and stretching platforms
 * on that stage. It runs frames and compares positions to check how they move and carry the
 * player.
 */
using System;
using UnityEngine;
using Xunit;

// A stage as the scenes hold it: the main camera, the floor and the player with its scripts.
public abstract class StageTest : GameTest
{
	protected GameObject player;

	/// <summary>
	/// Registers and loads the scene but runs no frames, so tests advance the engine themselves;
	/// groundY is the floor's centre, -1 by default.
	/// </summary>
	protected void Stage(float x, float y, Action more, float groundY = -1)
	{
		Engine.AddScene("stage", () =>
		{
			MainCamera();
			Box("ground", "Untagged", 0, groundY, 400, 1);
			// The player and its model both start at (x, y); the prefabs are set as a scene would
			// set them.
			player = Make("player", "Player", x, y, typeof(CharacterController), typeof(AudioSource), typeof(Animator), typeof(Renderer), typeof(playerControls), typeof(playerconfig));
			var controls = player.GetComponent<playerControls>();
			controls.player2 = Make("player2", "Untagged", x, y);
			controls.jumpEffect = Engine.Prefab("jumpEffect");
			var config = player.GetComponent<playerconfig>();
			config.deadsign = Engine.Prefab("deadsign");
			config.coinEffect = Engine.Prefab("coinEffect");
			more();
		});
		Engine.LoadScene("stage");
	}

	// The player touches a killbox; the loop runs on until the death is declared.
	protected void Die()
	{
		var p = player.transform.position;
		// The killbox is a trigger-only 1×1 box placed on the player's own position, so the touch
		// comes on a following step.
		Box("killbox", "killbox", p.x, p.y, 1, 1, false, true);
		UntilDead();
	}

	protected static void UntilDead()
	{
		// Waits at most 120 frames, two seconds at 60 a second, then fails if no death was
		// declared.
		for (int i = 0; i < 120 && !playerconfig.dead; i++) Engine.Step();
		Assert.True(playerconfig.dead);
	}

	// A box of the given size with a solid collider, a trigger one, or both.
	protected static GameObject Box(string name, string tag, float x, float y, float w, float h, bool solid = true, bool trigger = false, params Type[] components)
	{
		var g = Make(name, tag, x, y);
		g.transform.localScale = new Vector3(w, h, 1);
		// solid and trigger each add their own Collider, so a box with both has two; extra
		// components follow on the same object.
		if (solid) g.AddComponent<Collider>();
		if (trigger) g.AddComponent<Collider>().isTrigger = true;
		foreach (var t in components) g.AddComponent(t);
		return g;
	}
}

public class PlatformTests : StageTest
{
	moveLand Land(float x, float speedX, float speedY)
	{
		// A 4×1 platform at y 3, tagged moveLand, with a solid and a trigger collider and a move
		// range of 2.
		var land = Box("land", "moveLand", x, 3, 4, 1, true, true, typeof(moveLand)).GetComponent<moveLand>();
		land.moveSpeedX = speedX; land.moveSpeedY = speedY; land.moveRange = 2;
		return land;
	}

	[Fact]
	public void MovingPlatformCarriesThePlayerThereAndBack()
	{
		moveLand land = null;
		Stage(0, 4.5f, () => land = Land(0, 2, 0));
		RunSeconds(1);
		// After one second (60 frames) at speed 2 it has nearly covered its range of 2, and the
		// player moves with it to within 0.1.
		Assert.True(land.transform.position.x > 1.9f);
		Assert.Equal(land.transform.position.x, player.transform.position.x, 0.1f);
		RunSeconds(2);
		// Two more seconds take it back past its start, below x 0, still carrying the player at y
		// 4.5.
		Assert.True(land.transform.position.x < 0);
		Assert.Equal(land.transform.position.x, player.transform.position.x, 0.1f);
		Assert.Equal(4.5f, player.transform.position.y, 0.01f);
	}

	[Fact]
	public void RisingPlatformLiftsThePlayerAndRoundModeGoesRightUpLeftDown()
	{
		moveLand lift = null, round = null;
		Stage(0, 4.5f, () => { lift = Land(0, 0, 2); round = Land(50, 2, 2); round.roundMode = true; });
		Engine.Run(100);
		Assert.Equal(lift.transform.position.y + 1.5f, player.transform.position.y, 0.1f);
		// The round platform is expected right past 52 and partly up after 100 frames, up past 5
		// and left of 50 after 200, and left of 48 and down below 4 after 300.
		Assert.True(round.transform.position.x > 52 && round.transform.position.y is > 3.5f and < 5);
		Engine.Run(100);
		Assert.True(lift.transform.position.y < 5);
		Assert.Equal(lift.transform.position.y + 1.5f, player.transform.position.y, 0.1f);
		Assert.True(round.transform.position.y > 5 && round.transform.position.x < 50);
		Engine.Run(100);
		Assert.True(round.transform.position.x < 48 && round.transform.position.y < 4);
	}

	[Fact]
	public void FallingPlatformDropsAfterTheDelayAndComesBack()
	{
		dropLand drop = null;
		Stage(0, 4.5f, () => drop = Box("drop", "Untagged", 0, 3, 4, 1, true, true, typeof(dropLand)).GetComponent<dropLand>());
		// 0.25 s is 15 frames, and the platform is expected not to have started dropping yet.
		RunSeconds(0.25f);
		Assert.Equal(3, drop.transform.position.y);
		RunSeconds(0.3f);
		Assert.True(drop.transform.position.y < 2);
		Assert.True(player.transform.position.y < 4);
		RunSeconds(2);
		Assert.Equal(3, drop.transform.position.y);
		// Two seconds later it is back at y 3 with check false again.
		Assert.False(drop.check);
	}

	[Fact]
	public void GrassIsPassableFromBelowAndHoldsFromAbove()
	{
		Collider grass = null;
		Stage(0, 0.5f, () =>
		{
			// The strip spans y 0.8 to 1.0 and at first overlaps the player at y 0.5. It is
			// expected to be a trigger then, and solid once the player has jumped through and
			// landed on it at y 2.
			grass = Box("grass", "Untagged", 0, 0.9f, 4, 0.2f).GetComponent<Collider>();
			grass.gameObject.AddComponent<grassC>().target = player.transform;
		});
		Engine.Run(5);
		Assert.True(grass.isTrigger);
		Press(5, "Jump");
		Engine.Run(60);
		Assert.False(grass.isTrigger);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
		Assert.Equal(2, player.transform.position.y, 0.01f);
	}

	[Fact]
	public void WindZonePushesAndBlocksJumpingUntilLeft()
	{
		// The wind box spans x -2 to 2 and y -1 to 5, so the player starts inside it.
		Stage(0, 0.5f, () => Box("wind", "Untagged", 0, 2, 4, 6, false, true, typeof(UPsQUARE)).GetComponent<UPsQUARE>().moveSpeedX = 3);
		Engine.Run(5);
		Press(20, "Jump");
		// Jump held for 20 frames inside the zone leaves the player at its start height while it
		// is pushed right.
		Assert.Equal(0.5f, player.transform.position.y, 0.01f);
		Assert.True(player.transform.position.x > 0.8f);
		Engine.Run(60);
		// Past x 2.5 the player is out of the zone; the static drag is expected back at zero and
		// jumping works again.
		Assert.True(player.transform.position.x > 2.5f);
		Assert.Equal(Vector3.zero, playerControls.drag);
		Press(10, "Jump");
		Assert.True(player.transform.position.y > 1.5f);
	}

	[Fact]
	public void DarkPlatformStartsWhenSteppedOnStopsAtRangeAndGoesHomeOnDeath()
	{
		moveLand_dark dark = null;
		// The player drops from y 7 onto the dark platform at y 3; the platform stays at x 0 at
		// first and after 3 s is at x 5 with the player on it.
		Stage(0, 7, () => { dark = Box("dark", "Untagged", 0, 3, 4, 1, true, true, typeof(moveLand_dark)).GetComponent<moveLand_dark>(); dark.moveSpeedX = 3; });
		Engine.Run(10);
		Assert.Equal(0, dark.transform.position.x);
		RunSeconds(3);
		Assert.Equal(5, dark.transform.position.x, 0.1f);
		Assert.Equal(5, player.transform.position.x, 0.1f);
		// A death puts it back at (0, 3, 0).
		Die();
		Assert.Equal(new Vector3(0, 3, 0), dark.transform.position);
	}

	[Fact]
	public void StretchingPlatformShrinksToMinAndGrowsBack()
	{
		ShortToLong stretch = null;
		Stage(0, 0.5f, () => stretch = Make("stretch", "Untagged", 10, 3, typeof(ShortToLong)).GetComponent<ShortToLong>());
		// 160 frames shrink its x scale below 6; 150 more grow it past 19.
		Engine.Run(160);
		Assert.True(stretch.transform.localScale.x < 6);
		Engine.Run(150);
		Assert.True(stretch.transform.localScale.x > 19);
	}
}
