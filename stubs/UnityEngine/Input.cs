// Stands in for Unity's Input and Time: the start sets what is held down; presses and axes last one frame.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		Escape
	}

	public static class Input {

		// The buttons and keys down in this frame, by name
		static public HashSet<string> down = new HashSet<string>();
		static public Dictionary<string, float> axes = new Dictionary<string, float>();

		// The device's tilt, and a finger held on the screen at mousePosition
		static public Vector3 acceleration;
		static public Vector3 mousePosition;
		static public bool touching;

		static public bool GetButton (string buttonName) {
			return down.Contains(buttonName);
		}

		static public bool GetButtonDown (string buttonName) {
			return down.Contains(buttonName);
		}

		static public bool GetKeyDown (KeyCode key) {
			return down.Contains(key.ToString());
		}

		static public float GetAxisRaw (string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		static public bool GetMouseButton (int button) {
			return button == 0 && touching;
		}
	}

	public static class Time {
		static public float deltaTime;
		static public float timeScale = 1;
	}
}
