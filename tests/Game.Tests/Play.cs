using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts the real scenes as play does, on a fresh prefs file, with the game's statics as at a
	/// new start, and runs input-script lines.
	/// </summary>
	public class Play
	{
		public StringWriter output = new StringWriter();
		public string prefs_s;

		public Play(string prefs_text = null)
		{
			ResetStatics();
			Engine.Reset();
			prefs_s = Path.GetTempFileName();
			File.WriteAllText(prefs_s, prefs_text ?? "");
			Engine.PrefsPath = prefs_s;
			Engine.Seed = 1;
			Engine.Out = output;
			Scenes.Register();
			Engine.LoadLevel(0);
		}

		public string Run(params string[] lines)
		{
			int start = output.ToString().Length;
			foreach (string line in lines)
				Engine.RunLine(line);
			Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
			return output.ToString().Substring(start);
		}

		public string Log { get { return output.ToString(); } }

		// From a fresh start: intro skipped, title to the map, the first castle's guide, Battle, Yes.
		public static readonly string[] map_to_battle = {
			"wait 1.5", "tap 480 320", "wait 2", "tap 480 190", "wait 3",
			"down 240 160", "wait 0.2", "up 240 160", "wait 1",
			"tap 620 230", "wait 1", "tap 382 295", "wait 0.5",
		};

		public static Main_WorldMap Map()
		{
			return GameObject.Find("Main Camera").GetComponent<Main_WorldMap>();
		}

		public static Main_Game Game()
		{
			return GameObject.Find("Main Camera").GetComponent<Main_Game>();
		}

		/// <summary>
		/// A prefs file as the game saves it: the new game the map makes at its start, with the
		/// values set changes, saved by the game's own c.Save_UserFile.
		/// </summary>
		public static string Saved(Action set)
		{
			Play p = new Play();
			p.Run("wait 0.1");
			set();
			c.Save_UserFile();
			return File.ReadAllText(p.prefs_s);
		}

		/// <summary>
		/// A field of a game object, private ones too.
		/// </summary>
		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		// Statics of the game's classes keep their values in one process: set them back to the values
		// they had before the first start (arrays copied, as the game changes them in place).
		static System.Collections.Generic.Dictionary<FieldInfo, object> first_statics;

		static void ResetStatics()
		{
			if (first_statics == null) {
				first_statics = new System.Collections.Generic.Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(c).Assembly.GetTypes()) {
					if (t.IsGenericTypeDefinition)
						continue;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
							first_statics[f] = Copy(f.GetValue(null));
				}
			}
			foreach (var kv in first_statics)
				kv.Key.SetValue(null, Copy(kv.Value));
		}

		static object Copy(object v)
		{
			Array a = v as Array;
			if (a == null)
				return v;
			Array b = (Array)a.Clone();
			for (int i = 0; i < b.Length; i++)
				if (b.Rank == 1 && b.GetValue(i) is Array)
					b.SetValue(Copy(b.GetValue(i)), i);
			return b;
		}
	}
}
