// A stand-in for the Unity engine, which can't be had here: time, input, stored preferences,
// levels, resources and the screen, as far as the scripts of src/ use them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// Axes and buttons are set by the host; a pressed button is down for one frame only.
	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> down = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName)
		{
			return down.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}
	}

	// Kept in a text file in the working directory, a line a key: its type, the key and the value.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> stored;

		static Dictionary<string, object> Stored
		{
			get
			{
				if (stored == null)
				{
					stored = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							string[] parts = line.Split('\t', 3);
							stored[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
						}
				}
				return stored;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Stored.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Stored[key] = value; }
		public static void SetFloat(string key, float value) { Stored[key] = value; }
		public static void SetString(string key, string value) { Stored[key] = value; }
		public static bool HasKey(string key) { return Stored.ContainsKey(key); }
		public static void DeleteAll() { Stored.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Stored)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(type + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
			}
			File.WriteAllLines(FileName, lines);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object found;
			registered.TryGetValue(path, out found);
			return found;
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static int antiAliasing;

		public static int GetQualityLevel()
		{
			return level;
		}

		// Each level of this stand-in comes with anti-aliasing off, so a change of level turns it off.
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			antiAliasing = 0;
		}
	}

	// The scripts' own layout size, 1368 x 768.
	public static class Screen
	{
		public static int width { get; private set; } = 1368;
		public static int height { get; private set; } = 768;
		public static bool showCursor = true;
		public static bool lockCursor;
		public static bool fullScreen;

		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static Resolution[] resolutions { get { return new[] { currentResolution }; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
}
