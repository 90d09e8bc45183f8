// Stand-in for the Unity player loop: scenes, activation, Instantiate/Destroy, the frame loop with fixed steps,
// invokes and coroutines, plus Time, Application, Input, Screen, Resources, PlayerPrefs and SystemInfo.
// Members marked "host" are for the start program and tests, which do Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Action> nextFrame = new List<Action>();
		static string pendingLevel;
		static AsyncOperation pendingAsync;

		// host: what the game reported and whether it asked to quit.
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool quit;
		// host: every object in the loaded scenes, in creation order.
		public static List<GameObject> Objects() => new List<GameObject>(objects);
		public static float frameTime = 1f / 48f;

		// host: a scene builder creates the scene's objects; Awake and OnEnable run once it returns.
		public static void RegisterScene(string name, Action builder) => scenes[name] = builder;
		public static void RegisterResource(string path, Object asset) {
			if (asset is GameObject g) MakeAsset(g);
			resources[path] = asset;
		}
		// host: takes an object and its children out of the scene, as a prefab that only Instantiate brings in.
		public static void MakeAsset(GameObject g) {
			foreach (GameObject o in Subtree(g)) { o.isAsset = true; objects.Remove(o); }
		}
		// host: loads a scene at once, as the player does with its first scene.
		public static void LoadNow(string name) { pendingLevel = name; LoadPending(); }
		// host: runs one frame of frameTime seconds of real time.
		public static void Frame() {
			Time.frameCount++;
			foreach (Action a in nextFrame.ToArray()) { nextFrame.Remove(a); Guard(a); }
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awoken && mb.enabled && mb.go.activeInHierarchy) { mb.started = true; Messages.Send(mb, "Start"); }
			Time.realtime += frameTime;
			Time.delta = frameTime * Time.timeScale;
			Time.now += Time.delta;
			Time.inFixed = true;
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.now) {
				Time.fixedTime += Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.inFixed = false;
			Broadcast("Update");
			RunInvokes();
			foreach (MonoBehaviour mb in Behaviours())
				foreach (Coroutine c in mb.coroutines.ToArray()) if (mb.go.activeInHierarchy) StepCoroutine(mb, c);
			Broadcast("LateUpdate");
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) g.GetComponent<Animation>()?.Advance(Time.delta);
			Input.EndFrame();
			FlushDestroy();
			LoadPending();
		}
		// host: runs something on the next frame, as a message from the Java side arrives.
		public static void Post(Action a) => nextFrame.Add(a);
		// host: sends a message to the active object of that name, as UnityPlayer.UnitySendMessage does.
		public static void SendMessage(string objectName, string method, string arg) {
			GameObject g = GameObject.Find(objectName);
			if (g == null) return;
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb) Messages.Send(mb, method, arg);
		}
		// host: forgets every object, scene, resource and pending call, for a fresh start.
		public static void Reset() {
			objects.Clear(); toDestroy.Clear(); scenes.Clear(); resources.Clear(); nextFrame.Clear(); errors.Clear();
			pendingLevel = null; pendingAsync = null; quit = false;
			Time.Reset(); Input.EndFrame(); Physics.Reset(); Application.loadedLevelName = null;
		}

		internal static void Report(Exception e) { errors.Add(e); Console.Error.WriteLine(e); }
		static void Guard(Action a) { try { a(); } catch (Exception e) { Report(e); } }

		internal static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}
		static void Broadcast(string message) {
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Messages.Send(mb, message);
		}

		static void RunInvokes() {
			while (true) {
				MonoBehaviour who = null; int at = -1; double due = double.MaxValue;
				foreach (GameObject g in objects.ToArray())
					foreach (Component c in g.components)
						if (c is MonoBehaviour mb && !mb.destroyed)
							for (int i = 0; i < mb.invokes.Count; i++)
								if (mb.invokes[i].due <= Time.now && mb.invokes[i].due < due) { who = mb; at = i; due = mb.invokes[i].due; }
				if (who == null) return;
				var inv = who.invokes[at];
				if (inv.rate > 0) who.invokes[at] = (inv.method, inv.due + inv.rate, inv.rate); else who.invokes.RemoveAt(at);
				if (!Messages.Send(who, inv.method)) Report(new MissingMethodException(who.GetType().Name, inv.method));
			}
		}

		internal static void StepCoroutine(MonoBehaviour mb, Coroutine c) {
			// A routine resumes once a frame: not again in the frame it started or last ran.
			if (c.frame == Time.frameCount) return;
			c.frame = Time.frameCount;
			object wait = c.routine.Current;
			// Only an unfinished AsyncOperation holds a routine back in this stub. Any other
			// yielded value, such as WaitForSeconds or WaitForFixedUpdate, lets it resume on the
			// next frame, whereas Unity waits for those.
			if (wait is AsyncOperation op && !op.isDone) return;
			bool more;
			try { more = c.routine.MoveNext(); } catch (Exception e) { Report(e); more = false; }
			if (!more) mb.coroutines.Remove(c);
		}

		internal static IEnumerable<GameObject> Subtree(GameObject g) {
			yield return g;
			foreach (Transform t in g.tr.children.ToArray()) foreach (GameObject o in Subtree(t.go)) yield return o;
		}

		internal static void Activate(MonoBehaviour mb) {
			if (!mb.awoken) { mb.awoken = true; Messages.Send(mb, "Awake"); }
			if (mb.enabled && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy) { mb.enableCalled = true; Messages.Send(mb, "OnEnable"); }
		}
		internal static void Deactivate(MonoBehaviour mb) {
			if (!mb.enableCalled) return;
			mb.enableCalled = false;
			Messages.Send(mb, "OnDisable");
			foreach (Coroutine c in mb.coroutines.ToArray()) mb.coroutines.Remove(c);
		}

		internal static void ChangeActive(GameObject g, bool value, bool recursive) {
			List<GameObject> tree = new List<GameObject>(Subtree(g));
			HashSet<GameObject> was = new HashSet<GameObject>();
			foreach (GameObject o in tree) if (o.activeInHierarchy) was.Add(o);
			if (recursive) foreach (GameObject o in tree) o.activeSelf = value; else g.activeSelf = value;
			if (building) return;
			foreach (GameObject o in tree) {
				bool now = o.activeInHierarchy;
				if (now == was.Contains(o)) continue;
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour mb) { if (now) { if (o.activeInHierarchy) Activate(mb); } else Deactivate(mb); }
			}
		}

		internal static void Destroy(Object obj) {
			if (obj && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}
		static void FlushDestroy() {
			while (toDestroy.Count > 0) {
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (o is GameObject g) DestroyNow(g);
				else if (o is Component c && c) {
					if (c is MonoBehaviour mb) { Deactivate(mb); if (mb.awoken) Messages.Send(mb, "OnDestroy"); }
					c.go.components.Remove(c);
					c.destroyed = true;
				}
			}
		}
		static void DestroyNow(GameObject g) {
			if (!g) return;
			List<GameObject> tree = new List<GameObject>(Subtree(g));
			foreach (GameObject o in tree)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour mb) { if (o.activeInHierarchy) Deactivate(mb); if (mb.awoken) Messages.Send(mb, "OnDestroy"); }
			g.tr.par?.children.Remove(g.tr);
			g.tr.par = null;
			foreach (GameObject o in tree) {
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
				objects.Remove(o);
			}
		}

		internal static AsyncOperation RequestLoad(string name) {
			if (!scenes.ContainsKey(name)) throw new ArgumentException("Level '" + name + "' is not registered by the host");
			pendingLevel = name;
			return pendingAsync = new AsyncOperation();
		}
		static void LoadPending() {
			if (pendingLevel == null) return;
			string name = pendingLevel;
			AsyncOperation op = pendingAsync;
			pendingLevel = null; pendingAsync = null;
			foreach (GameObject g in objects.ToArray())
				if (g.tr.par == null && !g.persistent) DestroyNow(g);
			toDestroy.Clear();
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			try { scenes[name](); } finally { building = false; }
			List<GameObject> loaded = objects.GetRange(first, objects.Count - first);
			foreach (GameObject g in loaded)
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb && g.activeInHierarchy) Activate(mb);
			FlushDestroy();
			if (op != null) op.isDone = true;
		}

		// Instantiate: copies the object with its children and components; references inside the copied
		// hierarchy are pointed at the copies, as Unity does for prefabs.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is MonoBehaviour mb) Remap(mb, map);
			if (position.HasValue) copy.tr.position = position.Value;
			if (rotation.HasValue) copy.tr.rotation = rotation.Value;
			if (!building)
				foreach (GameObject g in Subtree(copy))
					foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour mb && g.activeInHierarchy) Activate(mb);
			return original is Component oc ? map[oc] : copy;
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(src.name) { activeSelf = src.activeSelf, layer = src.layer, tag = src.tag };
			g.components.Clear();
			map[src] = g;
			foreach (Component c in src.components) {
				Component k;
				if (c is MonoBehaviour mb) {
					// A script copy gets its serialized (public) fields; the rest start fresh, as in Unity.
					k = (Component)Activator.CreateInstance(c.GetType());
					((MonoBehaviour)k)._enabled = mb._enabled;
					// Only public fields are copied. A private field marked SerializeField starts
					// at its default in this stub, whereas Unity copies it to the clone.
					for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
							object v = f.GetValue(c);
							// Arrays are cloned, but any other object, such as a List, is shared
							// by original and copy here, whereas Unity gives the clone its own
							// copy of a serialized list.
							f.SetValue(k, v is Array a ? a.Clone() : v);
						}
				} else {
					k = (Component)c.ShallowCopy();
					k.OnCloned();
				}
				k.go = g;
				g.components.Add(k);
				map[c] = k;
			}
			g.tr = (Transform)map[src.tr];
			g.tr.par = parent;
			parent?.children.Add(g.tr);
			foreach (Transform t in src.tr.children) CopyTree(t.go, g.tr, map);
			return g;
		}
		static void Remap(MonoBehaviour mb, Dictionary<Object, Object> map) {
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(mb);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(mb, n);
					else if (v is Object[] arr)
						for (int i = 0; i < arr.Length; i++) if (arr[i] != null && map.TryGetValue(arr[i], out Object m)) arr.SetValue(m, i);
				}
		}
	}

	public static class Time {
		internal static double now, fixedTime;
		internal static float delta, realtime;
		internal static bool inFixed;
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime => inFixed ? fixedDeltaTime : delta;
		public static float time => (float)Now;
		internal static double Now => inFixed ? fixedTime : now;
		internal static void Reset() { now = fixedTime = 0; delta = realtime = 0; frameCount = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
	}

	public class YieldInstruction { }
	public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Stored but never read in this stub: Frame always advances by frameTime, whereas Unity
		/// uses this value to cap the frame rate.
		/// </summary>
		public static int targetFrameRate { get; set; }
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoad(name);
		public static void Quit() => Engine.quit = true;
	}

	public enum KeyCode { None = 0, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		// host: the start program builds the touches it feeds.
		public Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition, float deltaTime) {
			this.phase = phase; this.position = position; this.deltaPosition = deltaPosition; this.deltaTime = deltaTime;
		}
		public TouchPhase phase { get; }
		public Vector2 position { get; }
		public Vector2 deltaPosition { get; }
		public float deltaTime { get; }
	}

	// As on a Unity phone build, the first touch also drives the mouse.
	public static class Input {
		static Touch? touch;
		static Vector3 mouse;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		// host: the finger for the next frame, and a key pressed and released within it.
		public static void SetTouch(Touch t) { touch = t; mouse = t.position; }
		public static void PressKey(KeyCode k) => keys.Add(k);
		internal static void EndFrame() { touch = null; keys.Clear(); }

		/// <summary>
		/// At most one touch exists here; Unity counts every finger on the screen.
		/// </summary>
		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) {
			if (index != 0 || !touch.HasValue) throw new ArgumentException("Index out of bounds.");
			return touch.Value;
		}
		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && touch?.phase == TouchPhase.Began;
		public static bool GetMouseButtonUp(int button) => button == 0 && (touch?.phase == TouchPhase.Ended || touch?.phase == TouchPhase.Canceled);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// True in the very frame GetKeyDown is, since the stub keeps only the keys pressed in a
		/// frame; Unity reports a key up in the frame it is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 480 by 800 in this stub; Unity reports the real screen size.
		/// </summary>
		public static int width { get; } = 480;
		public static int height { get; } = 800;
	}

	public static class Resources {
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object o) ? o : null;
		/// <summary>
		/// Does nothing here; Unity unloads assets nothing references and returns an
		/// AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class SystemInfo {
		/// <summary>
		/// Always the same text here; Unity gives the device's own model name.
		/// </summary>
		public static string deviceModel => "Stand-in device";
	}

	// A key/value store; Save writes it to the file the host names, so progress survives a restart.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		// host: points the store at a file (null keeps it in memory) and reads what it holds.
		public static void Open(string path) {
			values.Clear();
			file = path;
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					int tab = line.LastIndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
				}
		}
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() {
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
