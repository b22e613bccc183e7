/*
 * Checks DepthFogController's timed blends between fog presets in level L1. Fog steps once before
 * reading the controller's instance, then sets the Damaged, BossChasePlayer and BossChaseMoko
 * values the tests expect; the default preset is density 0.5 and mid grey.
 */
using UnityEngine;
using Xunit;

// E5: AnimateFogChange blends density and colour to a preset over the given time.
public class FogTests
{
	static DepthFogController Fog()
	{
		Engine.Step(0.05f);
		DepthFogController fog = DepthFogController.instance;
		fog.damaged_Density = 1.5f;
		fog.damaged_Color = Color.red;
		fog.bossChasePlayer_Density = 2f;
		fog.bossChaseMoko_Density = 3f;
		return fog;
	}

	[Fact]
	public void HitTurnsTheFogToDamagedAndBack()
	{
		GameObject player = Scenes.BuildLevel("L1");
		DepthFogController fog = Fog();
		Assert.Equal(0.5f, fog.fogDensity);
		player.GetComponent<PlayerController>().TakeDamage(Vector3.zero);
		// From 0.5 toward 1.5, density is about 0.9 after 0.1 s, fully damaged with red fog by 0.3
		// s and back to the default by 5.3 s.
		Engine.Run(0.1f, 0.05f);
		Assert.InRange(fog.fogDensity, 0.85f, 0.95f);
		Engine.Run(0.2f, 0.05f);
		Assert.Equal(1.5f, fog.fogDensity);
		Assert.Equal(Color.red, fog.fogColor);
		Engine.Run(5f, 0.05f);
		Assert.Equal(0.5f, fog.fogDensity);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), fog.fogColor);
	}

	[Fact]
	public void ChangeMidwayContinuesFromTheCurrentFogAndSettles()
	{
		Scenes.BuildLevel("L1");
		DepthFogController fog = Fog();
		fog.AnimateFogChange(2f, DepthFogController.eFogOptions.Damaged);
		Engine.Run(1f, 0.1f);
		// Halfway through a 2 s change the density is about 1.0; a new 1 s change to Default
		// starts from there, is about 0.75 half a second later and ends at 0.5, while
		// updateRequired stays true for a time after the density has settled.
		Assert.InRange(fog.fogDensity, 0.95f, 1.05f);
		fog.AnimateFogChange(1f, DepthFogController.eFogOptions.Default);
		Engine.Run(0.5f, 0.1f);
		Assert.InRange(fog.fogDensity, 0.7f, 0.8f);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(0.5f, fog.fogDensity);
		Assert.True(fog.updateRequired);
		Engine.Run(1.2f, 0.1f);
		Assert.False(fog.updateRequired);
	}

	[Fact]
	public void EachPresetHasItsOwnFog()
	{
		Scenes.BuildLevel("L1");
		DepthFogController fog = Fog();
		fog.AnimateFogChange(0.1f, DepthFogController.eFogOptions.BossChasePlayer);
		Engine.Run(0.2f, 0.05f);
		Assert.Equal(2f, fog.fogDensity);
		fog.AnimateFogChange(0.1f, DepthFogController.eFogOptions.BossChaseMoko);
		Engine.Run(0.2f, 0.05f);
		Assert.Equal(3f, fog.fogDensity);
	}
}
