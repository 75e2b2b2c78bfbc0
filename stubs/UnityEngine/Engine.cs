// Stand-in for the Unity engine: the host side. It holds the scenes, runs the frame loop at a
// fixed 1/30 s, feeds the touch screen from an input script and prints the screen ("dump").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float C_DELTA_F = 1f / 30f;

		public static string PrefsPath = "player.prefs";
		public static int Seed = 1;
		public static TextWriter Out = Console.Out;
		public static List<string> Errors = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;
		static List<Object> to_destroy = new List<Object>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static bool building;
		static bool touch_held;
		static Vector2 touch_pos;
		static Dictionary<Type, FieldInfo[]> field_cache = new Dictionary<Type, FieldInfo[]>();

		public static void Reset()
		{
			foreach (GameObject g in objects)
				Gone(g);
			objects.Clear();
			coroutines.Clear();
			to_destroy.Clear();
			scenes.Clear();
			Errors.Clear();
			building = false;
			frameCount = 0;
			Time.time_f = 0;
			touch_held = false;
			touch_pos = Vector2.zero;
			Input.frame_touches = new Touch[0];
			Input.mouse_pos = Vector3.zero;
			Input.mouse_down = Input.mouse_up = false;
			Event.cur = null;
			GUI.drawn.Clear();
			GUI.last_drawn.Clear();
			GUI.default_skin = new GUISkin();
			Application.loaded_level = 0;
			Application.pending_level = -1;
			Resources.cache.Clear();
			PlayerPrefs.prefs = null;
			Random.rnd = null;
			Screen.showCursor = true;
		}

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		// Immediate: every scene object goes, then the scene's build runs and its objects wake.
		public static void LoadLevel(int index)
		{
			Application.pending_level = -1;
			foreach (GameObject g in objects)
				Gone(g);
			objects.Clear();
			coroutines.Clear();
			to_destroy.Clear();
			GUI.drawn.Clear();
			GUI.last_drawn.Clear();
			Application.loaded_level = index;
			Out.WriteLine("level " + index + " loaded");
			Action build;
			if (!scenes.TryGetValue(index, out build)) {
				Report("LoadLevel", new ArgumentException("no scene " + index));
				return;
			}
			building = true;
			try {
				build();
			} catch (Exception e) {
				Report("scene " + index, e);
			} finally {
				building = false;
			}
			foreach (GameObject g in objects.ToArray())
				if (g.activeSelf && !g.destroyed)
					AwakeObject(g);
		}

		//-------------------------
		// objects
		//-------------------------
		internal static void AwakeComponent(Component cp)
		{
			MonoBehaviour mb = cp as MonoBehaviour;
			if (building || mb == null || mb.awoken || mb.IsGone)
				return;
			mb.awoken = true;
			mb.Call("Awake");
		}

		internal static void AwakeObject(GameObject g)
		{
			if (building)
				return;
			foreach (Component cp in g.components.ToArray())
				if (g.activeSelf)
					AwakeComponent(cp);
		}

		internal static void StopCoroutinesOf(GameObject g)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals(co.owner.gameObject, g))
					co.done = true;
		}

		internal static void MarkDestroy(Object o)
		{
			if (!to_destroy.Contains(o))
				to_destroy.Add(o);
		}

		/// <summary>
		/// Neither this nor DestroyMarked calls OnDestroy on the scripts of a destroyed object,
		/// while Unity calls OnDestroy when a script's object is destroyed or unloaded with its
		/// scene.
		/// </summary>
		static void Gone(GameObject g)
		{
			g.destroyed = true;
			foreach (Component cp in g.components)
				cp.destroyed = true;
		}

		static void DestroyMarked()
		{
			Object[] list = to_destroy.ToArray();
			to_destroy.Clear();
			foreach (Object o in list) {
				if (o is GameObject) {
					GameObject g = (GameObject)o;
					if (g.isPrefab)
						continue;
					Gone(g);
					objects.Remove(g);
					StopCoroutinesOf(g);
				} else if (o is Component) {
					Component cp = (Component)o;
					cp.destroyed = true;
					cp.gameObject.components.Remove(cp);
					foreach (Coroutine co in coroutines)
						if (ReferenceEquals(co.owner, cp))
							co.done = true;
				} else
					o.destroyed = true;
			}
		}

		internal static void Report(string where, Exception e)
		{
			string text = "Exception in " + where + ": " + e;
			Out.WriteLine(text);
			Errors.Add(text);
		}

		//-------------------------
		// frame loop
		//-------------------------
		static void IdleFrame()
		{
			RunFrame(IdleTouches(), false, false, null);
		}

		static Touch MakeTouch(TouchPhase phase)
		{
			Touch t = new Touch();
			t.pos = touch_pos;
			t.ph = phase;
			return t;
		}

		static Event MouseEvent(EventType type)
		{
			Event e = new Event();
			e.type = type;
			e.mousePosition = new Vector2(touch_pos.x, Screen.height - touch_pos.y);
			return e;
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject g)
		{
			foreach (Component cp in g.components.ToArray())
				if (cp is MonoBehaviour && !cp.IsGone)
					yield return (MonoBehaviour)cp;
		}

		static bool Live(GameObject g) { return g.activeSelf && !g.destroyed; }

		/// <summary>
		/// Unlike Unity's player loop, a frame here has no FixedUpdate or LateUpdate pass, and time
		/// always advances by the fixed 1/30 s step rather than by real elapsed time.
		/// </summary>
		static void RunFrame(Touch[] touches, bool down, bool up, Event input_event)
		{
			frameCount++;
			Time.time_f = (float)((frameCount - 1) * (1.0 / 30.0));
			Input.frame_touches = touches;
			if (touches.Length > 0)
				Input.mouse_pos = touches[0].position;
			Input.mouse_down = down;
			Input.mouse_up = up;

			GameObject[] snap = objects.ToArray();
			foreach (GameObject g in snap)
				foreach (MonoBehaviour mb in Scripts(g))
					if (Live(g) && mb.awoken && !mb.started && mb.enabled) {
						mb.started = true;
						mb.Call("Start");
					}
			foreach (GameObject g in snap)
				foreach (MonoBehaviour mb in Scripts(g))
					if (Live(g) && mb.started && mb.enabled)
						mb.Call("Update");

			foreach (GameObject g in objects.ToArray()) {
				if (!Live(g))
					continue;
				foreach (Component cp in g.components.ToArray()) {
					if (cp is ParticleEmitter)
						((ParticleEmitter)cp).Simulate(C_DELTA_F);
					else if (cp is AudioSource)
						((AudioSource)cp).Advance(C_DELTA_F);
				}
			}

			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.owner.IsGone)
					co.done = true;
				else if (co.Ready())
					co.Step();
			}
			coroutines.RemoveAll(co => co.done);
			DestroyMarked();

			// Unity sends OnGUI a Layout event before each other event; this stub sends only the
			// input event, if any, and then Repaint, so no OnGUI call here ever sees a Layout
			// pass.
			List<Event> events = new List<Event>();
			if (input_event != null)
				events.Add(input_event);
			Event repaint = new Event();
			repaint.type = EventType.Repaint;
			repaint.mousePosition = new Vector2(Input.mouse_pos.x, Screen.height - Input.mouse_pos.y);
			events.Add(repaint);
			foreach (Event e in events) {
				Event.cur = e;
				if (e.type == EventType.Repaint)
					GUI.drawn.Clear();
				foreach (GameObject g in objects.ToArray())
					foreach (MonoBehaviour mb in Scripts(g))
						if (Live(g) && mb.started && mb.enabled && mb.Has("OnGUI"))
							mb.Call("OnGUI");
			}
			Event.cur = null;
			GUI.last_drawn = new List<string>(GUI.drawn);

			foreach (GameObject g in objects.ToArray()) {
				Renderer r = g.renderer;
				if (!Live(g) || r == null || !r.enabled)
					continue;
				foreach (MonoBehaviour mb in Scripts(g))
					if (Live(g) && mb.enabled && mb.Has("OnWillRenderObject"))
						mb.Call("OnWillRenderObject");
			}
			DestroyMarked();

			if (Application.pending_level >= 0)
				LoadLevel(Application.pending_level);
		}

		public static void Quit()
		{
			foreach (GameObject g in objects.ToArray())
				if (Live(g))
					foreach (MonoBehaviour mb in Scripts(g))
						mb.Call("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		//-------------------------
		// input script
		//-------------------------
		public static void Run(TextReader script)
		{
			string line;
			while ((line = script.ReadLine()) != null) {
				if (line.Trim() == "quit")
					break;
				RunLine(line);
			}
			Quit();
		}

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public static void RunLine(string line)
		{
			string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				return;
			switch (w[0]) {
			case "tap":
				touch_pos = new Vector2(Num(w[1]), Num(w[2]));
				Press();
				Release();
				break;
			case "down":
				touch_pos = new Vector2(Num(w[1]), Num(w[2]));
				Press();
				break;
			case "move":
				touch_pos = new Vector2(Num(w[1]), Num(w[2]));
				if (touch_held)
					RunFrame(new Touch[] { MakeTouch(TouchPhase.Moved) }, false, false, MouseEvent(EventType.MouseDrag));
				else {
					Input.mouse_pos = touch_pos;
					RunFrame(new Touch[0], false, false, null);
				}
				break;
			case "up":
				touch_pos = new Vector2(Num(w[1]), Num(w[2]));
				Release();
				break;
			case "key":
				KeyCode k = KeyOf(w.Length > 1 ? w[1] : "");
				Event kd = new Event();
				kd.type = EventType.KeyDown;
				kd.keyCode = k;
				RunFrame(IdleTouches(), false, false, kd);
				Event ku = new Event();
				ku.type = EventType.KeyUp;
				ku.keyCode = k;
				RunFrame(IdleTouches(), false, false, ku);
				break;
			case "wait":
				int n = Math.Max(1, (int)Math.Round(Num(w[1]) / C_DELTA_F));
				for (int i = 0; i < n; i++)
					IdleFrame();
				break;
			case "dump":
				Dump(w.Length > 1 ? line.Trim().Substring(4).Trim() : null);
				break;
			case "quit":
				Quit();
				break;
			default:
				Out.WriteLine("unknown command: " + line);
				break;
			}
		}

		static Touch[] IdleTouches() { return touch_held ? new Touch[] { MakeTouch(TouchPhase.Stationary) } : new Touch[0]; }

		static void Press()
		{
			touch_held = true;
			RunFrame(new Touch[] { MakeTouch(TouchPhase.Began) }, true, false, MouseEvent(EventType.MouseDown));
		}

		static void Release()
		{
			touch_held = false;
			RunFrame(new Touch[] { MakeTouch(TouchPhase.Ended) }, false, true, MouseEvent(EventType.MouseUp));
		}

		static KeyCode KeyOf(string k)
		{
			k = k.ToLowerInvariant();
			if (k.Length == 1 && k[0] >= 'a' && k[0] <= 'z')
				return (KeyCode)k[0];
			if (k.Length == 1 && k[0] >= '0' && k[0] <= '9')
				return (KeyCode)k[0];
			switch (k) {
			case "enter":
			case "return":
				return KeyCode.Return;
			case "space":
				return KeyCode.Space;
			case "left":
				return KeyCode.LeftArrow;
			case "right":
				return KeyCode.RightArrow;
			}
			Out.WriteLine("unknown key: " + k);
			return KeyCode.None;
		}

		//-------------------------
		// dump: the screen, one object a line, then its components indented
		//-------------------------
		internal static string Escape(string s)
		{
			if (s == null)
				return "null";
			return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string F(float v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] f;
			if (field_cache.TryGetValue(type, out f))
				return f;
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				chain.Insert(0, t);
			List<FieldInfo> list = new List<FieldInfo>();
			foreach (Type t in chain)
				foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					Type ft = fi.FieldType;
					if (ft == typeof(bool) || ft == typeof(string) || (ft.IsPrimitive && ft != typeof(char) && ft != typeof(IntPtr) && ft != typeof(UIntPtr)))
						list.Add(fi);
				}
			f = list.ToArray();
			field_cache[type] = f;
			return f;
		}

		static string Value(object v)
		{
			if (v == null)
				return "null";
			if (v is string)
				return "\"" + Escape((string)v) + "\"";
			if (v is float)
				return F((float)v);
			if (v is double)
				return ((double)v).ToString("0.###", CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		static void Dump(string filter)
		{
			Out.WriteLine("dump frame=" + frameCount + " time=" + F(Time.time) + " level=" + Application.loadedLevel + (filter != null ? " filter=\"" + Escape(filter) + "\"" : ""));
			Camera cam = Camera.main;
			foreach (GameObject g in objects.ToArray()) {
				if (!Live(g))
					continue;
				if (filter != null) {
					bool match = g.name.Contains(filter);
					foreach (MonoBehaviour mb in Scripts(g))
						match |= mb.GetType().Name.Contains(filter);
					if (!match)
						continue;
				}
				Vector3 p = g.transform.position;
				string line = "obj \"" + Escape(g.name) + "\"";
				if (cam != null) {
					Vector3 s = cam.WorldToScreenPoint(p);
					line += " screen=(" + F(s.x) + "," + F(s.y) + ")";
				} else
					line += " screen=none";
				line += " world=(" + F(p.x) + "," + F(p.y) + "," + F(p.z) + ")";
				Renderer r = g.renderer;
				if (r != null) {
					Material m = r.material;
					line += " frame=(" + F(m.mainTextureOffset.x) + "," + F(m.mainTextureOffset.y) + "," + F(m.mainTextureScale.x) + "," + F(m.mainTextureScale.y) + ")";
					if (!r.enabled)
						line += " hidden";
				}
				Out.WriteLine(line);
				foreach (Component cp in g.components.ToArray()) {
					if (cp.IsGone)
						continue;
					if (cp is MonoBehaviour) {
						string sl = "  " + cp.GetType().Name + ":";
						if (!((MonoBehaviour)cp).enabled)
							sl += " (disabled)";
						foreach (FieldInfo fi in Fields(cp.GetType()))
							sl += " " + fi.Name + "=" + Value(fi.GetValue(cp));
						Out.WriteLine(sl);
					} else if (cp is TextMesh)
						Out.WriteLine("  TextMesh: text=\"" + Escape(((TextMesh)cp).text) + "\"");
					else if (cp is AudioSource && ((AudioSource)cp).isPlaying) {
						AudioSource a = (AudioSource)cp;
						Out.WriteLine("  AudioSource: clip=\"" + Escape(a.clip.name) + "\" volume=" + F(a.volume) + " loop=" + a.loop);
					} else if (cp is ParticleEmitter)
						Out.WriteLine("  ParticleEmitter: particleCount=" + ((ParticleEmitter)cp).particleCount);
				}
			}
			foreach (string s in GUI.last_drawn)
				if (filter == null || s.Contains(filter))
					Out.WriteLine("gui " + s);
			Out.WriteLine("end dump");
		}
	}
}
