/*
 * Drives the menu scene with typed commands and checks the printed screens. Each test starts the
 * game with a prefs file and an account name; screens[0] is what the loaded menu shows, and
 * screens[n] is what shows after the n-th command. Runs that reuse one prefs file see what an
 * earlier run saved when it exited, so settings and records can be checked across starts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests {

	[Fact]
	public void StartShowsTheMainMenuAndEscapeQuits () {
		// Escape quits during the frames of its own command, so neither it nor the later wait
		// prints a screen and only the start screen remains.
		Run run = new Run(Run.Prefs(), "alice", "press Escape", "wait 1");
		Assert.Single(run.screens);
		Assert.Contains("-- Menu --\nCYBER DROP\n", run.screens[0]);
		foreach (string button in new[] { "[PLAY]", "[CREDITS]", "[ACHIEVEMENTS]", "[LEADERBOARDS]", "[SOUND: OFF]", "[CONTROLS: TOUCH]" })
			Assert.Contains(button, run.screens[0]);
	}

	[Fact]
	public void SignInNeedsAnAccount () {
		Run signedIn = new Run(Run.Prefs(), "alice");
		Assert.Contains("Authentication successful", signedIn.output);
		Assert.DoesNotContain("[LOG-IN]", signedIn.screens[0]);

		// With no account, sign-in fails once at start and again on the LOG-IN click, and the
		// signed-out menu leaves ACHIEVEMENTS out.
		Run nobody = new Run(Run.Prefs(), null, "click LOG-IN");
		Assert.Equal(2, Regex.Matches(nobody.output, "Authentication failed").Count);
		Assert.Contains("[LOG-IN]", nobody.screens[1]);
		Assert.DoesNotContain("[ACHIEVEMENTS]", nobody.screens[1]);
	}

	[Fact]
	public void KeyboardOpensEachPageAndGoesBack () {
		// Each page takes three commands after the one before, so page k opens in screens[3k+1]
		// and the main menu is back in screens[3k+2]. Page 0 needs no move, so screen 3 is the
		// move toward page 1. A Menu axis of 1 moves on one entry, as MenuDown does, and each page
		// is left a different way.
		Run run = new Run(Run.Prefs(), "alice",
			"press MenuSelect", "press Escape",
			"press MenuDown", "press MenuSelect", "press MenuSelect",
			"axis Menu 1", "press MenuSelect", "click BACK",
			"press MenuDown", "press MenuSelect", "press Escape",
			"press MenuDown", "press MenuSelect", "click Back",
			"axis Menu 1", "press MenuSelect", "press Escape");
		string[] pages = { "MODE SELECT", "ACHIEVEMENTS", "STATS", "HELP", "CREDITS", "SETTINGS" };
		for (int page = 0; page < pages.Length; page++) {
			Assert.Contains("\n" + pages[page] + "\n", run.screens[page * 3 + 1]);
			Assert.DoesNotContain("CYBER DROP", run.screens[page * 3 + 1]);
			Assert.Contains("CYBER DROP", run.screens[page * 3 + 2]);
		}
	}

	[Fact]
	public void ModeSelectLoadsTheNamedScene () {
		string[][] ways = {
			new[] { "click SHORT RACE" },
			new[] { "press MenuDown", "press MenuSelect" },
			new[] { "click 60 SECOND SPRINT" },
			new[] { "press MenuUp", "press MenuUp", "press MenuSelect" } };
		string[] scenes = { "GridFall", "GridFallLong", "60Seconds", "Checkpoint" };
		for (int mode = 0; mode < ways.Length; mode++) {
			// The first select opens MODE SELECT from the main menu's first entry, then each way
			// picks one mode.
			Run run = new Run(Run.Prefs(), "alice", new[] { "press MenuSelect" }.Concat(ways[mode]).ToArray());
			// Only a loaded race shows the "Time: " line right under its scene name.
			Assert.Contains("-- " + scenes[mode] + " --\nTime: ", run.screens[run.screens.Count - 1]);
		}
	}

	[Fact]
	public void APageLeftByClickingBackTakesNoSelectWhenTheKeyboardReopensIt () {
		// Screen 3 follows the second select: the page opens again and does not act on that same
		// select.
		Run mode = new Run(Run.Prefs(), "alice", "press MenuSelect", "click BACK", "press MenuSelect");
		Assert.Contains("-- Menu --\nMODE SELECT\n", mode.screens[3]);
		// MenuUp from the first entry reaches SETTINGS, and screen 4 shows that the reopening
		// select did not toggle the sound.
		Run settings = new Run(Run.Prefs(), "alice", "press MenuUp", "press MenuSelect", "click BACK", "press MenuSelect");
		Assert.Contains("SETTINGS\n[SOUND: OFF]", settings.screens[4]);
	}

	[Fact]
	public void StatsAndAchievementsPagesShowTheSavedRecords () {
		// Lines are in the prefs file's form, key then tab then value, and each record key starts
		// with the account name.
		string prefs = Run.Prefs("alice Best Time\t42", "alice Best Time Long\t99", "alice 60 Seconds Best\t1234", "alice Checkpoint Best\t4321", "alice Achievement2\t1");
		Run run = new Run(prefs, "alice", "press MenuDown", "press MenuSelect", "press MenuSelect", "press MenuDown", "press MenuSelect");
		Assert.Contains("Gone in 50 seconds - Unlocked", run.screens[2]);
		Assert.Contains("Falling turtles go faster - Not Unlocked", run.screens[2]);
		Assert.Contains("SHORT RACE RECORD: 42 SECONDS\nLONG RACE RECORD: 99 SECONDS\n60 SECOND SPRINT RECORD: 1234 METRES\nCHECKPOINT RECORD: 4321 METRES", run.screens[5]);
	}

	[Fact]
	public void MainMenuSoundAndControlsAreSavedForTheNextStart () {
		string prefs = Run.Prefs();
		// Sound starts off and controls start on touch; each click flips one of them.
		Run first = new Run(prefs, "alice", "click SOUND: OFF", "click CONTROLS: TOUCH");
		Assert.Contains("[SOUND: ON]", first.screens[2]);
		Assert.Contains("[CONTROLS: TILT]", first.screens[2]);

		// The second run reads the file that the first one saved when it exited.
		Run next = new Run(prefs, "alice");
		Assert.Contains("[SOUND: ON]", next.screens[0]);
		Assert.Contains("[CONTROLS: TILT]", next.screens[0]);
	}

	[Fact]
	public void DeleteSaveAsksThenNoKeepsAndYesDeletesTheRecords () {
		string prefs = Run.Prefs("alice Best Time\t42");
		string[] toDelete = { "press MenuUp", "press MenuSelect", "click DELETE SAVE" };
		string[] toStats = { "press MenuDown", "press MenuDown", "press MenuSelect" };

		Run asked = new Run(prefs, "alice", toDelete.Append("click NO").ToArray());
		// Screen 3 is the dialog opened by DELETE SAVE, and NO closes it in screen 4.
		Assert.Contains("[NO]\n[YES]", asked.screens[3]);
		Assert.DoesNotContain("[YES]", asked.screens[4]);
		Assert.Contains("SHORT RACE RECORD: 42 SECONDS", new Run(prefs, "alice", toStats).screens[3]);

		// With YES chosen by keyboard, a dialog left by Escape or by a click on NO takes no later select
		string[] toYes = { "press MenuUp", "press MenuSelect", "press MenuDown", "press MenuDown", "press MenuSelect", "press MenuDown" };
		new Run(prefs, "alice", toYes.Concat(new[] { "press Escape", "press MenuSelect" }).ToArray());
		Run reopened = new Run(prefs, "alice", toYes.Concat(new[] { "click NO", "press MenuSelect" }).ToArray());
		// Screen 8 is after the select that follows NO: the dialog opens again instead of
		// confirming YES, so the record survives.
		Assert.Contains("[NO]\n[YES]", reopened.screens[8]);
		Assert.Contains("SHORT RACE RECORD: 42 SECONDS", new Run(prefs, "alice", toStats).screens[3]);

		new Run(prefs, "alice", toDelete.Append("click YES").ToArray());
		Assert.Contains("SHORT RACE RECORD: 0 SECONDS", new Run(prefs, "alice", toStats).screens[3]);
	}

	[Fact]
	public void SoundControlSetsTheVolumeFromTheSoundSetting () {
		Run run = new Run(Run.Prefs(), "alice", "click PLAY", "click SHORT RACE");
		// The volume is read from the AudioListener static once the run ends; a race started with
		// sound off keeps it at 0.
		Assert.Equal(0f, run.Static("UnityEngine.AudioListener", "volume"));
		Run toggled = new Run(Run.Prefs("Sound\t1"), "alice", "click SOUND: ON");
		Assert.Equal(0f, toggled.Static("UnityEngine.AudioListener", "volume"));
	}

	[Fact]
	public void SettingsPageSoundAndControlsLastOnTheWayBack () {
		// The select on the settings page turns sound back off after the main menu turned it on,
		// and CONTROLS turns tilt on. The screen after Escape and the race then keep both
		// settings.
		Run run = new Run(Run.Prefs(), "alice", "click SOUND: OFF", "press MenuUp", "press MenuSelect", "press MenuSelect", "click CONTROLS: TOUCH",
			"press Escape", "click PLAY", "click SHORT RACE");
		Assert.Contains("[SOUND: OFF]\n[CONTROLS: TILT]", run.screens[5]);
		Assert.Contains("[SOUND: OFF]", run.screens[6]);
		Assert.Contains("[CONTROLS: TILT]", run.screens[6]);
		Assert.Equal(0f, run.Static("UnityEngine.AudioListener", "volume"));
	}
}
