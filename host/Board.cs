// The board prefab that BoardManager and CourseManager instantiate: a rigidbody named "skateboard" with the
// deck parts the scripts name (body, body2..body5, border1..12, head1, head2, side1, side2) as box colliders,
// and two wheels that are rigidbodies of their own. head1's end (local -z) is the nose.
using UnityEngine;

public static class Board {
	public static GameObject Prefab() {
		GameObject board = Build.Obj("skateboard");
		Rigidbody rb = board.AddComponent<Rigidbody>();
		rb.drag = 0.2f;
		// A 0.2 x 0.06 x 0.8 board of mass 1.
		rb.inertiaTensor = new Vector3(0.054f, 0.057f, 0.0036f);
		board.AddComponent<Renderer>();
		const float deck = 0.08f;
		Part(board, "body", 0, deck, 0, 0.2f, 0.02f, 0.3f);
		Part(board, "body2", 0, deck, -0.2f, 0.2f, 0.02f, 0.1f);
		Part(board, "body3", 0, deck, -0.28f, 0.2f, 0.02f, 0.06f);
		Part(board, "body4", 0, deck, 0.2f, 0.2f, 0.02f, 0.1f);
		Part(board, "body5", 0, deck, 0.28f, 0.2f, 0.02f, 0.06f);
		Part(board, "head1", 0, deck + 0.01f, -0.36f, 0.18f, 0.02f, 0.06f);
		Part(board, "head2", 0, deck + 0.01f, 0.36f, 0.18f, 0.02f, 0.06f);
		Part(board, "side1", -0.105f, deck, 0, 0.01f, 0.03f, 0.2f);
		Part(board, "side2", 0.105f, deck, 0, 0.01f, 0.03f, 0.2f);
		for (int i = 0; i < 6; i++) {
			float x = i % 2 == 0 ? -0.105f : 0.105f, z = 0.15f + 0.07f * (i / 2);
			Part(board, "border" + (i + 1), x, deck, -z, 0.01f, 0.03f, 0.07f);
			Part(board, "border" + (i + 7), x, deck, z, 0.01f, 0.03f, 0.07f);
		}
		GameObject wheel1 = Wheel(board, "wheel1", -0.25f), wheel2 = Wheel(board, "wheel2", 0.25f);
		wheel1.AddComponent<material_check_wheel1>();
		wheel2.AddComponent<material_check_wheel2>();
		skate_driver driver = board.AddComponent<skate_driver>();
		driver.head1 = board.transform.Find("head1").gameObject;
		driver.head2 = board.transform.Find("head2").gameObject;
		driver.wheel1 = wheel1;
		driver.wheel2 = wheel2;
		driver.body2 = board.transform.Find("body2").gameObject;
		driver.body3 = board.transform.Find("body3").gameObject;
		driver.body4 = board.transform.Find("body4").gameObject;
		driver.body5 = board.transform.Find("body5").gameObject;
		driver.hj1 = wheel1.GetComponent<HingeJoint>();
		driver.hj2 = wheel2.GetComponent<HingeJoint>();
		board.AddComponent<action>();
		board.AddComponent<collision_check>();
		board.AddComponent<angle_counter>();
		board.AddComponent<collision_sound>();
		Engine.MakeAsset(board);
		return board;
	}

	static GameObject Part(GameObject board, string name, float x, float y, float z, float w, float h, float d) =>
		Build.Box(name, new Vector3(x, y, z), new Vector3(w, h, d), false, board);

	// A truck with its wheels, turned 90 degrees about z at rest as skate_driver sets it.
	static GameObject Wheel(GameObject board, string name, float z) {
		GameObject wheel = Build.Box(name, new Vector3(0, 0.03f, z), new Vector3(0.06f, 0.2f, 0.06f), false, board);
		wheel.transform.localEulerAngles = Vector3.forward * 90;
		wheel.AddComponent<Rigidbody>();
		wheel.AddComponent<HingeJoint>();
		wheel.AddComponent<collision_check>();
		return wheel;
	}
}
