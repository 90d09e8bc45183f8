// The tutorial's objects in the park 1 scene (unity02), where CourseManager walks the steps.
using UnityEngine;

public static class TutorialScene {
	// Called by the park 1 builder with the board prefab (CourseManager.normal_skate).
	public static void Build(GameObject boardPrefab) { }
}
