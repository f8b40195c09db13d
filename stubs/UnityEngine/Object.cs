// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): only what the game's scripts, the player and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies a GameObject with its components' fields; references to the original's own object
		/// and components point at the copy. An active copy wakes at once.
		/// </summary>
		public static Object Instantiate (Object original) {
			// Only a GameObject can be cloned in this stub, whereas Unity also clones a component.
			// Every field is copied, serialized or not, and no children come along, unlike Unity.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)", false);
			copy.tag = source.tag;
			for (int i = 1; i < source.components.Count; i++)
				copy.Attach((Component)Activator.CreateInstance(source.components[i].GetType(), true));
			for (int i = 0; i < source.components.Count; i++) {
				for (Type t = source.components[i].GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(source.components[i]);
						if (value == source)
							value = copy;
						else if (value is Component own && own.gameObject == source)
							value = copy.components[source.components.IndexOf(own)];
						f.SetValue(copy.components[i], value);
					}
				}
				copy.components[i].awoken = copy.components[i].started = false;
			}
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static void Destroy (Object obj) {
			// Passing a component throws an invalid cast in this stub, whereas Unity would remove
			// that component.
			Engine.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject () : this("New Game Object") {
		}

		public GameObject (string name) : this(name, true) {
		}

		internal GameObject (string name, bool active) {
			this.name = name;
			activeSelf = active;
			transform = new Transform();
			Attach(transform);
			Engine.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy)
				Engine.Wake(c);
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		/// <summary>
		/// Activation wakes the components: Awake the first time, OnEnable every time.
		/// </summary>
		public void SetActive (bool value) {
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value && !Engine.building)
				foreach (Component c in components.ToArray())
					Engine.Wake(c);
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine(this, routine);
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine(InvokeCO(methodName, time));
		}

		IEnumerator InvokeCO (string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Rotation is kept as Euler angles. A child's position is its parent's plus its local position.
	/// </summary>
	public class Transform : Component {
		public Transform parent { get; set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 rotation { get; set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 up {
			// Only the z angle counts here, unlike Unity, which uses the full rotation.
			get { double a = rotation.z * Math.PI / 180; return new Vector3((float)-Math.Sin(a), (float)Math.Cos(a), 0); }
		}

		public Vector3 right {
			get { double a = rotation.z * Math.PI / 180; return new Vector3((float)Math.Cos(a), (float)Math.Sin(a), 0); }
		}

		public void Rotate (Vector3 eulers) {
			rotation = rotation + eulers;
		}
	}
}
