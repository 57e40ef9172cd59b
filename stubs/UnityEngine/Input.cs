// Stand-in for the Unity engine (no registry serves it): input, immediate-mode GUI, screen, log
// and saved prefs, as src/ uses them. The host sets the input and the clicks through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { C, E, P, R, S, Space }
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.Keys.Contains(key); }
		/// <summary>True only in the frame the key went down.</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float v;
			Engine.Axes.TryGetValue(axisName, out v);
			return v;
		}

		public static Vector3 acceleration { get { return Engine.Acceleration; } }
		public static Touch[] touches { get { return (Touch[])Engine.Touches.Clone(); } }
		public static int touchCount { get { return Engine.Touches.Length; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
	}

	/// <summary>Draws nothing: it records what each call would show, and a button answers the
	/// host's click.</summary>
	public static class GUI
	{
		internal static Vector2? click;

		public static void Box(Rect position, string text)
		{
			Engine.Drawn.Add(new KeyValuePair<Rect, string>(position, text));
		}

		public static bool Button(Rect position, string text)
		{
			Box(position, text);
			return click.HasValue && position.Contains(click.Value);
		}

		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Screen
	{
		public static int width = 744;
		public static int height = 465;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int v;
			ints.TryGetValue(key, out v);
			return v;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}
}
