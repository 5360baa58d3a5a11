// Stands in for Unity's Application, AudioListener and Debug.
using System;

namespace UnityEngine {

	public static class Application {

		static public int loadedLevel;
		static public string loadedLevelName;

		// Set by Quit: the start stops
		static public bool quitting;

		// The level is loaded at the end of the frame
		static public void LoadLevel (int index) {
			Engine.next = index;
		}

		static public void LoadLevel (string name) {
			Engine.next = Engine.scenes.IndexOf(name);
		}

		static public void Quit () {
			quitting = true;
		}
	}

	public static class AudioListener {
		static public float volume = 1;
	}

	public static class Debug {
		static public void Log (object message) {
			Console.WriteLine(message);
		}
	}
}
