// What a scene inspector would hand the scripts: the objects they find by name, the values set in the
// inspector, and blank placeholders for art. Every GUI element gets its own cell on the screen, so a tap
// on one hits only it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Build {
	const int cellSize = 8;
	static int cell;

	// Starts a scene: GUI cells are handed out from the bottom left again.
	public static void Begin() { cell = 0; }

	public static GameObject Obj(string name, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static Rect NextCell() {
		int perRow = Screen.width / cellSize;
		Rect r = new Rect(cell % perRow * cellSize, cell / perRow * cellSize, cellSize, cellSize);
		cell++;
		return r;
	}

	public static GUITexture Gui(string name, GameObject parent = null) {
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		t.pixelInset = NextCell();
		t.texture = Tex(name);
		return t;
	}

	public static GUIText Text(string name, GameObject parent = null, string text = "") {
		GUIText t = Obj(name, parent).AddComponent<GUIText>();
		t.pixelBounds = NextCell();
		t.text = text;
		return t;
	}

	public static T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();

	// A plain box: a collider of that size at that place, static unless given a rigidbody.
	public static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, GameObject parent = null) {
		GameObject g = Obj(name, parent);
		g.transform.localPosition = position;
		BoxCollider c = g.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
		g.AddComponent<Renderer>();
		return g;
	}

	public static Texture Tex(string name) => new Texture(name);
	public static Font Font(string name) => new Font(name);
	public static AudioClip Clip(string name) => new AudioClip(name, 0.25f);
	public static AnimationClip Anim(string name, float length) => new AnimationClip(name, length);

	public static void Set(object target, string field, object value) {
		FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f == null) throw new MissingFieldException(target.GetType().Name, field);
		f.SetValue(target, value);
	}

	// Fills the public object fields the builder left empty, as the inspector would: an object of the
	// field's name from the scene if there is one, else a blank placeholder; arrays keep the size the
	// builder gave them and get their empty slots filled the same way.
	public static void Fill(List<GameObject> scene) {
		Dictionary<string, GameObject> byName = new Dictionary<string, GameObject>();
		foreach (GameObject g in scene) if (!byName.ContainsKey(g.name)) byName[g.name] = g;
		foreach (GameObject g in scene.ToArray())
			foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
				foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					if (f.IsDefined(typeof(HideInInspector))) continue;
					if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType())) {
						Array a = (Array)f.GetValue(mb);
						if (a == null) f.SetValue(mb, a = Array.CreateInstance(f.FieldType.GetElementType(), 0));
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) == null) a.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + (i + 1), byName, g), i);
					} else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && (UnityEngine.Object)f.GetValue(mb) == null)
						f.SetValue(mb, Placeholder(f.FieldType, f.Name, byName, g));
				}
	}

	static UnityEngine.Object Placeholder(Type type, string name, Dictionary<string, GameObject> byName, GameObject owner) {
		if (type == typeof(AudioClip)) return Clip(name);
		if (type == typeof(Texture)) return Tex(name);
		if (type == typeof(Font)) return Font(name);
		if (byName.TryGetValue(name, out GameObject found)) {
			if (type == typeof(GameObject) || type == typeof(UnityEngine.Object)) return found;
			Component c = ComponentOf(found, type);
			if (c != null) return c;
		}
		GameObject g = Obj(name, owner);
		byName[name] = g;
		if (type == typeof(GameObject) || type == typeof(UnityEngine.Object)) return g;
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
	}

	static Component ComponentOf(GameObject g, Type type) {
		foreach (Component c in g.GetComponents<Component>()) if (type.IsInstanceOfType(c)) return c;
		return null;
	}
}
