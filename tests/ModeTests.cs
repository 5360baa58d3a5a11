using System;
using System.IO;
using System.Linq;
using Xunit;

public class ModeTests {

	[Fact]
	public void ShortRaceEndsAtTheFloorWithTheBestTimeSavedAndPosted () {
		// Screen 3 is the first finish. MenuSelect there restarts (screen 4), screen 5 is the
		// second finish, and MAIN MENU returns to Menu (screen 6). LEADERBOARDS prints in screen
		// 8, and the stats page opens in screen 11.
		Run run = new Run(Run.Prefs(), "alice", "click PLAY", "click SHORT RACE", "wait 130", "press MenuSelect", "wait 130", "click MAIN MENU",
			"click BACK", "click LEADERBOARDS", "press MenuDown", "press MenuDown", "press MenuSelect");
		Assert.Contains("-- GridFall --\nTime: ", run.screens[2]);
		foreach (int finished in new[] { 3, 5 }) {
			Assert.Contains("-- GridFall --\nFINISHED!\nTIME:", run.screens[finished]);
			Assert.Contains("BEST TIME:", run.screens[finished]);
		}
		Assert.True(Run.Number(run.screens[4], "Time:") < 1);
		// The saved best is the lower of the two finish times.
		float best = Math.Min(Run.Number(run.screens[3], "TIME:"), Run.Number(run.screens[5], "TIME:"));
		Assert.Equal(best, Run.Number(run.screens[5], "BEST TIME:"));
		Assert.Contains("-- Menu --", run.screens[6]);
		Assert.Contains("LEADERBOARD_ID_GRIDFALL: ", run.screens[8]);
		// Both sides are compared as text with two decimals.
		Assert.Equal(best.ToString("f2"), Run.Number(run.screens[11], "SHORT RACE RECORD:").ToString("f2"));
	}

	// AchievementCheck runs before the timer: on the frame the race ends it still sees the previous best
	[Fact]
	public void LongRaceEndsAtItsFloorAndBeatingTheBestUnlocksAnAchievement () {
		string prefs = Run.Prefs("alice Best Time Long\t300");
		// Screen 3 is the first finish. RESTART resets the clock, and the keyboard choice after
		// the second finish returns to Menu in screen 7.
		Run run = new Run(prefs, "alice", "click PLAY", "click LONG RACE", "wait 260", "click RESTART", "wait 260", "press MenuDown", "press MenuSelect",
			"click BACK", "click LEADERBOARDS", "click ACHIEVEMENTS");
		Assert.Contains("-- GridFallLong --\nFINISHED!\nTIME:", run.screens[3]);
		Assert.True(Run.Number(run.screens[3], "BEST TIME:") < 300);
		Assert.True(Run.Number(run.screens[4], "Time:") < 1);
		Assert.Contains("-- GridFallLong --\nFINISHED!\n", run.screens[5]);
		Assert.Contains("-- Menu --", run.screens[7]);
		Assert.Contains("LEADERBOARD_ID_GRIDFALL_LONG: ", run.screens[9]);
		Assert.Contains("Achievements unlocked: ACHIEVEMENT_ID_6", run.screens[10]);
		// The unlock is also written to the file under the account's key.
		Assert.Contains("alice Achievement6\t1", File.ReadAllText(prefs));
	}

	[Fact]
	public void SprintCountsDownWhileRingsKeepComingBelow () {
		string prefs = Run.Prefs();
		Run run = new Run(prefs, "alice", "click PLAY", "click 60 SECOND SPRINT", "wait 30", "wait 31");
		// The click's quarter-second run has already taken the clock below 60.
		Assert.Equal(59.76f, Run.Number(run.screens[2], "Time:"));
		Assert.True(Run.Number(run.screens[3], "Distance:") > 1000);
		Assert.Contains("-- 60Seconds --\nFINISHED!\n", run.screens[4]);
		float distance = Run.Number(run.screens[4], "DISTANCE:");
		Assert.Equal(distance, Run.Number(run.screens[4], "BEST DISTANCE:"));
		// The saved record matches the shown distance to two decimals.
		Assert.Equal(distance, Run.Number(File.ReadAllText(prefs), "alice 60 Seconds Best\t"), 2);
		Assert.Contains(run.Objects("Ring"), ring => ring.transform.position.y < 5000 - distance);
	}

	[Fact]
	public void CheckpointAddsTimeAndEndsWithTheDistance () {
		string prefs = Run.Prefs();
		Run run = new Run(prefs, "alice", "click PLAY", "click CHECKPOINT", "wait 45", "wait 15");
		// The clock starts near 40, so after a 45 s wait any time above 0 in screen 3 means
		// checkpoints added time.
		Assert.Equal(39.76f, Run.Number(run.screens[2], "Time:"));
		Assert.True(Run.Number(run.screens[3], "Time:") > 0);
		Assert.NotEmpty(run.Objects("Checkpoint(Clone)"));
		Assert.Contains("-- Checkpoint --\nFINISHED!\n", run.screens[4]);
		Assert.True(Run.Number(run.screens[4], "DISTANCE:") > 1000);
		Assert.Contains("alice Checkpoint Best\t", File.ReadAllText(prefs));
	}

	[Fact]
	public void EachRingPassedCountsOnceAndMakesThePlayerTenPercentFaster () {
		Run run = new Run(Run.Prefs(), "alice", "click PLAY", "click SHORT RACE", "wait 100");
		int hits = run.Static("RingHit", "ringHit");
		Type collider = run.Type("UnityEngine.Collider");
		Assert.True(hits > 0);
		// A hit ring has lost its collider, so the rings without one number the same as the static
		// hit count.
		Assert.Equal(hits, run.Objects("Ring").Count(ring => ring.GetComponent(collider) == null));
		dynamic motor = run.Objects("Player")[0].GetComponent(run.Type("CharacterMotor"));
		// Each hit multiplies the fall speed limit by 1.1, starting from Player's 40: two hits
		// give 40 × 1.21 = 48.4.
		Assert.Equal(40 * Math.Pow(1.1, hits), motor.movement.maxFallSpeed, 3);
		Assert.True(Run.Number(run.screens[3], "Speed:") > 40);
	}

	[Fact]
	public void TiltAndTouchSteerTheFallingPlayer () {
		dynamic start = Position("click PLAY", "click SHORT RACE");
		dynamic still = Position("click PLAY", "click SHORT RACE", "wait 3");
		// The click switches controls to tilt before the race, and "tilt 1 0.5" moves the player
		// toward +x and +z.
		dynamic tilted = Position("click CONTROLS: TOUCH", "click PLAY", "click SHORT RACE", "tilt 1 0.5", "wait 3");
		// With a 1280 × 720 screen the touch at (1280, 360) is 640 right of centre at the centre's
		// height. Its direction normalises to (1, 0, 0), so only x changes.
		dynamic touched = Position("click PLAY", "click SHORT RACE", "touch 1280 360", "wait 3");
		Assert.Equal((start.x, start.z), (still.x, still.z));
		// Gravity 20 with no input drops the player over 50 units in 3 s, while x and z stay put.
		Assert.True(still.y < start.y - 50);
		Assert.True(tilted.x > start.x + 10 && tilted.z > start.z + 5);
		Assert.True(touched.x > start.x + 10);
		Assert.Equal(start.z, touched.z);
	}

	static dynamic Position (params string[] commands) {
		return new Run(Run.Prefs(), "alice", commands).Objects("Player")[0].transform.position;
	}

	[Fact]
	public void PauseStopsTheClockAndItsChoicesWorkByClickAndKeyboard () {
		// Screen 4 is the pause, screen 5 is 5 s later, and screen 6 follows Continue. MenuSelect
		// continues in screen 8, and Restart by click and by keyboard gives screens 10 and 13.
		// MenuUp then select leaves for Menu in screen 16, and the Main Menu click after a new
		// race does the same in screen 19.
		Run run = new Run(Run.Prefs(), "alice", "click PLAY", "click SHORT RACE", "wait 2",
			"press Pause", "wait 5", "click Continue",
			"press Pause", "press MenuSelect",
			"press Pause", "click Restart",
			"press Pause", "press MenuDown", "press MenuSelect",
			"press Pause", "press MenuUp", "press MenuSelect",
			"click SHORT RACE", "press Pause", "click Main Menu");
		Assert.Contains("[Continue]\n[Restart]\n[Main Menu]", run.screens[4]);
		float paused = Run.Number(run.screens[4], "Time:");
		// A paused clock holds its time through the 5 s wait.
		Assert.Equal(paused, Run.Number(run.screens[5], "Time:"), 2);
		Assert.DoesNotContain("[Continue]", run.screens[6]);
		Assert.True(Run.Number(run.screens[6], "Time:") > paused + 0.2f);
		Assert.True(Run.Number(run.screens[8], "Time:") > Run.Number(run.screens[7], "Time:"));
		Assert.True(Run.Number(run.screens[10], "Time:") < 1);
		Assert.True(Run.Number(run.screens[13], "Time:") < 1);
		Assert.Contains("-- Menu --", run.screens[16]);
		Assert.Contains("-- Menu --", run.screens[19]);
	}

	[Fact]
	public void SlowRacesUnlockAchievementsThatThePageShows () {
		string prefs = Run.Prefs();
		// The first race runs with no input. After the restart the tilt steers the player, and
		// that finish is slower than both 120 s and the first.
		Run run = new Run(prefs, "alice", "click CONTROLS: TOUCH", "click PLAY", "click SHORT RACE", "wait 130", "press MenuSelect", "tilt 1 1", "wait 130",
			"click MAIN MENU", "click BACK", "click ACHIEVEMENTS", "press MenuDown", "press MenuSelect");
		Assert.True(Run.Number(run.screens[7], "TIME:") > Math.Max(120, Run.Number(run.screens[4], "TIME:")));
		// Screen 10 is the listing printed by the ACHIEVEMENTS click, and screen 12 is the
		// achievements page.
		Assert.Contains("Achievements unlocked: ACHIEVEMENT_ID_1, ACHIEVEMENT_ID_3", run.screens[10]);
		Assert.Contains("Falling turtles go faster - Unlocked", run.screens[12]);
		Assert.Contains("Better luck next time - Unlocked", run.screens[12]);
		Assert.Contains("alice Achievement1\t1", File.ReadAllText(prefs));
	}
}
