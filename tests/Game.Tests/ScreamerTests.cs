/*
 * Builds a screamer by hand beside the Level1 player, moves the player to set distances in front
 * of it, and checks the ScreamerController state together with the eye sprite offset, the head
 * look target, the scream animation and sound, the activatable and the fog colour. Scene fills the
 * shared fields and must run first, because Put moves that player relative to the fixed point at.
 * Each Put teleports the player and then runs the engine, so the trigger zones and the controller
 * react before the asserts read them.
 */
using UnityEngine;
using Xunit;

// F4: the screamer opens its eyes and watches the player in its eye zone, screams when the player
// lingers in its scream zone, and closes its eyes when the player leaves.
public class ScreamerTests
{
	GameObject player, screamer, head;
	ScreamerController brain;
	AnimateSprite2 eyes;
	ActivatableObject activatable;
	/// <summary>
	/// The screamer stands here facing -x, so Put offsets the player along -x to stand in front of
	/// it.
	/// </summary>
	static readonly Vector3 at = new Vector3(30, 0, 0);

	// The screamer as its scene holds it, beside the level's player: head chain, scream animation and
	// sound, eye sprite, the activatable its scream powers, and the two zones.
	void Scene()
	{
		// A fixed seed keeps random choices in the scene the same on every run.
		Random.seed = 1;
		player = Scenes.BuildLevel("Level1");
		// A known chase colour gives the fog check after the scream something exact to compare.
		GameObject.Find("Controller").GetComponent<DepthFogController>().bossChasePlayer_Color = Color.red;
		screamer = new GameObject("Screamer");
		screamer.transform.position = at;
		screamer.transform.rotation = Quaternion.LookRotation(Vector3.left);
		Animation animation = screamer.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = "scream02", length = 3f }, "scream02");
		screamer.AddComponent<AudioSource>().clip = new AudioClip { name = "sfx_Screamer", length = 3f };
		GameObject neck = Child("Neck", screamer, new Vector3(0, 2, 0));
		head = Child("Head", neck, new Vector3(0, 1, 0.5f));
		HeadLookController look = screamer.AddComponent<HeadLookController>();
		look.segments = new BendingSegment[] { new BendingSegment { firstTransform = neck.transform, lastTransform = head.transform } };
		brain = screamer.AddComponent<ScreamerController>();
		GameObject eyeSprite = Child("Eyes", head, Vector3.zero);
		eyeSprite.AddComponent<MeshRenderer>();
		eyes = eyeSprite.AddComponent<AnimateSprite2>();
		activatable = Child("ScreamPower", screamer, Vector3.zero).AddComponent<ActivatableObject>();
		// Both zones are centred on the screamer. Put(7, _, 6) leaves the player's centre about
		// 9.3 away, inside the eye zone only, while Put(3) is about 3.2 away, inside both zones.
		Zone("EyeZone", 12f).openEyes = true;
		Zone("ScreamZone", 4f).scream = true;
		Engine.Run(1f);
	}

	static GameObject Child(string name, GameObject parent, Vector3 local)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	CollideWith Zone(string name, float radius)
	{
		GameObject zone = Child(name, screamer, Vector3.zero);
		SphereCollider sphere = zone.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = radius;
		return zone.AddComponent<CollideWith>();
	}

	void Put(float distance, float seconds, float right = 0)
	{
		// The y of 1 lifts the player onto the ground, and right moves it along +z to the
		// screamer's side.
		player.transform.position = at + new Vector3(-distance, 1, right);
		Engine.Run(seconds);
	}

	[Fact]
	public void ItWatchesThePlayerScreamsWhenTheyLingerAndClosesItsEyesWhenTheyLeave()
	{
		Scene();
		Assert.Equal(ScreamerController.eStateOptions.Idle, brain.state);
		Put(7f, 1f, 6f);
		Assert.Equal(ScreamerController.eStateOptions.PlayerNoticedIn, brain.state);
		Assert.Equal(new Vector2(0.75f, 0.5f), eyes.textureOffset);
		Assert.Equal(player.transform.position, screamer.GetComponent<HeadLookController>().target);
		// The head turned from straight ahead towards the player, who stands to its right
		Assert.True(head.transform.forward.z > 0.2f);

		Put(3f, 0.5f);
		Assert.Equal(ScreamerController.eStateOptions.Screaming, brain.state);
		Assert.True(screamer.animation.IsPlaying("scream02"));
		Assert.True(screamer.audio.isPlaying);
		Assert.True(activatable.isActivated());
		Engine.Run(1f);
		Assert.Equal(Color.red, DepthFogController.instance.fogColor);

		// At 20 away the player is outside both zones.
		Put(20f, 1f);
		Assert.Equal(ScreamerController.eStateOptions.PlayerNoticedOut, brain.state);
		Assert.Equal(new Vector2(0f, 0.75f), eyes.textureOffset);
		Engine.Run(1f);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), DepthFogController.instance.fogColor);
	}

	[Fact]
	public void APassThroughTheScreamZoneIsNoScreamAndASilencedScreamerPlaysNoSound()
	{
		Scene();
		// The scream must still start with the source disabled, but no sound should play.
		screamer.audio.enabled = false;
		Put(9f, 0.5f);
		// Four visits to the scream zone of 1/15 s each are too short to count, so the state stays
		// PlayerNoticedIn. Staying 0.2 s afterwards does start the scream.
		for (int i = 0; i < 4; i++)
		{
			Put(3f, 1 / 15f);
			Put(9f, 1 / 15f);
		}
		Assert.Equal(ScreamerController.eStateOptions.PlayerNoticedIn, brain.state);
		Put(3f, 0.2f);
		Assert.Equal(ScreamerController.eStateOptions.Screaming, brain.state);
		Assert.False(screamer.audio.isPlaying);
	}
}
