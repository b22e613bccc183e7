// Stand-in for the Unity engine: AudioSource, AudioClip, AudioListener, AudioRolloffMode and Resources (silent, no output).
using System;

namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic = 0,
		Linear = 1,
		Custom = 2
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool paused;

		public AudioClip clip { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public bool loop { get; set; }
		public float maxDistance { get; set; } = 500f;
		public float minDistance { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public float spread { get; set; }
		public float volume { get; set; } = 1f;
		public int priority { get; set; } = 128;
		public bool playOnAwake { get; set; } = true;
		public bool mute { get; set; }
		public float time { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null)
				return;
			if (!paused)
				time = 0f;
			paused = false;
			isPlaying = true;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void Stop()
		{
			paused = false;
			isPlaying = false;
			time = 0f;
		}

		internal override void OnInstantiated()
		{
			Stop();
			if (playOnAwake)
				Play();
		}

		internal static void Tick(float dt)
		{
			foreach (AudioSource source in Engine.Active<AudioSource>())
			{
				if (!source.isPlaying || !source.enabled)
					continue;
				if (source.clip == null)
				{
					source.Stop();
					continue;
				}
				source.time += dt * Mathf.Abs(source.pitch);
				float length = source.clip.length;
				if (source.time < length)
					continue;
				if (!source.loop)
					source.Stop();
				else if (length > 0f)
					source.time %= length;
				else
					source.time = 0f;
			}
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Any path gives a new one-second AudioClip here, never null, where Unity loads the asset
		/// at that path and returns null when there is none.
		/// </summary>
		public static Object Load(string path)
		{
			return new AudioClip { name = path, length = 1f };
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			return systemTypeInstance.IsAssignableFrom(typeof(AudioClip)) ? Load(path) : null;
		}
	}
}
