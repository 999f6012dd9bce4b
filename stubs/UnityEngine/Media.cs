// Stand-in for Unity's sound, animation, particles, renderers, textures, text and immediate-mode GUI,
// and for UnityEngine.UI (Text, Image, Toggle): there is no renderer or mixer, so each keeps the state
// the scripts set, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds; whoever makes the clip sets it (a blank clip is 0).</summary>
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool mute { get; set; }
		public bool loop { get; set; }
		bool playing;
		double startedAt;
		/// <summary>From Play until Stop, or until the clip's length has passed in game time, unless loop.</summary>
		public bool isPlaying { get { return playing && (loop || Time.exactTime - startedAt <= (clip == null ? 0 : clip.length)); } }
		/// <summary>The clip last started by Play or PlayOneShot, and how many were started.</summary>
		public AudioClip lastPlayed { get; private set; }
		public int playCount { get; private set; }

		public void Play() { playing = true; startedAt = Time.exactTime; Played(clip); }
		public void PlayOneShot(AudioClip c) { Played(c); }
		public void Stop() { playing = false; }

		// Engine.Sounds names the clip, or for a blank one the source's object.
		void Played(AudioClip c)
		{
			lastPlayed = c;
			playCount++;
			Engine.Sounds.Add(c != null && c.name != "" ? c.name : name);
		}
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1;
		/// <summary>The state last played.</summary>
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; }
	}

	public class AnimationState
	{
		public float normalizedTime { get; set; }
		public float speed { get; set; } = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>The clip last played or cross-faded.</summary>
		public string clip { get; private set; }

		public AnimationState this[string clipName]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clipName, out s)) states[clipName] = s = new AnimationState();
				return s;
			}
		}

		public void Play(string clipName) { clip = clipName; }
		public void CrossFade(string clipName) { clip = clipName; }

		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}
	}

	public class ParticleSystem : Component
	{
		public int plays { get; private set; }
		public int emitted { get; private set; }
		public bool enableEmission { get; set; } = true;
		public void Play() { plays++; }
		public void Emit(int count) { emitted += count; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>Keeps the PNG bytes it is given; width and height come from the PNG header.</summary>
	public class Texture2D : Texture
	{
		byte[] png = new byte[0];

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		internal void Load(byte[] data)
		{
			png = data;
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
		}

		public byte[] EncodeToPNG() { return png; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>Records the text among the labels drawn this frame.</summary>
		public static void Label(Rect position, string text) { Engine.Labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Labels.Add(text); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Toggle : Behaviour
	{
		public bool isOn { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	// Only the namespace is used (a `using` in the scripts); it needs one type to exist.
	public static class SceneManager { }
}
