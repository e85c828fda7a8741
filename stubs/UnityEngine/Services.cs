// Stand-in for the Unity engine, which can't be had here: time, input, the screen, saved settings,
// the log and scene loading, with only the members that the game's scripts use.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	//	deltaTime and time are scaled by timeScale.
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	//	Fed by the start program through Engine.
	public static class Input {

		public static float GetAxis(string axisName)
		{
			float value;
			Engine.axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName) { return Engine.buttons.Contains(buttonName); }
		public static bool GetKeyUp(string name) { return Engine.keys.Contains(name); }
	}

	public static class Screen {
		public const int width = 960;
		public const int height = 600;
	}

	//	Kept in a small file, so that a setting outlives the program. A missing key gives 0.
	public static class PlayerPrefs {

		internal static readonly Dictionary<string, float> values = new Dictionary<string, float>();
		private const string file = "PlayerPrefs.txt";

		static PlayerPrefs()
		{
			if (File.Exists(file))
				foreach (string[] pair in File.ReadAllLines(file).Select(line => line.Split('=')))
					values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key) { return (int)GetFloat(key); }
		public static void SetInt(string key, int value) { SetFloat(key, value); }

		public static float GetFloat(string key)
		{
			float value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application {

		public static int loadedLevel { get; internal set; }

		//	Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.nextLevel = index;
		}
	}
}
