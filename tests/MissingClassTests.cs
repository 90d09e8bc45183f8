// The rules the eight classes written for the first commit carry, run through a park scene's frames.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test enters a park and reads the statics that these classes keep, such as contact flags and
/// turn counters.
/// </summary>
public class MissingClassTests {
	static Rigidbody Board => BoardManager.skate.rigidbody;

	[Fact]
	public void ASecondPauseKeepsWhatTheFirstKeptForGoon() {
		App.Park(2);
		App.Do("touch 240 120", "drag 0 20 10", "lift");
		Vector3 rolling = Board.velocity;
		// After pausing, the board holds still; a second pause, taken when the velocity is zero,
		// must not overwrite the rolling velocity that goon restores.
		playback.instance.pause(true);
		Vector3 at = Board.transform.position;
		App.Do("wait 1");
		Assert.Equal(at, Board.transform.position);
		Board.velocity = Vector3.zero;
		playback.instance.pause(true);
		playback.instance.goon();
		Assert.False(Board.isKinematic);
		Assert.Equal(rolling, Board.velocity);
	}

	[Fact]
	public void TurnsAreCountedFromTakeOffAndHeldAfterLanding() {
		App.Park(2);
		// The 999s show that take-off resets the counters; a spin of 4 rad/s for 0.2 s is about
		// 46°, inside 1..90.
		angle_counter.Y_angle = angle_counter.Z_angle = 999;
		Board.AddForce(Vector3.up * 350);
		Board.angularVelocity = Vector3.up * 4;
		App.Do("wait 0.2");
		Assert.True(collision_check.air);
		Assert.InRange(angle_counter.Y_angle, 1, 90);
		Assert.InRange(angle_counter.Z_angle, 0, 1);
		while (collision_check.air) App.Do("wait 0.05");
		float turned = angle_counter.Y_angle;
		Assert.InRange(turned, 180, 720);
		App.Do("wait 1");
		// Once the board has landed, the turn total stays as it was.
		Assert.Equal(turned, angle_counter.Y_angle);
	}

	[Fact]
	public void ContactFlagsFollowTheWheelsTheDeckAndTheSurfaceTouchedLast() {
		App.Park(3);
		// Dropped half a unit above the wood, the board first reports air, then both wheels on
		// wood and no other surface flag.
		Board.transform.position = GameObject.Find("wood").transform.position + Vector3.up * 0.5f;
		App.Do("wait 0.1");
		Assert.True(collision_check.air);
		App.Do("wait 1");
		Assert.True(collision_check.w1 && collision_check.w2 && !collision_check.air);
		Assert.True(collision_check.wood);
		Assert.False(collision_check.grass || collision_check.blue || collision_check.yeguang);
		// On its back only the deck touches: no wheel, and not in the air.
		Board.transform.position += Vector3.up * 0.2f;
		Board.transform.Rotate(Vector3.forward * 180);
		App.Do("wait 1");
		Assert.False(collision_check.w1 || collision_check.w2 || collision_check.air);
	}

	[Fact]
	public void EveryParkHasAMissionNameForEachMissionWrappedOnce() {
		App.Start();
		mission_name.format();
		// There are 15 names for park 1 and 20 for each other park; no wrapped line is longer than
		// 24 characters, and a second format changes nothing.
		Assert.Equal(new[] { 15, 20, 20, 20, 20, 20, 20, 20 }, mission_name.level.Select(p => p.Length));
		string[] names = mission_name.level.SelectMany(p => p).ToArray();
		Assert.All(names, n => Assert.All(n.Split('\n'), line => Assert.True(line.Length <= 24, line)));
		mission_name.format();
		Assert.Equal(names, mission_name.level.SelectMany(p => p));
	}
}
