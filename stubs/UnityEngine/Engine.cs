// Stand-in for the Unity engine: the host-facing part that Unity's player would be (not Unity's
// API). It keeps the scenes in build order, runs frames at 60 a second, delivers the player's
// input and describes the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invoke> invokes = new List<Invoke> ();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static bool building;
		internal static int level = -1, next = -1;
		internal static int frameCount;
		public static bool quit;
		static GameObject hover;
		static DateTime last = DateTime.Now;

		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		// Forgets every scene and object: a new player.
		public static void Reset ()
		{
			objects.ForEach (go => go.Destroy ());
			objects.Clear ();
			behaviours.Clear ();
			pending.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			scenes.Clear ();
			level = next = -1;
			quit = false;
			hover = null;
			AudioListener.volume = 1;
			TouchScreenKeyboard.open = null;
			GUI.focus = 0;
		}

		// Loads a scene at the end of one frame.
		public static void Load (string scene)
		{
			Application.LoadLevel (scene);
			Frame ();
		}

		// Frames until the game's clock has gone on by that much.
		public static void Run (float seconds)
		{
			float end = Time.time + seconds;
			do
				Frame ();
			while (Time.time < end && !quit);
		}

		// Mouse at the object's screen point, pressed this frame and released the next;
		// false when its collider is off or missing.
		public static bool Click (GameObject target)
		{
			bool hit = Press (target);
			Frame ();
			Release ();
			return hit;
		}

		public static void Click (float x, float y)
		{
			// With hover cleared, a click by coordinates sends no OnMouse message at all. Unity
			// would send one to the collider under that point.
			hover = null;
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.mouseDown = Input.mouseHeld = true;
			Frame ();
			Release ();
		}

		public static void Type (string text)
		{
			foreach (char c in text) {
				Input.inputString = c.ToString ();
				if (Mobile)
					TouchScreenKeyboard.open.text += c;
				Frame ();
			}
		}

		public static void Key (KeyCode key)
		{
			Input.keysDown.Add (key);
			Input.inputString = key == KeyCode.Backspace ? "\b" : key == KeyCode.Return ? "\n" : string.Empty;
			if (Mobile && key == KeyCode.Backspace && TouchScreenKeyboard.open.text.Length > 0)
				TouchScreenKeyboard.open.text = TouchScreenKeyboard.open.text.Substring (0, TouchScreenKeyboard.open.text.Length - 1);
			Frame ();
		}

		public static bool Drag (GameObject target, float dx, float dy)
		{
			bool hit = Press (target);
			Frame ();
			for (int i = 0; i < 10; i++) {
				Input.mousePosition += new Vector3 (dx / 10, dy / 10, 0);
				Frame ();
			}
			Release ();
			return hit;
		}

		public static bool Scroll (GameObject target, float amount)
		{
			hover = target;
			Input.mousePosition = ScreenPoint (target);
			Input.scroll = amount;
			Frame ();
			return Clickable (target);
		}

		public static void Touch (float x, float y)
		{
			Input.touches.Add (new Touch { position = new Vector2 (x, y) });
			Frame ();
		}

		// Two touches about the screen's centre, moved apart by distance (together when negative).
		public static void Pinch (float distance)
		{
			Vector2 center = new Vector2 (Screen.width / 2, Screen.height / 2);
			float d = 100, step = distance / 10;
			for (int i = 0; i < 10; i++) {
				d += step;
				Input.touches.Add (new Touch { position = center - new Vector2 (d / 2, 0), deltaPosition = new Vector2 (-step / 2, 0) });
				Input.touches.Add (new Touch { position = center + new Vector2 (d / 2, 0), deltaPosition = new Vector2 (step / 2, 0) });
				Frame ();
			}
		}

		public static string Describe ()
		{
			StringBuilder s = new StringBuilder ();
			foreach (GameObject go in objects.Where (o => o.activeInHierarchy)) {
				Camera cam = go.GetComponent<Camera> ();
				SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
				TextMesh mesh = go.GetComponent<TextMesh> ();
				GUIText label = go.GetComponent<GUIText> ();
				if (cam != null && cam.enabled)
					s.AppendLine ("camera " + go.name + " size " + cam.orthographicSize + " rect " + cam.rect + " mask " + cam.cullingMask);
				if (sprite != null && sprite.enabled && sprite.sprite != null)
					s.AppendLine ("sprite " + go.name + " " + sprite.sprite.name);
				if (mesh != null && !string.IsNullOrEmpty (mesh.text))
					s.AppendLine ("text " + go.name + ": " + mesh.text);
				if (label != null && label.enabled && !string.IsNullOrEmpty (label.text))
					s.AppendLine ("text " + go.name + ": " + label.text);
				if (go.transform.localEulerAngles != Vector3.zero)
					s.AppendLine ("turned " + go.name + " " + go.transform.localEulerAngles);
				if (go.CompareTag ("selected"))
					s.AppendLine ("selected " + go.name);
			}
			foreach (string line in GUI.drawn)
				s.AppendLine ("gui " + line);
			return s.ToString ();
		}

		static bool Mobile {
			get { return TouchScreenKeyboard.open != null && (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android); }
		}

		static bool Clickable (GameObject go)
		{
			Collider2D c = go.GetComponent<Collider2D> ();
			return go.activeInHierarchy && c != null && c.enabled;
		}

		static Vector3 ScreenPoint (GameObject go)
		{
			Camera cam = Camera.main ?? objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.isActiveAndEnabled);
			return cam == null ? Vector3.zero : cam.WorldToScreenPoint (go.transform.position);
		}

		static bool Press (GameObject target)
		{
			hover = target;
			Input.mousePosition = ScreenPoint (target);
			Input.mouseDown = Input.mouseHeld = true;
			return Clickable (target);
		}

		static void Release ()
		{
			Input.mouseHeld = false;
			Input.mouseUp = true;
			Frame ();
		}

		static List<MonoBehaviour> Live ()
		{
			return behaviours.Where (mb => mb.isActiveAndEnabled).ToList ();
		}

		// Mouse events, Start, Update, coroutines and invokes, OnGUI, then a level load.
		static void Frame ()
		{
			double wait = 1 / 60.0 - (DateTime.Now - last).TotalSeconds;
			if (wait > 0)
				Thread.Sleep (TimeSpan.FromSeconds (wait));
			DateTime now = DateTime.Now;
			Time.deltaTime = (float)Math.Min ((now - last).TotalSeconds, 1 / 3.0);
			Time.time += Time.deltaTime;
			last = now;
			frameCount++;

			// Messages go to the object the command named, not to one hit by a raycast from the
			// mouse as in Unity, so a collider in front does not take the click. Releasing sends
			// no OnMouseUp, which Unity would send.
			if (hover != null && Clickable (hover)) {
				if (Input.mouseDown)
					hover.SendMessage ("OnMouseDown");
				else if (Input.mouseHeld)
					hover.SendMessage ("OnMouseDrag");
				hover.SendMessage ("OnMouseOver");
			}
			foreach (MonoBehaviour mb in Live ())
				if (!mb.started && mb.isActiveAndEnabled) {
					mb.started = true;
					mb.Call ("Start");
				}
			foreach (MonoBehaviour mb in Live ())
				if (mb.started && mb.isActiveAndEnabled)
					mb.Call ("Update");
			foreach (Coroutine c in coroutines.ToList ()) {
				if (c.done || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove (c);
				else if (c.Ready)
					c.Step ();
			}
			foreach (Invoke i in invokes.ToList ()) {
				if (i.owner.destroyed)
					invokes.Remove (i);
				else if (Time.time >= i.next) {
					i.owner.Call (i.method);
					i.next += i.rate;
				}
			}
			GUI.drawn.Clear ();
			GUI.controls = 0;
			// OnGUI runs once per frame here. Unity calls it several times per frame, once for
			// each GUI event such as layout and repaint.
			foreach (MonoBehaviour mb in Live ())
				mb.Call ("OnGUI");

			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear ();
			Input.inputString = string.Empty;
			Input.scroll = 0;
			Input.touches.Clear ();
			if (next >= 0)
				LoadScene ();
		}

		// Everything not kept by DontDestroyOnLoad goes; the scene is built, then woken.
		static void LoadScene ()
		{
			level = next;
			next = -1;
			foreach (GameObject go in objects.Where (go => !go.transform.root.gameObject.keep))
				go.Destroy ();
			objects.RemoveAll (go => go.destroyed);
			behaviours.RemoveAll (mb => mb.gameObject.destroyed);
			building = true;
			try {
				scenes [level].Value ();
			} finally {
				building = false;
			}
			List<MonoBehaviour> woken = pending.ToList ();
			pending.Clear ();
			foreach (MonoBehaviour mb in woken)
				if (!mb.awoken && mb.gameObject.activeInHierarchy)
					mb.Wake ();
		}
	}
}
