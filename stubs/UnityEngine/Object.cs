// Stand-in for Unity's UnityEngine object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && IsNull (this); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives only the name, where Unity adds the type in parentheses after it.
		/// </summary>
		public override string ToString () { return name; }

		public static Object Instantiate (Object original) { return Cloner.Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone (original, position, rotation); }
		public static void Destroy (Object obj) { Engine.DestroyLater (obj, 0); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public virtual Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public Component GetComponent (Type t) { return go.GetComponent (t); }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public Camera camera { get { return go.camera; } }
		internal virtual void OnAdded () { }
		internal virtual void CopyTo (Component c) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string method, float time) { Engine.AddInvoke (this, method, time); }
		public void CancelInvoke () { Engine.CancelInvokes (this, null); }
		public void CancelInvoke (string method) { Engine.CancelInvokes (this, method); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine, null); }
		public Coroutine StartCoroutine (string method)
		{
			return Engine.StartCoroutine (this, (IEnumerator)Engine.Call (this, method, null, true), method);
		}
		public static void print (object message) { Debug.Log (message); }
	}

	public class Coroutine { internal IEnumerator routine; internal string method; internal MonoBehaviour owner; internal object waiting; }
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.go = this;
			components.Add (transform);
			Engine.Register (this);
		}

		public bool activeInHierarchy {
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (value && !was) Engine.AwakeTree (this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.go = this;
			components.Add (c);
			Assets.Fill (c);
			c.OnAdded ();
			if (!prefab && activeInHierarchy) Engine.AwakeComponent (c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType (c)) return c;
			return null;
		}
		internal IEnumerable<Component> All () { return components.ToArray (); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		// Active scene objects only; a name with '/' is a path from a root object.
		public static GameObject Find (string name)
		{
			if (name.Contains ("/")) {
				string[] parts = name.TrimStart ('/').Split (new char[] { '/' }, 2);
				foreach (GameObject g in Engine.Objects ())
					if (g.transform.parent == null && g.name == parts [0] && g.activeInHierarchy) {
						Transform t = g.transform.Find (parts [1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject g in Engine.Objects ())
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag (tag);
			return all.Length > 0 ? all [0] : null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject g in Engine.Objects ())
				if (g.tag == tag && g.activeInHierarchy) found.Add (g);
			return found.ToArray ();
		}
	}
}
