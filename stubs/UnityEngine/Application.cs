// A stand-in for Unity's player loop (not Unity itself): scene loading by name or build index, and
// the frame: Start, Update, due Invokes, OnGUI. It draws nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		internal class Call { public MonoBehaviour target; public string method; public float due; }
		internal static readonly List<Call> invokes = new List<Call>();
		static string[] levelNames = new string[0];
		static Action<int> buildLevel;
		static int requested = -1;

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get { return levelNames[loadedLevel]; } }

		// Host side: set when the game asked to quit.
		public static bool quitRequested { get; private set; }

		// Names match case-insensitively, as in Unity; the load takes effect on the next frame.
		public static void LoadLevel(string name)
		{
			int index = Array.FindIndex(levelNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build.");
			else requested = index;
		}

		public static void LoadLevel(int index)
		{
			requested = index;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		// Host side: empties the world, even of kept objects, and loads the first scene on the next
		// frame. build makes the objects of the scene with that build index.
		public static void Start(string[] names, Action<int> build)
		{
			levelNames = names;
			buildLevel = build;
			GameObject.live.Clear();
			invokes.Clear();
			Time.time = 0;
			quitRequested = false;
			requested = 0;
		}

		// Host side: one frame of deltaTime seconds, with the input handed in before it.
		public static void Frame(float deltaTime)
		{
			if (requested >= 0)
			{
				GameObject.live.RemoveAll(go => !go.kept);
				invokes.RemoveAll(call => !GameObject.live.Contains(call.target.gameObject));
				loadedLevel = requested;
				requested = -1;
				buildLevel(loadedLevel);
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			StartNew();
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) if (b.enabled) Callback(b, "Update");
			foreach (Call call in invokes.FindAll(call => call.due <= Time.time))
			{
				invokes.Remove(call);
				if (GameObject.live.Contains(call.target.gameObject)) Callback(call.target, call.method);
			}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) if (b.enabled) Callback(b, "OnGUI");
			// Objects made during Update, an Invoke or OnGUI are started before the frame ends, so
			// the next frame's input finds them ready.
			StartNew();
			Input.EndFrame();
		}

		// Start once for each behaviour not yet started, and for those the Starts make.
		static void StartNew()
		{
			MonoBehaviour[] started;
			while ((started = Array.FindAll(Object.FindObjectsOfType<MonoBehaviour>(), b => !b.started)).Length > 0)
			{
				foreach (MonoBehaviour b in started)
				{
					b.started = true;
					Callback(b, "Start");
				}
			}
		}

		// Callbacks are found by name; an exception is logged and the frame goes on, as in Unity.
		static void Callback(MonoBehaviour target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (m != null) m.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class TouchScreenKeyboard
	{
		public static bool hideInput;
	}

	// Kept in memory for the run of the player; a value read as the other type is 0.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// The top value is left out.
		public static int Range(int min, int max) { return generator.Next(min, max); }

		// Both ends can come out.
		public static float Range(float min, float max) { return min + (float)(generator.NextDouble() * (max - min)); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Round(float f) { return MathF.Round(f); }
		public static int RoundToInt(float f) { return (int)MathF.Round(f); }
		public static float Floor(float f) { return MathF.Floor(f); }
	}
}
