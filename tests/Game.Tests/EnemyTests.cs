/*
 * Checks the enemy scripts on a stage built by StageTest: enemy_sb jumpers placed through the
 * Enemy helper, an enemy_fly, and the monster1 and monsterdemo movers. Each test builds its scene
 * in the Stage callback and keeps references through captured locals. It then advances the engine
 * by frames or seconds and asserts positions, hp, spawned coin clones and removed objects. Deaths
 * come from Die or from an enemy touch followed by UntilDead, after which the tests check what
 * each enemy restores.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : StageTest
{
	// An enemy as a stage places it: controller, trigger box, its own coin prefab.
	enemy_sb Enemy(string tag, float x, float y, int eid, float range)
	{
		// Each enemy is a 1-by-2 box with only a trigger collider, named by its eid. Its coin
		// prefab is also named by eid, so a search for "coinN(Clone)" tells which enemy dropped a
		// coin.
		var e = Box("enemy" + eid, tag, x, y, 1, 2, false, true, typeof(CharacterController), typeof(AudioSource), typeof(enemy_sb)).GetComponent<enemy_sb>();
		e.eid = eid; e.searchRange = range; e.chaseTarget = player.transform; e.moveSpeed = 3; e.jumpSpeed = 5;
		e.jiongbi = Engine.Prefab("coin" + eid);
		return e;
	}

	[Fact]
	public void EnemyJumpsAtThePlayerKillsOnTouchAndGoesHomeOnDeath()
	{
		enemy_sb enemy = null;
		// The player starts at (0, 0.5) on the floor; the enemy waits 5 units to the right with a
		// search range of 3.
		Stage(0, 0.5f, () => enemy = Enemy("enemy", 5, 0.5f, 0, 3));
		Hold("right");
		// 1.5 s is 90 frames of walking right toward the enemy: it must have come toward the
		// player past x 4.5, and one touch leaves hp at 0.
		RunSeconds(1.5f);
		Assert.True(enemy.transform.position.x < 4.5f);
		Assert.Equal(0, gameConfig.hp);
		// A further touch at hp 0 kills; after the death hp reads -1 and the enemy is back at its
		// placed spot.
		UntilDead();
		Assert.Equal(-1, gameConfig.hp);
		Assert.Equal(new Vector3(5, 0.5f, 0), enemy.transform.position);
	}

	[Fact]
	public void EnemiesMoveByTheirEidAndResetOnDeath()
	{
		enemy_sb e0 = null, e1 = null, e2 = null, e3 = null, e6 = null, e7 = null, far = null;
		Stage(0, 0.5f, () =>
		{
			e0 = Enemy("enemy", 5, 0.5f, 0, 10);
			e1 = Enemy("enemy", -5, 0.5f, 1, 10);
			e7 = Enemy("enemy", -12, 0.5f, 7, 20);
			e6 = Enemy("enemy", 20, 3, 6, 30);
			e3 = Enemy("enemy", 30, 0.5f, 3, 3);
			// eid 2 is untagged and given a jump speed of 15, against the others' 5.
			e2 = Enemy("Untagged", 40, 0.5f, 2, 50);
			e2.jumpSpeed = 15;
			far = Enemy("enemy", -1100, 0.5f, 0, 3);
		});
		RunSeconds(0.3f);
		Assert.True(e0.transform.position.x < 5 && e0.transform.position.y > 0.6f);
		Assert.True(e1.transform.position.x > -5 && e1.transform.position.y > 0.6f);
		Assert.True(e7.transform.position.x < -12);
		Assert.True(e6.transform.position.x > 20);
		// Placed far left with eid 0, this one is expected at exactly x -30 after the first
		// frames.
		Assert.Equal(-30, far.transform.position.x);
		// eid 2 jumps up to y 5, then hovers there dropping a coin every 0.2 s.
		RunSeconds(1);
		Assert.True(e2.transform.position.x > 40);
		Assert.Equal(5, e2.transform.position.y);
		int coins = 0;
		// GameObject.Find returns a single match by name, so each found clone is renamed to keep
		// it from being found again; the loop ends when no "coin2(Clone)" is left.
		for (GameObject c; (c = GameObject.Find("coin2(Clone)")) != null; coins++) c.name = "counted";
		// One second at a coin every 0.2 s gives about 5; the range allows one either way for
		// frame timing.
		Assert.InRange(coins, 4, 6);
		Die();
		Assert.Equal(new Vector3(5, 0.5f, 0), e0.transform.position);
		Assert.Equal(new Vector3(40, 0.5f, 0), e2.transform.position);
		// After the death the eid 3 enemy is expected gone, and the eid 6 one back at x 20 but not
		// at its placed height 3.
		Assert.True(e3 == null);
		Assert.Equal(20, e6.transform.position.x);
		Assert.NotEqual(3, e6.transform.position.y);
	}

	[Fact]
	public void EnemiesDropCoinsWhenHitOrWhileThePlayerIsNear()
	{
		enemy_sb bomb = null;
		GameObject target = null, target2 = null;
		Stage(0, 0.5f, () =>
		{
			// Two droppers hang at y 5 over enemy-tagged target boxes: bomb (eid 9) and the
			// enemyHit one (eid 8). An untagged eid 4 enemy stands near the player at x 3 with
			// range 5.
			bomb = Enemy("bomb", 80, 5, 9, 3);
			target = Box("target", "enemy", 80, 0.5f, 1, 2);
			Enemy("enemyHit", 90, 5, 8, 3);
			target2 = Box("target2", "enemy", 90, 0.5f, 1, 2);
			Enemy("Untagged", 3, 0.5f, 4, 5);
		});
		RunSeconds(1);
		// The bomb is expected to drop its coin at (80, 2.5), send its target to (-30, -60), end
		// at x -20 and play its sound; the enemyHit drop removes its own target.
		Assert.Equal(new Vector3(80, 2.5f, 0), GameObject.Find("coin9(Clone)").transform.position);
		Assert.Equal(new Vector3(-30, -60, 0), target.transform.position);
		Assert.Equal(-20, bomb.transform.position.x);
		Assert.True(bomb.GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(GameObject.Find("coin8(Clone)"));
		Assert.True(target2 == null);
		Assert.Null(GameObject.Find("coin4(Clone)"));
		// The eid 4 coin is expected only after more than a second with the player near, not
		// within the first.
		RunSeconds(1.1f);
		Assert.NotNull(GameObject.Find("coin4(Clone)"));
	}

	[Fact]
	public void FlyingEnemyChargesWrapsAroundThePlayerAndComesAheadOnDeath()
	{
		enemy_fly fly = null;
		// The ground sits at y -11 with the player at -9.5; the flyer starts above and to the
		// right, at (5, -2).
		Stage(0, -9.5f, () =>
		{
			fly = Make("fly", "enemy", 5, -2, typeof(CharacterController), typeof(enemy_fly)).GetComponent<enemy_fly>();
			fly.chaseTarget = player.transform; fly.searchRange = 10;
		}, -11);
		RunSeconds(0.1f);
		Assert.True(fly.transform.position.x < 4);
		// Steps up to 300 frames, stopping as soon as moveLife turns false.
		for (int i = 0; i < 300 && fly.moveLife; i++) Engine.Step();
		// 20 to 49 behind, then ahead, each less the first frame's flight (bzSpeed, then 10).
		Assert.InRange(fly.transform.position.x, -50, -19.5f);
		// Steps up to 600 frames, waiting for moveLife to turn true again.
		for (int i = 0; i < 600 && !fly.moveLife; i++) Engine.Step();
		Assert.InRange(fly.transform.position.x, 19.8f, 50);
		// A death leaves the flyer ahead of the player, between x 20 and 50, with moveLife on.
		Die();
		Assert.InRange(fly.transform.position.x, 20, 50);
		Assert.True(fly.moveLife);
	}

	[Fact]
	public void MonstersAdvanceWhenThePlayerNearsAndGoOnTouchOrWhenLeftBehind()
	{
		GameObject low = null, high = null;
		monsterdemo demo = null;
		Stage(0, 0.5f, () =>
		{
			// Two monster1 boxes at x 20, one on the floor and one at y 5, both chase the player
			// at speed 20; demo goes from start at x 10 toward end at x 0 at speed 3.
			low = Box("low", "enemy", 20, 0.5f, 1, 1, false, true, typeof(monster1));
			high = Box("high", "enemy", 20, 5, 1, 1, false, true, typeof(monster1));
			foreach (var m in new[] { low, high }) { m.GetComponent<monster1>().target = player.transform; m.GetComponent<monster1>().speed = 20; }
			demo = Make("demo", "enemy", 10, 5, typeof(monsterdemo)).GetComponent<monsterdemo>();
			demo.speed = 3;
			demo.target = player.transform; demo.start = Make("start", "Untagged", 10, 5).transform; demo.end = Make("end", "Untagged", 0, 5).transform;
		});
		Engine.Run(10);
		// Ten frames with the player far away leave low at x 20.
		Assert.Equal(20, low.transform.position.x);
		// The expected value is what results if each of the 10 frames covers 3/60 of the distance
		// left to end: 10 × 0.95^10 ≈ 5.987.
		Assert.Equal(10 * System.Math.Pow(1 - 3.0 / 60, 10), demo.transform.position.x, 0.001f);
		Hold("right");
		RunSeconds(4);
		// After 240 frames walking right, low is expected gone and the player dead (hp -1), while
		// high remains and has come past x 15.
		Assert.True(low == null);
		Assert.Equal(-1, gameConfig.hp);
		Assert.False(high == null);
		Assert.True(high.transform.position.x < 15);
		// Released, the player stands still, and 2 more seconds are expected to remove high.
		Hold();
		RunSeconds(2);
		Assert.True(high == null);
	}
}
