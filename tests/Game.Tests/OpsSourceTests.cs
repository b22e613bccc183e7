/*
 * Spawns copies of the player's landing sound with OPSTrigger.SpawnCopy, steps them in fixed 0.1 s
 * steps, and samples range, pulse and alpha at chosen times. Flags set on the player's template
 * before a spawn shape that copy; they are reset afterwards so a later copy in the same test
 * behaves differently. With 1 s ramps, a sample 0.5 s into a ramp lands halfway: a growing range
 * reads 4 of 8, and a fade reads alpha 0.5.
 */
using UnityEngine;
using Xunit;

// E1: an OPS source grows or fades in, holds, ramps out, then loops, persists or destroys itself; its
// pulse front travels and its alpha fades with the camera's distance.
public class OpsSourceTests
{
	// A copy of the player's landing sound (range 4 to 8, 5 s, ramps of 1 s) at a point of the level
	static OPSSource Landing(GameObject player, Vector3 at)
	{
		// One step first, so the level has run before the copy is made.
		Engine.Step(0.1f);
		return player.GetComponent<OPSTrigger>().SpawnCopy(at);
	}

	[Fact]
	public void LandingGrowsHoldsShrinksAndEnds()
	{
		OPSSource s = Landing(Scenes.BuildLevel("L1"), new Vector3(3, 0, 0));
		Engine.Run(0.5f, 0.1f);
		// 0.5 s into the 1 s grow: max is 4 of 8 and min is 2 of 4.
		Assert.InRange(s.soundRangeMax, 3.9f, 4.1f);
		Assert.InRange(s.soundRangeMin, 1.9f, 2.1f);
		Assert.InRange(s.pulseDist, 4.9f, 5.1f);
		Engine.Run(2f, 0.1f);
		Assert.Equal(8f, s.soundRangeMax);
		Assert.InRange(s.pulseDist, 7.9f, 8.1f);
		// At 4.5 s the sound is halfway through its last second, so max is back to 4; by 5.5 s it
		// has destroyed itself.
		Engine.Run(2f, 0.1f);
		Assert.InRange(s.soundRangeMax, 3.9f, 4.1f);
		Engine.Run(1f, 0.1f);
		Assert.True(s == null);
	}

	[Fact]
	public void FadeInAndOutMoveTheAlphaNotTheRange()
	{
		GameObject player = Scenes.BuildLevel("L1");
		OPSSource template = player.GetComponent<OPSSource>();
		template.functionInType = OPSSource.eFunctionInEnum.FadeIn;
		template.functionOutType = OPSSource.eFunctionOutEnum.FadeOut;
		OPSSource s = Landing(player, new Vector3(3, 0, 0));
		Engine.Run(0.5f, 0.1f);
		Assert.Equal(8f, s.soundRangeMax);
		Assert.InRange(s.GetMaxAlpha(), 0.45f, 0.55f);
		Engine.Run(2f, 0.1f);
		Assert.Equal(1f, s.GetMaxAlpha());
		// At 4.8 s it is 0.8 s into the fade-out, so alpha is 1 - 0.8 = 0.2 while the range stays
		// at 8.
		Engine.Run(2.3f, 0.1f);
		Assert.Equal(8f, s.soundRangeMax);
		Assert.InRange(s.GetMaxAlpha(), 0.15f, 0.25f);
	}

	[Fact]
	public void LoopingRestartsAndPersistentHolds()
	{
		GameObject player = Scenes.BuildLevel("L1");
		OPSSource template = player.GetComponent<OPSSource>();
		template.isLooping = true;
		OPSSource looping = Landing(player, new Vector3(3, 0, 0));
		// Reset before the second copy, so only the first copy loops and only the second is
		// persistent.
		template.isLooping = false;
		template.isPersistent = true;
		OPSSource persistent = player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(-3, 0, 0));
		Engine.Run(5.6f, 0.1f);
		Assert.True(looping.isActive);
		// After one 5 s cycle, the looping copy reads as it did 0.5 s into its first cycle.
		Assert.InRange(looping.soundRangeMax, 3.9f, 4.1f);
		Assert.InRange(looping.pulseDist, 4.9f, 5.1f);
		Engine.Run(20f, 0.1f);
		Assert.True(persistent.isActive);
		Assert.Equal(8f, persistent.soundRangeMax);
	}

	[Fact]
	public void StopRampsAHoldingSourceOutAtOnce()
	{
		GameObject player = Scenes.BuildLevel("L1");
		player.GetComponent<OPSSource>().isPersistent = true;
		OPSSource s = Landing(player, new Vector3(3, 0, 0));
		Engine.Run(2f, 0.1f);
		s.StopAnimation();
		Engine.Run(0.5f, 0.1f);
		// StopAnimation skips the rest of the hold: 0.5 s later max is halfway down at 4, and
		// after 1.1 s the copy is inactive.
		Assert.InRange(s.soundRangeMax, 3.9f, 4.1f);
		Engine.Run(0.6f, 0.1f);
		Assert.False(s.isActive);
	}

	[Fact]
	public void EndDestroysTheParentOrNothingWithoutDestroyOnEnd()
	{
		GameObject player = Scenes.BuildLevel("L1");
		OPSSource template = player.GetComponent<OPSSource>();
		template.destroyParentOnEnd = true;
		OPSSource child = Landing(player, new Vector3(3, 0, 0));
		GameObject parent = new GameObject("Crate");
		// Parented after the spawn; at the copy's end both this later parent and the copy are
		// gone.
		child.transform.parent = parent.transform;
		template.destroyParentOnEnd = false;
		template.destroyOnEnd = false;
		OPSSource kept = player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(-3, 0, 0));
		Engine.Run(5.5f, 0.1f);
		Assert.True(parent == null);
		Assert.True(child == null);
		Assert.True(kept != null);
		Assert.False(kept.isActive);
		// With destroyOnEnd false the copy outlives its end, but it is inactive with alpha 0.
		Assert.Equal(0f, kept.GetMaxAlpha());
	}

	[Fact]
	public void AlphaFadesWithCameraDistanceAndRangeVibrates()
	{
		GameObject player = Scenes.BuildLevel("L1");
		player.GetComponent<OPSSource>().soundVibration = 2f;
		// The camera stands at (0, 1.7, 0): 25 to 50 units away the alpha falls from 1 to 0
		OPSSource near = Landing(player, new Vector3(0, 1.7f, 10));
		OPSSource mid = player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(0, 1.7f, 40));
		OPSSource far = player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(0, 1.7f, 60));
		Engine.Run(2f, 0.1f);
		Assert.Equal(1f, near.GetMaxAlpha());
		// Mid is 40 units away: (50 - 40) / 25 = 0.4. Far is 60 away, past 50, so its alpha is 0.
		Assert.InRange(mid.GetMaxAlpha(), 0.39f, 0.41f);
		Assert.Equal(0f, far.GetMaxAlpha());
		for (int i = 0; i < 20; i++)
		{
			// Sampled twenty times because vibration varies from call to call: with soundVibration
			// 2, every vibrated read must stay within 8 to 10, while GetRangeMax(false) gives the
			// plain 8.
			Assert.InRange(near.GetRangeMax(true), 8f, 10f);
		}
		Assert.Equal(8f, near.GetRangeMax(false));
		Engine.Run(4f, 0.1f);
		Assert.Equal(player.GetComponent<OPSSource>().soundRangeMax, player.GetComponent<OPSSource>().GetRangeMax(true));
	}
}
