/*
 * Tests traps and effects. Most tests build a level with Stage, walk the player through it with
 * Hold or Press, then kill it with Die or UntilDead to check that every trap goes back to where it
 * was built. The other tests make standalone objects and run a fixed number of frames or seconds,
 * checking positions, light ranges and material alphas. Static flags such as yanjiang.start and
 * crashAppear.cubeUpmode are shared between objects and must be cleared by death.
 */
using UnityEngine;
using Xunit;

public class TrapTests : StageTest
{
	[Fact]
	public void WalkingIntoTrapsSetsThemOffAndDeathResetsThem()
	{
		GameObject hp = null, cube = null, crash = null, lava = null;
		Stage(0, 0.5f, () =>
		{
			hp = Box("hp", "HP", 0.8f, 0.5f, 0.5f, 0.5f, false, true, typeof(hpMode));
			var sw = Box("switch", "Untagged", 1.5f, 0.5f, 0.5f, 0.5f, false, true, typeof(Renderer), typeof(AudioSource), typeof(crashAppear));
			sw.GetComponent<crashAppear>().choseMode = choseMode.SW;
			cube = Box("cube", "Untagged", 20, -5, 1, 1, true, false, typeof(crashAppear));
			cube.GetComponent<crashAppear>().CUBEy = 3;
			Box("check", "Untagged", 2.5f, 1, 0.5f, 2, false, true, typeof(yanjiangCheck)).GetComponent<yanjiangCheck>().speed = 4;
			lava = Box("lava", "yanjiang", 3, -4, 40, 4, false, true, typeof(yanjiang));
			crash = Box("crash", "Untagged", 3.5f, 0.5f, 1, 1, true, false, typeof(disCrash));
			crash.GetComponent<disCrash>().chaseTarget = player.transform;
			crash.GetComponent<disCrash>().side = 2;
		});
		// In 1.5 s the player walks through the HP pickup at 0.8, the switch at 1.5, the lava
		// check at 2.5 and the crash block at 3.5. So hp is set to 1, the pickup parks at y -600,
		// the cube rises to its CUBEy, the crash block flies above 100 and the lava starts rising.
		Hold("right");
		RunSeconds(1.5f);
		Assert.Equal(1, gameConfig.hp);
		Assert.Equal(-600, hp.transform.position.y);
		Assert.True(cube.transform.position.y >= 3);
		Assert.True(crash.transform.position.y > 100);
		Assert.True(yanjiang.start);
		Assert.True(lava.transform.position.y > -4);
		// After death, both static flags are false, and the lava, pickup, cube and crash block are
		// back at their built positions.
		UntilDead();
		Assert.True(gameConfig.hp < 0);
		Assert.False(yanjiang.start || crashAppear.cubeUpmode);
		Assert.Equal(new Vector3(3, -4, 0), lava.transform.position);
		Assert.Equal(new Vector3(0.8f, 0.5f, 0), hp.transform.position);
		Assert.Equal(new Vector3(20, -5, 0), cube.transform.position);
		Assert.Equal(new Vector3(3.5f, 0.5f, 0), crash.transform.position);
	}

	[Fact]
	public void SpikeSinksWithItsSoundAndRisesInTurn()
	{
		var spike = Make("spike", "killbox", 5, 0, typeof(AudioSource), typeof(spike));
		// The spike sinks to -10 with its sound on the first frame. It rises to 0 after 2.85 s and
		// sinks again after another 2.85 s.
		Engine.Run(1);
		Assert.Equal(-10, spike.transform.position.y);
		Assert.True(spike.GetComponent<AudioSource>().isPlaying);
		RunSeconds(2.85f);
		Assert.Equal(0, spike.transform.position.y);
		RunSeconds(2.85f);
		Assert.Equal(-10, spike.transform.position.y);
	}

	[Fact]
	public void GroundFadesWhileThePlayerIsInsideBackAfterAndAtOnceOnDeath()
	{
		groundDis fade = null, recover = null;
		Stage(0, 0.5f, () =>
		{
			fade = Box("fade", "Untagged", 0, 1, 4, 4, false, true, typeof(groundDis)).GetComponent<groundDis>();
			recover = Box("recover", "Untagged", 0, 1, 4, 4, false, true, typeof(groundDis)).GetComponent<groundDis>();
			recover.recover = true;
			foreach (var g in new[] { fade, recover })
			{
				g.mat = new Material(); g.mat2 = new Material(); g.mat3 = new Material();
				g.mat4 = new Material(); g.mat5 = new Material(); g.mat6 = new Material();
			}
		});
		// The player starts inside both 4 by 4 zones. Within a second the plain zone's mat and
		// mat5 fade below 0.05, while the recover zone's mat3 and mat6 go above 1.
		RunSeconds(1);
		Assert.True(fade.mat.color.a < 0.05f && fade.mat5.color.a < 0.05f);
		Assert.True(recover.mat3.color.a > 1 && recover.mat6.color.a > 1);
		// After walking out, the alphas move the opposite way. Die then sets them back at once:
		// mat to 1 on the plain zone and mat3 to 0 on the recover zone.
		Press(120, "right");
		RunSeconds(1);
		Assert.True(fade.mat2.color.a > 1);
		Assert.True(recover.mat4.color.a < 0);
		Die();
		Assert.Equal(1, fade.mat.color.a);
		Assert.Equal(0, recover.mat3.color.a);
	}

	[Fact]
	public void MusicCubeGoesToItsPointAndHomeOnTheBeat()
	{
		var cube = Make("cube", "Untagged", 10, 0, typeof(musicCube)).GetComponent<musicCube>();
		cube.movePoint = 5; cube.moveSpeed = 20;
		// With movePoint 5 and moveSpeed 20, the cube is at y 5 by frame 24, back at 0 by frame 78
		// and at 5 again by frame 138.
		Engine.Run(24);
		Assert.Equal(5, cube.transform.position.y);
		Engine.Run(54);
		Assert.Equal(0, cube.transform.position.y);
		Engine.Run(60);
		Assert.Equal(5, cube.transform.position.y);
	}

	[Fact]
	public void FireWallChasesByDistanceStopsAfterCiAndParksOnDeath()
	{
		Transform fire = null;
		Stage(0, 0.5f, () =>
		{
			var check = Box("check", "Untagged", 0, 1, 0.5f, 2, false, true, typeof(yanjiangCheck)).GetComponent<yanjiangCheck>();
			check.speed = 2; check.mode2 = true;
			fire = Box("fire", "Untagged", -40, 2, 2, 10, false, true, typeof(fire2)).transform;
			Box("ci", "ci", -20, 2, 1, 1, false, true);
		});
		// With mode2 set, the fire starts at -40, passes -37 within 0.1 s and is between -32 and
		// -29 after another second.
		RunSeconds(0.1f);
		Assert.True(fire.position.x > -37);
		RunSeconds(1);
		Assert.InRange(fire.position.x, -32, -29);
		RunSeconds(5);
		// Reaching the ci object at -20 sets fire2.speed to 0, with the wall stopped 3 units past
		// it at -17.
		Assert.Equal(0, fire2.speed);
		Assert.Equal(-17, fire.position.x, 0.1f);
		Die();
		// One step after death, the wall is parked at (780,-30).
		Engine.Step();
		Assert.Equal(new Vector3(780, -30, 0), fire.position);
	}

	[Fact]
	public void LightFlashesWhenTouchedAndDeathPutsItBack()
	{
		Light lamp = null, glow = null;
		Transform spot = null;
		Stage(0, 0.5f, () =>
		{
			lamp = Make("lamp", "Untagged", 0, 5, typeof(Light), typeof(lightapper)).GetComponent<Light>();
			lamp.range = 20;
			glow = Make("glow", "Untagged", 0, 5, typeof(Light), typeof(light)).GetComponent<Light>();
			spot = Box("spot", "light", 2, 0.5f, 1, 1, false, true, typeof(lightPlus)).transform;
		});
		RunSeconds(1);
		Assert.True(lamp.range < 2);
		// Without a touch, glow settles near 10 × (0.4 + 0.4/3) ≈ 5.33 and the lamp range drops
		// below 2.
		Assert.Equal(10 * (0.4f + 0.4f / 3), glow.range, 0.1f);
		Press(60, "right");
		// Touching spot moves it to x 780 and flashes the lamp above 5. A second later glow is at
		// 8 and the lamp is back under 2, and death returns spot to (2,0.5).
		Assert.Equal(780, spot.position.x);
		Assert.True(lamp.range > 5);
		RunSeconds(1);
		Assert.Equal(8, glow.range, 0.1f);
		Assert.True(lamp.range < 2);
		Die();
		Assert.Equal(new Vector3(2, 0.5f, 0), spot.position);
	}

	[Fact]
	public void EffectsAnimateSpinAndExpire()
	{
		var sheet = Make("sheet", "Untagged", 0, 0, typeof(Renderer), typeof(animation)).GetComponent<animation>();
		sheet.totalCells = 8; sheet.rowCount = 2; sheet.once = true;
		var small = Make("small", "Untagged", 0, 0, typeof(Renderer), typeof(animation)).GetComponent<animation>();
		small.once = true;
		var box = Make("box", "Untagged", 0, 0, typeof(roundBox));
		var spark = Make("spark", "Untagged", 0, 0, typeof(destroyPsc));
		RunSeconds(0.25f);
		// 0.25 s into the 8-cell sheet in 2 rows, the texture offset is (0.75,0.5).
		Assert.Equal(new Vector2(0.75f, 0.5f), sheet.GetComponent<Renderer>().material.mainTextureOffset);
		RunSeconds(0.5f);
		// A once-only sheet goes after its last cell: 4 cells by 0.4 s, 8 cells by 0.85 s.
		Assert.True(small == null);
		Assert.False(sheet == null);
		// 0.75 s have passed in all, so roundBox has turned 3.75°.
		Assert.Equal(3.75f, box.transform.rotation.eulerAngles.z, 0.1f);
		RunSeconds(2.2f);
		// Destroyed Unity objects compare equal to null through the overloaded ==, which is why
		// these checks use == rather than Assert.Null. The spark is still present at 2.95 s and
		// gone by 3.05 s.
		Assert.True(sheet == null);
		Assert.False(spark == null);
		RunSeconds(0.1f);
		Assert.True(spark == null);
	}
}
