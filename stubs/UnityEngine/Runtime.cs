// Stand-in for the Unity engine: the device and application services (a 960x640 Android phone
// with no network; output goes to Engine.Out).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static int loaded_level;
		internal static int pending_level = -1;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isWebPlayer { get { return false; } }
		public static int loadedLevel { get { return loaded_level; } }
		public static bool isLoadingLevel { get { return pending_level >= 0; } }

		// The load happens at the end of the frame.
		public static void LoadLevel(int index) { pending_level = index; Engine.Out.WriteLine("LoadLevel " + index); }

		/// <summary>
		/// Only writes the URL to Engine.Out, unlike Unity, which opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Out.WriteLine("OpenURL " + url); }

		/// <summary>
		/// Only writes the call to Engine.Out, unlike Unity, which calls the named JavaScript
		/// function in the page hosting the web player.
		/// </summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			Engine.Out.WriteLine("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}
	}

	public static class Time
	{
		internal static float time_f;

		public static float deltaTime { get { return Engine.C_DELTA_F; } }
		public static float time { get { return time_f; } }
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		public static bool showCursor = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(message); }
	}

	// Seeded from Engine.Seed, so a run can be repeated.
	public static class Random
	{
		internal static System.Random rnd;

		static System.Random R
		{
			get {
				if (rnd == null)
					rnd = new System.Random(Engine.Seed);
				return rnd;
			}
		}

		public static int Range(int min, int max) { return max <= min ? min : R.Next(min, max); }
	}

	// Kept in a plain text file at Engine.PrefsPath, one "key<TAB>type<TAB>value" line each.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs;

		static Dictionary<string, object> P
		{
			get {
				if (prefs == null)
					Read();
				return prefs;
			}
		}

		static void Read()
		{
			prefs = new Dictionary<string, object>();
			if (!File.Exists(Engine.PrefsPath))
				return;
			foreach (string line in File.ReadAllLines(Engine.PrefsPath)) {
				string[] w = line.Split('\t');
				if (w.Length < 3)
					continue;
				string v = Unescape(string.Join("\t", w, 2, w.Length - 2));
				if (w[1] == "int")
					prefs[w[0]] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (w[1] == "float")
					prefs[w[0]] = float.Parse(v, CultureInfo.InvariantCulture);
				else
					prefs[w[0]] = v;
			}
		}

		public static void Save()
		{
			if (prefs == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in prefs) {
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(kv.Key + "\t" + type + "\t" + Escape(v));
			}
			File.WriteAllLines(Engine.PrefsPath, lines);
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					i++;
					b.Append(s[i] == 'n' ? '\n' : s[i] == 'r' ? '\r' : s[i]);
				} else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		public static bool HasKey(string key) { return P.ContainsKey(key); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return P.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }

		static void Set(string key, object value)
		{
			P[key] = value;
			// Every change is written to the file at once, unlike Unity, which keeps changes in
			// memory until Save is called or the application quits.
			Save();
		}

		public static void DeleteAll()
		{
			P.Clear();
			Save();
		}
	}
}
