// Stand-in for the Unity engine: objects, game objects, components and behaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			if (!a || !b) return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static Object Instantiate (Object original) {
			// Only a GameObject is accepted; a component throws an invalid cast here, while Unity
			// clones the component's object and returns the copied component.
			GameObject clone = ((GameObject)original).Clone (null);
			Engine.Awaken (clone);
			return clone;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject)Instantiate (original);
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj) {
			// A component passed here throws an invalid cast, while Unity's Destroy removes just
			// that component; the object is also detached from its parent at once, where Unity
			// waits until after the current update.
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			Engine.Remove (go);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public override string ToString () {
			return name;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage (methodName, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			gameObject.SendMessage (methodName, options);
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public virtual bool enabled { get { return on; } set { on = value; } }
	}

	public class MonoBehaviour : Behaviour {

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Call { target = this, method = methodName, due = Engine.time + time });
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (c => c.target == this && c.method == methodName);
		}

		public static void print (object message) {
			Engine.Log (message);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true, keep, inScene;

		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform> ();
			this.inScene = inScene;
			if (inScene) Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			Engine.Awaken (this);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components)
				if (c is T) return c as T;
			return null;
		}

		public T[] GetComponents<T> () where T : class {
			return components.FindAll (c => c is T).ConvertAll (c => c as T).ToArray ();
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Awaken (this);
		}

		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy) found.AddRange (go.GetComponents<T> ());
			return found.ToArray ();
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) received |= Engine.Send ((MonoBehaviour)c, methodName, null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		// A copy with its components and children, named like Instantiate names it.
		internal GameObject Clone (Transform parent) {
			GameObject copy = new GameObject (parent == null ? name + "(Clone)" : name, true);
			copy.tag = tag;
			copy.active = active;
			copy.components.Clear ();
			foreach (Component c in components) {
				Component cc = (Component)c.MemberwiseCloneOf ();
				cc.gameObject = copy;
				cc.awoken = cc.started = false;
				copy.components.Add (cc);
			}
			copy.transform = copy.GetComponent<Transform> ();
			copy.transform.children = new List<Transform> ();
			copy.transform.up = null;
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.Clone (copy.transform);
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform up;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove (this);
				up = value;
				if (up != null) up.children.Add (this);
			}
		}

		// Positions add up along the parents; rotation and scale are not applied to them.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

	}

	static class CloneExtension {
		static readonly System.Reflection.MethodInfo clone = typeof (object).GetMethod ("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		public static object MemberwiseCloneOf (this object o) {
			return clone.Invoke (o, null);
		}
	}
}
