using UnityEngine;

/// <summary>
/// The game's shared state. Every value is static, so all scripts and scenes see the same one; the
/// main camera of each scene carries the component, which counts the time played. Stage progress
/// is saved to and restored from PlayerPrefs here, the checkpoint by playerconfig.saveAll.
/// </summary>
[System.Serializable]
public class gameConfig : MonoBehaviour
{
	// "CN" is written by logo on the first run; "English" and "ChineseTraditional" are the others.
	public static string language { get { return PlayerPrefs.GetString("language"); } }
	public static string plantform = "";

	// Star rating per stage, stage1 to stage20; 0 means not cleared yet.
	public static int[] stages = new int[20];
	public static int player = 3;
	public static int jiongBi;
	public static int hp;
	public static int worldMostNumber = 1;
	public static int stageOverStarCoin = 1;
	public static int emerald;
	public static int Gemerald;
	// Spent one at a time to enter a stage.
	public static int powerPoint = 10;
	public static int stageAllDead;
	public static int superTotal;
	public static int stageID;
	public static int missionNum;
	public static int missionGoldNum;
	public static int missionMostNum;
	public static int missionList;

	public static float allStar;
	public static float timeSpend;
	public static float stageStartTime;
	public static float stageClearTime;

	public static Vector2 intoGamePos;

	public static bool pauseMode;
	public static bool intoGameSave;
	public static bool stgOverStart;
	public static bool stgOverMode;
	public static bool firstGame = true;
	public static bool shopSystem;
	public static bool playerControlFalse;
	public static bool continueMode;
	public static bool superMode;
	public static bool missionTimeOver;
	public static bool easyMode;
	public static bool missionMode;

	void Update()
	{
		timeSpend += Time.deltaTime;
	}

	public static void saveStageDate()
	{
		for (int i = 0; i < stages.Length; i++)
			PlayerPrefs.SetInt("stage" + (i + 1), stages[i]);
		PlayerPrefs.SetFloat("allStar", allStar);
		PlayerPrefs.SetInt("emerald", emerald);
		PlayerPrefs.SetInt("worldMostNumber", worldMostNumber);
		// logo.starCheck reads the stored power back under this key.
		PlayerPrefs.SetInt("power", powerPoint);
	}

	public static void loadStageDate()
	{
		for (int i = 0; i < stages.Length; i++)
			stages[i] = PlayerPrefs.GetInt("stage" + (i + 1));
		allStar = PlayerPrefs.GetFloat("allStar");
		emerald = PlayerPrefs.GetInt("emerald");
		worldMostNumber = PlayerPrefs.GetInt("worldMostNumber", 1);
		powerPoint = PlayerPrefs.GetInt("power");
	}
}
