/*
 * Builds stage scenes in the test engine and checks the world door, the stage goal, the final
 * score screen, the bonus door, the hint box, the shop flag and the notice download. ZoneTest
 * gives these tests and StageRulesTests a shared way to make the player and trigger zones. Each
 * test registers its scenes with Engine.AddScene, loads one, and advances time with Engine.Run,
 * RunSeconds or Press. gameConfig statics, PlayerPrefs and the active scene name are then
 * asserted. The notice test also runs a local TCP listener that serves a single HTTP response.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Helpers of the stage tests: the player and trigger zones as the stage scenes hold them.
public abstract class ZoneTest : GameTest
{
	// Named "player", tagged Player, with its controller box.
	protected static GameObject Player(float x, float y) { return Make("player", "Player", x, y, typeof(CharacterController)); }

	// A trigger box with the given script on it.
	protected static T Zone<T>(string name, float x, float y, params Type[] more) where T : Component
	{
		// The component types are added in this order: Collider first, then any extra types such
		// as the Renderer the hint box needs, then T last.
		var g = Make(name, "Untagged", x, y, new[] { typeof(Collider) }.Concat(more).Append(typeof(T)).ToArray());
		// A trigger collider makes entering the zone raise trigger events rather than block the
		// CharacterController.
		g.GetComponent<Collider>().isTrigger = true;
		return g.GetComponent<T>();
	}
}

public class StageTests : ZoneTest
{
	[Fact]
	public void WorldDoorSpendsPowerSavesAndLoadsTheStage()
	{
		// The player starts on the door, so Fire1 works after two frames without walking. Power
		// goes from 5 to 4. The door stores the player position (2,1,0) in intoGamePos, writes the
		// world name and progress to PlayerPrefs, and spawns Glight.
		gameConfig.powerPoint = 5;
		Engine.AddScene("stage2", () => MainCamera());
		Engine.AddScene("world1", () =>
		{
			MainCamera();
			Player(2, 1);
			var door = Zone<stageIntro>("door", 2, 1);
			door.stageName = "stage2";
			door.Glight = Engine.Prefab("Glight");
			Make("worldUI", "Untagged", 0, 0, typeof(worldUIOpen));
		});
		Engine.LoadScene("world1");
		Engine.Run(2);
		Press(1, "Fire1");
		Assert.Equal(4, gameConfig.powerPoint);
		Assert.False(playerControls.cancontrol);
		Assert.Equal(new Vector3(2, 1, 0), (Vector3)gameConfig.intoGamePos);
		Assert.Equal("world1", PlayerPrefs.GetString("woridName"));
		Assert.True(PlayerPrefs.HasKey("stage1"));
		Assert.NotNull(GameObject.Find("Glight(Clone)"));
		// The scene switch lands between 5.9 s and 6.1 s after the press.
		RunSeconds(5.9f);
		Assert.Equal("world1", SceneManager.GetActiveScene().name);
		RunSeconds(0.2f);
		Assert.Equal("stage2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void GoalShowsClearStoresRatingAndJumpLoadsTheNextScene()
	{
		GameObject player = null;
		Engine.buildScenes.Add("world1");
		Engine.AddScene("world1", () => MainCamera());
		Engine.AddScene("stage2", () =>
		{
			MainCamera();
			player = Player(0, 0);
			var goal = Zone<stageOver>("goal", 10, 0);
			goal.stageID = 2;
			goal.claerUI = Engine.Prefab("stageClear");
			goal.clearList = Engine.Prefab("clearList");
		});
		Engine.LoadScene("stage2");
		Engine.Run(2);
		// stgOverStart is already set once the stage has run. Moving the player onto the goal at x
		// = 10 brings the banner up and takes control away.
		Assert.True(gameConfig.stgOverStart);
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("stageClear(Clone)"));
		Assert.False(playerControls.cancontrol);
		RunSeconds(3);
		// By 3 s the camera music has faded below 0.1 and clearList is shown. After Jump, stageID
		// 2 stores rating 1 in stages[1], as the int "stage2" and the float "allStar", and then
		// world1 loads.
		Assert.True(Camera.main.GetComponent<AudioSource>().volume < 0.1f);
		Assert.NotNull(GameObject.Find("clearList(Clone)"));
		Press(1, "Jump");
		RunSeconds(2.1f);
		Assert.Equal(1, gameConfig.stages[1]);
		Assert.Equal(1, gameConfig.allStar);
		Assert.Equal(1, PlayerPrefs.GetInt("stage2"));
		Assert.Equal(1, PlayerPrefs.GetFloat("allStar"));
		Assert.Equal("world1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void FinalScreenScoresAndShowsTheDeathCount()
	{
		PlayerPrefs.SetString("language", "English");
		PlayerPrefs.SetInt("alldead", 4);
		gameConfig.player = 3;
		gameConfig.jiongBi = 25;
		Engine.AddScene("last", () => MainCamera(typeof(stageLast)));
		Engine.LoadScene("last");
		Engine.Run(1);
		Assert.Equal(325, stageLast.totalScore);
		// Labels are rebuilt each frame from the language key, so switching to CN shows the
		// Chinese line after one more frame.
		Assert.Contains("Yor are all dead: 4", Engine.labels);
		PlayerPrefs.SetString("language", "CN");
		Engine.Run(1);
		Assert.Contains("在整个游戏中，一共失败的次数是：4", Engine.labels);
	}

	[Fact]
	public void BonusDoorFreezesFadesAndMovesThePlayer()
	{
		GameObject player = null;
		Engine.AddScene("stage5", () =>
		{
			MainCamera();
			player = Player(0, 0);
			var bonus = Zone<bonusMode>("bonus", 0, 0);
			bonus.player = player;
			bonus.bonusPoint = Make("bonusPoint", "Untagged", 30, 8).transform;
		});
		Engine.LoadScene("stage5");
		Engine.Run(1);
		// Touching the bonus zone freezes the player and fades the camera. Between 2.9 s and 3.05
		// s the player jumps to bonusPoint (30,8) while start is briefly true. Within 0.2 s more,
		// start is cleared, control returns and the fade begins to lift.
		Assert.False(playerControls.cancontrol);
		Assert.True(playerControls.stop);
		RunSeconds(2.9f);
		Assert.Equal(0, player.transform.position.x);
		Assert.True(Camera.main.GetComponent<cameraFade>().alpha > 0.9f);
		RunSeconds(0.15f);
		Assert.Equal(new Vector3(30, 8, 0), player.transform.position);
		Assert.True(bonusMode.start);
		Assert.False(playerControls.cancontrol);
		RunSeconds(0.2f);
		Assert.False(bonusMode.start);
		Assert.True(playerControls.cancontrol);
		Assert.True(cameraSmooth2D.camaracheckY);
		Engine.Run(1);
		Assert.True(Camera.main.GetComponent<cameraFade>().alpha < 0.9f);
	}

	[Fact]
	public void HintBoxOpensPaysForTheAnswerAndCloses()
	{
		PlayerPrefs.SetString("language", "CN");
		gameConfig.jiongBi = 5;
		tipsbox box = null;
		Engine.AddScene("stage1", () =>
		{
			MainCamera();
			Player(0, 0);
			// The box sits on the player, so it opens on the first frame with timeScale 0. The
			// first Fire1 pays 3 coins (5 to 2) and shows the answer, and a second Fire1 charges
			// nothing.
			box = Zone<tipsbox>("tipsbox", 0, 0, typeof(Renderer));
			box.jiongbi = 3;
			box.textQ = "Q?";
			box.textA = "A!";
		});
		Engine.LoadScene("stage1");
		Engine.Run(1);
		Assert.Equal("Q?", box.text);
		Assert.Equal(0, Time.timeScale);
		Assert.False(playerControls.cancontrol);
		Press(1, "Fire1");
		Assert.Equal("A!", box.text);
		Assert.Equal(2, gameConfig.jiongBi);
		Press(1, "Fire1");
		Assert.Equal(2, gameConfig.jiongBi);
		// Jump closes the box and dims it to alpha 0.2. It returns to 1 after about a second,
		// which is the same second in which StageRulesTests shows that re-entry is blocked.
		Press(1, "Jump");
		Assert.False(box.talkMode);
		Assert.Equal(1, Time.timeScale);
		Assert.True(playerControls.cancontrol);
		Assert.Equal(0.2f, box.GetComponent<Renderer>().material.color.a);
		RunSeconds(1.1f);
		Assert.Equal(1, box.GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void ShopFlagFollowsThePlayerInAndOut()
	{
		GameObject player = null;
		Engine.AddScene("world1", () => { MainCamera(); player = Player(0, 0); Zone<QSWIntro>("shop", 5, 0); });
		Engine.LoadScene("world1");
		Engine.Run(1);
		// gameConfig.shopSystem follows whether the player is inside the QSWIntro zone, frame by
		// frame.
		Assert.False(gameConfig.shopSystem);
		player.transform.position = new Vector3(5, 0, 0);
		Engine.Run(1);
		Assert.True(gameConfig.shopSystem);
		player.transform.position = new Vector3(0, 0, 0);
		Engine.Run(1);
		Assert.False(gameConfig.shopSystem);
	}

	[Fact]
	public void NoticeImageFromTheServerBecomesTheTexture()
	{
		byte[] image = { 137, 80, 78, 71, 1, 2, 3 };
		// Port 0 lets the operating system pick a free port, and it is read back before the URL is
		// built.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		try
		{
			int port = ((IPEndPoint)server.LocalEndpoint).Port;
			Task.Run(() =>
			{
				using var client = server.AcceptTcpClient();
				var stream = client.GetStream();
				var request = new StreamReader(stream);
				// The request is read up to the blank line that ends the HTTP headers. Then one
				// response is written with a Content-Length and Connection: close, followed by the
				// raw bytes.
				while (!string.IsNullOrEmpty(request.ReadLine())) { }
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + image.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(image);
			});
			Renderer renderer = null;
			Engine.AddScene("notice", () =>
			{
				var g = Make("notice", "Untagged", 0, 0, typeof(Renderer), typeof(getnotice));
				g.GetComponent<getnotice>().url = "http://127.0.0.1:" + port + "/notice.png";
				renderer = g.GetComponent<Renderer>();
			});
			Engine.LoadScene("notice");
			var clock = Stopwatch.StartNew();
			while (renderer.material.mainTexture == null && clock.Elapsed.TotalSeconds < 10) Engine.Step();
			// The texture data must equal the bytes the server sent. The finally block stops the
			// listener even when this assertion fails.
			Assert.Equal(image, ((Texture2D)renderer.material.mainTexture).data);
		}
		finally { server.Stop(); }
	}
}
