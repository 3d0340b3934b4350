// Stand-in for the Unity engine (UnityEngine): not Unity, a plain replacement that lets the game's
// scripts run here. The built-in components, as plain state.
using System;

namespace UnityEngine {
	public class Camera : Component {
		public float orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;

		public static Camera main {
			get {
				GameObject found = GameObject.FindWithTag("MainCamera");
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		/// <summary>Half the width of the view, in world units.</summary>
		internal float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position) {
			float height = orthographicSize, width = halfWidth;
			Vector3 at = position - transform.position;
			return new Vector3((at.x + width) / (2 * width) * Screen.width, (at.y + height) / (2 * height) * Screen.height, at.z);
		}
	}

	/// <summary>Blank art: a box of the given size centred on its object.</summary>
	public class Renderer : Component {
		public Vector3 size = new Vector3(1, 1, 0);

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[0];
		public float startWidth, endWidth;

		public void SetWidth(float start, float end) {
			startWidth = start;
			endWidth = end;
		}

		public void SetVertexCount(int count) {
			positions = new Vector3[count];
		}

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;

		/// <summary>Turns the force by the object's z rotation and adds one fixed step of it to the velocity.</summary>
		public void AddRelativeForce(Vector2 force) {
			double angle = transform.eulerAngles.z * Math.PI / 180;
			float x = (float)(force.x * Math.Cos(angle) - force.y * Math.Sin(angle));
			float y = (float)(force.x * Math.Sin(angle) + force.y * Math.Cos(angle));
			velocity = new Vector2(velocity.x + x * 0.02f / mass, velocity.y + y * 0.02f / mass);
		}
	}

	/// <summary>A trigger box of the given size centred on its object.</summary>
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Animator : Component {
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class GUIText : Component {
		public string text;
	}
}
