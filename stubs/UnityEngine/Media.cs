// Stand-in for the Unity engine (not the engine itself): cameras, sound, lights, renderers and
// the immediate GUI draw and play nothing; they keep the values the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;
		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (var g in Engine.objects)
					if (!g.destroyed && g.activeSelf && g.tag == "MainCamera")
					{
						var c = g.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		/// <summary>
		/// volumeScale is ignored in this stub and only the clip is recorded; Unity scales the
		/// one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public byte[] data;
	}

	public class Material : Object, System.ICloneable
	{
		object System.ICloneable.Clone() { return MemberwiseClone(); }
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		/// <summary>
		/// This stub stores only "_MainTex" and ignores any other name, where Unity sets the named
		/// texture property.
		/// </summary>
		public void SetTextureOffset(string name, Vector2 offset) { if (name == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string name, Vector2 scale) { if (name == "_MainTex") mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Light : Behaviour
	{
		public float range = 10;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AnimationState { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	// Immediate-mode GUI: Label records its text for the host, Button answers this frame's click.
	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }
		public static Color color = new Color(1, 1, 1, 1);

		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text) { Engine.labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.labels.Add(text); }
		/// <summary>
		/// This stub answers true on the frame the left button goes down; Unity's GUI.Button
		/// answers on release over the button.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			if (!Input.GetMouseButtonDown(0)) return false;
			var p = Input.mousePosition;
			return position.Contains(new Vector2(p.x, Screen.height - p.y));
		}
	}

	// Editor drawing: nothing is drawn.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
