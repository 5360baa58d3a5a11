using System;
using System.Globalization;
using UnityEngine;

// The start: does the Unity player's part. It lays out the five scenes in build order, loads Menu, then runs
// frames on the commands typed at standard input, printing what the GUI shows after each.
public class Program {

	static public void Main (string[] args) {
		// Prefabs: made before any scene is loaded, so that no scene holds them
		GameObject ring = Trigger("Ring", new Vector3(10, 1, 10));
		GameObject checkpoint = new GameObject("Checkpoint");

		Engine.AddScene("Menu", delegate {
			GameObject menu = new GameObject("Menu");
			// MenuCode first and SettingsMenu before SaveDeleteMenu: a press that changes the page is taken once
			foreach (Type script in new Type[] { typeof(MenuCode), typeof(ModeMenu), typeof(AchievementsMenu), typeof(StatsMenu), typeof(HelpMenu),
				typeof(CreditsMenu), typeof(SettingsMenu), typeof(SaveDeleteMenu), typeof(SoundControl), typeof(AchievementCheck) })
				menu.AddComponent(script);
		});
		Engine.AddScene("GridFall", delegate {
			Player();
			Mode(typeof(GUITimer)).AddComponent<RingCreate>().ring = ring;
			Trigger("Floor", new Vector3(10000, 1, 10000)).transform.position = new Vector3(0, 0, 0);
		});
		Engine.AddScene("GridFallLong", delegate {
			Player();
			Mode(typeof(GUITimer)).AddComponent<RingCreateLong>().ring = ring;
			Trigger("Floor", new Vector3(10000, 1, 10000)).transform.position = new Vector3(0, -5000, 0);
		});
		Engine.AddScene("60Seconds", delegate {
			GameObject player = Player();
			GameObject mode = Mode(typeof(GUITimerDistance));
			GUITimerDistance timer = (GUITimerDistance)mode.GetComponent(typeof(GUITimerDistance));
			timer.player = player.transform;
			timer.ring = ring;
			mode.AddComponent<RingCreateDistance>().ring = ring;
		});
		Engine.AddScene("Checkpoint", delegate {
			GameObject player = Player();
			GameObject mode = Mode(typeof(GUITimerCheckpoint));
			GUITimerCheckpoint timer = (GUITimerCheckpoint)mode.GetComponent(typeof(GUITimerCheckpoint));
			timer.player = player.transform;
			timer.ring = ring;
			timer.checkpoint = checkpoint;
			mode.AddComponent<RingCreateCheckpoint>().ring = ring;
		});

		Application.LoadLevel("Menu");
		Run(0);
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			float seconds = 0;
			try {
				seconds = Command(line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("Bad command: " + line);
			}
			Run(seconds);
		}
		PlayerPrefs.Save();
	}

	static GameObject Player () {
		GameObject player = new GameObject("Player");
		player.AddComponent<RandomStart>();
		// With no ring hit a race takes over two minutes
		CharacterMotor.Movement movement = player.AddComponent<CharacterMotor>().movement;
		movement.gravity = 20;
		movement.maxFallSpeed = 40;
		movement.maxForwardSpeed = 10;
		movement.maxSidewaysSpeed = 10;
		movement.maxBackwardsSpeed = 10;
		movement.maxAirAcceleration = 20;
		player.AddComponent<FPSInputController>();
		player.AddComponent<RingHit>().player = player;
		return player;
	}

	// AchievementCheck before the timer: on the frame a race ends it compares the run with the previous best
	static GameObject Mode (Type timer) {
		GameObject mode = new GameObject("Mode");
		mode.AddComponent<AchievementCheck>();
		mode.AddComponent(timer);
		mode.AddComponent<PauseScreen>();
		mode.AddComponent<SoundControl>();
		return mode;
	}

	static GameObject Trigger (string name, Vector3 size) {
		GameObject trigger = new GameObject(name);
		trigger.AddComponent<Collider>().size = size;
		return trigger;
	}

	// Sets what the command holds down; returns how long the game runs on
	static float Command (string line) {
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length > 0 ? words[0] : "") {
			case "press":
				Input.down.Add(words[1]);
				break;
			case "axis":
				Input.axes[words[1]] = Number(words[2]);
				break;
			case "click":
				string caption = line.Trim().Substring("click".Length).Trim();
				if (Engine.shown.Contains("[" + caption + "]"))
					GUI.click = caption;
				else
					Console.WriteLine("No button " + caption + " is drawn");
				break;
			case "wait":
				return Number(words[1]);
			case "tilt":
				Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "touch":
				Input.touching = words.Length > 1;
				if (Input.touching)
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
		return 0;
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Runs frames of 0.02 s for the time given, a quarter of a second at least, then prints the screen
	static void Run (float seconds) {
		for (int frame = 0; frame * 0.02f < Math.Max(seconds, 0.25f) && !Application.quitting; frame++)
			Engine.Frame();
		if (Application.quitting)
			return;
		Console.WriteLine("-- " + Application.loadedLevelName + " --");
		foreach (string shown in Engine.shown)
			Console.WriteLine(shown);
	}
}
