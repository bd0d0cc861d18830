// Stand-in for the Unity 4 engine, not Unity's code: the host loop that calls the scripts as the
// engine would. Step(dt) runs one frame; Clear() empties the scene; Reset() also clears prefs,
// time, input and the records the stand-in keeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly Dictionary<Object, double> timedDestroys = new Dictionary<Object, double>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double time;
		static double fixedTime;
		static int frameCount;

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
		public static void Step(float dt = 0.02f)
		{
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			frameCount++;
			Debug.lines.Clear();
			foreach (var behaviour in Behaviours().Where(b => !b.started).ToArray())
			{
				if (Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Message(behaviour, "Start");
				}
			}
			var deltaTime = Time.deltaTime;
			while (Time.timeScale > 0 && fixedTime + Time.fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = deltaTime;
			Each("Update");
			for (var i = 0; i < invokes.Count; i++)
			{
				var invoke = invokes[i];
				if (invoke.due <= time + 1e-6)
				{
					invokes.RemoveAt(i--);
					if (invoke.behaviour)
					{
						Call(invoke.behaviour, FindMethod(invoke.behaviour.GetType(), invoke.method), null);
					}
				}
			}
			foreach (var routine in routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (frameCount >= routine.resumeFrame && time + 1e-6 >= routine.resumeTime)
				{
					Advance(routine);
				}
			}
			foreach (var timed in timedDestroys.Where(p => p.Value <= time + 1e-6).ToArray())
			{
				timedDestroys.Remove(timed.Key);
				pendingDestroys.Add(timed.Key);
			}
			foreach (var obj in pendingDestroys.ToArray())
			{
				DestroyNow(obj);
			}
			pendingDestroys.Clear();
			Input.EndFrame();
		}

		/// <summary>Runs frames of dt seconds for the given span of real time.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (var i = 0; i < Math.Round(seconds / dt); i++)
			{
				Step(dt);
			}
		}

		/// <summary>Destroys every object of the scene, as loading another scene does.</summary>
		public static void Clear()
		{
			foreach (var go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			timedDestroys.Clear();
			pendingDestroys.Clear();
		}

		/// <summary>Starts over: an empty scene, no prefs, time 0, idle input and empty records.</summary>
		public static void Reset()
		{
			Clear();
			time = fixedTime = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Input.Reset();
			Debug.logs.Clear();
			Debug.lines.Clear();
			Gizmos.drawn.Clear();
			Social.Active = null;
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(g => g.activeInHierarchy).ToArray();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Each(string message)
		{
			foreach (var behaviour in Behaviours())
			{
				if (Runs(behaviour) && behaviour.started)
				{
					Message(behaviour, message);
				}
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (nowActive)
				{
					Enable(behaviour);
				}
				else if (behaviour.enabled)
				{
					Message(behaviour, "OnDisable");
				}
			}
			foreach (var child in go.transform.children.Where(t => t.gameObject.activeSelf).ToArray())
			{
				ActiveChanged(child.gameObject, nowActive);
			}
		}

		/// <summary>Awake the first time a script is active, then OnEnable while it is enabled.</summary>
		internal static void Enable(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Message(behaviour, "Awake");
			}
			if (behaviour.enabled)
			{
				Message(behaviour, "OnEnable");
			}
		}

		internal static void Message(MonoBehaviour behaviour, string name)
		{
			var method = FindMethod(behaviour.GetType(), name);
			if (method != null && behaviour)
			{
				Call(behaviour, method, null);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out var found))
			{
				for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[key] = found;
			}
			return found;
		}

		/// <summary>Calls a script's method; one that returns IEnumerator runs as a coroutine.</summary>
		internal static object Call(MonoBehaviour behaviour, MethodInfo method, object value, bool startRoutine = true)
		{
			var args = method.GetParameters().Length == 0 ? null : new[] { value };
			// Exceptions from a script pass straight out of the call and out of Step, unlike
			// Unity, which logs them and goes on with the other scripts.
			var result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (startRoutine && result is IEnumerator routine)
			{
				StartCoroutine(behaviour, routine);
			}
			return result;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			routines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		static void Advance(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				routines.Remove(coroutine);
				return;
			}
			coroutine.resumeFrame = frameCount + 1;
			// Any yielded value other than WaitForSeconds resumes on the next frame here. Unity
			// waits for a yielded Coroutine to finish.
			var wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeTime = wait == null ? 0 : time + wait.seconds;
		}

		internal static void Schedule(MonoBehaviour behaviour, string methodName, float delay)
		{
			invokes.Add((behaviour, methodName, time + delay));
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!obj)
			{
				return;
			}
			if (delay <= 0)
			{
				pendingDestroys.Add(obj);
			}
			else if (!timedDestroys.TryGetValue(obj, out var due) || time + delay < due)
			{
				timedDestroys[obj] = time + delay;
			}
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent here or by Clear, unlike Unity, which calls both on
		/// the scripts of an object it destroys.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				go.transform.parent = null;
				foreach (var part in go.components)
				{
					part.destroyed = true;
				}
				objects.Remove(go);
			}
			obj.destroyed = true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}
}
