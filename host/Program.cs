// The start: does the host's part for the game and no more. It registers the scene builders and the
// placeholder resources, loads "loading" (which loads "home"), runs frames at 48 fps and reads commands
// from standard input, one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host {
	// The finger on the screen, if any.
	static Vector2? finger;

	// A fresh start of the app: the save file (null: in memory) holds PlayerPrefs, and the app's own
	// storage for the gem count sits beside it.
	public static void Start(string save) {
		Engine.Reset();
		PlayerPrefs.Open(save);
		Activity.Start(save == null ? null : save + ".gems");
		finger = null;
		Scenes.Register();
		Engine.LoadNow("loading");
	}

	public static void Frames(int n) {
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame();
	}

	static void Touch(TouchPhase phase, Vector2 pos, Vector2 delta) {
		Input.SetTouch(new Touch(phase, pos, delta, Engine.frameTime));
		Engine.Frame();
	}

	// Runs one command and returns what it prints.
	public static string Run(string line) {
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		switch (w[0]) {
		case "tap": {
			GUIElement e = Element(w[1]);
			if (e == null) return "no active button " + w[1] + "\n";
			Rect r = e.GetScreenRect();
			Vector2 p = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			Touch(TouchPhase.Began, p, Vector2.zero);
			Touch(TouchPhase.Ended, p, Vector2.zero);
			return "";
		}
		case "touch":
			if (w.Length > 2) finger = new Vector2(Num(w[1]), Num(w[2]));
			else {
				GameObject part = GameObject.Find(w[1]);
				if (part == null || Camera.main == null) return "nothing named " + w[1] + " in view\n";
				finger = Camera.main.WorldToScreenPoint(part.transform.position);
			}
			Touch(TouchPhase.Began, finger.Value, Vector2.zero);
			return "";
		case "drag": {
			if (finger == null) return "no finger down\n";
			Vector2 d = new Vector2(Num(w[1]), Num(w[2]));
			int n = w.Length > 3 ? (int)Num(w[3]) : 1;
			for (int i = 0; i < n; i++) { finger = finger.Value + d; Touch(TouchPhase.Moved, finger.Value, d); }
			return "";
		}
		case "hold":
			if (finger == null) return "no finger down\n";
			for (int i = 0; i < (int)Num(w[1]); i++) Touch(TouchPhase.Stationary, finger.Value, Vector2.zero);
			return "";
		case "lift":
			if (finger == null) return "no finger down\n";
			Touch(TouchPhase.Ended, finger.Value, Vector2.zero);
			finger = null;
			return "";
		case "back":
			Input.PressKey(KeyCode.Escape);
			Engine.Frame();
			return "";
		case "wait":
			Frames((int)Math.Round(Num(w[1]) / Engine.frameTime));
			return "";
		case "screen":
			return Screenshot();
		case "quit":
			Engine.quit = true;
			return "";
		}
		return "unknown command " + w[0] + "\n";
	}

	static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// The GUI element on the active object of that name.
	public static GUIElement Element(string name) {
		GameObject g = GameObject.Find(name);
		return g == null ? null : (GUIElement)g.GetComponent<GUITexture>() ?? g.GetComponent<GUIText>();
	}

	// What the game shows: the scene, the page, gold, level, and every active, enabled GUIText.
	public static string Screenshot() {
		StringBuilder s = new StringBuilder();
		bool menu = Application.loadedLevelName == "home" || Application.loadedLevelName == "loading";
		s.AppendLine("scene: " + Application.loadedLevelName + "  page: " + (menu ? UIGlobal.page : UIcontroller.page)
			+ "  gold: " + Global.gold + "  level: " + Global.level);
		foreach (GameObject g in Engine.Objects())
			if (g.activeInHierarchy && g.guiText != null && g.guiText.enabled && !string.IsNullOrEmpty(g.guiText.text))
				s.AppendLine(g.name + ": " + g.guiText.text.Replace("\n", " / "));
		return s.ToString();
	}
}

public static class Program {
	public static int Main(string[] args) {
		string save = "skate.save";
		for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--save") save = args[i + 1];
		Host.Start(save);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Host.Run(line));
		return 0;
	}
}
