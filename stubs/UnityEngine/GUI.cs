// Stands in for Unity's immediate-mode GUI and screen: nothing is drawn; labels and buttons are noted in
// Engine.shown, and a button is pressed by the caption that the start clicks.
namespace UnityEngine {

	public class GUI {

		static GUISkin standard = new GUISkin();
		static GUISkin current = standard;

		// Set to null: the default skin
		static public GUISkin skin {
			get { return current; }
			set { current = value ?? standard; }
		}

		static public Color contentColor;

		// The caption of the button that is clicked in this frame
		static public string click;

		static public void Label (Rect position, string text) {
			Engine.shown.Add(text);
		}

		static public void Label (Rect position, Texture2D image) {
		}

		static public bool Button (Rect position, string text) {
			Engine.shown.Add("[" + text + "]");
			if (text != click)
				return false;
			click = null;
			return true;
		}

		static public void SetNextControlName (string name) {
		}

		static public void FocusControl (string name) {
		}
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class Texture2D : Object {
	}

	public static class Screen {
		static public int width = 1280;
		static public int height = 720;
	}
}
