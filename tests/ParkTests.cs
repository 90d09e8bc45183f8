// The park scenes through the start program: the board's physics and the park jobs.
// The board starts at the origin with its nose toward -z; ahead lies the park's strip (z -8..-20), behind it
// the park's tokens, mark1 at z 4 and one every 2 further on.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ParkTests {
	static StepClock clock;

	static void Enter(int park, params (string key, int value)[] keys) {
		App.Park(park, keys);
		clock = new GameObject("clock").AddComponent<StepClock>();
	}

	// Records the game time of the last physics step.
	class StepClock : MonoBehaviour {
		public float at;
		void FixedUpdate() { at = Time.time; }
	}

	static (string, int)[] Missions(int park, int upTo) {
		List<(string, int)> keys = new List<(string, int)>();
		for (int i = 1; i <= upTo; i++) keys.Add(("mission_" + park + "_" + i, 1));
		return keys.ToArray();
	}

	static Rigidbody Board => BoardManager.skate.rigidbody;
	static string Text(string name) => GameObject.Find(name)?.guiText.text;
	static MusicPlayer Player => GameObject.Find("musicplayer").GetComponent<MusicPlayer>();

	// Whether the screen shows this line within so many seconds.
	static bool Shows(string line, float seconds) {
		for (float t = 0; t < seconds; t += 0.5f) {
			if (Host.Screenshot().Contains(line)) return true;
			App.Do("wait 0.5");
		}
		return false;
	}

	// Runs frames until the board is back on the ground, then a few more.
	static void Land() {
		for (int i = 0; i < 100 && collision_check.air; i++) App.Do("wait 0.05");
		App.Do("wait 0.1");
	}

	// A flick down on the tail pops the board up; then the finger lifts, or does what follows. A frame that
	// takes two physics steps gives the flick to both, and the second tips the board over (as on a phone):
	// the finger is held still through such a frame first.
	static void Pop(params string[] then) {
		App.Do("touch body4");
		if (Time.time - clock.at + Engine.frameTime * Time.timeScale >= 2 * Time.fixedDeltaTime - 1e-5f) App.Do("hold 1");
		App.Do("drag 0 -30");
		App.Do(then.Length > 0 ? then : new[] { "lift" });
	}
	// A swipe up along the ground behind the board pushes it on.
	static string[] Push(int frames) => new[] { "touch 240 120", "drag 0 20 " + frames, "lift" };

	[Fact]
	public void EveryParkLoadsWithItsBoardAtRestOnTheConcreteAndALiftedBoardComesBackDown() {
		for (int park = 1; park <= 8; park++) {
			Enter(park);
			Assert.True(collision_check.w1 && collision_check.w2, "park " + park);
			Assert.False(collision_check.air);
			Assert.True(material_check_wheel1.concrete);
			App.NoErrors();
		}
		Board.AddForce(Vector3.up * 300);
		App.Do("wait 0.2");
		Assert.True(collision_check.air);
		Assert.True(Board.transform.position.y > 0.3f);
		App.Do("wait 2");
		Assert.False(collision_check.air);
		Assert.InRange(Board.transform.position.y, -0.01f, 0.01f);
		App.NoErrors();
	}

	[Fact]
	public void ABoardMovedIntoAStripIsOnIt() {
		Enter(3);
		GameObject cap = GameObject.Find("cap");
		Board.transform.position = cap.transform.position;
		App.Do("wait 0.1");
		Assert.True(strip_check.on);
		Assert.Same(cap, strip_check.strip);
	}

	[Fact]
	public void ASwipeOnTheGroundPushesTheBoardAndADragOnItsMiddleSteers() {
		Enter(2);
		App.Do(Push(10));
		Assert.True(Board.velocity.z < -2, "pushed nose first");
		App.Do("touch body", "drag 100 0", "hold 30", "lift");
		Assert.True(Board.transform.forward.x > 0.3f, "turned");
		App.Do(Push(40));
		Assert.InRange(Board.velocity.magnitude, 5.8f, 6.6f);
		Assert.True(Vector3.Angle(Board.velocity, -Board.transform.forward) < 1, "rolls where its nose points");
		App.NoErrors();
	}

	[Fact]
	public void TricksAreNamedAndScoredOnLanding() {
		Enter(2);
		Pop("lift", "wait 0.7", "touch body", "hold 3", "lift");
		Land();
		Assert.Equal("OLLIE", Text("text1"));
		Assert.Equal("Score:", Text("scoremaohao"));
		Assert.True(int.Parse(Text("score")) > 0);
		Pop("lift", "touch body", "drag -30 0", "lift");
		Land();
		Assert.Equal("KICKFLIP", Text("text1"));
		Pop("lift", "touch body", "drag 30 0", "lift");
		Land();
		Assert.Equal("HEELFLIP", Text("text1"));
		// A spin on the pop, caught (held still on the middle) once past a quarter turn, then a flip: a combo.
		Pop("drag -40 0 6", "lift", "wait 0.4", "touch body", "hold 3", "drag -30 0", "lift");
		Land();
		Assert.Equal("POP SHOVE-IT\nKICKFLIP", Text("text1"));
		Pop("drag -30 0 2", "lift");
		Land();
		Assert.Equal("POP SHOVE-IT", Text("text1"));
		// A flick twice as fast turns the board one and a half times: it lands on its back.
		Pop("lift", "touch body", "drag -60 0", "lift");
		Land();
		Assert.Equal("FAILED", Text("scoremaohao"));
		Assert.Equal("", Text("score"));
		App.NoErrors();
	}

	[Fact]
	public void ALineMultipliesItsTricksAndIsBankedWhenItEnds() {
		Enter(2);
		App.Do(Push(12));
		App.Do("wait 1.6");
		Pop("lift", "wait 0.7", "touch body", "hold 60", "lift", "wait 1");
		Assert.Equal("50 50 GRIND", Text("text1"));
		string[] line = Text("score_text").Split(" * ");
		Assert.Equal("2", line[1]);
		Assert.InRange(float.Parse(Text("time_text")), 25, 29.9f);
		// The line ends when the board stops or its 30 s run out; "Line Ended" shows for 2 s.
		for (int i = 0; i < 70 && Text("cscore_text") == ""; i++) App.Do("wait 0.5");
		string banked = (int.Parse(line[0]) * 2).ToString();
		Assert.Equal("Line Ended", Text("time_text"));
		Assert.Equal(banked, Text("score_text"));
		Assert.Equal(banked, Text("cscore_text"));
		string digits = "";
		foreach (string d in new[] { "cscore1w", "cscore2w", "cscore3w", "cscore4w", "cscore1", "cscore2", "cscore3", "cscore4" })
			if (GameObject.Find(d) != null) digits += GameObject.Find(d).guiTexture.texture.name;
		Assert.Equal(banked, digits);
		Assert.Equal(banked, PlayerPrefs.GetInt("total_pts").ToString());
		App.NoErrors();
	}

	[Fact]
	public void AMissionDonePaysACoinShowsItsBannerAndOpensTheNext() {
		Enter(1, ("mission_done", 29));
		Pop();
		// Park 1's fourth mission is a jump.
		Assert.Contains("ui_missioncomp: MISSION COMPLETE", Host.Screenshot());
		Assert.Equal(1, Global.gold);
		Assert.Equal(1, PlayerPrefs.GetInt("mission_1_4"));
		Assert.Equal(30, PlayerPrefs.GetInt("mission_done"));
		Assert.True(Shows("uilvup: LEVEL UP", 10));
		Assert.Equal(2, Global.level);
		App.Do("tap pause", "wait 1");
		Assert.Equal("Hold a grind for 3s", Text("m5_text"));
		Assert.Equal("Jump once", Text("m6_text"));
		Assert.Equal(Color.green, GameObject.Find("gou6").guiTexture.color);
		App.NoErrors();
	}

	// Puts the board at rest at x, z, nose still toward -z.
	static void Place(float x, float z) {
		Board.velocity = Board.angularVelocity = Vector3.zero;
		Board.transform.position = new Vector3(x, Board.transform.position.y, z);
		App.Do("wait 0.2");
	}

	[Fact]
	public void RidingThroughParkFoursThreeGatesCompletesItsFirstMission() {
		Enter(4);
		// The gates stand at x -12..-8, one every 6 along -z from z -6.
		Place(-6, 0);
		App.Do(Push(40));
		App.Do("wait 4");
		Assert.Equal(0, PlayerPrefs.GetInt("mission_4_1"));
		Place(-10, 0);
		App.Do(Push(40));
		App.Do("wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("mission_4_1"));
		App.NoErrors();
	}

	[Fact]
	public void AKickflipThroughParkOnesSphereCompletesItsThirteenthMission() {
		Enter(1, Missions(1, 12));
		Pop("lift", "touch body", "drag -30 0", "lift");
		Land();
		Assert.Equal("KICKFLIP", Text("text1"));
		Assert.Equal(0, PlayerPrefs.GetInt("mission_1_13"));
		// Right below the sphere, the jump goes through it.
		Place(5, -6);
		Pop("lift", "touch body", "drag -30 0", "lift");
		Land();
		Assert.Equal("KICKFLIP", Text("text1"));
		Assert.Equal(1, PlayerPrefs.GetInt("mission_1_13"));
		App.NoErrors();
	}

	[Fact]
	public void TokensComeOneAtATimeAndTheLastFinishesTheParkAndOpensTheNext() {
		List<(string, int)> save = new List<(string, int)>(Missions(1, 14)) { ("mark_num1", 8) };
		Enter(1, save.ToArray());
		Assert.NotNull(GameObject.Find("mark9"));
		Assert.Null(GameObject.Find("mark10"));
		// The token is behind the board: the arrow stands at the bottom edge's middle; turned right, the board
		// has it on the right edge.
		GUITexture arrow = GameObject.Find("scan").guiTexture;
		Assert.True(arrow.enabled);
		Assert.Equal(230, arrow.pixelInset.x, 0.01f);
		Assert.Equal(0, arrow.pixelInset.y);
		App.Do("touch body", "drag 100 0", "hold 30", "lift");
		Assert.Equal(460, arrow.pixelInset.x);
		App.Do("touch body", "drag -100 0", "hold 30", "lift");
		// A short swipe down rolls the board tail first and the camera turns round; a swipe up rides on that way.
		App.Do("touch 240 120", "drag 0 -20 3", "lift");
		Assert.False(myCamera.follow_behind);
		App.Do(Push(30));
		Assert.False(arrow.enabled);
		App.Do("wait 5");
		Assert.Equal(10, PlayerPrefs.GetInt("mark_num1"));
		Assert.Equal(1, PlayerPrefs.GetInt("mission_1_15"));
		Assert.Equal(3, Global.gold);
		Assert.Null(GameObject.Find("scan"));
		Assert.True(Global.hasPark(2));
		Assert.True(Shows("uinewpark: NEW PARK", 15));
		App.NoErrors();
	}

	[Fact]
	public void RidingOntoTheStripWithAFingerOnTheBoardGrindsAlongIt() {
		Enter(3);
		App.Do(Push(12));
		App.Do("wait 1.6");
		Pop("lift", "wait 0.7", "touch body", "hold 50");
		Assert.Equal("50 50 GRIND", Text("text1"));
		Assert.False(Board.useGravity);
		Assert.Equal(0, Board.velocity.y);
		Assert.True(Board.velocity.z < -1 && Board.velocity.x == 0, "runs along the strip");
		Assert.Contains(Player.board.clip, new[] { Player.rs_wheel_grind, Player.rs_board_grind });
		Assert.True(Player.board.isPlaying);
		// Park 3's third mission: a 50-50 grind on the cap.
		Assert.Equal(1, PlayerPrefs.GetInt("mission_3_3"));
		App.Do("lift", "wait 1");
		Assert.True(Board.useGravity);
		App.NoErrors();
	}

	[Fact]
	public void ThePauseMenuFreezesTheBoardListsTheMissionsAndResumesRestartsOrGoesHome() {
		List<(string, int)> save = new List<(string, int)>(Missions(1, 14)) { ("mark_num1", 3) };
		Enter(1, save.ToArray());
		App.Do(Push(8));
		App.Do("back", "wait 2");
		Assert.True(Board.isKinematic);
		Vector3 at = Board.transform.position;
		Assert.Equal("Collect 10 coins(3/10)", Text("m1_text"));
		Assert.Equal("Do a kickflip", Text("m2_text"));
		Assert.Equal(Color.clear, GameObject.Find("gou1").guiTexture.color);
		Assert.Equal(Color.green, GameObject.Find("gou2").guiTexture.color);
		Assert.Equal(at, Board.transform.position);
		App.Do("tap continue", "wait 2");
		Assert.False(Board.isKinematic);
		Assert.True(Board.transform.position.z < at.z - 1, "rolls on");
		App.Do("tap pause", "wait 2", "tap help");
		Assert.Contains("helptext: Swipe your finger", Host.Screenshot());
		App.Do("back", "wait 0.5");
		Assert.DoesNotContain("helptext", Host.Screenshot());
		Assert.Equal(UIcontroller.PAGE_PAUSE, UIcontroller.page);
		App.Do("tap restart", "wait 1.5");
		Assert.Equal("unity02", Application.loadedLevelName);
		Assert.InRange(Board.transform.position.z, -0.01f, 0.01f);
		Assert.Equal(UIcontroller.PAGE_GAME, UIcontroller.page);
		App.Do("tap pause", "wait 2", "tap home", "wait 1");
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(3, UIGlobal.page);
		App.NoErrors();
	}

	[Fact]
	public void TheParkSoundsFollowTheBoardAndEffectsOffSilencesThem() {
		Enter(1);
		App.Do(Push(10));
		Assert.Equal(Player.rs_ride_concrete, Player.ride.clip);
		Assert.True(Player.ride.isPlaying);
		Pop();
		Assert.Equal(Player.re_mission_complete, Player.mission.clip);
		Assert.True(Player.mission.isPlaying);
		Land();
		Assert.Equal(Player.rs_land_drop_hard_concrete, Player.landdrophard.clip);
		Assert.True(Player.landdrophard.isPlaying);
		// Landing on its back, the deck crashes on the concrete.
		Pop("lift", "touch body", "drag -60 0", "lift");
		Land();
		Assert.Equal(Player.rs_crash_concrete, Player.bump.clip);
		Assert.True(Player.bump.isPlaying);
		// Effects off, as the menu's sound button sets it: a step on the ground makes no sound.
		Global.mfx = false;
		App.Do("wait 1", "touch 240 120");
		Assert.False(Player.footsteps.isPlaying);
		Global.mfx = true;
		App.Do("lift", "touch 240 120");
		Assert.True(Player.footsteps.isPlaying);
		// A jump with a quarter spin lands across the board's path: the wheels skid.
		Enter(2);
		App.Do(Push(10));
		Pop("drag -25 0 2", "lift");
		Land();
		Assert.Equal(Player.rs_wheel_skid, Player.skid.clip);
		// Rolling off park 3's wood onto the concrete, the wheels leave the wood and the ride sounds of concrete.
		Enter(3);
		Place(-6, -7);
		App.Do(Push(10));
		Assert.Equal(Player.rs_ride_wood, Player.ride.clip);
		App.Do("wait 2");
		Assert.True(Board.transform.position.z < -11, "off the wood");
		Assert.Equal(Player.rs_ride_concrete, Player.ride.clip);
		App.NoErrors();
	}

	[Fact]
	public void ParkFoursSecondFloorMissionsCountOnlyUpOnIt() {
		Enter(4, Missions(4, 16));
		// Far out along z but on the ground: a kickflip is not one from the second floor, nor 200 points on it.
		Place(-3, 14);
		Pop("lift", "touch body", "drag -30 0", "lift");
		Land();
		Assert.Equal("KICKFLIP", Text("text1"));
		Assert.Equal(0, PlayerPrefs.GetInt("mission_4_18"));
		mission_controller mc = GameObject.Find("mission_controller").GetComponent<mission_controller>();
		mc.response_action("OLLIE", 200);
		Assert.Equal(0, PlayerPrefs.GetInt("mission_4_17"));
		// Up on the second floor (x 12..24, top at y 2) the same trick counts.
		Board.transform.position = new Vector3(18, 2.05f, 0);
		App.Do("wait 0.3");
		mc.response_action("OLLIE", 200);
		Assert.Equal(1, PlayerPrefs.GetInt("mission_4_17"));
		App.NoErrors();
	}

	[Fact]
	public void ParkTricksCountTowardAnOpenDailyTask() {
		// Today's tasks were dealt already: the first, 20 ollies, is under way at 18.
		Enter(2, ("dt0", 2), ("dt0_count", 18), ("day", System.DateTime.Now.DayOfYear), ("days", 1), ("done", 1));
		DTGlobal.recover();
		Pop("lift", "wait 0.7", "touch body", "hold 3", "lift");
		Land();
		Assert.Equal("OLLIE", Text("text1"));
		Assert.Equal(19, PlayerPrefs.GetInt("dt0_count"));
		Pop("lift", "wait 0.7", "touch body", "hold 3", "lift");
		Land();
		Assert.Equal(20, PlayerPrefs.GetInt("dt0_count"));
		Assert.Equal(DTGlobal.DT_REWARD, PlayerPrefs.GetInt("dt0"));
		Assert.True(Shows("ui_dt: DAILY TASK COMPLETE", 10));
		App.NoErrors();
	}
}
