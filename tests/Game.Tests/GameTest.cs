using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new game: an empty engine, a fresh save file and the scripts' static
// values as they were when the program started.
public abstract class GameTest : IDisposable
{
	static readonly List<(FieldInfo field, object value)> initial = Snapshot();
	protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	static List<(FieldInfo, object)> Snapshot()
	{
		return typeof(gameConfig).Assembly.GetTypes()
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly)
			.Select(f => (f, Copy(f.GetValue(null)))).ToList();
	}

	static object Copy(object value) { return value is Array a ? a.Clone() : value; }

	protected GameTest()
	{
		foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
		Engine.Reset();
		PlayerPrefs.path = prefsPath;
		GUI.skin = null;
	}

	public void Dispose()
	{
		if (File.Exists(prefsPath)) File.Delete(prefsPath);
	}

	// An object of the scene with the given components, as the scene file would hold it.
	protected static GameObject Make(string name, string tag, float x, float y, params Type[] components)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		foreach (var t in components) g.AddComponent(t);
		return g;
	}

	// The main camera as every scene has it: Camera, AudioSource, gameConfig and the fade receiver.
	protected static GameObject MainCamera(params Type[] more)
	{
		var types = new[] { typeof(Camera), typeof(AudioSource), typeof(gameConfig), typeof(cameraFade) }.Concat(more).ToArray();
		return Make("Main Camera", "MainCamera", 0, 0, types);
	}

	protected static void Hold(params string[] names) { Input.held = new HashSet<string>(names); }

	// Holds the names for a number of frames, then lets go.
	protected static void Press(int frames, params string[] names)
	{
		Hold(names);
		Engine.Run(frames);
		Hold();
	}

	protected static void RunSeconds(float s) { Engine.Run((int)Math.Ceiling(s * 60)); }
}
