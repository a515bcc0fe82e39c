/*
 * Tests what the logo scene does at start. On a first run it writes defaults and asks for language
 * selection. Without a saved scene it writes progress and loads stage1 after about three seconds.
 * With a saved scene it restores the values and loads that scene. It sends its fade messages
 * early, and key h skips it. LogoScene sets the logo fields N and S and registers logo and stage1
 * as build scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
	void LogoScene(int n, int s)
	{
		Engine.buildScenes.AddRange(new[] { "logo", "stage1" });
		Engine.AddScene("logo", () => { var l = MainCamera(typeof(logo)).GetComponent<logo>(); l.N = n; l.S = s; });
		Engine.AddScene("stage1", () => MainCamera());
	}

	[Fact]
	public void FirstRunWritesDefaultsAndOpensLanguageSelection()
	{
		// With no language key, logo writes CN and the default info string. It then requests
		// "selectlanguage", which is not registered, so the engine records it as missingScene.
		LogoScene(1, 1);
		Engine.LoadScene("logo");
		Engine.Run(1);
		Assert.Equal("CN", PlayerPrefs.GetString("language"));
		Assert.Equal("0000O00O0O00OO00", PlayerPrefs.GetString("info"));
		Assert.Equal("selectlanguage", Engine.missingScene);
	}

	[Fact]
	public void WithoutSaveProgressIsWrittenAndStageLoadsAfterLogoTime()
	{
		PlayerPrefs.SetString("language", "CN");
		// stages[0] is written under the key "stage1", and power gets its first value of 10.
		// stage1 loads between 2.9 s and 3.1 s.
		gameConfig.stages[0] = 3;
		LogoScene(1, 1);
		Engine.LoadScene("logo");
		Engine.Run(1);
		Assert.Equal(3, PlayerPrefs.GetInt("stage1"));
		Assert.Equal(10, PlayerPrefs.GetInt("power"));
		RunSeconds(2.9f);
		Assert.Equal("logo", SceneManager.GetActiveScene().name);
		RunSeconds(0.2f);
		Assert.Equal("stage1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void WithSaveProgressAndPlayerAreRestoredAndSavedSceneLoads()
	{
		PlayerPrefs.SetString("language", "CN");
		PlayerPrefs.SetString("info", "0000O00O0O00OO00");
		PlayerPrefs.SetString("startSences", "stage1");
		PlayerPrefs.SetInt("startPlayer", 7);
		PlayerPrefs.SetInt("startJiong", 42);
		PlayerPrefs.SetInt("stage3", 2);
		PlayerPrefs.SetInt("worldMostNumber", 2);
		PlayerPrefs.SetInt("power", 5);
		LogoScene(1, 10);
		Engine.LoadScene("logo");
		// Progress, worldMostNumber and power are restored on the first frame. startPlayer and
		// startJiong are only checked once the saved scene has loaded, together with firstGame
		// turning false.
		Engine.Run(1);
		Assert.Equal(2, gameConfig.stages[2]);
		Assert.Equal(2, gameConfig.worldMostNumber);
		Assert.Equal(5, gameConfig.powerPoint);
		RunSeconds(3.1f);
		Assert.Equal("stage1", SceneManager.GetActiveScene().name);
		Assert.Equal(7, gameConfig.player);
		Assert.Equal(42, gameConfig.jiongBi);
		Assert.False(gameConfig.firstGame);
	}

	// Counts the fadeOut messages that reach the camera.
	class FadeCount : MonoBehaviour { public int n; void fadeOut() { n++; } }

	[Fact]
	public void LogoStartsItsFadeAndLoadsOnceWithAndWithoutSave()
	{
		PlayerPrefs.SetString("language", "CN");
		LogoScene(1, 1);
		foreach (var save in new[] { false, true })
		{
			if (save) PlayerPrefs.SetString("startSences", "stage1");
			Engine.LoadScene("logo");
			// The counter is added after each load, so it only sees fades from that run. Some
			// arrive by 1.2 s, and none more arrive up to 2.9 s, both with and without a save.
			var fades = Camera.main.gameObject.AddComponent<FadeCount>();
			RunSeconds(1.2f);
			int sent = fades.n;
			Assert.True(sent > 0);
			RunSeconds(1.7f);
			Assert.Equal("logo", SceneManager.GetActiveScene().name);
			Assert.Equal(sent, fades.n);
		}
	}

	[Fact]
	public void KeyHSkipsTheLogo()
	{
		PlayerPrefs.SetString("language", "CN");
		LogoScene(1, 10);
		Engine.LoadScene("logo");
		// A single frame with h held loads stage1 at once.
		Press(1, "h");
		Assert.Equal("stage1", SceneManager.GetActiveScene().name);
	}
}
