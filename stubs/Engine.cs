// Stand-in for the Unity engine's services and built-in components: Time, Debug, Application,
// Input, PlayerPrefs (in memory), Social (the local user signs in), AudioSource, Animator, Collider,
// Rigidbody, TextMesh, NavMeshAgent, Gizmos (no renderer: draws nothing), yield instructions and
// attributes. No physics and no renderer run here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11 }

	public enum KeyCode { Escape = 27, P = 112 }

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// The frame's step, scaled by timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }

		public static float time { get { return (float)Host.time; } }

		/// <summary>
		/// Unscaled time since the host started.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Host.realtime; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// Destroys every object not marked DontDestroyOnLoad and records the level's name.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("Application: LoadLevel " + name);
			loadedLevelName = name;
			foreach (GameObject go in Host.objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
				go.DestroyObject();
		}

		// No browser here: the address is logged.
		public static void OpenURL(string url)
		{
			Debug.Log("Application: OpenURL " + url);
		}
	}

	public static class Input
	{
		public static bool multiTouchEnabled;

		public static bool GetKeyUp(KeyCode key)
		{
			return Host.keysUp.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.ContainsKey(key) ? (float)values[key] : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Social
	{
		public static LocalUser localUser { get; internal set; } = new LocalUser();

		/// <summary>
		/// No achievements are defined here, so none are answered.
		/// </summary>
		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new IAchievement[0]);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public bool applyRootMotion;

		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.ContainsKey(name) ? integers[name] : 0; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class NavMeshAgent : Behaviour
	{
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }

		/// <summary>
		/// Signs the local user in and answers success.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("Social: local user signed in");
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
	}
}
