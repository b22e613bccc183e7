/*
 * Builds the L1 level and steps once so that SoundManager.instance exists and has loaded its clip
 * names. It then drives the player's AudioSource through looping play, pause, plain play and stop,
 * and checks a positioned one-shot and the static volume that reaches AudioListener. The second
 * test checks that SoundVolume raises child sources from silence.
 */
using UnityEngine;
using Xunit;

// E6: SoundManager loads the game's clip names, plays, loops, pauses and stops them on a source, plays
// one-shots at a point, and its volume sets the listener's; SoundVolume turns its sources up.
public class SoundTests
{
	[Fact]
	public void ManagerPlaysTheGamesClipsAndOneShots()
	{
		GameObject player = Scenes.BuildLevel("L1");
		Engine.Step(0.1f);
		SoundManager sounds = SoundManager.instance;
		// 428 is the number of clip names the manager loads, so this fails if that list changes.
		Assert.Equal(428, sounds.dict.Count);
		AudioSource source = player.GetComponent<AudioSource>();
		sounds.PlayClipLooping("sfx_Moko_Idle", source, 0.5f, 20f);
		Assert.Equal("sfx_Moko_Idle", source.clip.name);
		Assert.True(source.isPlaying && source.loop);
		Assert.Equal(0.5f, source.volume);
		Assert.Equal(20f, source.maxDistance);
		sounds.PauseClip("sfx_Moko_Idle", source);
		Assert.False(source.isPlaying);
		sounds.PlayClip("sfx_Asset_Pop", source);
		Assert.True(source.isPlaying && !source.loop);
		sounds.StopClip("sfx_Asset_Pop", source);
		Assert.False(source.isPlaying);
		// The second boss's third roar by its own name
		sounds.PlayClip("Boss02_Roar_03", source);
		Assert.Equal("Boss02_Roar_03", source.clip.name);

		AudioSource shot = sounds.PlayAudioClip("sfx_Asset_Gong_01", new Vector3(1, 2, 3), 0.7f);
		Assert.True(shot.isPlaying);
		Assert.Equal(new Vector3(1, 2, 3), shot.transform.position);
		Engine.Run(0.9f, 0.1f);
		// The one-shot object is expected to exist after 0.9 s and be gone by 1.1 s.
		Assert.True(GameObject.Find("One shot audio") != null);
		Engine.Run(0.2f, 0.1f);
		Assert.True(GameObject.Find("One shot audio") == null);

		SoundManager.volume = 0.4f;
		Engine.Step(0.1f);
		Assert.Equal(0.4f, AudioListener.volume);
		// The volume is static and outlives this test, so it is set back to 1.
		SoundManager.volume = 1f;
	}

	[Fact]
	public void SoundVolumeTurnsEachSourceUpOneAFrame()
	{
		Scenes.BuildLevel("L1");
		GameObject ambience = new GameObject("Ambience");
		GameObject stream = new GameObject("Stream");
		stream.transform.parent = ambience.transform;
		GameObject birds = new GameObject("Birds");
		birds.transform.parent = ambience.transform;
		// Birds holds two sources, so the three sources sit on two objects.
		AudioSource[] sources = { stream.AddComponent<AudioSource>(), birds.AddComponent<AudioSource>(), birds.AddComponent<AudioSource>() };
		foreach (AudioSource source in sources)
		{
			source.volume = 0;
		}
		ambience.AddComponent<SoundVolume>();
		Engine.Step(0.1f);
		// After one frame only the first source is at full volume. Each later frame raises one
		// more, so all three are up after three frames.
		Assert.Equal(new float[] { 1, 0, 0 }, new float[] { sources[0].volume, sources[1].volume, sources[2].volume });
		Engine.Run(0.2f, 0.1f);
		Assert.Equal(new float[] { 1, 1, 1 }, new float[] { sources[0].volume, sources[1].volume, sources[2].volume });
	}
}
