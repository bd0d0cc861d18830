// Stand-in for the Unity 4 engine, not Unity's code: prefs, the application, input, the screen,
// the log, gizmos and Social, written from what the scripts call. What the host sets or reads
// (input, the platform, the scenes asked for, the addresses opened) are plain static fields.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>Kept in memory; a missing key reads as 0 or "".</summary>
	public class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	/// <summary>There are no scene files: LoadLevel records the scene asked for, and the host builds what it holds.</summary>
	public static class Application
	{
		public static RuntimePlatform platform;
		public static bool isEditor;
		public static bool isWebPlayer;
		/// <summary>The build's scenes in order; a name asked for that is not there is added.</summary>
		public static readonly List<string> levels = new List<string>();
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }
		public static int loadCount { get; private set; }
		public static string openedURL { get; private set; }
		public static bool quitAsked;

		internal static void Reset()
		{
			platform = RuntimePlatform.WindowsPlayer;
			isEditor = isWebPlayer = quitAsked = false;
			levels.Clear();
			loadedLevelName = openedURL = "";
			loadedLevel = loadCount = 0;
		}

		static Application()
		{
			Reset();
		}

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			LoadLevel(levels.IndexOf(name));
		}

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = index < levels.Count ? levels[index] : "";
			loadCount++;
			Debug.Log("LoadLevel " + index + " " + loadedLevelName);
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			quitAsked = true;
		}
	}

	public enum KeyCode { None, C, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;

		public Touch(Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
			fingerId = 0;
		}
	}

	/// <summary>Idle unless the host sets it; what is "down" lasts one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key) || keysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown.Contains(button); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var value) ? value : 0f; }

		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonsDown.Clear();
			mouseButtonsDown.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			touches = new Touch[0];
			keysHeld.Clear();
			axes.Clear();
			acceleration = mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>Prints and keeps each log line; keeps this frame's debug lines.</summary>
	public static class Debug
	{
		public static readonly List<string> logs = new List<string>();
		public static readonly List<(Vector3 start, Vector3 end, Color color)> lines = new List<(Vector3, Vector3, Color)>();

		public static void Log(object message)
		{
			var text = message == null ? "Null" : message.ToString();
			logs.Add(text);
			Console.WriteLine(text);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
			lines.Add((start, end, color));
		}
	}

	/// <summary>Keeps what was drawn: the shape, its colour, its two points (or centre twice) and radius.</summary>
	public static class Gizmos
	{
		public static Color color = Color.white;
		public static readonly List<(string shape, Color color, Vector3 from, Vector3 to, float radius)> drawn
			= new List<(string, Color, Vector3, Vector3, float)>();

		public static void DrawSphere(Vector3 center, float radius) { drawn.Add(("sphere", color, center, center, radius)); }
		public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add(("wiresphere", color, center, center, radius)); }
		public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add(("line", color, from, to, 0)); }
		public static void DrawRay(Ray r) { drawn.Add(("ray", color, r.origin, r.origin + r.direction, 0)); }
	}

	/// <summary>Hands every call on to the active platform.</summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
