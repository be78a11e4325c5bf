// Stand-in for the Unity engine: camera, physics queries and bodies, sound, rendering and 3D text.
using System;

namespace UnityEngine {

	/// <summary>A camera looking along +z, on a 480 x 800 screen.</summary>
	public class Camera : Behaviour {
		public const float screenWidth = 480, screenHeight = 800;
		public float fieldOfView = 30;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera"))
					if (go.GetComponent<Camera> () != null) return go.GetComponent<Camera> ();
				return null;
			}
		}

		/// <summary>The world point at depth z in front of the camera under screen point x, y.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			float halfHeight = p.z * (float)Math.Tan (fieldOfView * Math.PI / 360);
			float halfWidth = halfHeight * screenWidth / screenHeight;
			return transform.position + new Vector3 ((p.x / screenWidth * 2 - 1) * halfWidth, (p.y / screenHeight * 2 - 1) * halfHeight, p.z);
		}

		public Ray ScreenPointToRay (Vector3 p) {
			return new Ray (transform.position, ScreenToWorldPoint (new Vector3 (p.x, p.y, 1)) - transform.position);
		}
	}

	/// <summary>A sphere collider; rays pass through triggers.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics {

		/// <summary>The nearest active sphere collider, triggers aside, that the ray meets.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.objects) {
				Collider c = go.GetComponent<Collider> ();
				if (c == null || c.isTrigger || !go.activeInHierarchy) continue;
				Vector3 oc = ray.origin - go.transform.position;
				float b = Vector3.Dot (oc, ray.direction);
				float disc = b * b - (Vector3.Dot (oc, oc) - c.radius * c.radius);
				if (disc < 0) continue;
				float t = -b - Mathf.Sqrt (disc);
				if (t < 0) t = -b + Mathf.Sqrt (disc);
				if (t < 0 || t >= best) continue;
				best = t;
				hitInfo = new RaycastHit { collider = c };
			}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;

		/// <summary>A force over one fixed step of 0.02 s.</summary>
		public void AddForce (Vector3 force) {
			velocity = velocity + force * (Engine.frame / mass);
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) {
			Engine.Log ("PlayOneShot " + (clip == null ? "(no clip)" : clip.name));
		}

		// An audio source that is switched on starts playing its clip.
		public override bool enabled {
			set {
				if (value && !base.enabled) Engine.Log ("AudioSource " + gameObject.name + " plays " + (clip == null ? "(no clip)" : clip.name));
				base.enabled = value;
			}
		}
	}

	public class Animator : Behaviour {
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
