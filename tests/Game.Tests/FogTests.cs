using UnityEngine;
using Xunit;

// E5: AnimateFogChange blends density and colour to a preset over the given time.
public class FogTests
{
	[Fact]
	public void FogBlendsToThePresetOverTheGivenTime()
	{
		Engine.Reset("Level");
		DepthFogController fog = new GameObject("Controller").AddComponent<DepthFogController>();
		fog.damaged_Density = 1.5f;
		fog.damaged_Color = Color.red;
		Engine.Step(0.1f);
		Assert.Equal(0.5f, fog.fogDensity);

		fog.AnimateFogChange(2f, DepthFogController.eFogOptions.Damaged);
		Engine.Run(1f, 0.1f);
		Assert.InRange(fog.fogDensity, 0.95f, 1.05f);
		Assert.True(fog.updateRequired);
		Engine.Run(1.5f, 0.1f);
		Assert.Equal(1.5f, fog.fogDensity);
		Assert.Equal(Color.red, fog.fogColor);
	}
}
