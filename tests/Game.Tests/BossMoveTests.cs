/*
 * Level builds Level1 with a fixed random seed and adds a trigger zone at (20, 1, 0) whose
 * BossMoveTrigger sends the boss along Pathnode1 then Pathnode2, up to the given count. Enter
 * places the player outside the zone, runs, then moves it inside, so each call crosses into the
 * zone anew. The tests then step the engine and read BossController.currentState, while Closest
 * samples the boss's distance to the path nodes frame by frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// F2: a BossMoveTrigger sends the boss along its path, roaring, up to its count.
public class BossMoveTests
{
	GameObject player, boss;
	BossController brain;
	BossMoveTrigger trigger;

	void Level(int count)
	{
		// A fixed seed makes the random choices the same on every run.
		Random.seed = 1;
		player = Scenes.BuildLevel("Level1");
		boss = GameObject.Find("Boss");
		brain = boss.GetComponent<BossController>();
		GameObject zone = new GameObject("BossMoveTrigger");
		zone.transform.position = new Vector3(20, 1, 0);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.collider.transform.localScale = new Vector3(4, 2, 4);
		zone.AddComponent<MeshRenderer>();
		trigger = zone.AddComponent<BossMoveTrigger>();
		trigger.boss = boss;
		trigger.maxTimesTriggered = count;
		trigger.movePath = new List<Pathnode> { Node(1), Node(2) };
		Engine.Run(1f);
	}

	static Pathnode Node(int i)
	{
		return GameObject.Find("Pathnode" + i).GetComponent<Pathnode>();
	}

	void Enter()
	{
		// The player waits 0.2 s at x 14, 6 units short of the zone centre, so the move to (20, 1,
		// 0) crosses into the zone between steps.
		player.transform.position = new Vector3(14, 1, 0);
		Engine.Run(0.2f);
		player.transform.position = new Vector3(20, 1, 0);
		Engine.Step(1 / 30f);
	}

	// How near the boss came to each point over the given time
	float[] Closest(float seconds, params Vector3[] points)
	{
		// There are two slots, so only points[0] and points[1] are read. Extra points are ignored,
		// and fewer than two throws.
		float[] closest = { float.MaxValue, float.MaxValue };
		for (float t = 0; t < seconds; t += 1 / 30f)
		{
			Engine.Step(1 / 30f);
			for (int i = 0; i < 2; i++)
			{
				closest[i] = Mathf.Min(closest[i], Vector3.Distance(boss.transform.position, points[i]));
			}
		}
		return closest;
	}

	[Fact]
	public void EnteringTheTriggerSendsTheBossRoaringAlongThePathThenIdle()
	{
		Level(1);
		Assert.False(trigger.GetComponent<MeshRenderer>().enabled);
		int sources = (Object.FindObjectsOfType(typeof(OPSSource)) as OPSSource[]).Length;
		Enter();
		Assert.Equal(BossController.eStateOptions.Transition, brain.currentState);
		Assert.Equal(sources + 1, (Object.FindObjectsOfType(typeof(OPSSource)) as OPSSource[]).Length);
		Engine.Step(1 / 30f);
		Assert.True(boss.animation.IsPlaying("Roar"));
		Engine.Run(2.6f);
		Assert.Equal(BossController.eStateOptions.ScriptedMove, brain.currentState);
		float[] closest = Closest(12f, Node(1).transform.position, Node(2).transform.position);
		Assert.True(closest[0] < 4.5f && closest[1] < 4.5f);
		Engine.Run(2f);
		Assert.Equal(BossController.eStateOptions.Idle, brain.currentState);
	}

	[Fact]
	public void TheTriggerWorksUpToItsCount()
	{
		Level(2);
		Enter();
		Engine.Run(16f);
		Assert.Equal(BossController.eStateOptions.Idle, brain.currentState);
		Enter();
		Assert.Equal(BossController.eStateOptions.Transition, brain.currentState);
		Engine.Run(3f);
		Assert.Equal(BossController.eStateOptions.ScriptedMove, brain.currentState);
		Engine.Run(16f);
		Enter();
		Assert.NotEqual(BossController.eStateOptions.Transition, brain.currentState);
	}
}
