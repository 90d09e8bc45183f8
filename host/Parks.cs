// The park scenes "unity01".."unity08": the objects the park scripts find by name or get from the inspector,
// a concrete ground, the board's start spot (nose toward -z), and the park's own strips, tokens, triggers and
// surfaces as plain boxes. Ahead of the start lies the strip; behind it, the line of tokens.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
	// The strip each park's grind missions name (cap: park 3, bent_strip: park 4, yellowstrip: park 5).
	static readonly string[] strips = { "", "strip", "strip", "cap", "bent_strip", "yellowstrip", "strip", "strip", "strip" };
	// Tokens per park, as mark.num counts them.
	static readonly int[] tokens = { 0, 10, 10, 10, 20, 20, 20, 12, 14 };
	// The surfaces the missions and sounds test by name.
	static readonly string[][] surfaces = { null, new[] { "grass" }, null, new[] { "wood" }, new[] { "yeguang" },
		new[] { "blue", "wood" }, null, new[] { "wood", "grass" }, new[] { "wood" } };

	static void Park(int park) {
		Build.Begin();
		GameObject prefab = Board.Prefab();
		int first = Engine.Objects().Count;

		// The ground, with a sunken floor in parks 1 (the pool) and 6 (down low).
		if (park == 1 || park == 6) {
			Ground(-100, 100, -100, -12);
			Ground(-100, 100, -4, 100);
			Ground(-100, 8, -12, -4);
			Ground(16, 100, -12, -4);
			Build.Box(park == 1 ? "blue" : "concrete", new Vector3(12, -2, -8), new Vector3(8, 1, 8));
			if (park == 1) Build.Obj("blue_pool_center").transform.position = new Vector3(12, -1.5f, -8);
		} else Ground(-100, 100, -100, 100);
		if (surfaces[park] != null)
			for (int i = 0; i < surfaces[park].Length; i++)
				Build.Box(surfaces[park][i], new Vector3(i == 0 ? -6 : 6, 0, -8), new Vector3(4, 0.04f, 4));
		if (park == 4) Build.Box("concrete", new Vector3(18, 1, 0), new Vector3(12, 2, 40));

		mission_controller mc = Build.Add<mission_controller>(Build.Obj("mission_controller"));
		mc.sence_no = park;
		mc.num_of_missions = park == 1 ? 15 : 20;
		Build.Add<MusicPlayer>(Build.Obj("musicplayer"));
		Build.Add<AudioSource>(Build.Obj("default_source"));
		Build.Add<AudioSource>(Build.Obj("audio_background"));
		Build.Add<playback>(Build.Obj("playback"));

		GameObject cam = Build.Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 1.7f, 3.2f);
		cam.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1.5f, -3.2f), Vector3.up);
		Build.Add<Camera>(cam);
		Build.Add<mark_counter>(cam);
		Build.Add<myCamera>(cam);

		GameObject start = Build.Obj("BoardManager");
		start.transform.position = new Vector3(0, 0.2f, 0);
		Build.Add<BoardManager>(start).normal_skate = prefab;

		// UIcontroller comes before the buttons, so it acts on a frame's touch before a button reloads the scene.
		UIcontroller ui = Build.Add<UIcontroller>(Build.Obj("UIcontroller"));
		ui.uigame = Build.Obj("uigame");
		Build.Add<palyinglogic>(Build.Gui("pause", ui.uigame).gameObject);
		Build.Text("cscore_text", ui.uigame);
		cscore digits = Build.Add<cscore>(Build.Obj("cscore", ui.uigame));
		digits.num = new Texture[10];
		for (int i = 0; i < 10; i++) digits.num[i] = Build.Tex(i.ToString());
		foreach (string d in new[] { "cscore1", "cscore2", "cscore3", "cscore4", "cscore1w", "cscore2w", "cscore3w", "cscore4w" })
			Build.Set(digits, d, Build.Gui(d, digits.gameObject).gameObject);

		ui.uipause = Build.Obj("uipause");
		foreach (string b in new[] { "continue", "home", "restart", "help", "whitebg" })
			Build.Add<palyinglogic>(Build.Gui(b, ui.uipause).gameObject);
		ui.helptext = Build.Text("helptext", ui.uipause, string.Join("\n", CourseManager.courses[0], CourseManager.courses[1],
			CourseManager.courses[2], CourseManager.courses[3], CourseManager.courses[6], CourseManager.courses[8])).gameObject;
		Build.Add<help>(ui.helptext);
		ui.uicamera = Build.Obj("uicamera");
		Build.Add<Camera>(ui.uicamera);
		for (int i = 1; i <= 20; i++) {
			Build.Gui("missionbg" + i, ui.uicamera);
			Build.Text("m" + i + "_text", ui.uicamera);
			Build.Gui("gou" + i, ui.uicamera);
		}

		// The banners, each showing what it announces.
		Build.Gui("uidark");
		Build.Text("ui_missioncomp", null, "MISSION COMPLETE");
		Build.Text("uilvup", null, "LEVEL UP");
		Build.Text("uinewpark", null, "NEW PARK");
		Build.Text("ui_dt", null, "DAILY TASK COMPLETE");
		Build.Text("ui_coin", null, "+1");

		// The trick name and score, and the line panel.
		Build.Add<show>(Build.Text("text1").gameObject);
		foreach (string t in new[] { "score", "scoremaohao", "text1_s", "score_s", "scoremaohao_s" }) Build.Text(t);
		GameObject line = Build.Obj("timescore");
		Build.Text("score_text", line);
		Build.Text("time_text", line);
		Build.Add<info>(Build.Text("info").gameObject);
		GameObject arrow = Build.Gui("scan").gameObject;
		Build.Add<GUITextureScaler>(arrow);
		Build.Add<scan>(arrow);

		// The strip ahead of the start, and the tokens one after another behind it.
		Build.Add<strip_check>(Build.Box(strips[park], new Vector3(0, 0.25f, -14), new Vector3(0.6f, 0.5f, 12), true));
		for (int i = 1; i <= tokens[park]; i++)
			Build.Add<mark>(Build.Box("mark" + i, new Vector3(0, 0.3f, 2 + 2 * i), new Vector3(0.6f, 0.6f, 0.6f), true));
		if (park == 1) {
			Build.Add<siderosphere>(Build.Box("siderosphere", new Vector3(5, 1.5f, -6), new Vector3(1, 1, 1), true));
			Build.Box("ring", new Vector3(8, 0.25f, -2), new Vector3(1, 0.5f, 1));
		}
		if (park == 2 || park == 4) {
			Build.Box("container", new Vector3(6, 0.5f, -20), new Vector3(2.4f, 1, 6));
			Build.Add<container_check>(Build.Box("container_top", new Vector3(6, 1.3f, -20), new Vector3(2.4f, 0.6f, 6), true));
		}
		if (park == 4)
			for (int i = 0; i < 3; i++)
				Build.Add<waypoint>(Build.Box("waypoint" + i, new Vector3(-10, 0.5f, -6 - 6 * i), new Vector3(4, 1, 0.5f), true)).index = i;

		if (park == 1) TutorialScene.Build(prefab);
		List<GameObject> all = Engine.Objects();
		Build.Fill(all.GetRange(first, all.Count - first));
	}

	// A concrete tile with its top at ground level.
	static void Ground(float x0, float x1, float z0, float z1) =>
		Build.Box("concrete", new Vector3((x0 + x1) / 2, -0.5f, (z0 + z1) / 2), new Vector3(x1 - x0, 1, z1 - z0));
}
