/*
 * Checks the texture animators, footprint fading and RandomSpawnVolume by stepping the engine and
 * reading _MainTex offsets, textures, tint alphas and spawned Transforms. Sheet builds a bare
 * object with a two-material MeshRenderer for an animator to be added to; Frames steps a frame at
 * a time and compares offsets row by row, and EyeSteps records each distinct offset while a call
 * is repeated every frame. Each test begins with Engine.Reset or Scenes.BuildLevel, so it runs in
 * its own scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// H3: sprite-sheet offsets step a frame at a time to an end frame and stop or loop; scrolling, flipping
// and swapped particle materials.
public class TextureAnimationTests
{
	// Steps a frame at a time, checking each material's offset (Vector2 == is approximate) against its row
	static void Frames(Material[] materials, params Vector2[][] expected)
	{
		// expected[0] fixes how many frames are stepped, so every row must be at least that long,
		// and row i is compared with materials[i].
		for (int frame = 0; frame < expected[0].Length; frame++)
		{
			Engine.Step(1f / 30f);
			for (int i = 0; i < materials.Length; i++)
			{
				Vector2 offset = materials[i].GetTextureOffset("_MainTex");
				Assert.True(offset == expected[i][frame], "frame " + frame + " of " + i + ": " + offset.x + "," + offset.y);
			}
		}
	}

	static GameObject Sheet(string name)
	{
		GameObject go = new GameObject(name);
		// Two materials, because some animators here move materials[1] and others
		// renderer.material.
		go.AddComponent<MeshRenderer>().materials = new Material[] { new Material(), new Material() };
		return go;
	}

	[Fact]
	public void AMokosEyesOpenAFrameAtATimeAndStop()
	{
		Scenes.BuildLevel("L1_P1a_BAKE");
		Engine.Step(1f / 30f);
		GameObject moko = GameObject.Find("Moko");
		Material eyes = moko.GetComponentInChildren<AnimateTextureMoko>().renderer.materials[1];
		moko.GetComponent<MokoController>().OpenEyesMoko(5);
		// x rises 0.2 a frame to 0.8 and holds there on the fifth checked frame; CloseEyesMoko
		// then runs it back down to 0 and holds.
		Frames(new[] { eyes }, new[] { new Vector2(0.2f, 0), new Vector2(0.4f, 0), new Vector2(0.6f, 0), new Vector2(0.8f, 0),
			new Vector2(0.8f, 0) });
		moko.GetComponent<MokoController>().CloseEyesMoko(5);
		Frames(new[] { eyes }, new[] { new Vector2(0.6f, 0), new Vector2(0.4f, 0), new Vector2(0.2f, 0), Vector2.zero, Vector2.zero });
	}

	[Fact]
	public void OffsetsWrapToTheNextRowAndLoopBack()
	{
		Engine.Reset("Level");
		AnimateTexture fat = Sheet("FatMokoEyes").AddComponent<AnimateTexture>();
		FootTexAnim foot = Sheet("Foot").AddComponent<FootTexAnim>();
		AnimateSprite2 screamer = Sheet("ScreamerEyes").AddComponent<AnimateSprite2>();
		Engine.Step(1f / 30f);
		// From (0.6, 0) x steps 0.2 to 0.8, then wraps to x = 0 on the row at y = 0.33333, reaches
		// the end (0.2, 0.33333) and, not looping, stays there.
		fat.AnimateTex(new Vector2(0.6f, 0), new Vector2(0.2f, 0.33333f), 1, 1, 0.2f, 0.33333f, false);
		// Looping, the foot alternates x = 0.25 and 0 and never shows its end of 0.5.
		foot.AnimateTex(Vector2.zero, new Vector2(0.5f, 0), 1, 1, true);
		// Direction -1 counts x down: from (0.25, 0.5) to 0, then wraps to x = 0.75 on the row at
		// y = 0.75 and counts down to the end (0, 0.75), where it stays.
		screamer.AnimateTex(new Vector2(0.25f, 0.5f), new Vector2(0, 0.75f), -1, 1, false);
		Vector2 a = new Vector2(0.25f, 0), b = new Vector2(0.2f, 0.33333f), c = new Vector2(0, 0.75f);
		Frames(new[] { fat.renderer.materials[1], foot.renderer.material, screamer.renderer.material },
			new[] { new Vector2(0.8f, 0), new Vector2(0, 0.33333f), b, b, b, b },
			new[] { a, Vector2.zero, a, Vector2.zero, a, Vector2.zero },
			new[] { new Vector2(0, 0.5f), new Vector2(0.75f, 0.75f), new Vector2(0.5f, 0.75f), new Vector2(0.25f, 0.75f), c, c });
	}

	// The eye sheet's offsets, each new one once, while the call is made every frame
	static List<Vector2> EyeSteps(System.Action<AnimateSprite> call, int frames)
	{
		Engine.Reset("Level");
		AnimateSprite sprite = Sheet("Eyes").AddComponent<AnimateSprite>();
		Engine.Step(1f / 30f);
		List<Vector2> seen = new List<Vector2>();
		for (int i = 0; i < frames; i++)
		{
			call(sprite);
			Engine.Step(1f / 30f);
			Vector2 offset = sprite.renderer.material.GetTextureOffset("_MainTex");
			// Only offsets that differ from the last one kept are added, so the list shows each
			// step once however many frames it lasts; its first entry is the offset after the
			// first call.
			if (seen.Count == 0 || seen[seen.Count - 1] != offset)
			{
				seen.Add(offset);
			}
		}
		return seen;
	}

	[Fact]
	public void AnimateSpriteClosesAndOpensTheEyesInStepsAndStays()
	{
		// CloseEyes goes from 0 to (0.75, 0.75) and counts x down to 0 on that row; OpenEyes
		// counts up from (0.25, 0.75), wraps to the row at y = 0.5 and stops at (0.5, 0.5).
		Assert.Equal(new[] { Vector2.zero, new Vector2(0.75f, 0.75f), new Vector2(0.5f, 0.75f), new Vector2(0.25f, 0.75f),
			new Vector2(0, 0.75f) }, EyeSteps(sprite => sprite.CloseEyes(), 60));
		Assert.Equal(new[] { Vector2.zero, new Vector2(0.25f, 0.75f), new Vector2(0.5f, 0.75f), new Vector2(0.75f, 0.75f),
			new Vector2(0, 0.5f), new Vector2(0.25f, 0.5f), new Vector2(0.5f, 0.5f) }, EyeSteps(sprite => sprite.OpenEyes(), 80));
	}

	[Fact]
	public void RiversScrollTexturesFlipAndParticlesSwapMaterials()
	{
		Engine.Reset("Level");
		RiverTexAnim river = Sheet("River").AddComponent<RiverTexAnim>();
		TextureArrayScript flip = Sheet("Flip").AddComponent<TextureArrayScript>();
		flip.textureArray = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		GameObject sparks = Sheet("Sparks");
		sparks.AddComponent<ParticleSystem>();
		ParticleSpawn spawn = sparks.AddComponent<ParticleSpawn>();
		Material first = sparks.renderer.material;
		spawn.materialArray = new Material[6];
		for (int i = 0; i < 6; i++)
		{
			spawn.materialArray[i] = new Material { name = "Spark" + i };
		}
		// The flip shows texture 1 at 0.05 s, texture 0 at 0.15 s and texture 3 at 0.25 s.
		Engine.Step(0.05f);
		Assert.Same(flip.textureArray[1], flip.renderer.material.mainTexture);
		Engine.Step(0.1f);
		Assert.Same(flip.textureArray[0], flip.renderer.material.mainTexture);
		Engine.Step(0.1f);
		Assert.Same(flip.textureArray[3], flip.renderer.material.mainTexture);
		// By now about 97.75 s have run and the river's y offset is near 19.5, close to 0.2 a
		// second.
		Engine.Run(97.5f, 0.5f);
		Assert.InRange(river.renderer.material.mainTextureOffset.y, 19.4f, 19.6f);
		// The sparks keep their first material through all that time, and only after three more
		// seconds show one of materialArray's.
		Assert.Same(first, sparks.renderer.material);
		Engine.Run(3f, 0.5f);
		Assert.Contains(sparks.renderer.material, spawn.materialArray);
	}
}

// H4: footprints fade their tint: a player's fast to half and then slowly, the boss's slowly throughout.
public class FootprintTests
{
	static float Alpha(GameObject print)
	{
		return print.renderer.material.GetColor("_TintColor").a;
	}

	[Fact]
	public void PlayerPrintsFadeFastThenSlowBossPrintsSlowly()
	{
		GameObject player = Scenes.BuildLevel("L1_P1a_BAKE");
		Engine.Step(1f / 30f);
		// Footstep with 0 makes the boss leave a BossFootprint(Clone) to compare with the
		// player's.
		GameObject.Find("Boss").SendMessage("Footstep", 0);
		Input.SetAxis("Vertical", 1);
		GameObject print = null;
		// Walks forward until the first left or right footprint exists; Find returns null until
		// then.
		while (!print)
		{
			Engine.Step(1f / 30f);
			print = GameObject.Find("FootprintL(Clone)") ?? GameObject.Find("FootprintR(Clone)");
		}
		Input.SetAxis("Vertical", 0);
		GameObject boss = GameObject.Find("BossFootprint(Clone)");
		float bossStart = Alpha(boss);
		Engine.Run(1f);
		Assert.InRange(Alpha(print), 0.6f, 0.7f);
		Engine.Run(3f);
		Assert.InRange(Alpha(print), 0.44f, 0.47f);
		// Over the 4 s the boss print loses about 4/60 of its alpha, 1/60 a second, while the
		// player's falls to about 0.65 in the first second and only to about 0.45 after three
		// more.
		Assert.InRange(bossStart - Alpha(boss), 4f / 60f - 0.01f, 4f / 60f + 0.01f);
	}
}

// H5: a RandomSpawnVolume spawns one of its prefabs at a random point of its box after each random delay.
public class RandomSpawnTests
{
	[Fact]
	public void RandomPrefabsAtRandomPointsOfTheBoxAtRandomDelays()
	{
		Engine.Reset("Level");
		GameObject[] prefabs = { new GameObject("Chirp"), new GameObject("Drip") };
		Engine.MakePrefab(prefabs[0]);
		Engine.MakePrefab(prefabs[1]);
		GameObject volume = new GameObject("Crickets");
		volume.transform.position = new Vector3(10, 2, 10);
		RandomSpawnVolume spawner = volume.AddComponent<RandomSpawnVolume>();
		spawner.sourcePrefabList = prefabs;
		spawner.minSpawnDelay = 0.5f;
		// The box is centred on (10, 2, 10) with size 4 x 2 x 6, so every spawn must lie within x
		// 8 to 12, y 1 to 3 and z 7 to 13.
		spawner.size = new Vector3(4, 2, 6);
		Engine.Run(10f);
		Transform[] all = (Transform[])Object.FindObjectsOfType(typeof(Transform));
		HashSet<string> names = new HashSet<string>();
		foreach (Transform t in all)
		{
			if (t.name != "Crickets")
			{
				names.Add(t.name);
				Assert.True(new Bounds(volume.transform.position, spawner.size).Contains(t.position));
			}
		}
		// Ten seconds with a minimum delay of 0.5 s yields between 10 and 20 objects besides the
		// volume, and both prefabs appear among them.
		Assert.InRange(all.Length - 1, 10, 20);
		Assert.Equal(2, names.Count);

		// Turned off, or with nothing to spawn, it spawns no more
		spawner.spawnEnabled = false;
		Engine.Run(2f);
		Assert.Equal(all.Length, Object.FindObjectsOfType(typeof(Transform)).Length);
		// A volume with no prefab list disables itself, and its own GameObject is the only new
		// Transform.
		spawner = new GameObject("Empty").AddComponent<RandomSpawnVolume>();
		Engine.Run(2f);
		Assert.False(spawner.enabled);
		Assert.Equal(all.Length + 1, Object.FindObjectsOfType(typeof(Transform)).Length);
	}
}
