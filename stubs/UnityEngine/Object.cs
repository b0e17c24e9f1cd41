// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// only what the game's scripts and the example host call. Not Unity's code; no physics, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive (Object o) { return (object)o != null && !o.destroyed; }

		// As in Unity, a destroyed object equals null and converts to false.
		public static implicit operator bool (Object o) { return Alive (o); }
		public static bool operator == (Object a, Object b) {
			if ((object)a == null || (object)b == null) return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static void Destroy (Object obj) { if (Alive (obj)) Engine.destroys.Add (obj); }

		public static Object[] FindObjectsOfType (Type type) {
			var found = new List<Object> ();
			foreach (GameObject g in Engine.objects.ToArray ())
				if (g.activeInHierarchy) foreach (Component c in g.components) if (type.IsInstanceOfType (c)) found.Add (c);
			// Only components are searched, so asking for typeof(GameObject) gives an empty array
			// here, whereas Unity returns the active GameObjects.
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			found.CopyTo (result);
			return result;
		}

		public static Object Instantiate (Object original) {
			// Any Object other than a GameObject fails this cast, whereas Unity also clones a
			// component together with its GameObject.
			GameObject g = (GameObject)original;
			return Instantiate (original, g.transform.position, g.transform.rotation);
		}

		// Copies the object with its children and components, fields as they are, and wakes it at once.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return copy;
		}

		static GameObject Copy (GameObject g, Transform parent) {
			GameObject c = new GameObject (g.name);
			c.tag = g.tag;
			c.layer = g.layer;
			c.activeSelf = g.activeSelf;
			c.components.Clear ();
			foreach (Component part in g.components) {
				// A shallow copy: a field that refers to the original's own children or components
				// still points at the original, whereas Unity redirects such references to the
				// clone.
				Component p = (Component)part.MemberwiseClone ();
				p.gameObject = c;
				if (p is Transform) {
					c.transform = (Transform)p;
					c.transform.children = new List<Transform> ();
					c.transform.parentTransform = null;
				}
				if (p is Behaviour) ((Behaviour)p).awoken = ((Behaviour)p).started = false;
				c.components.Add (p);
			}
			if (parent != null) c.transform.SetParent (parent, false);
			foreach (Transform child in g.transform.children) Copy (child.gameObject, c.transform);
			return c;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool inScene = true;
		public Transform transform { get; internal set; }
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject (string name, params Type[] parts) {
			this.name = name;
			transform = Array.IndexOf (parts, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			foreach (Type t in parts) if (t != typeof (RectTransform)) AddComponent (t);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake (this);
		}

		public bool CompareTag (string t) { return tag == t; }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Engine.Wake (this);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }
		public Component GetComponent (Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType (c) && Alive (c)) return c;
			return null;
		}
		public T[] GetComponents<T> () where T : Component {
			return components.FindAll (c => c is T && Alive (c)).ConvertAll (c => (T)c).ToArray ();
		}
		public T GetComponentInChildren<T> () where T : Component {
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : null;
		}
		public T[] GetComponentsInChildren<T> () where T : Component {
			var found = new List<T> ();
			Collect (this, found);
			return found.ToArray ();
		}
		static void Collect<T> (GameObject g, List<T> found) where T : Component {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is T && Alive (c)) found.Add ((T)c);
			foreach (Transform child in g.transform.children.ToArray ()) Collect (child.gameObject, found);
		}

		// The host sends physics events this way; Destroy calls made during one take effect when it returns.
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) Engine.Call (c, methodName, value);
			if (!Engine.inFrame) Engine.Flush ();
		}

		public static GameObject Find (string name) {
			// Matches the whole name only; Unity also accepts a path such as Parent/Child.
			foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool CompareTag (string t) { return gameObject.tag == t; }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component {
		internal bool awoken, started;
		public bool enabled = true;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		// Runs to the first yield now; the rest when the engine's frames reach it.
		public void StartCoroutine (IEnumerator routine) {
			// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine that can be
			// yielded on or stopped.
			Engine.Step (new Engine.Routine { owner = this, body = routine });
		}
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.routines.Add (new Engine.Routine { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}
}
