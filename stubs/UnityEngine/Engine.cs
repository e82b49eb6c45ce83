// Stand-in for the Unity 4 engine's player loop (UnityEngine), which cannot run here: Engine loads the
// levels that the host registers and runs the frames, sending the scripts' messages as Unity would;
// Time, Input, Application, PlayerPrefs (kept in a file), Screen, GUILayout and Debug are the engine
// services the scripts call. The host (example/ or a test) sets the input and the platform through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		public static List<GameObject> objects = new List<GameObject>();
		public static int level = -1, frameCount;
		public static bool quit;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static Touch? touch;
		public static Vector3 acceleration;
		public static string guiPress;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static int? pendingLevel;
		static bool building;
		static List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string prefs = "PlayerPrefs.txt";

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

		public static string PrefsFile { get { return prefs; } set { prefs = value; PlayerPrefs.Reload(); } }

		public static void Register(int index, Action build) { builders[index] = build; }

		public static void Hold(KeyCode key, bool pressed)
		{
			if (!pressed) held.Remove(key);
			else if (held.Add(key)) down.Add(key);
		}

		// Takes an object and its children out of the level: a prefab, that scripts hold and copy.
		public static void Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { objects.Remove(g); g.inLevel = false; }
		}

		// Destroys the level's objects and builds the registered level, then wakes its active objects
		// and starts them, as Unity does before the new level's first frame, in which input may come.
		public static void Load(int index)
		{
			foreach (GameObject g in objects) Kill(g);
			objects.Clear();
			touching.Clear();
			level = index;
			building = true;
			builders[index]();
			building = false;
			foreach (GameObject g in objects.ToArray())
				if (Asleep(g)) Wake(g);
			StartAll();
		}

		public static void Frames(int n) { for (int i = 0; i < n && !quit; i++) Frame(); }

		public static void Frame()
		{
			StartAll();
			Broadcast("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frameCount && Time.time + 0.0001f >= r.until) Step(r);
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			guiPress = null;
			Flush();
			Physics();
			Flush();
			if (pendingLevel.HasValue) { int next = pendingLevel.Value; pendingLevel = null; Load(next); }
			frameCount++;
			down.Clear();
		}

		static void Flush()
		{
			foreach (GameObject g in doomed)
			{
				foreach (GameObject d in Tree(g)) { Kill(d); objects.Remove(d); }
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			doomed.Clear();
		}

		static void StartAll()
		{
			foreach (MonoBehaviour b in Behaviours(false))
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
		}

		internal static void LoadLevel(int index) { pendingLevel = index; }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours(true))
				if (Live(b)) Call(b, message);
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(b => b.started || !started).ToList();
		}

		static bool Live(Component c) { return !c.dead && !c.gameObject.dead && c.gameObject.inLevel && c.gameObject.active; }

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		static void Kill(GameObject g)
		{
			g.dead = true;
			routines.RemoveAll(r => r.owner.gameObject == g);
		}

		// Awake once, then OnEnable, for each behaviour of an object that has become active in the level.
		static void Wake(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.ToArray().OfType<MonoBehaviour>()) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			Call(b, "OnEnable");
		}

		// Active, and not yet woken by an activation that came first.
		static bool Asleep(GameObject g) { return g.active && g.components.OfType<MonoBehaviour>().Any(b => !b.awoken); }

		internal static void Added(Component c)
		{
			if (!building && c is MonoBehaviour && c.gameObject.inLevel && c.gameObject.active) Wake((MonoBehaviour)c);
		}

		internal static void SetActive(GameObject go, bool state, bool recursive)
		{
			List<GameObject> tree = Tree(go).ToList();
			List<GameObject> was = tree.FindAll(g => g.active);
			foreach (GameObject g in tree)
				if (recursive || g == go) g.activeSelf = state;
			if (building || !go.inLevel) return;
			foreach (GameObject g in tree)
			{
				if (g.active && !was.Contains(g)) Wake(g);
				else if (!g.active && was.Contains(g)) routines.RemoveAll(r => r.owner.gameObject == g);
			}
		}

		// Calls a method by name whatever its access, instance or static, with the argument where it takes one;
		// null when the behaviour has none.
		internal static object Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			return m == null ? null : m.Invoke(m.IsStatic ? null : b, m.GetParameters().Length == 0 ? new object[0] : new object[] { arg });
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			return m;
		}

		// Calls the method; one that returns IEnumerator runs as a coroutine.
		internal static void Send(MonoBehaviour b, string name, object arg)
		{
			IEnumerator routine = Call(b, name, arg) as IEnumerator;
			if (routine != null) StartCoroutine(b, routine);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
		}

		// OnTriggerEnter to both sides when the boxes of two enabled colliders, one a trigger, begin to overlap.
		// It runs after the frame's scripts, at the frame's time: Unity's physics step, at the start of the next
		// frame, runs at a fixed time that lags that frame's time.
		static void Physics()
		{
			List<Collider> all = objects.Where(g => g.active).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || !a.enabled || !b.enabled || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnTriggerEnter", a);
				}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
		}

		// Copies the object with its children and components; references inside the copy point into the copy.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object, mapped;
						if (value != null && map.TryGetValue(value, out mapped)) f.SetValue(c, mapped);
					}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (GameObject g in Tree(copy)) { g.inLevel = true; objects.Add(g); }
			if (!building)
				foreach (GameObject g in Tree(copy).ToList())
					if (Asleep(g)) Wake(g);
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = (GameObject)source.Clone();
			map[source] = g;
			g.components = new List<Component>();
			foreach (Component c in source.components)
			{
				Component k = (Component)c.Clone();
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
			}
			g.transform = (Transform)map[source.transform];
			g.transform.Adopt(parent);
			foreach (Transform child in source.transform.children) Copy(child.gameObject, g.transform, map);
			return g;
		}

		// Removes an object at the end of the frame, a component at once; null does nothing.
		internal static void Destroy(Object obj)
		{
			if (obj is GameObject) doomed.Add((GameObject)obj);
			else if (obj is Component)
			{
				Component c = (Component)obj;
				c.dead = true;
				c.gameObject.components.Remove(c);
			}
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.frameCount * Engine.FrameTime; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
		public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return Engine.touch.Value; }
		public static Vector3 acceleration { get { return Engine.acceleration; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.platform; } }
		public static int targetFrameRate { get; set; }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void Quit() { Engine.quit = true; }
	}

	// Saved in the file Engine.PrefsFile, one "key<TAB>value" line each, so that it is there at the next start.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
				{
					data = new Dictionary<string, string>();
					if (File.Exists(Engine.PrefsFile))
						foreach (string line in File.ReadAllLines(Engine.PrefsFile))
							data[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
				}
				return data;
			}
		}

		internal static void Reload() { data = null; }
		static void Save() { File.WriteAllLines(Engine.PrefsFile, Data.Select(p => p.Key + "\t" + p.Value)); }

		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int i; string v; return Data.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { Data[key] = value.ToString(); Save(); }
		public static string GetString(string key, string defaultValue) { string v; return Data.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Data[key] = value; Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class GUILayoutOption { }

	// Nothing is drawn: a button answers true in the frame in which the host presses its caption.
	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) { return text == Engine.guiPress; }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { UpArrow, LeftArrow, RightArrow, Escape, Home }
	public enum RuntimePlatform { LinuxPlayer, Android }
}
