/*
 * Checks the sound grid end to end in level L1. Each test makes footsteps, spawned copies of the
 * player's sound or a dust particle system, runs the engine for fixed spans, then reads back what
 * reached a tracker. For a material tracker that is the _OPSCount float and the per-slot _OPSPos,
 * _OPSRange and _OPSAlpha values; for the particle system it is the particles' alpha and its
 * emission flag. Trackers are added before the first run, so they exist before any source is
 * spawned.
 */
using UnityEngine;
using Xunit;

// E3: sources and trackers sit in WorldGrid sectors; OPSController hands each tracker the sources in
// reach and takes them back; OPSUpdater writes them into its material; OPSParticles shows the particles
// in range.
public class OpsGridTests
{
	// A small object that shows the sound reaching it, placed before the controller starts
	static Material Lamp(Vector3 at)
	{
		// Gives the tracker a BoxCollider and a MeshRenderer beside OPSUpdater; the returned
		// renderer material is the one the tests read back.
		GameObject lamp = new GameObject("Lamp");
		lamp.transform.position = at;
		lamp.AddComponent<BoxCollider>();
		lamp.AddComponent<MeshRenderer>();
		lamp.AddComponent<OPSUpdater>();
		return lamp.renderer.material;
	}

	static Vector3 Pos(Material m, int slot)
	{
		// Only xyz is the position; the w component carries the source's pulseDist, as the
		// footstep test checks.
		Vector4 v = m.GetVector("_OPSPos" + slot);
		return new Vector3(v.x, v.y, v.z);
	}

	[Fact]
	public void WalkingShowsTheFootstepsOnTheGround()
	{
		Scenes.BuildLevel("L1");
		Material ground = GameObject.Find("Ground").renderer.material;
		Input.SetAxis("Vertical", 1);
		Engine.Run(1.5f);
		Input.SetAxis("Vertical", 0);
		Engine.Run(0.1f);
		int count = (int)ground.GetFloat("_OPSCount");
		int footsteps = 0;
		foreach (OPSSource s in Object.FindObjectsOfType(typeof(OPSSource)) as OPSSource[])
		{
			if (!s.isActive || !s.name.StartsWith("PlayerFootstep"))
			{
				continue;
			}
			footsteps++;
			int slot = 0;
			// Footsteps are matched to slots by exact position, since the test does not fix the
			// slot order; a footstep found in no slot ends with slot equal to count and fails the
			// next assert.
			while (slot < count && Pos(ground, slot) != s.transform.position)
			{
				slot++;
			}
			Assert.True(slot < count);
			Assert.Equal(s.pulseDist, ground.GetVector("_OPSPos" + slot).w);
			Assert.Equal(s.GetRangeMax(false), ground.GetVector("_OPSRange" + slot).y);
			Assert.Equal(s.GetMaxAlpha(), ground.GetFloat("_OPSAlpha" + slot));
		}
		// Three or more active footsteps after 1.6 s of walking and stopping; the loop skipped
		// inactive ones.
		Assert.True(footsteps >= 3);
	}

	[Fact]
	public void TrackerMovedToAnotherSectorHearsSourcesThere()
	{
		GameObject player = Scenes.BuildLevel("L1");
		Material lamp = Lamp(new Vector3(0, 1, 0));
		Engine.Run(0.5f);
		// Moving from z 0 to z 30 carries the lamp away from its start; the copy at z 33 is 3
		// units from it, well inside the landing sound's reach of 8, so it must fill the single
		// slot.
		GameObject.Find("Lamp").transform.position = new Vector3(0, 1, 30);
		Engine.Run(0.5f);
		OPSSource s = player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(0, 1, 33));
		Engine.Run(0.5f);
		Assert.Equal(1f, lamp.GetFloat("_OPSCount"));
		Assert.Equal(33f, lamp.GetVector("_OPSPos0").z);
	}

	[Fact]
	public void GridOfUnevenDivisionsCoversTheWholeArea()
	{
		GameObject player = Scenes.BuildLevel("L1");
		WorldGrid grid = (WorldGrid)Object.FindObjectOfType(typeof(WorldGrid));
		// Set after the level is built, four across and two down; the lamp at (60, 1, 60) checks
		// that a far corner still falls inside some sector.
		grid.gridDivisions_h = 4;
		grid.gridDivisions_v = 2;
		Material lamp = Lamp(new Vector3(60, 1, 60));
		Engine.Run(0.5f);
		player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(60, 1, 63));
		Engine.Run(0.5f);
		Assert.Equal(1f, lamp.GetFloat("_OPSCount"));
	}

	[Fact]
	public void TrackerLosesSourcesOutOfReachAndShowsAtMostEight()
	{
		GameObject player = Scenes.BuildLevel("L1");
		Material lamp = Lamp(new Vector3(10, 1, 0));
		Engine.Run(0.5f);
		for (int i = 0; i < 10; i++)
		{
			// Ten copies at z -5 to 4, each at most 5 from the lamp and so all in reach, yet the
			// count stops at 8.
			player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(10, 1, i - 5));
		}
		Engine.Run(0.5f);
		Assert.Equal(8f, lamp.GetFloat("_OPSCount"));
		// At z 40 every copy is 36 or more away, so 0.2 s later every slot has been given back.
		GameObject.Find("Lamp").transform.position = new Vector3(10, 1, 40);
		Engine.Run(0.2f);
		Assert.Equal(0f, lamp.GetFloat("_OPSCount"));
	}

	[Fact]
	public void ParticlesShowOnlyInsideASourcesRange()
	{
		GameObject player = Scenes.BuildLevel("L1");
		GameObject dust = new GameObject("Dust");
		dust.transform.position = new Vector3(20, 1, 0);
		ParticleSystem system = dust.AddComponent<ParticleSystem>();
		ParticleSystem.Particle[] seeds = new ParticleSystem.Particle[3];
		for (int i = 0; i < 3; i++)
		{
			seeds[i].position = new Vector3(0, 0, i * 5);
			seeds[i].color = new Color(1, 1, 1, 1);
		}
		system.SetParticles(seeds, 3);
		// Emission starts off, so the assertion below shows OPSParticles turning it on once a
		// source reaches the dust, and off again after the source has ended 5.5 s after its spawn.
		system.enableEmission = false;
		dust.AddComponent<OPSParticles>().soundPickupRange = 10;
		Engine.Run(0.5f);
		// Range 4 to 8 around (20, 1, 1): the particles at 0 and 5 are inside, the one at 10 is not
		player.GetComponent<OPSTrigger>().SpawnCopy(new Vector3(20, 1, 1));
		Engine.Run(2f);
		Assert.True(system.enableEmission);
		ParticleSystem.Particle[] shown = new ParticleSystem.Particle[3];
		system.GetParticles(shown);
		// Colors were seeded at full alpha, so the 0 for the third particle comes from
		// OPSParticles.
		Assert.Equal(new byte[] { 255, 255, 0 }, new byte[] { shown[0].color.a, shown[1].color.a, shown[2].color.a });
		Engine.Run(3.5f);
		Assert.False(system.enableEmission);
	}
}
