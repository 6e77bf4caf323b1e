// Stand-in for Unity's media components (UnityEngine): textures, sound, animation, particles and renderers
// as blank placeholders that keep their state and say in the log what plays. Not Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	/// <summary>A blank placeholder with a name.</summary>
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(string name) { this.name = name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>
		/// Only sets the flag and logs, and no sound is made. Unlike Unity, where isPlaying is
		/// read-only and turns false when the clip ends, the flag here stays true.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("Audio: plays " + (clip == null ? "nothing" : clip.name)); }
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		internal float startedAt = float.MinValue, length = 1f;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public AnimationClip[] clips;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			var c = clip != null && clip.name == name ? clip : (clips ?? new AnimationClip[0]).FirstOrDefault(x => x != null && x.name == name);
			var s = this[name];
			s.length = c == null ? 1f : c.length;
			s.startedAt = Time.time;
			Debug.Log("Animation: plays " + name + (s.speed < 0 ? " backwards" : ""));
			// Returns true even when no clip has the given name, where Unity returns false. A
			// state with no matching clip counts as playing for one second.
			return true;
		}
		public bool IsPlaying(string name) { return states.TryGetValue(name, out var s) && Time.time < s.startedAt + s.length; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Material
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out var v) ? v : Vector2.zero; }
		// The stand-in's own, for the host's print: the offsets set and the main scale.
		public override string ToString() { return string.Join(", ", offsets.Select(o => o.Key + " " + o.Value)) + ", scale " + mainTextureScale; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
