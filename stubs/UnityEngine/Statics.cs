// A plain stand-in for the Unity engine: the static classes that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at 50 frames a second, so a run with the same input repeats exactly.
		/// </summary>
		public static float deltaTime
		{
			get { return 0.02f; }
		}
	}

	public enum KeyCode
	{
		Space,
		JoystickButton0,
		JoystickButton1,
		Joystick1Button0,
		Joystick1Button1,
		Joystick1Button2,
		Joystick1Button3,
		Joystick2Button0,
		Joystick2Button1,
		Joystick2Button2,
		Joystick2Button3
	}

	/// <summary>
	/// The start sets held and axes for the coming frames; Down and Up compare with the frame before.
	/// </summary>
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

		public static float GetAxisRaw(string axisName)
		{
			return axes.GetValueOrDefault(axisName);
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !before.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return before.Contains(key) && !held.Contains(key);
		}

		public static bool anyKey
		{
			get { return held.Count > 0; }
		}

		public static bool anyKeyDown
		{
			get { return held.Any(k => !before.Contains(k)); }
		}
	}

	/// <summary>
	/// Kept in memory for the whole run, across scenes.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	/// <summary>
	/// Labels are kept as the text of the frame's screen; nothing is drawn.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text)
		{
			Engine.labels.Add(text);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1920; }
		}

		public static int height
		{
			get { return 1080; }
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene is replaced at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.next = index;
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
