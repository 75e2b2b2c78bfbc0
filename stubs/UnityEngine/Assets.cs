// Stand-in for the Unity engine: assets. Art and sound are blank placeholders; Resources.Load
// makes them by path, and prefabs carry the components listed in Resources/prefabs.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Font : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts one second in this stub, whatever its path, unlike Unity, where length
		/// is the duration of the sound data.
		/// </summary>
		public float length = 1;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Color color = Color.white;

		public Material()
		{
			name = "material";
			mainTexture = new Texture();
			mainTexture.name = "blank";
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			color = source.color;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, string[]> prefab_table;

		/// <summary>
		/// Any path yields an object here, made on the first request and cached, unlike Unity,
		/// which returns null when no asset exists at the path.
		/// </summary>
		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o))
				return o;
			string leaf = path.Substring(path.LastIndexOf('/') + 1);
			if (path.StartsWith("Audio/")) {
				o = new AudioClip();
				o.name = path;
			} else if (path.StartsWith("Objects/")) {
				o = MakePrefab(path, leaf);
			} else {
				o = new Texture();
				o.name = leaf;
			}
			cache[path] = o;
			return o;
		}

		static GameObject MakePrefab(string path, string leaf)
		{
			GameObject g = new GameObject(leaf, true);
			Renderer r = (Renderer)g.AttachNew(typeof(MeshRenderer));
			r.material.name = leaf;
			r.material.mainTexture.name = leaf;
			string[] types;
			if (Table().TryGetValue(path, out types)) {
				foreach (string tn in types) {
					Type t = FindType(tn);
					if (t != null && typeof(Component).IsAssignableFrom(t))
						g.AttachNew(t);
				}
			}
			return g;
		}

		// Resources/prefabs.txt beside the running program: "<path> <Component> [<Component> ...]".
		static Dictionary<string, string[]> Table()
		{
			if (prefab_table != null)
				return prefab_table;
			prefab_table = new Dictionary<string, string[]>();
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "prefabs.txt");
			if (!File.Exists(file))
				return prefab_table;
			foreach (string line in File.ReadAllLines(file)) {
				string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length < 2 || w[0].StartsWith("#"))
					continue;
				string[] types = new string[w.Length - 1];
				Array.Copy(w, 1, types, 0, types.Length);
				prefab_table[w[0]] = types;
			}
			return prefab_table;
		}

		static Type FindType(string name)
		{
			Type t = typeof(Object).Assembly.GetType("UnityEngine." + name);
			if (t != null)
				return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				t = a.GetType(name);
				if (t != null)
					return t;
			}
			return null;
		}
	}

	// A downloaded bundle of named assets.
	public class AssetBundle : Object
	{
		internal Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public Object Load(string name)
		{
			Object o;
			assets.TryGetValue(name, out o);
			return o;
		}
	}

	// There is no network on this device: every download finishes at once with an error.
	public class WWW
	{
		public bool isDone = true;
		public float progress = 1;
		public string error = "Could not resolve host: no network";
		public AssetBundle assetBundle;

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(); }
	}
}
