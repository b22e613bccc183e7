// Stand-in for the Unity engine: coroutines and what they wait for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();

		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object waitFor;
		float resumeAt;
		int lastStepFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs the body up to its next yield and notes what it waits for.
		internal void Advance()
		{
			lastStepFrame = Time.frameCount;
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (System.Exception e)
			{
				Debug.LogError(e.ToString());
				more = false;
			}
			if (!more)
			{
				done = true;
				return;
			}
			waitFor = routine.Current;
			if (waitFor is WaitForSeconds)
				resumeAt = Time.time + ((WaitForSeconds)waitFor).seconds;
		}

		bool Ready()
		{
			if (lastStepFrame == Time.frameCount)
				return false;
			if (waitFor is WaitForSeconds)
				return Time.time >= resumeAt - 1e-5f;
			if (waitFor is Coroutine)
				return ((Coroutine)waitFor).done;
			return true;
		}

		// Resumes every coroutine whose wait is over; those of dead or inactive owners stop.
		internal static void ResumeAll()
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (!c.done && (c.owner == null || !c.owner.gameObject.activeInHierarchy))
					c.done = true;
				if (!c.done && c.Ready())
					c.Advance();
			}
			running.RemoveAll(c => c.done);
		}
	}
}
