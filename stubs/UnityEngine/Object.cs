// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the scene hierarchy, the look-ups and the lifecycle the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : (object)a == (object)b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (go => go.activeInHierarchy).Select (go => go.GetComponent (type)).FirstOrDefault (c => c != null);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// The root of the target's tree is kept, whereas Unity applies DontDestroyOnLoad only
			// to root objects and warns for any other.
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool keep;
		string _tag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		internal void Destroy ()
		{
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Activate (this, !was);
		}

		// Awake (first time) and OnEnable, or OnDisable, down the part of the tree that changed.
		static void Activate (GameObject go, bool on)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ()) {
				if (on)
					mb.Wake ();
				else if (mb.awoken && mb.enabled)
					mb.Call ("OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList ())
				if (child.gameObject.active)
					Activate (child.gameObject, on);
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance (typeof (T));
			c.gameObject = this;
			components.Add (c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
				mb.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public bool CompareTag (string tag) { return this.tag == tag; }

		// A tag must be declared in the tag manager first; an empty one never is.
		public string tag {
			get { return _tag; }
			set {
				// Only null or empty is refused here, and any other string is taken as declared,
				// while Unity throws for every tag missing from the tag manager.
				if (string.IsNullOrEmpty (value))
					throw new Exception ("Tag: " + value + " is not defined.");
				_tag = value;
			}
		}

		public void SendMessage (string methodName, object value = null)
		{
			// A name that no script defines is skipped silently, while Unity's default SendMessage
			// logs an error when nothing receives it.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour> ().ToList ())
				mb.Call (methodName, value);
		}

		// Itself and every active child below it.
		public void BroadcastMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			SendMessage (methodName, value);
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.BroadcastMessage (methodName, value);
		}

		public static GameObject Find (string name)
		{
			// Only an exact name matches here; Unity also reads a name containing '/' as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.Where (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }
		public void BroadcastMessage (string methodName, object value = null) { gameObject.BroadcastMessage (methodName, value); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy)
					mb.Call (value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isActiveAndEnabled { get { return !destroyed && _enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal void Wake ()
		{
			if (Engine.building) {
				if (!Engine.pending.Contains (this))
					Engine.pending.Add (this);
				return;
			}
			if (!awoken) {
				awoken = true;
				Engine.behaviours.Add (this);
				Call ("Awake");
			}
			if (isActiveAndEnabled)
				Call ("OnEnable");
		}

		// Calls a message by name: private and base-class methods too; a method without a
		// parameter takes none. The script's exception is logged, as Unity does.
		internal object Call (string methodName, object value = null)
		{
			for (Type t = GetType (); t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length <= 1);
				if (m == null)
					continue;
				ParameterInfo[] p = m.GetParameters ();
				object arg = value ?? (p.Length == 1 && p [0].ParameterType.IsValueType ? Activator.CreateInstance (p [0].ParameterType) : null);
				try {
					return m.Invoke (this, p.Length == 0 ? null : new object[] { arg });
				} catch (TargetInvocationException e) {
					Debug.LogException (e.InnerException);
				}
				return null;
			}
			return null;
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine (this, routine);
			Engine.coroutines.Add (c);
			c.Step ();
			return c;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Call (methodName));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 _localEulerAngles;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null)
					_parent.children.Remove (this);
				// Only the link changes, so localPosition is kept and the world position shifts
				// with the new parent, while Unity's parent setter keeps the world position
				// instead.
				_parent = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Only direct children with that exact name match; Unity's Transform.Find also follows a
		/// path written with '/'.
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.name == name); }

		// No rotation or scale in the world sums: a parent's position and angles are added.
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 localEulerAngles {
			get { return _localEulerAngles; }
			set { _localEulerAngles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		public Vector3 eulerAngles {
			get { return _parent == null ? _localEulerAngles : _parent.eulerAngles + _localEulerAngles; }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}

		static float Wrap (float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0)
				return;
			eulerAngles = new Vector3 (-Mathf.Asin (d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
