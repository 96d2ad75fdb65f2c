// Stand-in for the Unity engine (not Unity's code): camera, renderers, text, audio and plain 2D physics components.
using System.Linq;

namespace UnityEngine {
	public class Camera : Component {
		public Color backgroundColor;
		public float orthographicSize = 5;
		/// <summary>
		/// Gives the first camera found, unlike Unity, which gives the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }
		/// <summary>
		/// Ignores the camera's rotation, which Unity applies.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 screen) {
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 at = transform.position;
			return new Vector3(at.x + (screen.x - Screen.width / 2f) * unit, at.y + (screen.y - Screen.height / 2f) * unit, at.z + screen.z);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object {
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
		public float characterSize = 1;
	}

	public class AudioSource : Component {
		public float time;
		public float volume = 1;
		internal bool playing;
		public void Play() { playing = true; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
