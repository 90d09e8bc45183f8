// Stand-in for Unity's GUI elements, camera, audio, animation and renderer components, and the asset types
// (textures, fonts, clips). GUI elements are data; audio and animation play for their clip's length.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class Font : Object { public Font(string name) { this.name = name; } }
	public class Material : Object { public Texture mainTexture { get; set; } }

	public class AudioClip : Object {
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AnimationClip : Object {
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AnimationState {
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1;
		public float time { get; set; }
		internal bool playing;
	}

	public class GUIElement : Behaviour {
		// Unity's rule: the element's rect on the screen, or within the camera's pixelRect.
		public Rect GetScreenRect(Camera camera = null) {
			Rect view = camera ? camera.pixelRect : new Rect(0, 0, Screen.width, Screen.height);
			Vector3 p = transform.position;
			Rect inset = Inset;
			return new Rect(view.x + p.x * view.width + inset.x, view.y + p.y * view.height + inset.y, inset.width, inset.height);
		}
		internal virtual Rect Inset => new Rect();
		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
		public bool HitTest(Vector3 screenPosition, Camera camera) => GetScreenRect(camera).Contains(screenPosition);
	}

	public class GUITexture : GUIElement {
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
		internal override Rect Inset => pixelInset;
	}

	public class GUIText : GUIElement {
		public string text { get; set; } = "";
		public Font font { get; set; }
		// host: the box the text takes on the screen, relative to its position, as the font would lay it out.
		public Rect pixelBounds { get; set; }
		internal override Rect Inset => pixelBounds;
	}

	public class Camera : Behaviour {
		Rect? rect;
		/// <summary>
		/// Fixed at 60 with no setter in this stub, so ScreenPointToRay and WorldToScreenPoint here
		/// always use 60; Unity's fieldOfView can be set.
		/// </summary>
		public float fieldOfView { get; } = 60;
		public Rect pixelRect { get => rect ?? new Rect(0, 0, Screen.width, Screen.height); set => rect = value; }

		// The first active camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.camera && g.camera.enabled) return g.camera;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Rect r = pixelRect;
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = (position.x - r.x) / r.width * 2 - 1, ny = (position.y - r.y) / r.height * 2 - 1;
			Vector3 dir = new Vector3(nx * t * r.width / r.height, ny * t, 1);
			return new Ray(transform.position, transform.rotation * dir);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Rect r = pixelRect;
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float d = Math.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
			return new Vector3(r.x + (v.x / (d * t * r.width / r.height) + 1) * 0.5f * r.width, r.y + (v.y / (d * t) + 1) * 0.5f * r.height, v.z);
		}
	}

	// Audio is not heard: a source plays its clip for the clip's length of real time.
	public class AudioSource : Behaviour {
		float end = -1;
		float vol = 1;
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;
		public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
		public bool isPlaying => end >= 0 && Time.realtime < end;
		/// <summary>
		/// Pitch is ignored here: the clip plays for its length at any pitch, whereas in Unity
		/// pitch changes the playback speed and so how long the clip plays.
		/// </summary>
		public void Play() { if (clip != null) end = Time.realtime + clip.length; }
		public void Stop() => end = -1;
	}

	// Animations move nothing: a clip plays for its length at the state's speed, in game time.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		public void AddClip(AnimationClip c, string newName) => states[newName] = new AnimationState { clip = c };
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
		public bool Play() {
			foreach (KeyValuePair<string, AnimationState> kv in states) if (kv.Value.clip == clip) return Play(kv.Key);
			return false;
		}
		public bool Play(string name) {
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states.Values) o.playing = false;
			s.playing = true;
			if (s.speed >= 0 && s.time >= s.clip.length) s.time = 0;
			return true;
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }
		internal void Advance(float dt) {
			foreach (AnimationState s in states.Values) {
				if (!s.playing) continue;
				s.time += dt * s.speed;
				if (s.time >= s.clip.length || s.time < 0) { s.playing = false; s.time = 0; }
			}
		}
		internal override void OnCloned() {
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> kv in states) copy[kv.Key] = new AnimationState { clip = kv.Value.clip, speed = kv.Value.speed };
			states = copy;
		}
	}

	public class Renderer : Component {
		Material mat;
		public bool enabled { get; set; } = true;
		public Material material { get => mat ??= new Material { name = name }; set => mat = value; }
		internal override void OnCloned() { if (mat != null) mat = new Material { name = mat.name, mainTexture = mat.mainTexture }; }
	}
}
