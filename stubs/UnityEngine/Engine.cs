// Stand-in for the Unity engine, not the engine itself: the frame loop that a host drives, coroutines,
// time, input, screen, application and saved preferences, with only the members that the scripts in
// src/ and their host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: the running scene, one frame at a time. The engine has no public
	/// member for this; a host program or a test calls it.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static double now;
		internal static int frame;
		internal static string levelToLoad;

		/// <summary>Called at the end of the frame in which a script asked for a scene: the host builds it.</summary>
		public static Action<string> LoadScene;

		/// <summary>Set once a script has called Application.Quit.</summary>
		public static bool quit;

		/// <summary>An object kept out of the scene, for Instantiate: it does not run.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>
		/// Runs one frame of the given seconds: Start where due, FixedUpdate, Update, the coroutines whose
		/// wait is over, OnGUI on Repaint, then the destroys, the input's reset and a scene load.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour script in Running())
				if (!script.started)
				{
					script.started = true;
					script.Send("Start");
				}
			foreach (MonoBehaviour script in Running())
				script.Send("FixedUpdate");
			foreach (MonoBehaviour script in Running())
				script.Send("Update");
			foreach (MonoBehaviour script in Running())
				foreach (Coroutine coroutine in script.routines.ToArray())
					if (!coroutine.stopped && coroutine.frame < frame && coroutine.resumeAt <= now)
						coroutine.Step();
			Event.current.type = EventType.Repaint;
			foreach (MonoBehaviour script in Running())
				script.Send("OnGUI");
			foreach (GameObject gameObject in destroyed)
				Remove(gameObject);
			destroyed.Clear();
			Input.buttonDown = false;
			Input.touches = new Touch[0];
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject gameObject in objects.ToArray())
					Remove(gameObject);
				LoadScene?.Invoke(level);
			}
		}

		/// <summary>Empties the scene and sets time, input, screen, physics and preferences back to their start.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
				Remove(gameObject);
			destroyed.Clear();
			levelToLoad = null;
			LoadScene = null;
			quit = false;
			now = frame = 0;
			Time.timeScale = 1;
			Input.buttonDown = false;
			Input.touches = new Touch[0];
			Screen.width = 1280;
			Screen.height = 720;
			Screen.sleepTimeout = 0;
			Physics.ignored.Clear();
			PlayerPrefs.values.Clear();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject gameObject in objects.ToArray())
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray())
					if (gameObject.activeSelf && gameObject.inScene)
						yield return script;
		}

		static void Remove(GameObject gameObject)
		{
			objects.Remove(gameObject);
			gameObject.inScene = false;
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
				script.StopAllCoroutines();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running routine; it resumes on a later frame once its scaled wait is over.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool stopped;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step()
		{
			frame = Engine.frame;
			if (routine.MoveNext())
				resumeAt = Engine.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			else if (!stopped)
			{
				stopped = true;
				owner.routines.Remove(this);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host sets the mouse and touches for the next frame; the frame clears them after.</summary>
	public static class Input
	{
		internal static bool buttonDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && buttonDown;
		}

		/// <summary>The host's click or tap: button 0 goes down at this screen point in the next frame.</summary>
		public static void Press(Vector3 position)
		{
			mousePosition = position;
			buttonDown = true;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		/// <summary>Stands in for the browser: writes the address to the console.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
