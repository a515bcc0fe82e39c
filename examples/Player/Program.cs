// Starts the game: builds the scenes from the project's own scripts, feeds input read from
// standard input ("WORDS FRAMES" per line, words joined by '+') and prints the state after each line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	/// <summary>
	/// Input words map to the names the scripts read. "none" maps to null, so "none 60" is accepted
	/// and holds nothing for 60 frames. The lookup is case-sensitive, so "jump" works and "Jump" is
	/// rejected.
	/// </summary>
	static readonly Dictionary<string, string> keys = new Dictionary<string, string>
	{
		{ "right", "right" }, { "left", "left" }, { "jump", "Jump" }, { "fire1", "Fire1" },
		{ "fire3", "Fire3" }, { "h", "h" }, { "shift", "LeftShift" }, { "none", null },
	};

	static GameObject Make(string name, string tag, float x, float y, params Type[] components)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		foreach (var t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// Box sets the scale to w by h and adds a Collider whose isTrigger is the given flag. The
	/// coin, save point, enemy and goal are triggers; the ground and wall are not.
	/// </summary>
	static GameObject Box(string name, string tag, float x, float y, float w, float h, bool trigger, params Type[] more)
	{
		var g = Make(name, tag, x, y, more);
		g.transform.localScale = new Vector3(w, h, 1);
		g.AddComponent<Collider>().isTrigger = trigger;
		return g;
	}

	static GameObject MainCamera(params Type[] more)
	{
		var g = Make("Main Camera", "MainCamera", 0, 0, typeof(Camera), typeof(AudioSource), typeof(gameConfig));
		foreach (var t in more) g.AddComponent(t);
		g.transform.position = new Vector3(0, 2, -10);
		return g;
	}

	static void Logo()
	{
		// The builder runs before LoadScene awakens the scene's objects, so N and S are already
		// set when logo's Awake and Start run.
		var l = MainCamera(typeof(cameraFade), typeof(logo)).GetComponent<logo>();
		l.N = 1;
		l.S = 1;
	}

	// Ground top at y 0, the player (2 high) stands at y 1. Walking right: coin, save point, an
	// enemy (monster1) walking left toward the player, goal.
	static void Stage1()
	{
		var camera = MainCamera(typeof(cameraSmooth2D), typeof(cameraFade));
		Box("ground", "Untagged", 17.5f, -0.5f, 45, 1, false);
		Box("wall", "Untagged", -5.5f, 2, 1, 5, false);
		var start = Make("startPoint", "Untagged", 0, 1);

		var player = Make("player", "Player", 0, 1, typeof(CharacterController), typeof(Renderer), typeof(AudioSource),
			typeof(Animator), typeof(playerControls), typeof(playerconfig));
		var controls = player.GetComponent<playerControls>();
		controls.walkSpeed = 3;
		controls.player2 = Make("player2", "Untagged", 0, 1);
		controls.player2.transform.localScale = new Vector3(3, 3, 1);
		// Prefabs are kept out of the scene, so they get no frames or messages until a script
		// copies them with Instantiate.
		controls.jumpEffect = Engine.Prefab("jumpEffect");
		controls.pauseUI = Engine.Prefab("pause");
		var config = player.GetComponent<playerconfig>();
		config.startPoint = start.transform;
		config.deadsign = Engine.Prefab("deadsign");
		config.coinEffect = Engine.Prefab("coinEffect");
		config.gameoverUI = Engine.Prefab("gameover");
		camera.GetComponent<cameraSmooth2D>().target = player.transform;

		Box("coin", "jiongbi", 3, 1, 0.5f, 0.5f, true);
		Box("savepoint", "savepoint", 6, 1, 1, 2, true, typeof(Renderer));
		var enemy = Box("enemy", "enemy", 12, 0.5f, 1, 1, true, typeof(Renderer), typeof(monster1)).GetComponent<monster1>();
		enemy.target = player.transform;
		enemy.speed = 1;
		var goal = Box("goal", "Untagged", 16, 1.5f, 1, 3, true, typeof(stageOver)).GetComponent<stageOver>();
		goal.stageID = 1;
		goal.N = 2;
		goal.clearList = Engine.Prefab("clearList");
		goal.claerUI = Engine.Prefab("stageClear");
	}

	static void Main()
	{
		// The path is relative to the working directory, and values saved there carry over to the
		// next run.
		PlayerPrefs.path = "playerprefs.txt";
		// Build indices are logo 0, stage1 1 and stage2 2. Only logo and stage1 get builders, so a
		// request for stage2 sets Engine.missingScene, which ends the run below.
		Engine.buildScenes.AddRange(new[] { "logo", "stage1", "stage2" });
		Engine.AddScene("logo", Logo);
		Engine.AddScene("stage1", Stage1);
		Engine.LoadScene("logo");
		string scene = "logo";
		Console.WriteLine("scene: logo");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) continue;
			var held = new HashSet<string>();
			// A line needs exactly two parts, and the second must be a whole number. A count of 0
			// or less steps no frames but still prints the state.
			bool ok = parts.Length == 2 && int.TryParse(parts[1], out _);
			if (ok)
				foreach (var word in parts[0].Split('+'))
				{
					// A single unknown word rejects the whole line, and Input.held keeps the
					// previous line's set.
					if (!keys.TryGetValue(word, out var key)) ok = false;
					else if (key != null) held.Add(key);
				}
			if (!ok) { Console.WriteLine("? " + line + "  (expected WORDS FRAMES, words: " + string.Join(" ", keys.Keys) + ")"); continue; }

			// The same set is held for every frame of the count. Step copies it to the previous
			// set after each frame, so with "jump 30" GetButtonDown("Jump") is true only in the
			// first of the 30 frames. If the line before also held jump, it is not true in any of
			// them.
			Input.held = held;
			for (int i = int.Parse(parts[1]); i > 0; i--)
			{
				Engine.Step();
				if (Engine.missingScene != null)
				{
					Console.WriteLine("scene \"" + Engine.missingScene + "\" is not built here; the run ends");
					return;
				}
				// A requested scene loads at the end of a Step, so its name is printed as soon as
				// the frame that loaded it ends.
				if (SceneManager.GetActiveScene().name != scene)
				{
					scene = SceneManager.GetActiveScene().name;
					Console.WriteLine("scene: " + scene);
				}
			}

			// Find skips destroyed and inactive objects, so a missing player prints "-".
			var p = GameObject.Find("player");
			Console.WriteLine(line.Trim() + " -> " + scene + "  player " + (p == null ? "-" : "(" + p.transform.position.x.ToString("F2") +
				", " + p.transform.position.y.ToString("F2") + ")") + "  lives " + gameConfig.player + "  coins " + gameConfig.jiongBi +
				"  hp " + gameConfig.hp + "  labels [" + string.Join(" | ", Engine.labels) + "]");
		}
	}
}
