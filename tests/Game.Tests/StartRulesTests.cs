/*
 * Tests how the logo scene checks and restores a saved start. LogoScene registers logo and stage1
 * with CN already chosen. StartWithSave writes the values into PlayerPrefs and runs the first
 * frame of logo. Power above 899, startJiong above 10000, startPlayer above 1000, or an info
 * string other than the one written on first run, sets powerPoint and startJiong to -1 and
 * rewrites info. The save still loads in every case.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 2 (logo.starCheck) and the rules of the start: the tamper limits and gameConfig's save and load.
public class StartRulesTests : GameTest
{
	/// <summary>
	/// The same string that a first run writes into "info", as StartTests checks.
	/// </summary>
	const string Clean = "0000O00O0O00OO00";

	void LogoScene()
	{
		PlayerPrefs.SetString("language", "CN");
		Engine.buildScenes.AddRange(new[] { "logo", "stage1" });
		Engine.AddScene("logo", () => { var l = MainCamera(typeof(logo)).GetComponent<logo>(); l.N = 1; l.S = 10; });
		Engine.AddScene("stage1", () => MainCamera());
	}

	// A start with a save holding these values: Start restores it, the first Update checks it.
	void StartWithSave(int power, int jiong, int player, string info)
	{
		PlayerPrefs.SetString("startSences", "stage1");
		PlayerPrefs.SetInt("power", power);
		PlayerPrefs.SetInt("startJiong", jiong);
		PlayerPrefs.SetInt("startPlayer", player);
		PlayerPrefs.SetString("info", info);
		Engine.LoadScene("logo");
		Engine.Run(1);
	}

	[Fact]
	public void TamperedCoinsAreFlaggedAndTheSaveStillLoads()
	{
		LogoScene();
		// Coins of 99999 break the 10000 limit. The save is flagged, so power and coins become -1,
		// but the player count of 4 is kept and stage1 still loads after 3.1 s.
		StartWithSave(5, 99999, 4, Clean);
		RunSeconds(3.1f);
		Assert.Equal("stage1", SceneManager.GetActiveScene().name);
		Assert.Equal("0O00O00O0O0OOO00", PlayerPrefs.GetString("info"));
		Assert.Equal(-1, gameConfig.powerPoint);
		Assert.Equal(-1, gameConfig.jiongBi);
		Assert.Equal(4, gameConfig.player);
	}

	[Fact]
	public void EachLimitFlagsTheSaveWhileValuesAtTheLimitsPass()
	{
		LogoScene();
		StartWithSave(899, 10000, 1000, Clean);
		Assert.Equal(899, gameConfig.powerPoint);
		Assert.Equal(10000, PlayerPrefs.GetInt("startJiong"));
		Assert.Equal(Clean, PlayerPrefs.GetString("info"));
		// Each case breaks exactly one limit by one step, or changes the last character of info.
		// Every call writes its own info again, so the flag from the previous case does not carry
		// over.
		foreach (var (power, jiong, player, info) in new[] { (900, 0, 0, Clean), (0, 10001, 0, Clean), (0, 0, 1001, Clean), (0, 0, 0, "0000O00O0O00OO0O") })
		{
			StartWithSave(power, jiong, player, info);
			Assert.Equal(-1, gameConfig.powerPoint);
			Assert.Equal(-1, PlayerPrefs.GetInt("startJiong"));
			Assert.NotEqual(Clean, PlayerPrefs.GetString("info"));
		}
	}

	[Fact]
	public void ProgressSavedAtOneStartIsRestoredAtTheNext()
	{
		LogoScene();
		// The first load has no saved scene, so it writes this progress to PlayerPrefs. Resetting
		// the statics afterwards makes the second load prove that the values come back from the
		// save, including the float allStar.
		gameConfig.stages[0] = 3;
		gameConfig.stages[19] = 2;
		gameConfig.allStar = 5.5f;
		gameConfig.emerald = 4;
		gameConfig.worldMostNumber = 3;
		gameConfig.powerPoint = 8;
		Engine.LoadScene("logo");
		Engine.Run(1);
		// A checkpoint saves the scene; the program starts again with its first values.
		PlayerPrefs.SetString("startSences", "stage1");
		gameConfig.stages = new int[20];
		gameConfig.allStar = 0;
		gameConfig.emerald = 0;
		gameConfig.worldMostNumber = 1;
		gameConfig.powerPoint = 10;
		Engine.LoadScene("logo");
		Engine.Run(1);
		Assert.Equal(3, gameConfig.stages[0]);
		Assert.Equal(2, gameConfig.stages[19]);
		Assert.Equal(5.5f, gameConfig.allStar);
		Assert.Equal(4, gameConfig.emerald);
		Assert.Equal(3, gameConfig.worldMostNumber);
		Assert.Equal(8, gameConfig.powerPoint);
	}
}
