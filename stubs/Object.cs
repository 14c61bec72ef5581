// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): objects with tags, active state and components, the lifecycle messages as Unity
// calls them (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), coroutines and Invoke. Only the
// members the game's scripts call, plus what the host (Host.cs) needs to lay out a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Unity also appends the type in brackets, as in "Cube (UnityEngine.GameObject)"; this
			// returns the bare name.
			return name;
		}

		/// <summary>
		/// Copies a GameObject and its components (not its children) at that place; the copies get
		/// Awake and OnEnable as new components do.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity also accepts a component and returns its cloned component; here anything but a
			// GameObject fails this cast. MemberwiseClone leaves reference fields such as lists
			// shared with the source, where Unity gives the clone its own copies of serialised
			// fields.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(false);
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = clone.enabledCalled = false;
				copy.components.Add(clone);
			}
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			// Unity defers destruction to the end of the frame, so the object is not yet null;
			// here it is torn down and equals null at once.
			if (obj is GameObject)
			{
				((GameObject)obj).DestroyObject();
			}
			else
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.DestroyComponent();
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>
		/// The first component of type T on an active object.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			// The result is the earliest created match; Unity does not promise which instance it
			// returns.
			foreach (GameObject go in Host.objects.ToList())
			{
				if (!go.activeInHierarchy)
					continue;
				T found = go.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				HierarchyChanged(!was);
		}

		// Sends OnEnable or OnDisable (and a first Awake) to this object and the children that follow it.
		internal void HierarchyChanged(bool nowActive)
		{
			foreach (Component c in components.ToList())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
					continue;
				if (nowActive)
				{
					mb.Wake();
				}
				else
				{
					mb.StopAllCoroutines();
					mb.Disable();
				}
			}
			foreach (Transform child in transform.children.ToList())
			{
				if (child.gameObject.active)
					child.gameObject.HierarchyChanged(nowActive);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour)
				((MonoBehaviour)(object)c).Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					return (T)(object)c;
			}
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here, where Unity throws because the tag is not in its
			// tag list.
			return Host.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of this object, as Unity
		/// delivers physics, button, animation and application messages.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message no script handles is dropped silently here; Unity's default SendMessage
			// logs an error that it has no receiver.
			foreach (Component c in components.ToList())
			{
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Call(methodName, value);
			}
		}

		internal void DestroyObject()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.DestroyObject();
			if (activeInHierarchy)
				HierarchyChanged(false);
			foreach (Component c in components.ToList())
				c.DestroyComponent();
			destroyed = true;
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;
		internal bool enabledCalled;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			return gameObject.GetComponentInParent<T>();
		}

		internal virtual void DestroyComponent()
		{
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy)
				{
					if (value)
						mb.Wake();
					else
						mb.Disable();
				}
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		internal object waitFor;
		internal int yieldFrame;
		internal double resumeTime;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, System.Reflection.MethodInfo> methods = new Dictionary<string, System.Reflection.MethodInfo>();

		// Finds a message by name on this script's type or its bases, private ones too.
		System.Reflection.MethodInfo Find(string methodName)
		{
			string key = GetType().FullName + "." + methodName;
			System.Reflection.MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
					| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
				for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(flags).FirstOrDefault(x => x.Name == methodName);
				methods[key] = m;
			}
			return m;
		}

		internal object Call(string methodName, object value = null)
		{
			System.Reflection.MethodInfo m = Find(methodName);
			if (m == null)
				return null;
			object result = null;
			try
			{
				result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			if (result is IEnumerator)
				return StartCoroutine((IEnumerator)result);
			return result;
		}

		internal void SendLifecycle(string methodName)
		{
			if (!destroyed)
				Call(methodName);
		}

		// Awake once, then OnEnable when enabled, as Unity does when the object becomes active.
		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				SendLifecycle("Awake");
			}
			if (enabled && !enabledCalled && !destroyed && gameObject.activeInHierarchy)
			{
				enabledCalled = true;
				SendLifecycle("OnEnable");
			}
		}

		// OnDisable, once for each OnEnable sent.
		internal void Disable()
		{
			if (enabledCalled)
			{
				enabledCalled = false;
				SendLifecycle("OnDisable");
			}
		}

		internal override void DestroyComponent()
		{
			Disable();
			if (awoken)
				SendLifecycle("OnDestroy");
			StopAllCoroutines();
			Host.invokes.RemoveAll(i => i.owner == this);
			base.DestroyComponent();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Unity refuses to start a coroutine on an inactive object and logs an error; here it
			// is queued and run to its first yield regardless.
			return Begin(new Coroutine { routine = routine, owner = this });
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Begin(new Coroutine { routine = (IEnumerator)Find(methodName).Invoke(this, null), owner = this, methodName = methodName });
		}

		// Runs the coroutine to its first yield; the host advances it from there.
		Coroutine Begin(Coroutine c)
		{
			Host.coroutines.Add(c);
			Host.Advance(c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && c.methodName == methodName))
				c.done = true;
		}

		internal void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this))
				c.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, methodName = methodName, due = Host.time + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
