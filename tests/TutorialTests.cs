// The tutorial through the start program: a first start plays the steps in park 1 (unity02), and the
// last tap saves "course", earns title 19 and goes to the chosen park; the next start skips the tutorial.
using UnityEngine;
using Xunit;

public class TutorialTests {
	static string Screen() => App.Do("screen");

	// The step's text, as the screen prints it.
	static string Shows(int course) => "course_text: " + CourseManager.courses[course].Replace("\n", " / ");

	// The end of the board nearer the player, who sees it from behind the camera.
	static string Tail() {
		Vector3 eye = Camera.main.transform.position;
		return Vector3.Distance(eye, GameObject.Find("body2").transform.position)
			< Vector3.Distance(eye, GameObject.Find("body4").transform.position) ? "body2" : "body4";
	}

	// Runs the commands, then waits up to 8 s for the game to pause on the next step with its text.
	static void StepsOn(int course, params string[] commands) {
		App.Do(commands);
		for (int i = 0; i < 16 && !(Screen().Contains(Shows(course)) && playback.instance.pausing); i++) App.Do("wait 0.5");
		Assert.Contains(Shows(course), Screen());
		Assert.True(playback.instance.pausing);
	}

	// The menu's go button on the park page.
	static void Go() {
		App.Do("wait 1", "tap buttoncentter_play", "wait 0.3", "tap changepark", "wait 0.3", "tap gobg", "wait 2");
	}

	[Fact]
	public void FirstStartWalksTheTutorialAndTheNextStartSkipsIt() {
		string save = App.NewSave();
		App.Start(save);
		Go();
		Assert.Equal("unity02", Application.loadedLevelName);
		Assert.Contains(Shows(0), Screen());
		Assert.Contains("completion: 0", Screen());

		// Moving: a swipe up along the ground pushes the board; the counter rises as it rolls.
		App.Do("touch 240 200", "drag 0 20 10", "lift", "wait 1");
		Assert.Matches("completion: [1-9][0-9]", Screen());
		StepsOn(1);
		Assert.Contains("clickToContinue: Tap to continue", Screen());
		App.Do("tap clickToContinue");
		Assert.False(playback.instance.pausing);

		// Turning: touch the middle of the board and hold the finger off to the side. Holding on after the
		// counter is full lets the board turn toward the coin while the game waits.
		App.Do("touch body", "drag 160 0 1", "hold 60");
		Assert.Matches("completion: [1-9][0-9]", Screen());
		StepsOn(10, "hold 140");
		Assert.DoesNotContain("completion:", Screen());
		// The finger held since before the prompt does not continue as it lifts; a tap of its own does.
		App.Do("lift");
		Assert.True(playback.instance.pausing);
		App.Do("tap clickToContinue");
		Assert.False(playback.instance.pausing);

		// The coin: push on toward it and ride into it.
		StepsOn(2, "touch 240 200", "drag 0 30 8", "lift");
		Assert.False(GameObject.Find("coursemark"));
		App.Do("tap clickToContinue");

		// Flip up: stop the board by holding a finger on the ground, then flick down on the tail.
		StepsOn(3, "touch 240 200", "hold 100", "lift", "touch " + Tail(), "drag 0 -30 1", "lift");
		// Ollie: touch the ring over the board, and land.
		StepsOn(5, "tap clickToOllie");
		App.Do("tap clickToContinue");
		Assert.Contains(Shows(2), Screen());

		// Kickflip: flip up, then flick left from the middle while the game waits, and land.
		StepsOn(6, "touch " + Tail(), "drag 0 -30 1", "lift");
		// From this spin the board often lands upside down; skate_driver turns it back after 2 s at rest.
		StepsOn(7, "touch body", "drag -20 0 1", "lift");
		App.Do("tap clickToContinue");
		Assert.Contains(Shows(8), Screen());

		// Pop shove-it: flick left across the tail, and land.
		StepsOn(9, "touch " + Tail(), "drag -40 0 4", "lift");
		Assert.Contains("text1: POP SHOVE-IT", Screen());
		Assert.Contains("clickToStart2: START", Screen());

		// The last tap: the tutorial is done for good, title 19 is earned, and park 1 (the chosen park) loads.
		App.Do("tap clickToStart", "wait 1.5");
		Assert.Equal(0, PlayerPrefs.GetInt("course", -1));
		Assert.NotEqual(0, PlayerPrefs.GetInt("title_gotten") & 1 << 19);
		Assert.Equal(1, UIGlobal.park_no);
		Assert.Equal("unity02", Application.loadedLevelName);
		Assert.False(GameObject.Find("course_text"));
		App.NoErrors();

		// A later start greets with the daily gold first.
		App.Start(save);
		Assert.False(CourseGlobal.course);
		App.Do("wait 1", "tap daybg", "wait 0.5", "tap daybg", "wait 2", "back");
		Go();
		Assert.Equal("unity02", Application.loadedLevelName);
		Assert.False(GameObject.Find("course_text"));
		Assert.DoesNotContain("course_text", Screen());
		App.NoErrors();
	}
}
