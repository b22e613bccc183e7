/*
 * Each test first calls Level, then adds one or more boxes built by Activatable and a Trigger,
 * plate or ThunderTrigger on them, and runs the engine briefly so the scene settles before
 * anything moves. Between checks, state changes only through Walk, which drives the player along
 * z, through BossVisits or direct boss moves, or by dropping the moko. The checks read the
 * activatable's state, its "Open" animation state, its collider and the OPSSource child that Sound
 * finds. Every helper works on the same static engine world, so a test must build the level before
 * any helper that reads player or boss.
 */
using UnityEngine;
using Xunit;

// D3: triggers, pressure plates and thunder triggers activate objects; activation plays the object's
// animation and its Activated OPS sounds, deactivation reverses them.
public class ActivationTests
{
	/// <summary>
	/// These are set by Level. BossVisits reads boss, so Level must run before it.
	/// </summary>
	GameObject player, boss;

	// The level with the player moved into an empty lane, facing +z
	void Level()
	{
		player = Scenes.BuildLevel("Level");
		// Boxes placed at (4, 1, 3) sit 3 units ahead of this spot along +z, in the path that Walk
		// with a positive value moves the player.
		player.transform.position = new Vector3(4, 1, 0);
		boss = GameObject.Find("Boss");
	}

	// An activatable box with its "Open" clip and an Activated OPS sound child
	static ActivatableObject Activatable(string name, Vector3 position, bool trigger)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = trigger;
		// Assuming the collider is centred on the object, depth 1 spans position z ±0.5. A box at
		// (4, 1, 3) then covers z 2.5 to 3.5, and a width of 2 covers x 3 to 5.
		box.size = new Vector3(2, 2, 1);
		go.AddComponent<Animation>().AddClip(new AnimationClip { name = "Open", length = 1f }, "Open");
		GameObject sound = new GameObject("Sound");
		// The parent is set before localPosition because this stub's parent setter keeps the world
		// position. Zeroing localPosition afterwards puts the sound at the box's own position.
		sound.transform.parent = go.transform;
		sound.transform.localPosition = Vector3.zero;
		OPSSource source = sound.AddComponent<OPSSource>();
		// The sound lasts 1 s with 0.5 s ramps in and out, the same length as the 1 s "Open" clip.
		source.duration = 1f;
		source.rampInTime = 0.5f;
		source.rampOutTime = 0.5f;
		sound.AddComponent<OPSTrigger>().triggerType = OPSTrigger.eTriggerTypeOptions.Activated;
		return go.AddComponent<ActivatableObject>();
	}

	/// <summary>
	/// The Trigger goes on the activatable's own object, so the box collider made by Activatable is
	/// the one it works through.
	/// </summary>
	static Trigger AddTrigger(ActivatableObject target, Trigger.eTriggerType type, bool playerOnly, bool bossOnly, bool once)
	{
		Trigger trigger = target.gameObject.AddComponent<Trigger>();
		trigger.triggerType = type;
		trigger.isPlayerOnly = playerOnly;
		trigger.isBossOnly = bossOnly;
		trigger.isOnceOnly = once;
		return trigger;
	}

	/// <summary>
	/// The axis is zeroed after the run so that later Engine.Run calls leave the player standing. A
	/// negative forward value walks back along -z.
	/// </summary>
	static void Walk(float forward, float seconds)
	{
		Input.SetAxis("Vertical", forward);
		Engine.Run(seconds);
		Input.SetAxis("Vertical", 0f);
	}

	// The boss stepped onto a spot and back to where it was
	void BossVisits(Vector3 spot)
	{
		// The move back is instant and runs no frames, so leaving the spot is only seen on the
		// next engine run.
		Vector3 home = boss.transform.position;
		boss.transform.position = spot;
		Engine.Run(0.1f);
		boss.transform.position = home;
	}

	/// <summary>
	/// This returns the first OPSSource under the object, which is the "Sound" child made by
	/// Activatable.
	/// </summary>
	static OPSSource Sound(ActivatableObject target)
	{
		return target.GetComponentInChildren<OPSSource>();
	}

	[Fact]
	public void PlayerWalkingIntoATriggerActivatesItsObject()
	{
		Level();
		ActivatableObject door = Activatable("Door", new Vector3(4, 1, 3), true);
		AddTrigger(door, Trigger.eTriggerType.Trigger, true, false, true);
		Engine.Run(0.2f);
		Assert.False(Sound(door).isActive);

		Walk(1f, 0.4f);
		Assert.True(door.isActivated());
		Assert.True(door.animation.IsPlaying("Open"));
		Assert.True(Sound(door).isActive);
		Assert.False(door.collider.enabled);
	}

	[Fact]
	public void TriggerModesAndSwitchesDecideWhoActivates()
	{
		Level();
		// Trigger mode: the player-only one ignores the boss, the boss-only one the player; one for anyone takes the boss
		ActivatableObject forPlayer = Activatable("ForPlayer", new Vector3(-30, 1, 20), true);
		AddTrigger(forPlayer, Trigger.eTriggerType.Trigger, true, false, false);
		ActivatableObject forAnyone = Activatable("ForAnyone", new Vector3(-30, 1, 30), true);
		AddTrigger(forAnyone, Trigger.eTriggerType.Trigger, false, false, false);
		// This box is boss-only but stands in the player's path, so the first Walk checks that the
		// player is ignored.
		ActivatableObject forBoss = Activatable("ForBoss", new Vector3(4, 1, 3), true);
		AddTrigger(forBoss, Trigger.eTriggerType.Trigger, false, true, false);
		// Collide mode: a falling moko sets off the one for anyone, not the boss-only one nor a trigger-mode one
		ActivatableObject anyone = Activatable("Anyone", new Vector3(10, 0.5f, 10), false);
		AddTrigger(anyone, Trigger.eTriggerType.Collide, false, false, false);
		anyone.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "sfx_Asset_WoodMachine_01", length = 2f };
		ActivatableObject bossBox = Activatable("BossBox", new Vector3(14, 0.5f, 10), false);
		AddTrigger(bossBox, Trigger.eTriggerType.Collide, false, true, false);
		ActivatableObject triggerBox = Activatable("TriggerBox", new Vector3(18, 0.5f, 10), false);
		AddTrigger(triggerBox, Trigger.eTriggerType.Trigger, true, false, false);
		Engine.Run(0.2f);

		Walk(1f, 0.4f);
		BossVisits(forPlayer.transform.position);
		Assert.False(forBoss.isActivated());
		Assert.False(forPlayer.isActivated());
		BossVisits(forBoss.transform.position);
		Assert.True(forBoss.isActivated());
		Assert.True(forBoss.collider.enabled);
		BossVisits(forAnyone.transform.position);
		Assert.True(forAnyone.isActivated());

		GameObject moko = GameObject.Find("Moko");
		foreach (ActivatableObject box in new ActivatableObject[] { anyone, bossBox, triggerBox })
		{
			// The moko starts 2 units above each box's centre, which is 1 unit above its top since
			// the box is 2 tall. Its velocity is zeroed so that motion left from the previous drop
			// does not carry it sideways.
			moko.transform.position = box.transform.position + new Vector3(0, 2, 0);
			moko.rigidbody.velocity = Vector3.zero;
			Engine.Run(0.5f);
		}
		Assert.True(anyone.isActivated());
		Assert.True(anyone.audio.isPlaying);
		Assert.False(bossBox.isActivated());
		Assert.False(triggerBox.isActivated());
	}

	[Fact]
	public void PlayerPlateHoldsWhileStoodOnAndLeavingReversesIt()
	{
		Level();
		ActivatableObject plate = Activatable("Plate", new Vector3(4, 1, 3), true);
		plate.gameObject.AddComponent<PressurePlateCollide>();
		plate.puzzleTracker = new GameObject("PuzzleTracker").AddComponent<PuzzleTracker>();
		// This assumes the main camera holds at least two AudioSources. The second one is read for
		// the stinger.
		AudioSource stingers = Camera.main.GetComponents<AudioSource>()[1];
		Engine.Run(0.2f);

		Walk(1f, 0.4f);
		Assert.True(plate.isActivated());
		// 1.2 s is longer than the 1 s clip and the 1 s sound, so both have ended before the
		// checks.
		Engine.Run(1.2f);
		Assert.Equal("sfx_Stinger_Two_A", stingers.clip.name);
		Assert.False(plate.animation.isPlaying);
		Assert.False(Sound(plate).isActive);

		// Off the plate after the opening ended: the clip and the sound run backward from their ends
		Walk(1f, 0.4f);
		Assert.False(plate.isActivated());
		AnimationState open = plate.animation["Open"];
		Assert.True(open.enabled);
		Assert.True(open.speed < 0f);
		// The clip runs back from its length of 1 for at most the 0.4 s walk. The assertion
		// expects the time to land between 0.6 and 1.
		Assert.InRange(open.time, 0.6f, 1f);
		Assert.True(Sound(plate).isActive);

		// On and off again at once: it turns back from where it stands, and no second stinger
		Engine.Run(1.2f);
		Walk(-1f, 0.4f);
		Assert.True(plate.isActivated());
		Walk(-1f, 0.2f);
		Assert.False(plate.isActivated());
		// The clip ran forward from about 0 during part of the 0.4 s walk back, then reversed for
		// up to 0.2 s. That leaves it between 0.1 and 0.5.
		Assert.InRange(open.time, 0.1f, 0.5f);
		Assert.Equal("sfx_Stinger_Two_A", stingers.clip.name);
	}

	[Fact]
	public void BossPlateAnswersOnlyTheBoss()
	{
		Level();
		ActivatableObject plate = Activatable("BossPlate", new Vector3(4, 1, 3), true);
		plate.gameObject.AddComponent<PressurePlateCollide>().bossOnly = true;
		Engine.Run(0.2f);

		Walk(1f, 0.4f);
		Assert.False(plate.isActivated());
		Vector3 home = boss.transform.position;
		boss.transform.position = plate.transform.position;
		Engine.Run(0.1f);
		Assert.True(plate.isActivated());
		boss.transform.position = home;
		Engine.Run(0.1f);
		Assert.False(plate.isActivated());
	}

	[Fact]
	public void ThunderTriggerActivatesPlaysAndShowsItsCloudsOnce()
	{
		Level();
		ActivatableObject storm = Activatable("Storm", new Vector3(4, 1, 3), true);
		storm.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "Thunder", length = 3f };
		ThunderTrigger thunder = storm.gameObject.AddComponent<ThunderTrigger>();
		GameObject[] clouds = new GameObject[2];
		for (int i = 0; i < clouds.Length; i++)
		{
			clouds[i] = new GameObject("Cloud" + i);
			// The clouds are children of the storm, and they are expected to be hidden once the
			// 0.2 s settle run has passed.
			clouds[i].transform.parent = storm.transform;
			clouds[i].AddComponent<Cloud>();
		}
		Engine.Run(0.2f);
		Assert.False(clouds[0].activeSelf);
		Assert.False(clouds[1].activeSelf);

		Walk(1f, 0.4f);
		Assert.True(storm.isActivated());
		Assert.True(storm.audio.isPlaying);
		Assert.True(clouds[0].activeSelf);
		Assert.True(clouds[1].activeSelf);

		storm.audio.Stop();
		Walk(1f, 0.4f);
		Walk(-1f, 0.6f);
		Assert.False(storm.audio.isPlaying);
	}
}
