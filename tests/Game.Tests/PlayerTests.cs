using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Section B: the player, its camera and the level flow, on the level scene of Scenes.BuildLevel.
static class Rig
{
	public static GameObject player;
	public static PlayerController pc;
	public static CameraController cam;

	// The level after its first frames, the player standing at the start checkpoint; more scene first
	public static void Level(string name = "L1", System.Action more = null, bool carried = false)
	{
		if (!carried)
		{
			MokoManager.numMokosFromLastLevel = 0;
		}
		MainMenu.invertX = false;
		MainMenu.invertY = false;
		player = Scenes.BuildLevel(name);
		pc = player.GetComponent<PlayerController>();
		cam = player.GetComponentInChildren<CameraController>();
		if (more != null)
		{
			more();
		}
		Engine.Run(0.3f);
	}

	public static void Hold(string axis, float value, float seconds, float dt = 1f / 30f)
	{
		Input.SetAxis(axis, value);
		Engine.Run(seconds, dt);
		Input.SetAxis(axis, 0);
	}

	public static void Press(string button)
	{
		Input.SetButton(button, true);
		Engine.Step(1f / 30f);
		Input.SetButton(button, false);
	}

	public static object Field(object obj, string name)
	{
		return obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
	}

	public static string Clip(AudioSource source)
	{
		return source.clip ? source.clip.name : "";
	}

	public static string[] Named(string name)
	{
		return Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name == name).Select(t => t.name).ToArray();
	}

	public static float[] Ranges(string name)
	{
		return (Object.FindObjectsOfType(typeof(OPSSource)) as OPSSource[]).Where(s => s.name == name).Select(s => s.peakSoundRangeMax).ToArray();
	}

	public static string[] OneShots()
	{
		return (Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[]).Where(s => s.name == "One shot audio").Select(s => s.clip.name).ToArray();
	}

	public static void Ground(MaterialType.eMaterialType type)
	{
		GameObject.Find("Ground").GetComponent<MaterialType>().materialType = type;
	}
}

// B1: axes walk the player relative to its facing, Look X turns it, sprint on stamina, gravity and jump.
public class PlayerMoveTests
{
	[Fact]
	public void AxesWalkTheTurnedPlayerAlongItsFacing()
	{
		Rig.Level();
		// 300 degrees a second at the pause menu's sensitivity of 0.5
		Rig.Hold("Look X", 1, 0.6f, 0.1f);
		Assert.Equal(1f, Rig.player.transform.forward.x, 2);
		Rig.Hold("Vertical", 1, 1f, 0.1f);
		Assert.Equal(8f, Rig.player.transform.position.x, 1);
		Assert.Equal(0f, Rig.player.transform.position.z, 1);
		Assert.Equal(PlayerController.eMovementStateOptions.Walking, Rig.pc.movementState);

		// Invert X turns the other way
		MainMenu.invertX = true;
		Rig.Hold("Look X", 1, 0.6f, 0.1f);
		MainMenu.invertX = false;
		Assert.Equal(1f, Rig.player.transform.forward.z, 2);
	}

	[Fact]
	public void SprintLastsWhileStaminaDoesAndRestartsOnlyAboveTheMinimum()
	{
		Rig.Level();
		Rig.pc.sprintSpeed = 12f;
		Input.SetAxis("Vertical", 1);
		Input.SetButton("Sprint", true);
		Engine.Run(1f, 0.1f);
		Assert.True(Rig.pc.isSprinting);
		Assert.Equal(PlayerController.eMovementStateOptions.Sprinting, Rig.pc.movementState);
		Assert.InRange(Rig.player.transform.position.z, 11f, 12.1f);
		// Five seconds of stamina drain, then the sprint stops though the button is held
		Engine.Run(3.8f, 0.1f);
		Assert.True(Rig.pc.isSprinting);
		Engine.Run(0.4f, 0.1f);
		Assert.False(Rig.pc.isSprinting);
		Assert.Equal(PlayerController.eMovementStateOptions.Walking, Rig.pc.movementState);
		// Refills at 0.5 a second; the sprint starts again only above 1 second of stamina
		Engine.Run(1.8f, 0.1f);
		Assert.False(Rig.pc.isSprinting);
		Engine.Run(0.4f, 0.1f);
		Assert.True(Rig.pc.isSprinting);
		// Letting go ends it
		Input.SetButton("Sprint", false);
		Engine.Step(0.1f);
		Assert.False(Rig.pc.isSprinting);
		Input.SetAxis("Vertical", 0);
	}

	[Fact]
	public void JumpRisesFallsBackAndCostsStamina()
	{
		Rig.Level();
		float full = (float)Rig.Field(Rig.pc, "sprintTimer");
		Rig.Press("Jump");
		Assert.Equal(full - Rig.pc.sprintTimeReducedOnJump, (float)Rig.Field(Rig.pc, "sprintTimer"), 2);
		float top = 0f;
		for (int i = 0; i < 45; i++)
		{
			Engine.Step(1f / 30f);
			top = Mathf.Max(top, Rig.player.transform.position.y);
		}
		// v² / 2g above the start
		Assert.InRange(top, 2.2f, 2.4f);
		Assert.Equal(1f, Rig.player.transform.position.y, 3);
		Assert.True(Rig.player.GetComponent<CharacterController>().isGrounded);
	}
}

// B2: a landing plays the surface's sound, spawns an OPS pulse scaled by airtime, cues the land bob
// after half the full airtime and the exhale after all of it.
public class PlayerLandTests
{
	// Drops the player from the height, returns the lowest camera height over the next half second
	static float Drop(float height)
	{
		Rig.Level();
		Rig.player.transform.position = new Vector3(0, height, 0);
		float low = 1f;
		for (int i = 0; i < 75; i++)
		{
			Engine.Step(1f / 30f);
			low = Mathf.Min(low, Rig.cam.transform.localPosition.y);
		}
		return low;
	}

	[Fact]
	public void ALongFallLandsWithSoundFullPulseBobAndExhale()
	{
		float low = Drop(12f);
		Assert.StartsWith("sfx_Player_DirtJump_Dn_", Rig.Clip(Rig.pc.audioArray[1]));
		Assert.Equal(8f, Rig.Ranges("OPSMarker(Clone)").Max());
		Assert.True(low < -0.1f);
		Assert.StartsWith("sfx_Player_BreathingJump_Exhale_", Rig.Clip(Rig.pc.audioArray[2]));
	}

	[Fact]
	public void ShorterFallsScaleThePulseAndSkipTheCues()
	{
		// About 0.7 s in the air: the bob, no exhale
		float low = Drop(4f);
		Assert.InRange(Rig.Ranges("OPSMarker(Clone)").Max(), 5f, 6.5f);
		Assert.True(low < -0.1f);
		Assert.Equal("", Rig.Clip(Rig.pc.audioArray[2]));

		// About 0.3 s: neither
		low = Drop(2f);
		Assert.InRange(Rig.Ranges("OPSMarker(Clone)").Max(), 1.5f, 3.5f);
		Assert.True(low > -0.01f);
		Assert.Equal("", Rig.Clip(Rig.pc.audioArray[2]));
	}

	[Fact]
	public void EachSurfacePlaysItsLandingSound()
	{
		// Ground without a MaterialType counts as dirt
		string[] expected = { "Dirt", "Leaves", "Wood", "Rock", "Dirt" };
		for (int i = 0; i < expected.Length; i++)
		{
			Rig.Level();
			if (i < 4)
			{
				Rig.Ground((MaterialType.eMaterialType)i);
			}
			else
			{
				Object.Destroy(GameObject.Find("Ground").GetComponent<MaterialType>());
			}
			Rig.player.transform.position = new Vector3(0, 3, 0);
			Engine.Run(1f);
			Assert.StartsWith("sfx_Player_" + expected[i] + "Jump_Dn_", Rig.Clip(Rig.pc.audioArray[1]));
		}
	}
}

// B3: pitch within the clamp, head bob, a footstep each bob (footprint, OPS pulse, sound, PulseGUI),
// shake decaying with the pad's vibration.
public class PlayerCameraTests
{
	[Fact]
	public void WalkingBobsAndPlantsFootsteps()
	{
		Rig.Level();
		float low = 1f, high = -1f;
		Input.SetAxis("Vertical", 1);
		// The standing bob runs out first
		Engine.Run(0.4f);
		PulseGUI.instance.soundMade = 0;
		foreach (GameObject print in Object.FindObjectsOfType(typeof(GameObject)))
		{
			if (print.name.StartsWith("Footprint") || print.name.StartsWith("PlayerFootstep") || print.name == "One shot audio")
			{
				Object.Destroy(print);
			}
		}
		int steps = 0;
		for (int i = 0; i < 30; i++)
		{
			Engine.Step(1f / 30f);
			low = Mathf.Min(low, Rig.cam.transform.localPosition.y);
			high = Mathf.Max(high, Rig.cam.transform.localPosition.y);
			// Each step lands mid-bob, at the dip
			if (Rig.Ranges("PlayerFootstep[NO_BOSS]").Length > steps)
			{
				steps++;
				Assert.True(Rig.cam.transform.localPosition.y < -0.03f);
			}
		}
		Input.SetAxis("Vertical", 0);
		// The walk curve dips 0.06
		Assert.InRange(low, -0.07f, -0.04f);
		Assert.True(high < 0.01f);
		Assert.NotEmpty(Rig.Named("FootprintL(Clone)"));
		Assert.NotEmpty(Rig.Named("FootprintR(Clone)"));
		float[] pulses = Rig.Ranges("PlayerFootstep[NO_BOSS]");
		Assert.InRange(pulses.Length, 2, 3);
		Assert.All(pulses, r => Assert.Equal(5f, r));
		Assert.Equal(5f * pulses.Length, PulseGUI.instance.soundMade);
		string[] sounds = Rig.OneShots();
		Assert.Equal(pulses.Length, sounds.Length);
		Assert.All(sounds, s => Assert.StartsWith("sfx_Player_DirtWalk_", s));
	}

	[Fact]
	public void LeavesDoubleThePulseAndSprintPlaysRunSteps()
	{
		Rig.Level();
		Rig.Ground(MaterialType.eMaterialType.Leaves);
		Input.SetButton("Sprint", true);
		Rig.Hold("Vertical", 1, 1f);
		Input.SetButton("Sprint", false);
		Assert.All(Rig.Ranges("PlayerFootstep[NO_BOSS]"), r => Assert.Equal(10f, r));
		Assert.NotEmpty(Rig.OneShots());
		Assert.All(Rig.OneShots(), s => Assert.StartsWith("sfx_Player_LeavesRun_", s));
	}

	[Fact]
	public void LookYPitchesWithinTheClampAndInvertFlipsIt()
	{
		Rig.Level();
		Rig.Hold("Look Y", 1, 0.2f, 0.1f);
		// 300 degrees a second for 0.1 s: 30 degrees up
		Assert.Equal(0.5f, Rig.cam.transform.forward.y, 1);
		Rig.Hold("Look Y", 1, 1f, 0.1f);
		Assert.Equal(1f, Rig.cam.transform.forward.y, 1);
		MainMenu.invertY = true;
		Rig.Hold("Look Y", 1, 1.5f, 0.1f);
		MainMenu.invertY = false;
		Assert.Equal(-1f, Rig.cam.transform.forward.y, 1);
	}

	[Fact]
	public void ARigWithoutFeetOrLandCurveTurnsTheCameraOff()
	{
		string log = "";
		Application.LogCallback listen = (text, stack, type) => log += text + "\n";
		Application.logMessageReceived += listen;
		Rig.Level("L1", () => Rig.cam.feet = new GameObject[0]);
		Assert.Contains("at least one foot object in order for footsteps to function! [Required]", log);
		Assert.False(Rig.cam.enabled);
		Rig.Level("L1", () => Rig.cam.jumpLandY = new AnimationCurve());
		Application.logMessageReceived -= listen;
		Assert.Contains("needs a jump land animation curve! [Required]", log);
		Assert.False(Rig.cam.enabled);
	}

	[Fact]
	public void ShakeDecaysWithThePadVibrationAndSkipsAMovingPlayer()
	{
		Rig.Level();
		// Held at the rumble cap, then decaying with the shake
		Rig.cam.CameraShake(2f, 2f, 0.5f);
		Engine.Step(0.1f);
		Assert.Equal(0.5f, XInput.leftMotor);
		Assert.Equal(0.5f, XInput.rightMotor);
		Engine.Run(0.7f, 0.1f);
		Assert.Equal(0.4f, XInput.leftMotor, 3);
		Engine.Run(0.3f, 0.1f);
		Assert.Equal(0f, XInput.leftMotor);

		Input.SetAxis("Vertical", 1);
		Engine.Step(0.1f);
		Rig.cam.CameraShake(3f, 5f, 0.5f);
		Engine.Step(0.1f);
		Input.SetAxis("Vertical", 0);
		Assert.Equal(0f, XInput.leftMotor);
	}
}

// B4: a hit knocks back, flashes red, turns the fog, health returns; a second hit kills: white fade,
// mokos sent home, respawn at the checkpoint; god mode ignores hits.
public class PlayerHurtTests
{
	static DepthFogController Fog()
	{
		DepthFogController fog = DepthFogController.instance;
		fog.damaged_Density = 1.5f;
		return fog;
	}

	[Fact]
	public void AHitKnocksBackFlashesTurnsTheFogAndHealthReturns()
	{
		Rig.Level();
		DepthFogController fog = Fog();
		Rig.pc.TakeDamage(Vector3.forward);
		Engine.Step(0.1f);
		Assert.Equal(PlayerController.eMovementStateOptions.Incapacitated, Rig.pc.movementState);
		// Stunned, Jump is ignored and costs no stamina
		float stamina = (float)Rig.Field(Rig.pc, "sprintTimer");
		Rig.Press("Jump");
		Assert.Equal(1f, Rig.player.transform.position.y, 2);
		Assert.Equal(stamina, (float)Rig.Field(Rig.pc, "sprintTimer"));
		Assert.Contains("texture redFlashTx", GUI.drawn);
		Assert.Contains("texture vignetteTx", GUI.drawn);
		Engine.Run(0.3f, 0.1f);
		Assert.Equal(1.5f, fog.fogDensity);
		// maxHitForce 10 falling by 5 a second: 10 units in 2 s
		Engine.Run(1.7f, 0.1f);
		Assert.InRange(Rig.player.transform.position.z, 9f, 10.5f);
		Assert.Equal(PlayerController.eMovementStateOptions.Standing, Rig.pc.movementState);
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(0.5f, fog.fogDensity);
		Assert.StartsWith("sfx_Player_Damaged_", Rig.Clip(Rig.pc.audioArray[2]));
		// Health is back after the regen time: the next hit only hurts
		Engine.Run(10.2f, 0.1f);
		Rig.pc.TakeDamage(Vector3.back);
		Engine.Step(0.1f);
		Assert.Contains("texture vignetteTx", GUI.drawn);
		Assert.DoesNotContain("texture fadeToWhiteTexture", GUI.drawn);
	}

	[Fact]
	public void ASecondHitKillsSendsMokosHomeAndRespawnsAtTheCheckpoint()
	{
		Rig.Level();
		// Pick up the moko at its nest
		Rig.Hold("Vertical", 1, 1f);
		MokoManager mokos = Rig.player.GetComponent<MokoManager>();
		Assert.Single(mokos.mokosFollowing);
		Rig.pc.TakeDamage(Vector3.forward);
		// Hits while stunned are ignored
		Rig.pc.TakeDamage(Vector3.forward);
		Assert.DoesNotContain("texture fadeToWhiteTexture", GUI.drawn);
		Engine.Run(2.2f, 0.1f);
		Rig.pc.TakeDamage(Vector3.left);
		Engine.Step(0.1f);
		Assert.Contains("texture fadeToWhiteTexture", GUI.drawn);
		Assert.Empty(mokos.mokosFollowing);
		Assert.Null(mokos.mokoToThrow);
		GameObject moko = GameObject.Find("Moko");
		Assert.True(moko.transform.position == new Vector3(0, 0.5f, 8));
		Assert.Equal(MokoController.eStateOptions.Idle, moko.GetComponent<MokoController>().state);
		Engine.Run(2f, 0.1f);
		Assert.Equal(PlayerController.eMovementStateOptions.Standing, Rig.pc.movementState);
		Assert.True(Rig.player.transform.position == new Vector3(0, 1, 0));
		Assert.StartsWith("sfx_Player_Death_", Rig.Clip(Rig.pc.audioArray[2]));
		Assert.Equal("sfx_Al_EarRing", Rig.Clip(Rig.pc.audioArray[3]));
	}

	[Fact]
	public void AKillKillsAtFullHealthAndGodModeIgnoresHits()
	{
		Rig.Level();
		Rig.pc.God();
		Rig.pc.TakeDamage(Vector3.forward, true);
		Engine.Step(0.1f);
		Assert.Equal(PlayerController.eMovementStateOptions.Standing, Rig.pc.movementState);
		Rig.pc.God();
		Rig.pc.TakeDamage(Vector3.forward, true);
		Engine.Step(0.1f);
		Assert.Contains("texture fadeToWhiteTexture", GUI.drawn);
	}
}

// B5: entering a checkpoint makes it current; respawn and tp use it.
public class PlayerCheckpointTests
{
	static GameObject Checkpoint(Vector3 position)
	{
		GameObject point = new GameObject("Checkpoint2");
		point.transform.position = position;
		BoxCollider box = point.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(4, 2, 4);
		point.AddComponent<Checkpoint>();
		return point;
	}

	[Fact]
	public void EnteringACheckpointMakesItWhereThePlayerRespawns()
	{
		GameObject second = null;
		Rig.Level("L1", () => second = Checkpoint(new Vector3(20, 1, 0)));
		CheckpointTracker tracker = Rig.player.GetComponent<CheckpointTracker>();
		Assert.Equal("Checkpoint", tracker.currentCheckpoint.name);
		Rig.Hold("Horizontal", 1, 2.5f);
		Assert.Same(second, tracker.currentCheckpoint);
		Rig.pc.TakeDamage(Vector3.left, true);
		Engine.Run(2.2f, 0.1f);
		Assert.True(Rig.player.transform.position == new Vector3(20, 1, 0));
	}
}

// B6: the Tahu fade-in at start; a LoadLevelVolume saves the mokos near the player, fades out and loads
// its scene; the next level starts with that many mokos.
public class PlayerLevelFlowTests
{
	static void FadeIn()
	{
		Assert.True(Rig.cam.startTahuCam);
		Assert.Contains("texture TahuRT", GUI.drawn);
		Assert.InRange(GUI.color.a, 0.85f, 1f);
		Engine.Run(3f);
		Assert.DoesNotContain("texture TahuRT", GUI.drawn);
		Assert.False(Rig.cam.transform.FindChild("Tahu Camera").camera.enabled);
	}

	[Fact]
	public void TheLevelFadesInAndItsEndCarriesTheMokosOn()
	{
		Rig.Level();
		FadeIn();
		Rig.Hold("Vertical", 1, 1f);
		Rig.player.transform.position = new Vector3(0, 1, -30);
		Engine.Step(1f / 30f);
		Assert.Equal(1, MokoManager.numMokosFromLastLevel);
		Assert.Contains("texture TahuRT", GUI.drawn);
		Engine.Run(1.8f);
		Assert.Null(Engine.levelRequested);
		Engine.Run(0.5f);
		Assert.Equal(Scenes.MenuScene, Engine.levelRequested);

		Rig.Level("L2", null, true);
		FadeIn();
		MokoManager mokos = Rig.player.GetComponent<MokoManager>();
		Assert.Single(mokos.mokosFollowing);
		Assert.Equal("Moko(Clone)", mokos.mokoToThrow.name);
		// Statics outlive the scene; other tests build levels too
		MokoManager.numMokosFromLastLevel = 0;
	}

	[Fact]
	public void OnlyMokosNearThePlayerAreSavedAndTheFadeLocksMovement()
	{
		Rig.Level();
		Rig.Hold("Vertical", 1, 1f);
		Engine.Run(1f);
		// The thrown moko stays behind
		Rig.Press("Interact");
		Engine.Run(1f);
		Rig.player.transform.position = new Vector3(0, 1, -30);
		Engine.Step(1f / 30f);
		Assert.Equal(0, MokoManager.numMokosFromLastLevel);
		Rig.Hold("Vertical", 1, 1f);
		Assert.Equal(-30f, Rig.player.transform.position.z, 2);

		Rig.Level("L2", null, true);
		Assert.Empty(Rig.player.GetComponent<MokoManager>().mokosFollowing);
		Assert.Single(Object.FindObjectsOfType(typeof(MokoController)));
	}

	[Fact]
	public void AnEndSequenceWaitsItsDelayShowsTheEndAndFiresOnce()
	{
		Rig.Level();
		LoadLevelVolume end = GameObject.Find("LevelEnd").GetComponent<LoadLevelVolume>();
		end.endSequence = true;
		end.delay = 1f;
		Engine.Run(3f);
		end.scene = "L2";
		GameObject gear = new GameObject("GearLoad");
		gear.transform.parent = Rig.cam.transform;
		GameObject theEnd = new GameObject("TheEnd");
		theEnd.transform.parent = Rig.cam.transform;
		theEnd.AddComponent<MeshRenderer>().enabled = false;
		Rig.player.transform.position = new Vector3(0, 1, -30);
		Engine.Step(1f / 30f);
		Assert.False(gear);
		Assert.True(theEnd.renderer.enabled);
		Assert.False(end.collider.enabled);
		// The fade out starts after the delay
		Engine.Run(0.9f);
		Assert.DoesNotContain("texture TahuRT", GUI.drawn);
		Engine.Run(0.2f);
		Assert.Contains("texture TahuRT", GUI.drawn);
		Engine.Run(1.6f);
		Assert.Null(Engine.levelRequested);
		Engine.Run(0.5f);
		Assert.Equal("L2", Engine.levelRequested);
	}
}
