// Stand-in for the Unity engine: application, time, input, IMGUI, coroutines and WWW.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public enum KeyCode { None, Backspace, Delete, Tab, Return, Escape, Space }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsWebPlayer;
		public static int loadedLevel { get { return Engine.level; } }
		public static void LoadLevel (int index) { Engine.next = index; }
		public static void LoadLevel (string name) { Engine.next = Engine.scenes.FindIndex (s => s.Key == name); }
		/// <summary>
		/// The script is only printed after "eval: ", where Unity's web player runs it in the page.
		/// </summary>
		public static void ExternalEval (string script) { Console.WriteLine ("eval: " + script); }

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogException (Exception exception) { Console.Error.WriteLine (exception); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless a caller changes it, while Unity reports the real window
		/// size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// Input state, set by the host for one frame at a time.
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static float scroll;
		internal static readonly List<Touch> touches = new List<Touch> ();
		public static string inputString = string.Empty;

		public static bool anyKeyDown { get { return keysDown.Count > 0 || inputString.Length > 0; } }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		/// <summary>
		/// Only button 0 can report a press or release; any other button is always false here.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		/// <summary>
		/// Every other axis name reads 0, and none throws as Unity does for an axis that is not set
		/// up.
		/// </summary>
		public static float GetAxis (string axisName) { return axisName == "Mouse ScrollWheel" ? scroll : 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
	}

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard open;
		public string text;

		// The host's typing edits the keyboard opened last.
		public static TouchScreenKeyboard Open (string text)
		{
			return open = new TouchScreenKeyboard { text = text ?? string.Empty };
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle ();
	}

	// Immediate mode GUI: what is drawn is recorded for this frame; text fields take focus on a
	// press inside their rect (y down) and take the typed characters.
	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();
		internal static readonly List<string> drawn = new List<string> ();
		internal static int controls, focus;

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add ("texture " + (image == null ? "none" : image.name) + " " + position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			// The style is ignored; only the text and the rect are recorded.
			drawn.Add ("label " + text + " " + position);
		}

		public static string TextField (Rect position, string text, int maxLength) { return Field (position, text, maxLength, null); }
		public static string PasswordField (Rect position, string password, char maskChar, int maxLength) { return Field (position, password, maxLength, maskChar); }

		static string Field (Rect position, string text, int maxLength, char? mask)
		{
			int id = ++controls;
			text = text ?? string.Empty;
			if (Input.GetMouseButtonDown (0))
				focus = position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)) ? id : (focus == id ? 0 : focus);
			if (focus == id)
				foreach (char c in Input.inputString) {
					// Typing always appends and Backspace always drops the last character, where
					// Unity edits at the caret.
					if (c == '\b')
						text = text.Length > 0 ? text.Substring (0, text.Length - 1) : text;
					else if (!char.IsControl (c) && text.Length < maxLength)
						text += c;
				}
			drawn.Add ("field " + (mask == null ? text : new string (mask.Value, text.Length)) + " " + position + (focus == id ? " focused" : ""));
			return text;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		internal int frame;
		Func<bool> ready;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool Ready { get { return frame < Engine.frameCount && (ready == null || ready ()); } }

		// Runs to the next yield and notes what it waits for.
		internal void Step ()
		{
			frame = Engine.frameCount;
			try {
				done = !routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
				done = true;
			}
			if (done)
				return;
			object y = routine.Current;
			WaitForSeconds wait = y as WaitForSeconds;
			WWW www = y as WWW;
			Coroutine c = y as Coroutine;
			float until = wait == null ? 0 : Time.time + wait.seconds;
			ready = wait != null ? () => Time.time >= until : www != null ? () => www.isDone : c != null ? () => c.done : (Func<bool>)null;
		}
	}

	// A real HTTP GET, done in the background; a disposed request never finishes.
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient ();
		readonly CancellationTokenSource cancel = new CancellationTokenSource ();
		volatile bool done;
		string _text = string.Empty;
		string _error;

		public WWW (string url)
		{
			Task.Run (async () => {
				try {
					HttpResponseMessage response = await client.GetAsync (url, cancel.Token);
					_text = await response.Content.ReadAsStringAsync ();
					if (!response.IsSuccessStatusCode)
						_error = (int)response.StatusCode + " " + response.ReasonPhrase;
				} catch (Exception e) {
					if (cancel.IsCancellationRequested)
						return;
					_error = e.Message;
				}
				done = true;
			});
		}

		public bool isDone { get { return done; } }
		public string error { get { return _error; } }
		public string text { get { return _text; } }
		public void Dispose () { cancel.Cancel (); }
	}
}
