// Stand-in for the Unity engine: the legacy Animation component, AnimationClip, AnimationState and WrapMode.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public int layer { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		List<AnimationState> queued = new List<AnimationState>();

		public AnimationClip clip { get; set; }

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying
		{
			get { return states.Exists(s => s.enabled); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
			if (this.clip == null)
				this.clip = clip;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state != null ? state.clip : null;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public bool Play()
		{
			AnimationState state = states.Find(s => s.clip == clip);
			return state != null && Play(state.name);
		}

		public bool Play(string animation)
		{
			AnimationState state = Find(animation);
			if (state == null)
				return false;
			foreach (AnimationState other in states)
				if (other != state && other.layer == state.layer)
					Halt(other);
			queued.RemoveAll(s => s.layer == state.layer);
			Start(state);
			return true;
		}

		/// <summary>
		/// The fade length is ignored here: the clip starts at once at full weight, and every other
		/// clip on its layer stops and rewinds, where Unity blends the weights over fadeLength
		/// seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			Play(animation);
		}

		/// <summary>
		/// Unity queues a separate copy of the state and returns that copy; here the named state
		/// itself is queued and returned, so changes made to the returned state also change that
		/// clip's own state.
		/// </summary>
		public AnimationState PlayQueued(string animation)
		{
			AnimationState state = Find(animation);
			if (state == null)
				return null;
			if (states.Exists(s => s.enabled && s.layer == state.layer))
				queued.Add(state);
			else
			{
				state.time = 0f;
				Start(state);
			}
			return state;
		}

		public void Stop()
		{
			foreach (AnimationState state in states)
				Halt(state);
			queued.Clear();
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
				Halt(state);
			queued.Remove(state);
		}

		public void Rewind()
		{
			foreach (AnimationState state in states)
				state.time = 0f;
		}

		public IEnumerator GetEnumerator()
		{
			return states.ToArray().GetEnumerator();
		}

		AnimationState Find(string name)
		{
			AnimationState state = this[name];
			if (state == null)
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
			return state;
		}

		static void Start(AnimationState state)
		{
			if (!state.enabled)
			{
				if (state.speed >= 0f && state.time >= state.length)
					state.time = 0f;
				else if (state.speed < 0f && state.time <= 0f)
					state.time = state.length;
			}
			state.enabled = true;
			state.weight = 1f;
		}

		static void Halt(AnimationState state)
		{
			state.enabled = false;
			state.weight = 0f;
			state.time = 0f;
		}

		internal override void OnInstantiated()
		{
			List<AnimationState> copies = states.ConvertAll(s => s.Copy());
			queued = queued.ConvertAll(q => copies[states.IndexOf(q)]);
			states = copies;
		}

		internal static void Tick(float dt)
		{
			foreach (Animation animation in Engine.Active<Animation>())
				if (animation.enabled)
					animation.Advance(dt);
		}

		void Advance(float dt)
		{
			foreach (AnimationState state in states)
			{
				if (!state.enabled)
					continue;
				float length = state.length;
				state.time += state.speed * dt;
				if (state.time >= 0f && state.time <= length)
					continue;
				if (state.wrapMode == WrapMode.Loop)
					state.time = length > 0f ? state.time - Mathf.FloorToInt(state.time / length) * length : 0f;
				else
				{
					state.time = state.time < 0f ? 0f : length;
					if (state.wrapMode != WrapMode.ClampForever)
					{
						state.enabled = false;
						state.weight = 0f;
					}
				}
			}
			for (int i = 0; i < queued.Count; i++)
			{
				AnimationState next = queued[i];
				if (states.Exists(s => s.enabled && s.layer == next.layer))
					continue;
				queued.RemoveAt(i--);
				next.time = 0f;
				Start(next);
			}
		}
	}
}
