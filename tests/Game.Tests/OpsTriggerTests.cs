/*
 * Builds bare objects, each with an OPSSource and an OPSTrigger, in level L1, lets physics or the
 * player set them off, and finds the resulting copy through its creator field. The copy sits at
 * the contact point, and its range grows with impact while the original source stays inactive.
 * Triggers that cannot make a copy are expected to be turned off. A Projectile removes its whole
 * object after 5 s.
 */
using UnityEngine;
using Xunit;

// E2: Spawned starts at once; Collide and TriggerCollide spawn a marker copy at the contact, louder
// with impact; SpawnCopy; a Projectile kills its source after 5 s.
public class OpsTriggerTests
{
	static GameObject Marker()
	{
		GameObject marker = new GameObject("Marker");
		// Registered as a prefab; tests that pass it as the marker expect a copy, and tests that
		// pass null expect none.
		Engine.MakePrefab(marker);
		return marker;
	}

	// An object with a sound (range 2 to 4) and a trigger of the given type
	static OPSTrigger Sounding(string name, Vector3 at, OPSTrigger.eTriggerTypeOptions type, GameObject marker)
	{
		GameObject go = new GameObject(name);
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		OPSSource source = go.AddComponent<OPSSource>();
		source.peakSoundRangeMin = 2;
		source.peakSoundRangeMax = 4;
		// Set true here; the test that clears it on one object expects both that trigger and its
		// source to be turned off.
		source.destroyOnEnd = true;
		OPSTrigger trigger = go.AddComponent<OPSTrigger>();
		trigger.triggerType = type;
		trigger.collisionMarker = marker;
		return trigger;
	}

	static OPSSource CopyOf(GameObject creator)
	{
		foreach (OPSSource s in Object.FindObjectsOfType(typeof(OPSSource)) as OPSSource[])
		{
			// Returns the first source whose creator is the given object, or null if there is
			// none.
			if (s.creator == creator)
			{
				return s;
			}
		}
		return null;
	}

	[Fact]
	public void FallingCrateSoundsAtItsContactLouderWithImpact()
	{
		Scenes.BuildLevel("L1");
		OPSTrigger crate = Sounding("Crate", new Vector3(5, 5, 5), OPSTrigger.eTriggerTypeOptions.Collide, Marker());
		crate.gameObject.AddComponent<Rigidbody>();
		Engine.Run(1.5f);
		OPSSource copy = CopyOf(crate.gameObject);
		Assert.True(copy.isActive);
		// The contact with the ground at y 0, straight below the crate's drop point.
		Assert.Equal(new Vector3(5, 0, 5), copy.transform.position);
		// About 9.4 units a second after a fall of 4.5
		Assert.InRange(copy.peakSoundRangeMax, 4.8f, 5.1f);
		// The min keeps the template's 2-unit gap below the impact-scaled max, compared to 4
		// decimal places.
		Assert.Equal(copy.peakSoundRangeMax - 2, copy.peakSoundRangeMin, 4);
		// The crate's own source stays idle; only its copy sounds.
		Assert.False(crate.GetComponent<OPSSource>().isActive);
	}

	[Fact]
	public void SpawnedStartsAtOnceAndTriggerZoneSoundsOnlyForThePlayer()
	{
		Scenes.BuildLevel("L1");
		OPSTrigger spawned = Sounding("Spawned", new Vector3(5, 1, 5), OPSTrigger.eTriggerTypeOptions.Spawned, null);
		OPSTrigger zone = Sounding("Zone", new Vector3(0, 1, 4), OPSTrigger.eTriggerTypeOptions.TriggerCollide, Marker());
		zone.isPlayerOnly = true;
		((BoxCollider)zone.collider).isTrigger = true;
		((BoxCollider)zone.collider).size = new Vector3(4, 2, 2);
		GameObject ball = new GameObject("Ball");
		// The ball starts above the zone, which spans x -2 to 2 and z 3 to 5, and falls into it,
		// so a non-player object enters the player-only zone during the next second.
		ball.transform.position = new Vector3(1, 3, 4);
		ball.AddComponent<SphereCollider>().radius = 0.2f;
		ball.AddComponent<Rigidbody>();
		Engine.Step(0.1f);
		Assert.True(spawned.GetComponent<OPSSource>().isActive);
		Engine.Run(1f);
		// The ball made no copy.
		Assert.True(CopyOf(zone.gameObject) == null);
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.8f);
		OPSSource copy = CopyOf(zone.gameObject);
		Assert.True(copy.isActive);
		// Where the player stood when it stepped in
		Assert.Equal(0f, copy.transform.position.x);
		Assert.InRange(copy.transform.position.z, 1.5f, 3f);
	}

	[Fact]
	public void CollideTriggerWithoutMarkerOrEndingOrSoundMakesNothing()
	{
		Scenes.BuildLevel("L1");
		GameObject marker = Marker();
		OPSTrigger unmarked = Sounding("Unmarked", new Vector3(5, 3, 5), OPSTrigger.eTriggerTypeOptions.Collide, null);
		OPSTrigger endless = Sounding("Endless", new Vector3(-5, 3, 5), OPSTrigger.eTriggerTypeOptions.Collide, marker);
		endless.GetComponent<OPSSource>().destroyOnEnd = false;
		OPSTrigger muted = Sounding("Muted", new Vector3(5, 3, -5), OPSTrigger.eTriggerTypeOptions.Collide, marker);
		muted.GetComponent<OPSSource>().isEnabled = false;
		muted.gameObject.AddComponent<Rigidbody>();
		Engine.Run(1.5f);
		// Neither of these two has a Rigidbody, so they are turned off without any collision.
		Assert.False(unmarked.enabled);
		Assert.False(endless.enabled);
		Assert.False(endless.GetComponent<OPSSource>().enabled);
		// A muted source leaves its trigger enabled, yet its fall makes no copy.
		Assert.True(muted.enabled);
		Assert.True(CopyOf(muted.gameObject) == null);
	}

	[Fact]
	public void ProjectileKillsItsSourceAfterFiveSeconds()
	{
		Scenes.BuildLevel("L1");
		OPSTrigger shot = Sounding("Shot", new Vector3(5, 1, 5), OPSTrigger.eTriggerTypeOptions.Spawned, null);
		OPSSource source = shot.GetComponent<OPSSource>();
		source.isPersistent = true;
		shot.gameObject.AddComponent<Projectile>();
		Material ground = GameObject.Find("Ground").renderer.material;
		Engine.Run(4.9f, 0.1f);
		Assert.True(source.isActive);
		// Two sources reach the ground while the shot lives: the shot's own source and one other;
		// after the shot is removed, one is left.
		Assert.Equal(2f, ground.GetFloat("_OPSCount"));
		Engine.Run(0.2f, 0.1f);
		// At 5.1 s the whole shot object is gone, even though its source was persistent.
		Assert.True(shot == null);
		Assert.Equal(1f, ground.GetFloat("_OPSCount"));
	}
}
