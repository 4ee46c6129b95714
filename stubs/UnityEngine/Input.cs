// A stand-in for Unity's input (not Unity itself): the host hands in a tap or a key for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly List<KeyCode> keys = new List<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static bool anyKeyDown { get { return keys.Count > 0 || touches.Count > 0; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touches.Count > 0; }

		// Unity's default input settings put the Escape key on "Cancel".
		public static bool GetButtonDown(string buttonName) { return buttonName == "Cancel" && keys.Contains(KeyCode.Escape); }

		// Host side: a tap at a screen point (origin bottom left), for the next frame.
		public static void Tap(Vector2 position)
		{
			touches.Add(new Touch { phase = TouchPhase.Began, position = position });
		}

		// Host side: a key down for the next frame.
		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		internal static void EndFrame()
		{
			touches.Clear();
			keys.Clear();
		}
	}
}
