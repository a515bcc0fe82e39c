/*
 * Checks the talk scripts one by one. Scene builds a stage with the script on the main camera or
 * on a trigger where the player stands, and fills whichever of its fields exist. Talk then presses
 * an input frame by frame and gathers every distinct label. The checks cover when control comes
 * back, the music afterwards, that a held or doubled press moves exactly one line, and which scene
 * each cutscene or early-closing talk asks for. Each row starts with Engine.Reset, and the
 * language is set before the scene loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 19 and 20: dialogues that hand control back, and cutscenes that load the next scene.
public class DialogueTests : GameTest
{
	static readonly AudioClip music = new AudioClip();

	/// <summary>
	/// GetField giving null skips fields the script doesn't declare, so one builder can serve every
	/// talk script.
	/// </summary>
	static void Set(Component c, string field, object value) { c.GetType().GetField(field)?.SetValue(c, value); }

	// A scene holding the talk as the game does: on the main camera when it talks from Start, on a
	// trigger the player stands in otherwise. obj stands at (objX, objY), target at (3, 3).
	static Component Scene(string name, Type script, bool trigger, float objY, float objX = 0)
	{
		Component s = null;
		Engine.AddScene(name, () =>
		{
			var host = MainCamera();
			if (trigger)
			{
				// The trigger sits at the player's position, so the two boxes overlap from the
				// first frame.
				host = Make("talk", "Untagged", 20, 0, typeof(Collider));
				host.GetComponent<Collider>().isTrigger = true;
				Make("player", "Player", 20, 0, typeof(Collider));
			}
			s = host.AddComponent(script);
			Set(s, "obj", Make("obj", "Untagged", objX, objY));
			Set(s, "target", Make("target", "Untagged", 3, 3).transform);
			Set(s, "soundMusic", music);
			Set(s, "logo", Make("logo", "Untagged", 0, 0, typeof(Animator)).transform);
			Set(s, "objTips", Engine.Prefab("tips"));
			Set(s, "objTips2", Engine.Prefab("tips2"));
			Set(s, "tarCamera1", Make("Camera2", "Untagged", 0, 0, typeof(Camera)).transform);
		});
		Engine.LoadScene(name);
		return s;
	}

	// Presses the input once per line (a frame held, a frame let go); returns the labels shown so far.
	static List<string> Talk(int presses, string input, List<string> seen = null)
	{
		// By default the labels already shown are copied in, so the opening line counts toward the
		// total.
		seen = seen ?? new List<string>(Engine.labels);
		for (int k = 0; k < presses * 2; k++)
		{
			// A mouse0 press also adds a touch for scripts that read touches, and the touch is
			// cleared on the release frame.
			if (k % 2 == 0) { Hold(input); if (input == "mouse0") Input.touches.Add(new Touch()); }
			else { Hold(); Input.touches.Clear(); }
			Engine.Step();
			// A line that repeats text already seen is counted once.
			foreach (var l in Engine.labels) if (!seen.Contains(l)) seen.Add(l);
		}
		return seen;
	}

	[Fact]
	public void DialoguesGiveControlBackAfterTheirLastLine()
	{
		var rows = new (Type type, bool big, string lang, string input, int lines, string first)[]
		{
			(typeof(story), false, "CN", "Jump", 15, "啊，总算找到你了！"),
			(typeof(story12), false, "English", "mouse0", 6, "hi!long time no see"),
			(typeof(story15), false, "English", "Fire1", 9, "Let us save the king![Touch Screen]"),
			(typeof(story18), true, "CN", "Jump", 9, "哼哼哼"),
			(typeof(story19), true, "English", "mouse0", 4, "I am also very powerful"),
			(typeof(story20), false, "ChineseTraditional", "Jump", 8, "呜呜呜，我不要让你离开呜"),
		};
		foreach (var r in rows)
		{
			Engine.Reset();
			PlayerPrefs.SetString("language", r.lang);
			var s = Scene("stage", r.type, false, 0);
			// The big rows read the other player's control flag.
			Func<bool> control = () => r.big ? bigPlayerControl.cancontrol : playerControls.cancontrol;
			Engine.Step();
			Assert.False(control());
			Assert.Equal(r.first, Engine.labels.Single());
			// One press short of the end leaves control off even after 60 more frames.
			var seen = Talk(r.lines - 1, r.input);
			Engine.Run(60);
			Assert.False(control(), r.type.Name);
			Talk(1, r.input, seen);
			Engine.Run(60);
			Assert.True(control(), r.type.Name);
			// Each press reveals one new line, so story's 15 presses give 16 distinct labels,
			// counting the first.
			Assert.Equal(r.lines + 1, seen.Count);
			Assert.Empty(Engine.labels);
			var source = s.GetComponent<AudioSource>();
			Assert.True(source.isPlaying && source.clip == music);
		}
	}

	// A press advances a talk by one line however long it is held, and so does a click, which the
	// engine reports as Fire1 and as the mouse button at once.
	[Fact]
	public void AHeldPressOrAClickAdvancesATalkByOneLine()
	{
		var rows = new (Type type, bool trigger, float objY, float objX, float wait)[]
		{
			(typeof(bo), false, 3, 0, 0), (typeof(dj), false, 3, 0, 0), (typeof(dm), false, 3, 0, 15.1f),
			(typeof(story), false, 0, 0, 0), (typeof(story12), false, 0, 0, 0), (typeof(story15), false, 0, 0, 0),
			(typeof(story18), false, 0, 0, 0), (typeof(story19), false, 0, 0, 0), (typeof(story20), false, 0, 0, 0),
			(typeof(storyLast), false, 3, 0, 0), (typeof(storyOP), false, 3, 0, 0), (typeof(storySelectStage), false, 3, 3, 0),
			(typeof(storyWorld2), true, 0, 0, 0), (typeof(storyWorld3), true, 0, 0, 0), (typeof(storyWorld4), false, 3, 0, 0),
			(typeof(storyWorld5), true, 0, 0, 0), (typeof(storyWorld51), false, 3, 0, 0), (typeof(storyWorld52), true, 0, 0, 0),
			(typeof(storyWorld53), true, 0, 0, 0), (typeof(storyWorld54), true, 0, 0, 0), (typeof(storyWorld6), true, 0, 0, 0),
			(typeof(storyWorld7), true, 0, 0, 0), (typeof(storyWorld72), true, 0, 0, 0), (typeof(storyboss3), false, 0, 0, 0),
			(typeof(storyboss4), false, 0, 0, 0), (typeof(storyboss51), false, 0, 0, 0), (typeof(storyboss52), false, 0, 0, 0),
			(typeof(storystage14), false, 0, 0, 0), (typeof(storystage16ED), true, 3, 0, 0), (typeof(storystage20), true, 0, 0, 0),
			(typeof(storystage21), true, 0, 0, 0), (typeof(storystage3), false, 0, 0, 0), (typeof(storystage7), false, 0, 0, 0),
		};
		foreach (var r in rows)
		{
			Engine.Reset();
			PlayerPrefs.SetString("language", "CN");
			var s = Scene("story", r.type, r.trigger, r.objY, r.objX);
			RunSeconds(r.wait);
			Engine.Step();
			// The current line index is read from each script's public field i by reflection.
			Func<object> line = () => r.type.GetField("i").GetValue(s);
			// Ten frames of Fire1 held still advance only one line.
			Press(10, "Fire1");
			Engine.Step();
			Assert.True(1.Equals(line()), r.type.Name);
			// Three frames with Fire1 and mouse0 held together advance exactly one more.
			Press(3, "Fire1", "mouse0");
			Assert.True(2.Equals(line()), r.type.Name);
		}
	}

	// The player walks into the talk; lines advance while the fade runs; 3 s on, next loads.
	void Cutscene(Type type, string lang, int lines, string first, string next)
	{
		Engine.Reset();
		playerControls.cancontrol = true;
		PlayerPrefs.SetString("language", lang);
		Scene("story", type, true, 0);
		Engine.Step();
		Assert.False(playerControls.cancontrol);
		Assert.Equal(first, Engine.labels.Single());
		Assert.Equal(lines + 1, Talk(lines, "Jump").Count);
		// This makes 170 frames in all, counting the first step and two frames per press: for 12
		// lines that is 1 + 24 + 145; the load then comes within the next 15 frames.
		Engine.Run(170 - 1 - 2 * lines);
		Assert.Equal(1, Camera.main.GetComponent<cameraFade>().alpha);
		Assert.Null(Engine.missingScene);
		Engine.Run(15);
		Assert.Equal(next, Engine.missingScene);
	}

	[Fact]
	public void CutscenesFadeAndLoadTheSceneNamedInTheirCode()
	{
		var rows = new (Type type, string lang, int lines, string first, string next)[]
		{
			(typeof(storyWorld2), "English", 12, "I saw you fought with that very strange man", "ADsences"),
			(typeof(storyWorld3), "English", 9, "呜呼呼呼呼呼", "world3"),
			(typeof(storyWorld5), "CN", 4, "呜呼呼呼呼呼，动不了了吧", "story4-5-2"),
			(typeof(storyWorld52), "CN", 5, "收到了方块酱的求救信息", "story5-3"),
			(typeof(storyWorld53), "English", 12, "Ahahah Fortunately, I arrived in time ", "story5-5"),
			(typeof(storyWorld54), "CN", 7, "呜呜呜，你们再飞呜？世界已经被我停止了呜！", "boss5"),
			(typeof(storyWorld7), "English", 12, "What!You found 12 dianonds wuu?", "world6-7-2"),
			(typeof(storyWorld72), "CN", 14, "等一等！", "end2"),
			(typeof(storystage20), "CN", 15, "你以为..这关有..出口吗", "story5-2"),
			(typeof(storystage21), "CN", 5, "呵！这真是史上最远距离的跳高！", "story5-3"),
		};
		foreach (var r in rows) Cutscene(r.type, r.lang, r.lines, r.first, r.next);
	}

	[Fact]
	public void StoryWorld6EndsInEnd1BelowTwelveEmeraldsElseInWorld67()
	{
		// 11 and 12 lie on either side of the emerald boundary that picks the ending.
		gameConfig.emerald = 11;
		Cutscene(typeof(storyWorld6), "English", 12, "Ahhhhh, my castle, it’s like this now", "end1");
		gameConfig.emerald = 12;
		Cutscene(typeof(storyWorld6), "CN", 6, "你居然收集到了12块钻石？", "world6-7");
	}

	// Their end check holds only while obj stands at least 0.5 below (storystage14: above,
	// storySelectStage: left of) target, which Lerp toward target never brings about; so each
	// closes its talk on the first frame, then hands control back or loads its scene.
	[Fact]
	public void TalksWhoseEndCheckHoldsFromTheStartCloseOnTheFirstFrame()
	{
		PlayerPrefs.SetString("language", "ChineseTraditional");
		var rows = new (Type type, string scene, float objY, string next)[]
		{
			(typeof(storyOP), "op0", 0, "world1"),
			(typeof(storyOP), "story5-5", 0, "stage20"),
			(typeof(storyOP), "end2", 0, "testover"),
			(typeof(storyWorld4), "story", 0, "world1"),
			(typeof(storyWorld51), "story", 0, "boss5-1"),
			(typeof(dj), "story", 0, "story4-5-3"),
			(typeof(storySelectStage), "story", 0, "scene25"),
			(typeof(bo), "story", 0, null),
			(typeof(storyLast), "story", 0, null),
			(typeof(storystage14), "story", 6, null),
		};
		foreach (var r in rows)
		{
			Engine.Reset();
			// With scene0 to scene25 as build scenes, a load by build index gives a name such as
			// scene25.
			Engine.buildScenes.AddRange(Enumerable.Range(0, 26).Select(n => "scene" + n));
			var s = Scene(r.scene, r.type, false, r.objY);
			Engine.Step();
			Assert.Empty(Engine.labels);
			RunSeconds(2.1f);
			Assert.Equal(r.next, Engine.missingScene);
			// Rows that load nothing must instead have handed back control and started the host's
			// music.
			if (r.next != null) continue;
			Assert.True(r.type == typeof(bo) ? bigPlayerControl.cancontrol : playerControls.cancontrol);
			Assert.True(s.GetComponent<AudioSource>().isPlaying);
		}
	}

	[Fact]
	public void DmOpensItsTalkAfter15SecondsThenFadesIntoStageUI17()
	{
		PlayerPrefs.SetString("language", "English");
		Scene("story4-5-3", typeof(dm), false, 0);
		// Until 15 s nothing shows and the player has no control; the first line appears by 15.1
		// s.
		RunSeconds(14.9f);
		Assert.False(playerControls.cancontrol);
		Assert.Empty(Engine.labels);
		RunSeconds(0.2f);
		Assert.Equal("Hey! Wait! Who tell you it's end! ? (Touch continue)", Engine.labels.Single());
		Assert.Equal(4, Talk(3, "Fire1").Count);
		// The music on the main camera is turned down while the scene fades.
		Assert.True(Camera.main.GetComponent<AudioSource>().volume < 1);
		RunSeconds(3);
		Assert.Equal("stageUI17", Engine.missingScene);
	}
}
