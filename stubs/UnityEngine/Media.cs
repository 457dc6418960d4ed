// Stand-in for Unity's engine (not rebuilt): drawing, sound and animation only remember what they are
// told; a sound prints a line when it plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
		public void SetColor(string propertyName, Color value)
		{
			if (propertyName == "_Color") color = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void Cloned() => material = new Material(material);
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float startTime = float.NegativeInfinity;

		/// <summary>
		/// Time is measured in scaled game time, so a clip lasts longer, or holds while
		/// Time.timeScale is 0; Unity's audio ignores timeScale.
		/// </summary>
		public bool isPlaying => startTime > float.NegativeInfinity && (loop || Time.time < startTime + clip.length);

		public void Play() => Play(0);

		// The delay is in samples of 44.1 kHz.
		public void Play(ulong delay)
		{
			startTime = Time.time + delay / 44100f;
			Debug.Log("sound: " + clip.name + ", volume " + volume);
		}
	}

	public class Animation : Behaviour
	{
		public string current;
		public void Play(string animation) => current = animation;
		public void CrossFade(string animation) => current = animation;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		internal override void Cloned() => bools = new Dictionary<string, bool>(bools);
	}
}
