// Stand-in for the Unity 4.6 engine (not Unity's code): camera, renderers, text, animation and sound, drawn nowhere.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, farClipPlane = 1000;
		/// <summary>
		/// Gives the first active object that has a Camera, whereas Unity's main is the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		float Width { get { return orthographicSize * 2 * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * Width, c.y + (p.y / Screen.height - 0.5f) * orthographicSize * 2, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Width + 0.5f, (p.y - c.y) / (orthographicSize * 2) + 0.5f, p.z - c.z);
		}

		/// <summary>A renderer whose unit box leaves the main camera's view gets OnBecameInvisible.</summary>
		internal static void CheckVisibility()
		{
			Camera cam = main;
			if (cam == null) return;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Renderer r = go.GetComponent<Renderer>();
				if (r == null || !go.activeInHierarchy || !r.enabled) continue;
				Vector3 v = cam.WorldToViewportPoint(go.transform.position);
				float mx = 0.5f / cam.Width, my = 0.5f / (cam.orthographicSize * 2);
				bool visible = v.x > -mx && v.x < 1 + mx && v.y > -my && v.y < 1 + my;
				if (r.visible && !visible) Engine.Send(go, "OnBecameInvisible");
				r.visible = visible;
			}
		}
	}

	public class Material { public Color color = Color.white; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material = new Material();
		internal bool visible;
		internal override void Cloned() { material = new Material { color = material.color }; visible = false; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Placeholder art: a name and a size in world units.</summary>
	public class Sprite : Object
	{
		public Bounds bounds;
		public Sprite(string name, float width = 1, float height = 1) { this.name = name; bounds.size = new Vector3(width, height, 0); }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	/// <summary>Carries its own renderer here, so `renderer` on a text object finds it.</summary>
	public class TextMesh : Renderer
	{
		public string text = "";
		public Color color = Color.white;
		public FontStyle fontStyle;
	}

	public class GUIText : Behaviour { public string text = ""; }
	public class GUISkin : Object { }

	/// <summary>Records what the scripts ask of it.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		public List<string> triggers = new List<string>();
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>
		/// Triggers here are only appended and never cleared, unlike Unity, where a transition that
		/// uses a trigger resets it.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		internal override void Cloned() { triggers = new List<string>(); bools = new Dictionary<string, bool>(bools); }
	}

	/// <summary>Placeholder sound: a name and a length.</summary>
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length = 1) { this.name = name; this.length = length; }
	}
	/// <summary>
	/// AnimationClip derives from AudioClip here; in Unity the two classes are unrelated.
	/// </summary>
	public class AnimationClip : AudioClip { public AnimationClip(string name, float length) : base(name, length) { } }

	/// <summary>Plays nothing; records what was played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, isPlaying;
		public List<string> played = new List<string>();
		public void Play() { isPlaying = true; played.Add(clip == null ? "" : clip.name); }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c, float volume) { played.Add(c.name); }
		internal override void Cloned() { played = new List<string>(); }
	}
}
