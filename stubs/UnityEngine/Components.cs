// Stand-in for the Unity engine: what is drawn and heard, printed as a line when it changes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class Material
	{
		internal Renderer owner;
		Color current = new Color(1, 1, 1);

		public Color color {
			get { return current; }
			set {
				current = value;
				Player.Say(owner, "material colour " + value);
			}
		}
	}

	public class Renderer : Component
	{
		bool shown = true;
		Material shared;

		public bool enabled {
			get { return shown; }
			set {
				Player.SayChange(this, shown, value, value ? "renderer on" : "renderer off");
				shown = value;
			}
		}

		public Material material {
			get { return shared ?? (shared = new Material { owner = this }); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		Sprite current;
		Color tint = new Color(1, 1, 1);
		public int sortingOrder;

		public Sprite sprite {
			get { return current; }
			set {
				Player.SayChange(this, current, value, "sprite " + (value != null ? value.name : "none"));
				current = value;
			}
		}

		public Color color {
			get { return tint; }
			set {
				Player.SayChange(this, tint, value, "colour " + value);
				tint = value;
			}
		}
	}

	/// <summary>
	/// Plays from Play until Stop, or until the clip's length has passed; for ever when looping.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double startedAt;

		public bool isPlaying {
			get { return playing && clip != null && (loop || Player.time - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Player.time;
			Player.Say(this, "plays " + (clip != null ? clip.name : "nothing"));
		}

		public void Stop()
		{
			playing = false;
			Player.Say(this, "sound stopped");
		}
	}

	/// <summary>
	/// A trigger set again on the next frame is still pending, so only its first setting is printed.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, long> setAt = new Dictionary<string, long>();

		public void SetTrigger(string name)
		{
			long last;
			if (!setAt.TryGetValue(name, out last) || last < Player.frame - 1)
				Player.Say(this, "trigger " + name);
			setAt[name] = Player.frame;
		}

		public void SetInteger(string name, int value) { Player.Say(this, name + " = " + value); }
	}

	public class TextMesh : Component
	{
		string current;

		public string text {
			get { return current; }
			set {
				Player.SayChange(this, current, value, "text \"" + value + "\"");
				current = value;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public void Play() { Player.Say(this, "particles on"); }
		public void Stop() { Player.Say(this, "particles off"); }
	}

	/// <summary>
	/// An orthographic camera, 5 units from its centre to the top, over a screen of 1280 × 720 pixels.
	/// </summary>
	public class Camera : Behaviour
	{
		const float Width = 1280, Height = 720, Size = 5;
		Color background;

		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		public Color backgroundColor {
			get { return background; }
			set {
				background = value;
				Player.Say(this, "background " + value);
			}
		}

		public Rect pixelRect { get { return new Rect(0, 0, Width, Height); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Width / 2) * Size * 2 / Height, c.y + (p.y - Height / 2) * Size * 2 / Height, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(Width / 2 + (p.x - c.x) * Height / (Size * 2), Height / 2 + (p.y - c.y) * Height / (Size * 2), p.z);
		}
	}
}
