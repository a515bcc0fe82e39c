// Stand-in for the Unity engine (not the engine itself): objects, components, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Like the engine, the object goes at the end of the frame.
		public static void Destroy(Object o) { if (!IsNull(o)) Engine.destroyQueue.Add(o); }

		internal virtual void DestroyNow() { destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = source.Clone(position, rotation);
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			this.inScene = inScene;
			if (inScene) Engine.objects.Add(this);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (inScene && !Engine.building) Engine.Awake(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }
		/// <summary>
		/// A message that no script defines is skipped silently in this stub; Unity's SendMessage
		/// by default logs a "has no receiver" error.
		/// </summary>
		void SendMessage(string methodName, object value, bool withValue)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed)
					Engine.Call(m, methodName, withValue ? new[] { value } : new object[0]);
		}

		public static GameObject Find(string name)
		{
			foreach (var g in Engine.objects) if (!g.destroyed && g.activeSelf && g.name == name) return g;
			return null;
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(name + "(Clone)", true) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = transform.localScale;
			foreach (var c in components)
			{
				if (c is Transform || c.destroyed) continue;
				// The copy gets the component's field values; its own coroutines and Start are new.
				var n = (Component)Activator.CreateInstance(c.GetType());
				// Fields are copied one by one, and only ICloneable values such as arrays are
				// cloned. A field pointing at another component or object of the source therefore
				// still points at the source, whereas Unity's Instantiate redirects such
				// references to the copy.
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					if (t != typeof(MonoBehaviour))
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(c);
							if (v is ICloneable && !(v is string)) v = ((ICloneable)v).Clone();
							f.SetValue(n, v);
						}
				copy.Attach(n);
			}
			Engine.AwakeObject(copy);
			return copy;
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			foreach (var c in components) c.DestroyNow();
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectField;
		public GameObject gameObject { get { return gameObjectField; } internal set { gameObjectField = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(routine);
			routines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Invoke(this, methodName));
		}
		/// <summary>
		/// print adds the text to Engine.printed instead of writing it to Unity's console.
		/// </summary>
		public static void print(object message) { Engine.Log(message); }
		internal override void DestroyNow() { destroyed = true; routines.Clear(); }
	}

	/// <summary>
	/// This Transform has no parent or children, so position is always the world position; Unity
	/// transforms can nest.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;
		public void Translate(Vector3 translation) { position = position + translation; }
		public void Rotate(float x, float y, float z) { rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: nested enumerators form a stack, and each yield says when to go on.
	public class Coroutine : YieldInstruction
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		Func<bool> waitUntil;
		internal bool done;

		internal Coroutine(IEnumerator routine) { if (routine != null) stack.Push(routine); else done = true; }

		internal void Step()
		{
			if (done || (waitUntil != null && !waitUntil())) return;
			waitUntil = null;
			while (stack.Count > 0)
			{
				var top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				if (y is WaitForSeconds w) { float at = Time.time + w.seconds; waitUntil = () => Time.time >= at - 1e-4f; }
				else if (y is Coroutine c) waitUntil = () => c.done;
				else if (y is WWW www) waitUntil = () => www.isDone;
				else { int frame = Time.frameCount; waitUntil = () => Time.frameCount > frame; }
				return;
			}
			done = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
