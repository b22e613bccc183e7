// Stand-in for the Unity engine: AnimationCurve and Keyframe (evaluated linearly between keys).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Keyframe
	{
		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}

		public float time { get; set; }
		public float value { get; set; }
	}

	public class AnimationCurve
	{
		readonly List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve()
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set
			{
				m_Keys.Clear();
				if (value != null)
				{
					foreach (Keyframe k in value)
					{
						Insert(k);
					}
				}
			}
		}

		public int length { get { return m_Keys.Count; } }

		public int AddKey(float time, float value)
		{
			foreach (Keyframe k in m_Keys)
			{
				if (k.time == time)
				{
					return -1;
				}
			}
			return Insert(new Keyframe(time, value));
		}

		int Insert(Keyframe key)
		{
			int i = m_Keys.Count;
			while (i > 0 && m_Keys[i - 1].time > key.time)
			{
				i--;
			}
			m_Keys.Insert(i, key);
			return i;
		}

		/// <summary>
		/// Values follow straight lines between neighbouring keys, where Unity follows each key's
		/// tangents, so eased curves come out differently here.
		/// </summary>
		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0)
			{
				return 0f;
			}
			if (time <= m_Keys[0].time)
			{
				return m_Keys[0].value;
			}
			if (time >= m_Keys[n - 1].time)
			{
				return m_Keys[n - 1].value;
			}
			int i = 1;
			while (m_Keys[i].time < time)
			{
				i++;
			}
			Keyframe a = m_Keys[i - 1], b = m_Keys[i];
			float span = b.time - a.time;
			return span > 0f ? a.value + (b.value - a.value) * (time - a.time) / span : b.value;
		}
	}
}
