// Stand-in for the Unity engine: cameras, renderers, colliders, text, audio and assets.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public Rect rect = new Rect (0, 0, 1, 1);
		public int cullingMask = -1;
		public float nearClipPlane = 0.3f;
		/// <summary>
		/// This is true by default here, so a new camera projects orthographically. A camera added
		/// in Unity starts with a perspective projection.
		/// </summary>
		public bool isOrthoGraphic = true;

		// The enabled camera tagged MainCamera.
		public static Camera main {
			get {
				return Engine.objects.Where (go => go.CompareTag ("MainCamera")).Select (go => go.GetComponent<Camera> ())
					.FirstOrDefault (c => c != null && c.isActiveAndEnabled);
			}
		}

		// Projects through the camera's position (its turn is left out) onto its viewport rect.
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float halfHeight = isOrthoGraphic ? orthographicSize : d.z * (float)Math.Tan (fieldOfView / 2 / Mathf.Rad2Deg);
			float halfWidth = halfHeight * w / h;
			return new Vector3 (rect.x * Screen.width + (d.x / halfWidth / 2 + 0.5f) * w, rect.y * Screen.height + (d.y / halfHeight / 2 + 0.5f) * h, d.z);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		public Material material { get { return _material ?? (_material = new Material ()); } }
		public Material[] materials { get { return new Material[] { material }; } }
		/// <summary>
		/// This is a zero-size box at the object's position. In Unity, renderer bounds enclose the
		/// drawn mesh or sprite.
		/// </summary>
		public Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot is ignored and the texture is not kept, only its name and the rect.
			// Unity's sprite holds both.
			return new Sprite { name = texture.name, rect = rect };
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object { }

	public class AudioListener
	{
		public static float volume = 1;
	}

	// Playing prints the clip's name; a disabled source or a muted listener is silent.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			if (clip != null && isActiveAndEnabled && AudioListener.volume > 0)
				Console.WriteLine ("play: " + clip.name);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Reads Resources/ beside the program: .xml as a TextAsset, .wav as an AudioClip.
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (File.Exists (file + ".xml"))
				return new TextAsset { name = Path.GetFileName (path), text = File.ReadAllText (file + ".xml") };
			if (File.Exists (file + ".wav"))
				return new AudioClip { name = Path.GetFileName (path) };
			return null;
		}
	}
}
