// Stand-in for Unity's object model: Object, Component, Behaviour, MonoBehaviour, GameObject and Transform,
// with Unity's life cycle (Awake, OnEnable, Start, OnDisable, OnDestroy) driven by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string _name;
		public virtual string name { get => _name; set => _name = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) {
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Unity's Equals, like ==, treats a destroyed object as equal to null; this stub's Equals
		/// compares references only.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// This stub gives the bare name; Unity's ToString adds the type in brackets after it.
		/// </summary>
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g) g.transform.root.gameObject.persistent = true;
		}
		internal Object ShallowCopy() => (Object)MemberwiseClone();
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public GUITexture guiTexture => go.guiTexture;
		public GUIText guiText => go.guiText;
		public Rigidbody rigidbody => go.rigidbody;
		public Animation animation => go.animation;
		public AudioSource audio => go.GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		// Called on the copy made by Instantiate, so per-instance state is not shared with the original.
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component {
		internal bool _enabled = true;
		public bool enabled {
			get => _enabled;
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && go.activeInHierarchy && !Engine.building) {
					if (value) Engine.Activate(mb); else Engine.Deactivate(mb);
				}
			}
		}
	}

	public class Coroutine : YieldInstruction { internal IEnumerator routine; internal int frame = -1; }

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, enableCalled;
		internal List<(string method, double due, float rate)> invokes = new List<(string, double, float)>();
		internal List<Coroutine> coroutines = new List<Coroutine>();

		// Due times are kept in the engine's double clock, so calls made a frame apart fall due a frame apart.
		public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.Now + time, -1));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.Now + time, repeatRate));
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);
		public bool IsInvoking() => invokes.Count > 0;
		public bool IsInvoking(string methodName) => invokes.Exists(i => i.method == methodName);
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine };
			coroutines.Add(c);
			Engine.StepCoroutine(this, c);
			return c;
		}
	}

	public sealed class GameObject : Object {
		internal Transform tr;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, persistent, isAsset;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			tr = new Transform { go = this };
			components.Add(tr);
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Unity also reads a name containing '/' as a path down the hierarchy; this stub only
		/// matches the whole name.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public Transform transform => tr;
		public bool activeInHierarchy => activeSelf && !destroyed && !isAsset && (tr.parent == null || tr.parent.go.activeInHierarchy);
		public bool active { get => Live().activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value) => Engine.ChangeActive(Live(), value, false);
		public void SetActiveRecursively(bool state) => Engine.ChangeActive(Live(), state, true);
		// As in Unity, a script that reaches a destroyed object through an old reference gets an exception.
		GameObject Live() => destroyed ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.") : this;

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T t) list.Add(t);
			return list.ToArray();
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !Engine.building) Engine.Activate(mb);
			return c;
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Transform : Component, IEnumerable {
		Vector3 lpos;
		Quaternion lrot = Quaternion.identity;
		internal Transform par;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get => par;
			set {
				Vector3 p = position; Quaternion r = rotation;
				par?.children.Remove(this);
				par = value;
				par?.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root => par == null ? this : par.root;
		public Vector3 localPosition { get => lpos; set => lpos = value; }
		public Quaternion localRotation { get => lrot; set => lrot = value.Normalized(); }
		public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 position {
			get => par == null ? lpos : par.position + par.rotation * lpos;
			set => lpos = par == null ? value : Quaternion.Inverse(par.rotation) * (value - par.position);
		}
		public Quaternion rotation {
			get => par == null ? lrot : par.rotation * lrot;
			set => lrot = (par == null ? value : Quaternion.Inverse(par.rotation) * value).Normalized();
		}
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public void Rotate(Vector3 eulerAngles) => localRotation = lrot * Quaternion.Euler(eulerAngles);
		// Unity 4's obsolete RotateAroundLocal: the axis is in local space and the angle in radians.
		public void RotateAroundLocal(Vector3 axis, float angle) => localRotation = lrot * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis);
		public void Translate(Vector3 translation) => position += rotation * translation;
		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
		/// <summary>
		/// This stub only searches direct children by their whole name; Unity's Transform.Find also
		/// follows a '/' path through descendants.
		/// </summary>
		public Transform Find(string name) => children.Find(c => c.go.name == name);
		internal override void OnCloned() { par = null; children = new List<Transform>(); }
	}

	public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	// Messages are found by name, private methods too, as Unity does.
	static class Messages {
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type t, string name) {
			if (cache.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length > m.GetParameters().Length)) m = mi;
			cache[(t, name)] = m;
			return m;
		}

		// Runs a message; like Unity, an exception in a script is reported and the frame goes on.
		internal static bool Send(Component c, string name, object arg = null) {
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			try {
				object r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			} catch (TargetInvocationException ex) {
				Engine.Report(ex.InnerException);
			}
			return true;
		}
	}
}
