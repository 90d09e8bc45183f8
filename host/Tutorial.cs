// The tutorial's objects in the park 1 scene (unity02), where CourseManager walks the steps. The board starts
// clear of the park's strip, ring and pool with its nose toward +x (CourseManager turns it so), and the coin
// mark stands off to its left, on open ground.
using UnityEngine;

public static class TutorialScene {
	// Called by the park 1 builder with the board prefab (CourseManager.normal_skate).
	public static void Build(GameObject boardPrefab) {
		// The prompts that CourseManager, clickToContinue and clickToOllie show and hide; outside the
		// tutorial CourseManager switches itself and all of them off.
		GameObject root = global::Build.Obj("CourseManager");
		CourseManager cm = global::Build.Add<CourseManager>(root);
		cm.normal_skate = boardPrefab;
		cm.positon = new Vector3(0, 0.2f, 4);
		cm.mc = GameObject.Find("mission_controller").GetComponent<mission_controller>();
		cm.course_text = global::Build.Text("course_text", root).gameObject;

		cm.allCompletion = global::Build.Gui("allCompletion", root).gameObject;
		cm.completion = global::Build.Text("completion", cm.allCompletion);
		global::Build.Add<completion_value>(cm.completion.gameObject);

		cm.clickToContinue = Hidden(global::Build.Text("clickToContinue", root, "Tap to continue").gameObject);
		global::Build.Add<clickToContinue>(cm.clickToContinue);
		// The last page's start button, drawn in the gap of its text ("Click ... to meet more challenges").
		cm.clickToStart = Hidden(global::Build.Gui("clickToStart", root).gameObject);
		global::Build.Add<clickToContinue>(cm.clickToStart);
		cm.clickToStart2 = Hidden(global::Build.Text("clickToStart2", root, "START").gameObject);
		// The ring that flash centres on the board for the ollie.
		cm.clickToOllie = Hidden(global::Build.Gui("clickToOllie", root).gameObject);
		global::Build.Add<clickToOllie>(cm.clickToOllie);
		global::Build.Add<flash>(cm.clickToOllie);

		// Each arrow with a hand that slides the gesture over it: up for a push, right to steer, down on the
		// tail, left for the flicks.
		cm.move_arrow = Arrow("move_arrow", root);
		cm.move_hand = Hand("move_hand", root, new Vector3(0, 0.2f, 2));
		cm.turn_arrow = Arrow("turn_arrow", root);
		cm.turn_hand = Hand("turn_hand", root, new Vector3(0.25f, 0, 2));
		cm.jump_arrow = Arrow("jump_arrow", root);
		cm.jump_hand = Hand("jump_hand", root, new Vector3(0, -0.15f, 2));
		cm.kick_arrow = Arrow("kick_arrow", root);
		cm.kick_hand = Hand("kick_hand", root, new Vector3(-0.25f, 0, 2));
		cm.pop_arrow = Arrow("pop_arrow", root);
		cm.pop_hand = Hand("pop_hand", root, new Vector3(-0.25f, 0, 2));

		cm.coursemark = Hidden(global::Build.Box("coursemark", new Vector3(4, 0.25f, 9), new Vector3(1.5f, 0.5f, 1.5f), true, root));
		global::Build.Add<coursemark>(cm.coursemark);

		// UIcontroller's pictures for the older course flow (course_no 1..3), hidden until it shows them.
		foreach (string n in new[] { "course_ring1", "course_ring2", "course_ring3", "course_arrow1", "course_arrow2", "course_arrow3" })
			Hidden(global::Build.Gui(n).gameObject);
		GameObject cont = Hidden(global::Build.Text("course_continue", null, "Continue").gameObject);
		global::Build.Add<course_continue>(cont);
	}

	static GameObject Hidden(GameObject g) {
		g.active = false;
		return g;
	}

	static GameObject Arrow(string name, GameObject parent) => Hidden(global::Build.Gui(name, parent).gameObject);

	// handmove starts the hand at (0, 0, 2) and moves it to aim.
	static GameObject Hand(string name, GameObject parent, Vector3 aim) {
		GameObject g = Hidden(global::Build.Gui(name, parent).gameObject);
		g.transform.position = Vector3.forward * 2;
		global::Build.Add<handmove>(g).aimPos = aim;
		return g;
	}
}
