using UnityEngine;
using Xunit;

// F1: the boss in the level scene: roaming, alerted, seeking, chasing, attacking, eating, footsteps.
public class BossTests
{
	public static int seed = 3;
	GameObject player, boss;
	BossController brain;

	void Level(System.Action setup = null)
	{
		Random.seed = seed;
		player = Scenes.BuildLevel("Level1");
		boss = GameObject.Find("Boss");
		brain = boss.GetComponent<BossController>();
		if (setup != null)
		{
			setup();
		}
		Engine.Run(1f);
	}

	// A sound that plays once where it is put
	public static OPSSource Sound(Vector3 position, float range, bool alertsBoss)
	{
		GameObject go = new GameObject("Sound");
		go.transform.position = position;
		OPSSource source = go.AddComponent<OPSSource>();
		source.peakSoundRangeMin = range * 0.5f;
		source.peakSoundRangeMax = range;
		source.alertsBoss = alertsBoss;
		source.destroyOnEnd = true;
		go.AddComponent<OPSTrigger>().triggerType = OPSTrigger.eTriggerTypeOptions.Spawned;
		return source;
	}

	// Runs until the boss is in the state, at most the given time; false if it never was
	bool RunUntil(BossController.eStateOptions state, float seconds)
	{
		for (float t = 0; t < seconds; t += 1 / 30f)
		{
			Engine.Step(1 / 30f);
			if (brain.currentState == state)
			{
				return true;
			}
		}
		return false;
	}

	[Fact]
	public void RoamsItsNodesAndAnAlertingSoundSendsItThereToSeekThenIdle()
	{
		Level();
		Vector3 start = boss.transform.position;
		Engine.Run(4f);
		Assert.Equal(BossController.eStateOptions.Idle, brain.currentState);
		Assert.True(Vector3.Distance(start, boss.transform.position) > 2f);
		Assert.True(boss.animation.IsPlaying("WalkRoam_ev"));

		Vector3 noise = new Vector3(-45, 0.5f, -35);
		Sound(noise, 20f, true);
		Assert.True(RunUntil(BossController.eStateOptions.Alerted, 3f));
		Assert.Equal(ThreatTracker.alertLevelOptions.Alerted, ThreatTracker.instance.alertLevel);
		Assert.True(RunUntil(BossController.eStateOptions.Seeking, 10f));
		Assert.True(Vector3.Distance(boss.transform.position, noise) < 6f);
		Assert.True(RunUntil(BossController.eStateOptions.Idle, 12f));
		Assert.Equal(ThreatTracker.alertLevelOptions.Idle, ThreatTracker.instance.alertLevel);
	}

	[Fact]
	public void QuietOrNonAlertingSoundsLeaveItRoaming()
	{
		Level();
		// Under the sound threshold at this distance, and loud but not alerting
		Sound(boss.transform.position + new Vector3(15, 0.5f, 0), 3f, true);
		Sound(boss.transform.position + new Vector3(0, 0.5f, 15), 30f, false);
		Assert.False(RunUntil(BossController.eStateOptions.Alerted, 4f));
		Assert.Equal(BossController.eStateOptions.Idle, brain.currentState);
	}

	[Fact]
	public void ANoisyMokoIsChasedBittenAndEatenThenItGoesIdle()
	{
		Level();
		MokoController moko = GameObject.Find("Moko").GetComponent<MokoController>();
		moko.transform.position = new Vector3(-46, 20, -46);
		moko.SwitchState(MokoController.eStateOptions.Thrown);
		Assert.True(RunUntil(BossController.eStateOptions.Chasing, 8f));
		Assert.Equal(ThreatTracker.alertLevelOptions.ChasingMoko, ThreatTracker.instance.alertLevel);
		Assert.True(RunUntil(BossController.eStateOptions.Eating, 4f));
		// Killed: its bones stay, it is back at its nest asleep
		Assert.NotNull(GameObject.Find("MokoBones(Clone)"));
		Assert.Equal(new Vector3(0, 0.5f, 8), moko.transform.position);
		Assert.Equal(MokoController.eStateOptions.Idle, moko.currentState);
		Assert.False(brain.attackReady);
		Assert.True(RunUntil(BossController.eStateOptions.Idle, 7f));
		Assert.True(brain.attackReady);
	}

	[Fact]
	public void ThePlayerWalkingIntoItIsRoaredAtBittenAndLookedAt()
	{
		Level();
		int roars = CountSources();
		player.transform.position = boss.transform.position + boss.transform.right * 2f + Vector3.up;
		Assert.True(RunUntil(BossController.eStateOptions.Transition, 1f));
		Assert.Equal(roars + 1, CountSources());
		Engine.Step(1 / 30f);
		Assert.True(boss.animation.IsPlaying("Roar"));
		Assert.True(RunUntil(BossController.eStateOptions.Attacking, 4f));
		Assert.Equal(ThreatTracker.alertLevelOptions.ChasingPlayer, ThreatTracker.instance.alertLevel);
		HeadLookController look = boss.GetComponent<HeadLookController>();
		Assert.True(look.enabled);
		Transform head = GameObject.Find("Head").transform;
		Assert.True(RunUntil(BossController.eStateOptions.Transition, 3f));
		// The head turned past the body towards the player before the bite hit
		Vector3 toPlayer = (player.transform.position - head.position).normalized;
		Assert.True(Vector3.Angle(head.forward, toPlayer) < Vector3.Angle(boss.transform.forward, toPlayer) - 5f);
		Assert.Equal(PlayerController.eMovementStateOptions.Incapacitated, player.GetComponent<PlayerController>().movementState);
		Assert.True(RunUntil(BossController.eStateOptions.Eating, 3f));
		Assert.False(look.enabled);
	}

	static int CountSources()
	{
		return (Object.FindObjectsOfType(typeof(OPSSource)) as OPSSource[]).Length;
	}

	[Fact]
	public void AFootstepShakesTheCameraSpawnsAPulseAndLeavesAFadingFootprint()
	{
		Level();
		player.transform.position = boss.transform.position + new Vector3(0, 1, 12);
		Engine.Run(0.2f);
		XInput.stopPadVibration();
		int sources = CountSources();
		boss.SendMessage("Footstep", 1);
		Assert.Equal(sources + 1, CountSources());
		GameObject print = GameObject.Find("BossFootprint(Clone)");
		Assert.NotNull(print);
		Vector3 foot = brain.feet[1].position;
		Assert.Equal(new Vector3(foot.x, 0.1f, foot.z), print.transform.position);
		Engine.Step(1 / 30f);
		Assert.True(XInput.leftMotor > 0.1f);
		Engine.Run(6f);
		Assert.InRange(print.renderer.material.GetColor("_TintColor").a, 0.78f, 0.82f);
		Engine.Run(60f);
		Assert.False(print);
	}

	[Fact]
	public void ALandingPlayerIsChasedWhenTheThreatIsOverTheDistanceThreshold()
	{
		Level();
		// Loud surroundings raise the threat over the threshold at this distance
		player.transform.position = boss.transform.position + new Vector3(0, 5, 16);
		Sound(player.transform.position, 80f, false);
		Engine.Run(0.5f);
		Assert.True(ThreatTracker.instance.threat > ThreatTracker.instance.currentThreatThreshold);
		Assert.True(RunUntil(BossController.eStateOptions.Transition, 3f));
		Engine.Step(1 / 30f);
		Assert.True(boss.animation.IsPlaying("Roar"));
		Assert.True(RunUntil(BossController.eStateOptions.Chasing, 3f));
		Assert.Equal(ThreatTracker.alertLevelOptions.ChasingPlayer, ThreatTracker.instance.alertLevel);
	}

	[Fact]
	public void AQuietPlayerAtTheSameDistanceIsLeftAlone()
	{
		Level();
		player.transform.position = boss.transform.position + new Vector3(0, 5, 16);
		Engine.Run(0.5f);
		Assert.True(ThreatTracker.instance.threat < ThreatTracker.instance.currentThreatThreshold);
		Assert.False(RunUntil(BossController.eStateOptions.Chasing, 3f));
		Assert.Equal(ThreatTracker.alertLevelOptions.Idle, ThreatTracker.instance.alertLevel);
	}

	[Fact]
	public void ItGivesUpAChaseItCannotPath()
	{
		Level();
		// The player walled in where no path node can be reached
		Vector3 pen = boss.transform.position + new Vector3(0, 0, 35);
		for (int i = 0; i < 4; i++)
		{
			GameObject wall = new GameObject("Wall");
			Vector3 side = Quaternion.Euler(0, 90 * i, 0) * Vector3.forward;
			wall.transform.position = pen + side * 12 + Vector3.up * 2;
			wall.AddComponent<BoxCollider>().size = Mathf.Abs(side.x) > 0.5f ? new Vector3(0.5f, 4, 24.5f) : new Vector3(24.5f, 4, 0.5f);
		}
		player.transform.position = pen + Vector3.up;
		Engine.Run(0.5f);
		brain.Chase(player);
		Assert.True(RunUntil(BossController.eStateOptions.Chasing, 4f));
		// It first walks out the roaming path it was on, then finds no path to the player
		Assert.True(RunUntil(BossController.eStateOptions.Transition, 15f));
		Assert.True(RunUntil(BossController.eStateOptions.Seeking, 3f));
		Assert.True(Vector3.Distance(boss.transform.position, pen) > 12f);
	}

	static Pathnode Node(int i)
	{
		return GameObject.Find("Pathnode" + i).GetComponent<Pathnode>();
	}

	// Takes the node out of the ring of path nodes
	static void CutOff(Pathnode cut)
	{
		foreach (Pathnode node in cut.connections)
		{
			node.connections.Remove(cut);
		}
		cut.connections.Clear();
	}

	// Off a ledge it falls as gravity has it: about 1.3 m in half a second, then lands
	[Fact]
	public void ItFallsAtTheRateOfGravity()
	{
		Level();
		boss.transform.position += Vector3.up * 5f;
		Engine.Run(0.5f);
		Assert.InRange(boss.transform.position.y, 3.5f, 3.9f);
		Engine.Run(1f);
		Assert.Equal(0f, boss.transform.position.y, 3);
	}

	// Roaming to random nodes, one it has no path to is passed over for another
	[Fact]
	public void ARandomNodeItCannotPathToIsPassedOver()
	{
		Level(() => { brain.useRandomMovePath = true; CutOff(Node(2)); });
		Vector3 start = boss.transform.position;
		Engine.Run(3f);
		Assert.True(Vector3.Distance(start, boss.transform.position) > 2f);
	}

	// Its idle path starts at a node cut off from the others: it walks there straight, and seeking from
	// there passes over the nodes it has no path to
	[Fact]
	public void AnIdlePathNodeItCannotPathToIsWalkedToStraight()
	{
		Level(() => { CutOff(Node(0)); boss.transform.position = Node(1).transform.position + new Vector3(-6, 0, 0); });
		Vector3 first = Node(0).transform.position;
		Engine.Run(6f);
		Assert.True(Vector3.Distance(boss.transform.position, first) < 4.5f);
		Sound(first + new Vector3(9, 0.5f, 9), 20f, true);
		Assert.True(RunUntil(BossController.eStateOptions.Seeking, 6f));
		Engine.Run(4f);
		Assert.True(Vector3.Distance(boss.transform.position, first) < 4.5f);
	}
}
