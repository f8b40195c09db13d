// Stand-in for the Unity engine's built-in components: an orthographic camera, sprites as blank
// placeholders, an animator that only keeps its state and one animation event, sound that only
// keeps whether it plays, and 2D bodies and boxes that the engine's frame loop moves and overlaps.
using System;

namespace UnityEngine {

	/// <summary>Orthographic, size 5, looking along z; one screen of Screen.width x Screen.height.</summary>
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject o in Engine.objects)
					if (o.activeInHierarchy && o.GetComponent<Camera>() is Camera camera)
						return camera;
				return null;
			}
		}

		public float aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		/// <summary>Screen pixels to world; z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 ViewportToWorldPoint (Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, eye.y + (position.y - 0.5f) * 2 * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((position.y - eye.y) / (2 * orthographicSize) + 0.5f) * Screen.height, position.z - eye.z);
		}
	}

	/// <summary>A blank placeholder with a name and a size in world units.</summary>
	public class Sprite : Object {
		public Vector2 size;

		public Sprite (string name, float width, float height) {
			this.name = name;
			size = new Vector2(width, height);
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;

		public Bounds bounds {
			get { return new Bounds { size = new Vector3(sprite.size.x * Math.Abs(transform.localScale.x), sprite.size.y * Math.Abs(transform.localScale.y), 0) }; }
		}
	}

	/// <summary>
	/// Keeps the state last played. The one optional animation event sends eventFunction to the
	/// object eventTime seconds after it is enabled, as a clip's event at its end would.
	/// </summary>
	public class Animator : Component {
		public string eventFunction;
		public float eventTime;
		internal string state = "";
		double _enabledAt;
		bool _eventSent;

		public void Play (string stateName, int layer, float normalizedTime) {
			state = stateName;
		}

		void OnEnable () {
			_enabledAt = Time.now;
			_eventSent = false;
		}

		internal void Step () {
			if (eventFunction == null || _eventSent || Time.now < _enabledAt + eventTime - 1e-6)
				return;
			_eventSent = true;
			foreach (Component c in gameObject.components.ToArray())
				Engine.Send(c, eventFunction);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Pause () {
			isPlaying = false;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;

		internal bool Contains (Vector3 point) {
			Vector3 c = transform.position;
			return Math.Abs(point.x - c.x) <= HalfWidth && Math.Abs(point.y - c.y) <= HalfHeight;
		}

		internal bool Overlaps (BoxCollider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < HalfWidth + other.HalfWidth && Math.Abs(a.y - b.y) < HalfHeight + other.HalfHeight;
		}

		float HalfWidth {
			get { return size.x * Math.Abs(transform.localScale.x) / 2; }
		}

		float HalfHeight {
			get { return size.y * Math.Abs(transform.localScale.y) / 2; }
		}
	}
}
