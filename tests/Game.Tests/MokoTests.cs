using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = MokoController.eStateOptions;

// Shared steps of the moko jobs (section C), on the level scene of Scenes.cs.
static class MokoLevel
{
	public const float Frame = 1f / 30f;

	public static GameObject Build()
	{
		Random.seed = 7;
		// A new game: no mokos brought from a last level
		MokoManager.numMokosFromLastLevel = 0;
		GameObject player = Scenes.BuildLevel("L1_P1a_BAKE");
		Engine.Run(0.5f);
		return player;
	}

	public static MokoController Moko()
	{
		return GameObject.Find("Moko").GetComponent<MokoController>();
	}

	// A moko of the scene's prefab, as Console and MokoManager make them
	public static MokoController Spawn(Vector3 position)
	{
		GameObject prefab = ((MokoManager)Object.FindObjectOfType(typeof(MokoManager))).mokoPrefab;
		return ((GameObject)Object.Instantiate(prefab, position, Quaternion.identity)).GetComponent<MokoController>();
	}

	// A moko that joins beside the player; with the hand full it follows
	public static MokoController Follower(GameObject player)
	{
		MokoController moko = Spawn(player.transform.position + new Vector3(1.5f, -0.5f, 0));
		Engine.Run(0.5f);
		return moko;
	}

	// Walks forward until the scene's moko is in the hand
	public static MokoController WalkToMoko()
	{
		MokoController moko = Moko();
		Input.SetAxis("Vertical", 1);
		for (int i = 0; i < 90 && moko.state != State.Held; i++)
		{
			Engine.Step(Frame);
		}
		Input.SetAxis("Vertical", 0);
		Engine.Run(1.2f);
		return moko;
	}

	public static void Press(string button)
	{
		Input.SetButton(button, true);
		Engine.Step(Frame);
		Input.SetButton(button, false);
		Engine.Step(Frame);
	}

	static IEnumerable<AudioSource> OneShots(string prefix)
	{
		return ((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource))).Where(a => a.name == "One shot audio" && a.clip.name.StartsWith(prefix));
	}

	// Runs the game that long and returns the one-shot sounds started meanwhile, with where they played
	public static List<AudioSource> Listen(float seconds, string prefix)
	{
		List<AudioSource> heard = new List<AudioSource>(), before = OneShots(prefix).ToList();
		for (float t = 0; t < seconds; t += Frame)
		{
			Engine.Step(Frame);
			heard.AddRange(OneShots(prefix).Where(a => !heard.Contains(a) && !before.Contains(a)));
		}
		return heard;
	}

	public static GameObject Box(string name, Vector3 position, Vector3 size, int layer)
	{
		GameObject box = new GameObject(name);
		box.layer = layer;
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	// Distance on the ground plane
	public static float Apart(Vector3 a, Vector3 b)
	{
		return new Vector2(a.x - b.x, a.z - b.z).magnitude;
	}
}

// C1: a sleeping moko joins, says so and is taken into the hand; others follow, hop and stop at edges;
// eyes react to threat and noise.
public class MokoFollowTests
{
	[Fact]
	public void SleepingMokoTouchedJoinsSaysSoAndIsHeld()
	{
		GameObject player = MokoLevel.Build();
		MokoManager manager = player.GetComponent<MokoManager>();
		MokoController moko = MokoLevel.WalkToMoko();

		Assert.Contains(moko, manager.mokosFollowing);
		Assert.StartsWith("sfx_Moko_Talk_", moko.audioArray[1].clip.name);
		Assert.Equal(State.Held, moko.state);
		Assert.Same(moko.gameObject, manager.mokoToThrow);
		Assert.Same(Camera.main.transform, moko.transform.parent);
		// Low on the right of the view, in front of the camera
		Vector3 hold = moko.transform.localPosition;
		Assert.True(hold.x > 0.3f && hold.y < -0.2f && Mathf.Abs(hold.z - 1.2f) < 0.01f);
		Assert.Equal(LayerMask.NameToLayer("fpcam"), moko.gameObject.layer);
		Assert.NotEqual(moko.gameObject.layer, moko.transform.FindChild("FollowTrigger").gameObject.layer);
	}

	[Fact]
	public void WithTheHandFullOthersFollowAtFollowOrCatchUpSpeed()
	{
		GameObject player = MokoLevel.Build();
		MokoManager manager = player.GetComponent<MokoManager>();
		MokoController first = MokoLevel.WalkToMoko();
		MokoController other = MokoLevel.Follower(player);
		Assert.Equal(State.Following, other.state);
		Assert.Same(first.gameObject, manager.mokoToThrow);

		// Walk away; the follower catches up fast while far, slower when near, and stops close
		Input.SetAxis("Vertical", 1);
		Engine.Run(1.5f);
		Input.SetAxis("Vertical", 0);
		bool fast = false, slow = false;
		for (int i = 0; i < 150; i++)
		{
			Engine.Step(MokoLevel.Frame);
			float distance = MokoLevel.Apart(other.transform.position, player.transform.position);
			float speed = MokoLevel.Apart(other.rigidbody.velocity, Vector3.zero);
			if (distance > other.catchUpDistance + 0.1f)
			{
				fast |= Mathf.Abs(speed - other.catchUpSpeed) < 0.01f;
			}
			else if (distance > other.followDistance + 0.1f && distance < other.catchUpDistance - 0.1f)
			{
				slow |= Mathf.Abs(speed - other.followSpeed) < 0.01f;
			}
		}
		Assert.True(fast && slow);
		Assert.InRange(MokoLevel.Apart(other.transform.position, player.transform.position), 1.5f, 2.01f);
		Assert.Equal(0f, MokoLevel.Apart(other.rigidbody.velocity, Vector3.zero));
		Assert.False(other.animation.IsPlaying("walk"));
	}

	[Fact]
	public void FollowerHopsAnObstacleAndStopsAtAnEdge()
	{
		GameObject player = MokoLevel.Build();
		MokoLevel.WalkToMoko();
		MokoController other = MokoLevel.Follower(player);

		// A crate between the follower and the player
		float z = other.transform.position.z;
		MokoLevel.Box("Crate", new Vector3(1.5f, 0.4f, z + 3), new Vector3(3, 0.8f, 1), 0);
		player.transform.position = new Vector3(1.5f, 1, z + 14);
		float top = 0;
		for (int i = 0; i < 90; i++)
		{
			Engine.Step(MokoLevel.Frame);
			top = Mathf.Max(top, other.transform.position.y);
		}
		Assert.True(top > 1.3f && other.transform.position.z > z + 5);

		// The ground ends 3 ahead of it; the player waits on a ledge across a gap
		float edge = other.transform.position.z + 3;
		BoxCollider ground = GameObject.Find("Ground").GetComponent<BoxCollider>();
		ground.center = new Vector3(0, 0, (edge - 100) / 2);
		ground.size = new Vector3(200, 1, edge + 100);
		MokoLevel.Box("Ledge", new Vector3(0, -0.5f, edge + 14), new Vector3(200, 1, 20), 0);
		player.transform.position = new Vector3(1.5f, 1, edge + 12);
		Engine.Run(4f);
		Assert.InRange(other.transform.position.z, edge - 2, edge);
		Assert.Equal(0.5f, other.transform.position.y, 2);
		Assert.Equal(State.Following, other.state);
	}

	[Fact]
	public void EyesReactToNoiseAndToTheBossChasing()
	{
		GameObject player = MokoLevel.Build();
		MokoController held = MokoLevel.WalkToMoko();
		MokoController other = MokoLevel.Follower(player);
		Engine.Run(2f);
		Material heldEyes = held.GetComponentInChildren<AnimateTextureMoko>().renderer.materials[1];
		Material otherEyes = other.GetComponentInChildren<AnimateTextureMoko>().renderer.materials[1];
		Assert.NotEqual(0.0833333f, otherEyes.GetTextureOffset("_MainTex").y, 3);

		// Loud footsteps: scared eyes
		Camera.main.GetComponent<PulseGUI>().HearSound(40);
		Engine.Run(2.5f);
		Assert.Equal(11, other.eyesIndex);
		Assert.Equal(0.0833333f, otherEyes.GetTextureOffset("_MainTex").y, 3);
		Assert.Equal(0.0833333f, heldEyes.GetTextureOffset("_MainTex").y, 3);
		Engine.Run(1f);
		Assert.Equal(other.originalEyes, other.eyesIndex);

		// The boss chases the player: the held moko shows its fright and trembles
		BossController boss = GameObject.Find("Boss").GetComponent<BossController>();
		boss.Chase(player);
		Engine.Run(4f);
		Assert.Equal(ThreatTracker.alertLevelOptions.ChasingPlayer, ThreatTracker.instance.alertLevel);
		Assert.Equal(new Vector2(0.8f, 0.1666666f), heldEyes.GetTextureOffset("_MainTex"));
		Assert.StartsWith("sfx_Moko_Vox_Heavy_", held.audioArray[0].clip.name);
	}

	[Fact]
	public void EyesFrightenAtThreatNearTheChaseThresholdAndWatchAnAlertedBoss()
	{
		GameObject player = MokoLevel.Build();
		MokoLevel.WalkToMoko();
		MokoController other = MokoLevel.Follower(player);

		// Loud surroundings that do not alert the boss, at full range from the start
		BossTests.Sound(player.transform.position, 80f, false).functionInType = OPSSource.eFunctionInEnum.FadeIn;
		Engine.Run(1f);
		Assert.True(ThreatTracker.instance.threat >= ThreatTracker.instance.currentThreatThreshold - other.currentThreatThreshholdMod);
		Assert.Equal(ThreatTracker.alertLevelOptions.Idle, ThreatTracker.instance.alertLevel);
		Assert.Equal(9, other.eyesIndex);

		// A noise by the boss sends it there: watchful eyes while it is alerted
		BossTests.Sound(new Vector3(-45, 0.5f, -35), 20f, true).functionInType = OPSSource.eFunctionInEnum.FadeIn;
		for (int i = 0; i < 90 && ThreatTracker.instance.alertLevel != ThreatTracker.alertLevelOptions.Alerted; i++)
		{
			Engine.Step(MokoLevel.Frame);
		}
		Engine.Run(0.5f);
		Assert.Equal(ThreatTracker.alertLevelOptions.Alerted, ThreatTracker.instance.alertLevel);
		Assert.Equal(7, other.eyesIndex);
	}
}

// C2: Interact with nothing activatable in view throws the held moko; it bounces with the surface's
// sound, follows again and is picked up when close; the next moko is taken into the hand.
public class MokoThrowTests
{
	[Fact]
	public void InteractThrowsTheMokoWhichBouncesFollowsAndIsPickedUpAgain()
	{
		GameObject player = MokoLevel.Build();
		MokoManager manager = player.GetComponent<MokoManager>();
		MokoController moko = MokoLevel.WalkToMoko();
		Vector3 aim = Camera.main.transform.forward;

		MokoLevel.Press("Interact");
		Assert.Equal(State.Thrown, moko.state);
		Assert.Null(manager.mokoToThrow);
		Vector3 v = moko.rigidbody.velocity;
		Assert.True(Vector3.Angle(new Vector3(v.x, 0, v.z), aim) < 10 && v.y > 5);
		Assert.StartsWith("sfx_Player_ThrowMoko_", player.GetComponents<AudioSource>()[2].clip.name);
		Assert.StartsWith("sfx_Moko_Thrown_Vox_", moko.audioArray[2].clip.name);

		List<AudioSource> bounces = MokoLevel.Listen(3.2f, "sfx_Moko_HitSurface_");
		Assert.StartsWith("sfx_Moko_HitSurface_dirtgrass_", Assert.Single(bounces).clip.name);
		Assert.StartsWith("sfx_Moko_HitSurface_reaction_", moko.audioArray[2].clip.name);
		Assert.Equal(State.Following, moko.state);
		Assert.True(Vector3.Distance(moko.transform.position, player.transform.position) > 20);

		Engine.Run(8f);
		Assert.Equal(State.Held, moko.state);
		Assert.Same(moko.gameObject, manager.mokoToThrow);
	}

	// Lands on each surface in turn and is caught again when it comes back
	[Fact]
	public void BounceSoundFollowsTheSurfaceMaterialWithDirtByDefault()
	{
		GameObject player = MokoLevel.Build();
		MokoController moko = MokoLevel.WalkToMoko();
		MaterialType surface = GameObject.Find("Ground").GetComponent<MaterialType>();
		// In MaterialType's order: Dirt, Leaves, Wood, Rock; with none it is dirt
		string[] names = { "dirtgrass", "leaves", "wood", "rock" };
		for (int i = 3; i >= 0; i--)
		{
			if (i > 0)
			{
				surface.materialType = (MaterialType.eMaterialType)i;
			}
			else
			{
				Object.Destroy(surface);
			}
			Engine.Step(MokoLevel.Frame);
			MokoLevel.Press("Interact");
			List<AudioSource> heard = MokoLevel.Listen(3.5f, "sfx_Moko_HitSurface_");
			Assert.StartsWith("sfx_Moko_HitSurface_" + names[i] + "_", Assert.Single(heard).clip.name);
			Engine.Run(8f);
			Assert.Equal(State.Held, moko.state);
		}
	}

	[Fact]
	public void AfterAThrowTheNextCloseMokoIsTakenAndTheThrownOneFollows()
	{
		GameObject player = MokoLevel.Build();
		MokoManager manager = player.GetComponent<MokoManager>();
		MokoController first = MokoLevel.WalkToMoko();
		MokoController next = MokoLevel.Follower(player);

		MokoLevel.Press("Interact");
		Assert.Same(next.gameObject, manager.mokoToThrow);
		Engine.Run(12f);
		Assert.Equal(State.Following, first.state);
		Assert.Same(next.gameObject, manager.mokoToThrow);
		Assert.True(MokoLevel.Apart(first.transform.position, player.transform.position) <= first.followDistance);
	}
}

// C3: Interact on an activatable with a moko position places the held moko there and activates it; a
// thrown moko hitting a ThrowActivate zone does the same.
public class MokoActivateTests
{
	// A machine on the Interactable layer with its animation and, if asked, a seat for a moko in front
	static ActivatableObject Machine(Vector3 position, bool seat)
	{
		GameObject machine = MokoLevel.Box("Machine", position, new Vector3(1, 1, 0.5f), LayerMask.NameToLayer("Interactable"));
		machine.AddComponent<Animation>().AddClip(new AnimationClip { name = "Open", length = 1f }, "Open");
		ActivatableObject activatable = machine.AddComponent<ActivatableObject>();
		if (seat)
		{
			GameObject place = new GameObject("MokoPosition");
			place.transform.position = new Vector3(position.x, 0.5f, position.z - 1);
			place.transform.rotation = Quaternion.Euler(0, 90, 0);
			place.transform.parent = machine.transform;
			activatable.mokoPosition = place;
		}
		return activatable;
	}

	[Fact]
	public void InteractOnAMachineSeatsTheHeldMokoWhichPowersIt()
	{
		GameObject player = MokoLevel.Build();
		MokoManager manager = player.GetComponent<MokoManager>();
		MokoController moko = MokoLevel.WalkToMoko();
		ActivatableObject machine = Machine(player.transform.position + new Vector3(0, 0.7f, 2.5f), true);

		MokoLevel.Press("Interact");
		Assert.True(machine.isActivated());
		Assert.True(machine.animation.IsPlaying("Open"));
		Assert.Same(moko.gameObject, machine.mokoActivating);
		Assert.Equal(State.Activating, moko.state);
		Assert.Null(manager.mokoToThrow);
		Assert.DoesNotContain(moko, manager.mokosFollowing);
		Assert.Equal("sfx_Asset_WoodMachine_01_Loop", moko.audioArray[0].clip.name);
		Assert.Equal("sfx_Moko_Activating", moko.audioArray[2].clip.name);
		Assert.True(moko.audioArray[2].isPlaying && moko.audioArray[2].loop);

		Engine.Run(1f);
		Assert.True(Vector3.Distance(machine.mokoPosition.transform.position, moko.transform.position) < 0.01f);
		Assert.True(Vector3.Dot(moko.transform.forward, machine.mokoPosition.transform.forward) > 0.99f);

		// Walking off and back does not take it again
		player.transform.position -= new Vector3(0, 0, 10);
		Engine.Run(0.5f);
		player.transform.position += new Vector3(0, 0, 10);
		Engine.Run(0.5f);
		Assert.Equal(State.Activating, moko.state);
		Assert.DoesNotContain(moko, manager.mokosFollowing);
	}

	[Fact]
	public void AThrownMokoInAThrowActivateZonePowersItsMachineAndOthersDoNot()
	{
		GameObject player = MokoLevel.Build();
		MokoController moko = MokoLevel.WalkToMoko();
		ActivatableObject machine = Machine(player.transform.position + new Vector3(20, 0.5f, 0), true);
		GameObject zone = MokoLevel.Box("ThrowZone", player.transform.position + new Vector3(0, 2, 6), new Vector3(8, 4, 2), 0);
		zone.collider.isTrigger = true;
		zone.AddComponent<ThrowActivate>().objectTarget = machine.gameObject;

		// A moko walking through does nothing
		MokoController walker = MokoLevel.Follower(player);
		player.transform.position += new Vector3(0, 0, 20);
		Engine.Run(3f);
		Assert.True(walker.transform.position.z > zone.transform.position.z + 2);
		Assert.False(machine.isActivated());

		player.transform.position -= new Vector3(0, 0, 20);
		MokoLevel.Press("Interact");
		Engine.Run(1f);
		Assert.True(machine.isActivated());
		Assert.Equal(State.Activating, moko.state);
		// Seated with the throw's upward speed, it drops back onto its seat
		Engine.Run(4f);
		Assert.True(Vector3.Distance(machine.mokoPosition.transform.position, moko.transform.position) < 0.01f);
	}

	[Fact]
	public void InteractLeavesTheMokoInHandForAMachineWithoutSeatOrAlreadyOn()
	{
		GameObject player = MokoLevel.Build();
		MokoManager manager = player.GetComponent<MokoManager>();
		MokoController moko = MokoLevel.WalkToMoko();
		ActivatableObject lever = Machine(player.transform.position + new Vector3(0, 0.7f, 2.5f), false);
		MokoLevel.Press("Interact");
		Assert.True(lever.isActivated());
		Assert.Equal(State.Held, moko.state);

		Object.Destroy(lever.gameObject);
		ActivatableObject machine = Machine(player.transform.position + new Vector3(0, 0.7f, 2.5f), true);
		machine.StartActivate();
		Engine.Step(MokoLevel.Frame);
		MokoLevel.Press("Interact");
		Assert.Equal(State.Held, moko.state);
		Assert.Same(moko.gameObject, manager.mokoToThrow);
		Assert.Null(machine.mokoActivating);
	}
}

// C4: the boss's bite leaves bones and fluff, and the moko is back asleep at its nest.
public class MokoKillTests
{
	GameObject player;
	MokoManager manager;
	MokoController moko;

	// The moko is thrown where the boss's round passes near
	void ThrowNearTheBoss()
	{
		player = MokoLevel.Build();
		manager = player.GetComponent<MokoManager>();
		moko = MokoLevel.WalkToMoko();
		Input.SetAxis("Vertical", -1);
		Engine.Run(1f);
		Input.SetAxis("Vertical", 0);
		float z = player.transform.position.z;
		GameObject.Find("BossPath").transform.position = new Vector3(6, 0, z + 54);
		GameObject.Find("Boss").transform.position = new Vector3(-4, 0, z + 44);
		MokoLevel.Press("Interact");
	}

	[Fact]
	public void TheBossBitesAThrownMokoWhichIsBackAsleepAtItsNest()
	{
		ThrowNearTheBoss();
		Vector3 bitten = Vector3.zero;
		for (int i = 0; i < 900 && moko.state != State.Idle; i++)
		{
			bitten = moko.transform.position;
			Engine.Step(MokoLevel.Frame);
		}
		Assert.Equal(State.Idle, moko.state);
		Assert.True(GameObject.Find("MokoNest").transform.position == moko.transform.position);
		GameObject bones = GameObject.Find("MokoBones(Clone)");
		GameObject fluff = GameObject.Find("MokoFluff(Clone)");
		Assert.True(Vector3.Distance(bitten, bones.transform.position) < 0.5f);
		Assert.True(Vector3.Distance(bitten, fluff.transform.position) < 0.6f);
		Assert.Equal("sfx_Moko_Vox_Medium_15", moko.audioArray[2].clip.name);
		Assert.Equal("sfx_Asset_Pop", moko.audioArray[0].clip.name);
		Assert.DoesNotContain(moko, manager.mokosFollowing);
		Assert.True(moko.animation.IsPlaying("sleep"));
		Assert.NotNull(GameObject.Find("Zzz(Clone)"));

		// The bones go after a minute; the moko sleeps until the player comes back for it
		Engine.Run(61f);
		Assert.Null(GameObject.Find("MokoBones(Clone)"));
		Assert.Equal(State.Idle, moko.state);
		MokoLevel.WalkToMoko();
		Assert.Same(moko.gameObject, manager.mokoToThrow);
	}

	[Fact]
	public void AMokoBittenAsItIsTakenIntoTheHandIsBackAtItsNestAndOutOfTheHand()
	{
		ThrowNearTheBoss();
		BossController boss = GameObject.Find("Boss").GetComponent<BossController>();
		// The moko runs back from the boss to the hand; the boss catches up as it is taken
		for (int i = 0; i < 900 && moko.state != State.Held; i++)
		{
			Engine.Step(MokoLevel.Frame);
		}
		Assert.Equal(BossController.eStateOptions.Chasing, boss.currentState);
		boss.transform.position = new Vector3(player.transform.position.x + 1, 0, player.transform.position.z + 10);
		for (int i = 0; i < 20 && moko.state == State.Held; i++)
		{
			Engine.Step(MokoLevel.Frame);
		}
		// Bitten before the pickup ends; some frames later it is still at its nest
		Assert.Equal(State.Idle, moko.state);
		Engine.Run(0.5f);
		Assert.True(GameObject.Find("MokoNest").transform.position == moko.transform.position);
		Assert.Null(manager.mokoToThrow);
	}
}

// C5: a moko (or the player, for splash) entering a zone plays a random, non-repeating clip at the
// contact point, once per entry.
public class MokoZoneTests
{
	static GameObject Zone(Vector3 position)
	{
		GameObject zone = MokoLevel.Box("Zone", position, new Vector3(6, 4, 2), 0);
		zone.collider.isTrigger = true;
		zone.AddComponent<MeshRenderer>();
		return zone;
	}

	[Fact]
	public void AMokoWalkingThroughScreamsOncePerEntryAtTheContactPoint()
	{
		GameObject player = MokoLevel.Build();
		MokoLevel.WalkToMoko();
		MokoController walker = MokoLevel.Spawn(player.transform.position + new Vector3(0, -0.5f, -1.5f));
		Engine.Run(0.5f);
		Vector3 start = player.transform.position;
		MokoScreamZone zone = Zone(start + new Vector3(0, 1, 6)).AddComponent<MokoScreamZone>();
		zone.hideOnPlay = true;
		zone.screamSounds = new string[] { "sfx_Screamer_Scream01", "sfx_Screamer_Scream02", "sfx_Screamer_Scream03" };
		Engine.Step(MokoLevel.Frame);
		Assert.False(zone.renderer.enabled);

		player.transform.position = start + new Vector3(0, 0, 16);
		List<AudioSource> screams = MokoLevel.Listen(3f, "sfx_Screamer_Scream");
		Assert.Single(screams);
		Vector3 point = screams[0].transform.position;
		Assert.True(Mathf.Abs(point.z - (zone.collider.bounds.min.z)) < 0.3f && Mathf.Abs(point.x - start.x) < 0.01f);
		Assert.True(walker.transform.position.z > zone.collider.bounds.max.z + 1);

		player.transform.position = start;
		screams.AddRange(MokoLevel.Listen(3f, "sfx_Screamer_Scream"));
		Assert.Equal(2, screams.Count);
		Assert.NotEqual(screams[0].clip.name, screams[1].clip.name);
	}

	[Fact]
	public void ThePlayerOrAMokoEnteringASplashZoneSplashesOncePerEntry()
	{
		GameObject player = MokoLevel.Build();
		Vector3 start = player.transform.position;
		MokoSplashZone zone = Zone(start + new Vector3(0, 0, -5)).AddComponent<MokoSplashZone>();
		zone.SplashSounds = new string[] { "sfx_Moko_WaterSplash_01", "sfx_Moko_WaterSplash_02", "sfx_Moko_WaterSplash_03", "sfx_Moko_WaterSplash_04" };
		Input.SetAxis("Vertical", -1);
		List<AudioSource> splashes = MokoLevel.Listen(1.5f, "sfx_Moko_WaterSplash_");
		Assert.Single(splashes);
		Assert.True(Mathf.Abs(splashes[0].transform.position.z - zone.collider.bounds.max.z) < 0.5f);
		Input.SetAxis("Vertical", 1);
		splashes.AddRange(MokoLevel.Listen(1.5f, "sfx_Moko_WaterSplash_"));
		Input.SetAxis("Vertical", 0);
		Assert.Equal(2, splashes.Count);
		Assert.NotEqual(splashes[0].clip.name, splashes[1].clip.name);

		// A moko dropped into it
		MokoController moko = MokoLevel.Spawn(zone.transform.position + new Vector3(0, 4, 0));
		splashes.AddRange(MokoLevel.Listen(1.5f, "sfx_Moko_WaterSplash_"));
		Assert.Equal(3, splashes.Count);
		Vector3 point = splashes[2].transform.position;
		Assert.True(Mathf.Abs(point.y - zone.collider.bounds.max.y) < 0.5f && MokoLevel.Apart(point, moko.transform.position) < 0.01f);
	}
}

// C6: the nyan moko shows its trail while thrown and changes the player's music once.
public class MokoNyanTests
{
	[Fact]
	public void ThrownNyanMokoShowsItsTrailAndChangesTheMusicOnce()
	{
		GameObject player = MokoLevel.Build();
		MokoController moko = MokoLevel.Moko();
		moko.nyan = true;
		TrailRenderer trail = moko.gameObject.AddComponent<TrailRenderer>();
		AudioClip music = new AudioClip { name = "NyanMusic", length = 200 };
		moko.gameObject.AddComponent<nyan>().music = music;
		AudioSource playerAudio = player.GetComponent<AudioSource>();

		MokoLevel.WalkToMoko();
		Assert.False(trail.enabled);
		MokoLevel.Press("Interact");
		Assert.True(trail.enabled);
		Assert.Same(music, playerAudio.clip);
		Assert.True(playerAudio.isPlaying);

		Engine.Run(12f);
		Assert.Equal(State.Held, moko.state);
		Assert.False(trail.enabled);
		playerAudio.Stop();
		MokoLevel.Press("Interact");
		Assert.True(trail.enabled);
		Assert.False(playerAudio.isPlaying);
	}
}
