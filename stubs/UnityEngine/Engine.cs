// Stands in for the Unity player's loop: the scenes in build order, the objects and behaviours of the loaded one,
// and the frames that the start runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		// What the GUI drew in the last frame: each label's text, each button's caption in [brackets]
		static public List<string> shown = new List<string>();

		static internal List<string> scenes = new List<string>();
		static List<Action> layouts = new List<Action>();
		static internal int next = -1;

		static internal List<GameObject> objects = new List<GameObject>();
		static internal List<MonoBehaviour> entering = new List<MonoBehaviour>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static internal List<Component> destroyed = new List<Component>();
		static internal Dictionary<(MonoBehaviour, string), double> invokes = new Dictionary<(MonoBehaviour, string), double>();

		// Scaled seconds since the game started
		static internal double time;

		static public void AddScene (string name, Action layout) {
			scenes.Add(name);
			layouts.Add(layout);
		}

		// One frame of 0.02 s: new behaviours get Awake, Main and Start; then every behaviour, in the order the scene
		// added them, gets FixedUpdate, Update and OnGUI. Destroys and a level load take effect at its end.
		static public void Frame () {
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			while (entering.Count > 0) {
				MonoBehaviour[] arriving = entering.ToArray();
				entering.Clear();
				Send(arriving, "Awake");
				Send(arriving, "Main");
				Send(arriving, "Start");
				behaviours.AddRange(arriving);
			}
			Send(behaviours, "FixedUpdate");
			Send(behaviours, "Update");
			shown.Clear();
			Send(behaviours, "OnGUI");
			GUI.click = null;
			Input.down.Clear();
			Input.axes.Clear();
			foreach (Component component in destroyed) {
				component.gameObject.components.Remove(component);
				behaviours.Remove(component as MonoBehaviour);
			}
			destroyed.Clear();
			if (next >= 0)
				Load();
		}

		// The scene's objects go and the next one is laid out anew; statics keep their values
		static void Load () {
			objects.Clear();
			entering.Clear();
			behaviours.Clear();
			invokes.Clear();
			Application.loadedLevel = next;
			Application.loadedLevelName = scenes[next];
			next = -1;
			layouts[Application.loadedLevel]();
		}

		// Calls the message method by name, public or not, on each behaviour that has one
		static internal void Send (IEnumerable<Component> receivers, string message, params object[] arguments) {
			foreach (Component receiver in new List<Component>(receivers)) {
				MethodInfo method = receiver is MonoBehaviour ? receiver.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				if (method != null)
					method.Invoke(receiver, arguments);
			}
		}
	}
}
