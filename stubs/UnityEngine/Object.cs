// Stands in for Unity's scene objects: Object, GameObject, Component, Transform, Collider and MonoBehaviour,
// with only what the scripts and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		// Clones a GameObject with its components, places it and names it "NAME(Clone)"; the clone enters the scene
		static public Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			foreach (Component component in source.components)
				if (component != source.transform)
					copy.Add(component.Clone());
			return copy;
		}

		// Takes a component off its object at the end of the frame
		static public void Destroy (Object component) {
			Engine.destroyed.Add((Component)component);
		}
	}

	public class GameObject : Object {

		public Transform transform;
		internal List<Component> components = new List<Component>();

		// A new object is in the scene that is being laid out or played
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Component AddComponent (Type type) {
			return Add((Component)Activator.CreateInstance(type));
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component Add (Component component) {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.entering.Add((MonoBehaviour)component);
			return component;
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent (Type type) {
			return gameObject.GetComponent(type);
		}

		internal Component Clone () {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	// A trigger: a box of the given size around its object's position
	public class Collider : Component {

		public Vector3 size;

		// Tells the mover's behaviours of each collider whose box its path from..to entered
		static internal void Sweep (GameObject mover, Vector3 from, Vector3 to) {
			foreach (GameObject target in Engine.objects.ToArray())
				foreach (Component component in target.components.ToArray())
					if (target != mover && component is Collider && ((Collider)component).Entered(from, to))
						Engine.Send(mover.components, "OnTriggerEnter", component);
		}

		bool Entered (Vector3 from, Vector3 to) {
			Vector3 centre = transform.position;
			float enter = 0, leave = 1;
			return Inside(from.x - centre.x, to.x - from.x, size.x, ref enter, ref leave)
				&& Inside(from.y - centre.y, to.y - from.y, size.y, ref enter, ref leave)
				&& Inside(from.z - centre.z, to.z - from.z, size.z, ref enter, ref leave)
				&& enter > 0;
		}

		// Narrows [enter, leave], the part of the path that is inside the box along one axis; false when none is
		static bool Inside (float start, float move, float size, ref float enter, ref float leave) {
			float half = size / 2;
			if (move == 0)
				return Math.Abs(start) <= half;
			float one = (-half - start) / move, other = (half - start) / move;
			enter = Math.Max(enter, Math.Min(one, other));
			leave = Math.Min(leave, Math.Max(one, other));
			return enter <= leave;
		}
	}

	public class MonoBehaviour : Component {

		// IsInvoking(name) is true until delay seconds of scaled time have passed; the named method is not called
		public void Invoke (string methodName, float delay) {
			Engine.invokes[(this, methodName)] = Engine.time + delay;
		}

		public bool IsInvoking (string methodName) {
			double due;
			return Engine.invokes.TryGetValue((this, methodName), out due) && Engine.time < due;
		}

		static public void print (object message) {
			Console.WriteLine(message);
		}
	}
}
