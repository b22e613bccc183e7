using UnityEngine;
using Xunit;

// E4: the player's threat is the distance-weighted loudness of the sources in range plus boosts from
// boss-alerting sources that wear off; it is cleared in "nothreat" zones and on damage.
public class ThreatTests
{
	// The level with the boosts of the first frame worn off; returns the player's tracker
	static ThreatTracker Calm(GameObject player)
	{
		ThreatTracker tracker = player.GetComponent<ThreatTracker>();
		tracker.threatDecayTime = 3f;
		Engine.Run(3.5f, 0.1f);
		return tracker;
	}

	static void Land(GameObject player)
	{
		player.GetComponent<OPSTrigger>().SpawnCopy(player.transform.position - new Vector3(0, 1, 0));
	}

	[Fact]
	public void NearbyStepWeighsByDistanceAndALandingBoostWearsOff()
	{
		GameObject player = Scenes.BuildLevel("L1");
		ThreatTracker tracker = Calm(player);
		float calm = tracker.threat;
		// A step of range 2.5 to 5, 3.75 units away, weighs 5 * (1 - 1.25 / 2.5) = 2.5; the player's own
		// landing is not weighed but boosts by its range, 8
		GameObject.Find("LeftFoot").GetComponent<OPSTrigger>().SpawnCopy(new Vector3(0, 1, 3.75f));
		Land(player);
		Engine.Run(2f, 0.1f);
		Assert.InRange(tracker.threat - calm, 10.4f, 10.6f);
		Engine.Run(1.5f, 0.1f);
		Assert.InRange(tracker.threat - calm, 2.4f, 2.6f);
	}

	[Fact]
	public void NoThreatZoneClearsTheBoostsInEveryLevel()
	{
		for (int level = 0; level < 2; level++)
		{
			GameObject player = Scenes.BuildLevel("L" + level);
			GameObject zone = new GameObject("Hideout");
			zone.tag = "nothreat";
			zone.transform.position = new Vector3(30, 1, 0);
			zone.AddComponent<BoxCollider>().size = new Vector3(6, 4, 6);
			ThreatTracker tracker = Calm(player);
			float calm = tracker.threat;
			Land(player);
			Engine.Step(0.1f);
			Assert.InRange(tracker.threat - calm, 7.9f, 8.1f);
			player.transform.position = new Vector3(30, 1, 0);
			Engine.Run(4f, 0.1f);
			Assert.True(tracker.inNoThreat);
			Assert.Equal(calm, tracker.threat, 3);
		}
	}

	[Fact]
	public void NoThreatZoneDropsTheSoundsHeardBeforeIt()
	{
		GameObject player = Scenes.BuildLevel("L1");
		GameObject zone = new GameObject("Hideout");
		zone.tag = "nothreat";
		zone.transform.position = new Vector3(4, 1, 0);
		zone.AddComponent<BoxCollider>().size = new Vector3(2, 4, 2);
		ThreatTracker tracker = Calm(player);
		GameObject.Find("LeftFoot").GetComponent<OPSTrigger>().SpawnCopy(new Vector3(0, 1, 3.75f));
		Engine.Run(2f, 0.1f);
		Assert.True(tracker.threat > 2.4f);
		player.transform.position = new Vector3(4, 1, 0);
		Engine.Step(0.1f);
		Assert.True(tracker.inNoThreat);
		Assert.Equal(0f, tracker.threat);
	}

	[Fact]
	public void DamageClearsTheBoostsForGood()
	{
		GameObject player = Scenes.BuildLevel("L1");
		ThreatTracker tracker = Calm(player);
		float calm = tracker.threat;
		Land(player);
		Engine.Run(1f, 0.1f);
		Land(player);
		Engine.Run(1f, 0.1f);
		Assert.InRange(tracker.threat - calm, 15.9f, 16.1f);
		player.GetComponent<PlayerController>().TakeDamage(Vector3.zero);
		Assert.Equal(calm, tracker.threat, 3);
		// A boost given after the hit lasts its full time: the cleared ones take nothing back (read once
		// the footstep the stunned player plants mid-bob has risen in full)
		Land(player);
		Engine.Run(2.8f, 0.1f);
		float boosted = tracker.threat;
		Engine.Run(1f, 0.1f);
		Assert.InRange(boosted - tracker.threat, 7.9f, 8.1f);
	}
}
