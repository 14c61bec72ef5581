// The host's part of the Unity engine stand-in: what Unity itself does around the scripts. It runs
// a frame with a time step (Start, Update, Invoke, coroutines, tweens), releases a key for a frame,
// keeps the log of every line printed, and clears everything between runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static double time;
		internal static double realtime;
		static int frame;

		/// <summary>
		/// Every line the game and the stand-ins printed since the last Reset.
		/// </summary>
		public static readonly List<string> log = new List<string>();

		/// <summary>
		/// One frame: Start for new scripts, Update, due invokes, coroutines, then tweens.
		/// </summary>
		public static void Step(float deltaTime = 1f / 30f)
		{
			frame++;
			realtime += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();
			foreach (MonoBehaviour mb in scripts.Where(s => !s.started && s.enabledCalled))
			{
				mb.started = true;
				mb.SendLifecycle("Start");
			}
			foreach (MonoBehaviour mb in scripts.Where(s => s.started && s.enabledCalled))
				mb.SendLifecycle("Update");
			foreach (Invocation i in invokes.Where(i => time + 1e-6 >= i.due).ToList())
			{
				invokes.Remove(i);
				i.owner.SendLifecycle(i.methodName);
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.done && Ready(c))
					Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			LeanTween.update(Time.deltaTime);
		}

		/// <summary>
		/// Runs frames until that many seconds of real time have passed.
		/// </summary>
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			double end = realtime + seconds - 1e-6;
			while (realtime < end)
				Step(deltaTime);
		}

		/// <summary>
		/// Releases a key for one frame (Input.GetKeyUp answers it during that frame).
		/// </summary>
		public static void ReleaseKey(KeyCode key)
		{
			keysUp.Add(key);
			Step();
			keysUp.Clear();
		}

		/// <summary>
		/// Destroys every object (their OnDisable and OnDestroy run) and clears time, prefs, input,
		/// the log and the plug-ins' state.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
				go.DestroyObject();
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			keysUp.Clear();
			log.Clear();
			time = realtime = 0;
			frame = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			Input.multiTouchEnabled = false;
			Social.localUser = new SocialPlatforms.LocalUser();
			LeanTween.reset();
			GoogleIAB.reset();
		}

		// Runs a coroutine to its next yield and notes what it waits for.
		internal static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				c.done = true;
				return;
			}
			object wait = c.routine.Current;
			c.yieldFrame = frame;
			if (wait is WaitForSeconds)
				c.resumeTime = time + ((WaitForSeconds)wait).seconds;
			else if (wait is IEnumerator)
				wait = c.owner.StartCoroutine((IEnumerator)wait);
			c.waitFor = wait;
		}

		static bool Ready(Coroutine c)
		{
			if (c.waitFor is WaitForSeconds)
				return time + 1e-6 >= c.resumeTime;
			if (c.waitFor is Coroutine)
				return ((Coroutine)c.waitFor).done;
			return frame > c.yieldFrame;
		}
	}
}
