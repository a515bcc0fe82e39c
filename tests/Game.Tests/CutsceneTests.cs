/*
 * Follows the timed boot text, the opening and the test-over scene through game time, and then the
 * title's start screen. Each scene is registered with a builder and the first is loaded. At then
 * steps frames up to absolute times, and the checks read the active scene, labels, object
 * positions and the name in Engine.missingScene. The order of buildScenes matters because the
 * scripts load scenes by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 3: the timed opening and boot cutscenes.
public class CutsceneTests : GameTest
{
	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>
	/// Times are absolute game time, so each call continues from the last, and a time already
	/// passed steps no frames.
	/// </summary>
	static void At(float time) { while (Time.time < time) Engine.Step(); }

	[Fact]
	public void BootTextOpeningAndTestSceneRunInTurnAndLoadTheNextScene()
	{
		PlayerPrefs.SetString("language", "English");
		// In this order "op" has build index 2 and "over" has index 4.
		Engine.buildScenes.AddRange(new[] { "logo", "selectlanguage", "op", "story", "over" });
		GUIText line = null;
		GameObject house = null, op = null;
		Engine.AddScene("story", () => { MainCamera(); line = Make("text", "Untagged", 0, 0, typeof(GUIText), typeof(storytext)).GetComponent<GUIText>(); });
		Engine.AddScene("op", () =>
		{
			MainCamera();
			house = Make("house", "Untagged", 0, 5);
			op = Make("op", "Untagged", 0, 0, typeof(Camera), typeof(AudioSource), typeof(opGUI));
			op.GetComponent<opGUI>().Obj = house;
			op.GetComponent<opGUI>().slash = new AudioClip();
		});
		Engine.AddScene("over", () => { MainCamera(); Make("over", "Untagged", 0, 0, typeof(testover)); });
		Engine.LoadScene("story");
		At(4.5f);
		Assert.Equal("现在还是游戏的测试版", line.text);
		At(10.5f);
		Assert.Equal("最后告诉你一件事，其实按H键是可以跳过这段对话的哈哈哈", line.text);
		At(11.9f);
		// The story scene is still active at 11.9 s and gives way to op before 12.5 s.
		Assert.Equal("story", Scene);
		// Index 2 is the opening; its times count from 12 s.
		At(12.5f);
		Assert.Equal("op", Scene);
		Assert.Contains("There is a building here", Engine.labels);
		At(17.6f);
		Assert.Equal(1, Camera.main.GetComponent<cameraFade>().alpha);
		Assert.Equal(5, house.transform.position.y);
		At(18.5f);
		Assert.Contains("There's a teenager who likes to play games", Engine.labels);
		Assert.Equal(0, house.transform.position.y);
		At(29.5f);
		Assert.Contains("How to play it", Engine.labels);
		At(35.5f);
		Assert.Equal(17, house.transform.position.y);
		Assert.Equal(Color.black, op.GetComponent<Camera>().backgroundColor);
		Assert.Single(op.GetComponent<AudioSource>().oneShots);
		At(38.5f);
		Assert.Contains("What happened!!!???", Engine.labels);
		At(41.9f);
		Assert.Equal("op", Scene);
		At(42.5f);
		Assert.Equal("over", Scene);
		At(44.9f);
		// world1 is requested between 44.9 s and 45.2 s, and no builder is registered for it.
		Assert.Null(Engine.missingScene);
		At(45.2f);
		Assert.Equal("world1", Engine.missingScene);
	}

	[Fact]
	public void OpeningInEachLanguageLoadsBuildIndexFour()
	{
		Engine.buildScenes.AddRange(new[] { "logo", "selectlanguage", "op", "story", "over" });
		Engine.AddScene("op", () =>
		{
			MainCamera();
			var op = Make("op", "Untagged", 0, 0, typeof(Camera), typeof(AudioSource), typeof(opGUI)).GetComponent<opGUI>();
			op.Obj = Make("house", "Untagged", 0, 5);
			op.slash = new AudioClip();
		});
		foreach (var language in new[] { "ChineseTraditional", "English", "CN" })
		{
			PlayerPrefs.SetString("language", language);
			// This is cleared for each language, so a name left from the previous pass can't
			// satisfy the check.
			Engine.missingScene = null;
			Engine.LoadScene("op");
			// Each pass runs 34 s from the current time, because Time.time keeps counting across
			// loads.
			At(Time.time + 34);
			Assert.Equal("over", Engine.missingScene);
		}
	}

	[Fact]
	public void StartGameWaitsForHThenFadesAndLoadsItsScene()
	{
		Engine.buildScenes.AddRange(new[] { "title", "stage1" });
		Engine.AddScene("title", () => { MainCamera(); Make("start", "Untagged", 0, 0, typeof(startGame)).GetComponent<startGame>().N = 1; });
		Engine.AddScene("stage1", () => MainCamera());
		Engine.LoadScene("title");
		RunSeconds(3);
		Assert.Equal("title", Scene);
		Press(1, "h");
		RunSeconds(1.9f);
		// 1.9 s after H the fade is full while the title is still active; the load follows within
		// 0.2 s.
		Assert.Equal(1, Camera.main.GetComponent<cameraFade>().alpha);
		Assert.Equal("title", Scene);
		RunSeconds(0.2f);
		Assert.Equal("stage1", Scene);
	}
}
