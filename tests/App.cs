// Starts the game afresh for a test, as the start program does, and drives it with the start program's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public static class App {
	static List<(FieldInfo field, object value)> statics;

	// Every static of the game's classes back to its value at start-up, as a new process would have it.
	static void FreshStatics() {
		if (statics == null) {
			statics = new List<(FieldInfo, object)>();
			foreach (Type t in typeof(Global).Assembly.GetTypes()) {
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) statics.Add((f, Copy(f.GetValue(null))));
			}
		}
		foreach ((FieldInfo f, object v) in statics) f.SetValue(null, Copy(v));
	}

	static object Copy(object v) {
		if (v is not Array a) return v;
		Array c = (Array)a.Clone();
		for (int i = 0; i < c.Length; i++) c.SetValue(Copy(c.GetValue(i)), i);
		return c;
	}

	// A save file of its own for a test that restarts the app.
	public static string NewSave() => Path.Combine(Path.GetTempPath(), "skate-" + Guid.NewGuid().ToString("N") + ".save");

	// A save file holding these keys, and the app's gem count beside it.
	public static string Saved(int gems, params (string key, int value)[] prefs) {
		string save = NewSave();
		PlayerPrefs.Open(save);
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		File.WriteAllText(save + ".gems", gems.ToString());
		return save;
	}

	// Starts the app (save null: nothing saved before, kept in memory) and runs until the first page shows.
	public static void Start(string save = null) {
		FreshStatics();
		// The loading screen holds the first load of "home" for up to 5 s of real time; tests skip that wait.
		loading.time = 0;
		Host.Start(save);
		Host.Frames(2);
	}

	// Starts the app on a save that has left the tutorial, with these keys besides, goes to the park as the
	// menu's go button does, and waits for the board to settle.
	public static void Park(int park, params (string key, int value)[] keys) {
		List<(string, int)> save = new List<(string, int)>(keys) { ("course", 0) };
		Start(Saved(0, save.ToArray()));
		Global.LoadLevel(park == 1 ? "unity02" : park == 2 ? "unity01" : "unity0" + park);
		Do("wait 1.5");
	}

	public static string Do(params string[] commands) {
		string output = "";
		foreach (string c in commands) output += Host.Run(c);
		return output;
	}

	public static void NoErrors() => Assert.Empty(Engine.errors);
}
