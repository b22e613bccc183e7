/*
 * Exercises pushing the fat moko with Interact and forward input, and the fat moko settling on a
 * pressure plate, in scenes from Scenes.BuildLevel and Scenes.FatMoko. FatMokoScene builds a
 * trigger plate carrying ActivatableObject, a PlateDown clip and PressurePlateCollide, and sets
 * the Interact button and Vertical axis, which stay as set until the next Hold. The tests then run
 * the engine for set times and check the fat moko's rigidbody, animation, audio and eye texture,
 * the camera's softLock and the plate's activation. The last push test uses MokoLevel's helpers
 * for a moko carried past a fat moko and a lever.
 */
using UnityEngine;
using Xunit;

// The fat moko's plate and the player's input on it
static class FatMokoScene
{
	// A pressure plate whose object is the plate itself, with its sinking animation
	public static ActivatableObject Plate(Vector3 position)
	{
		GameObject plate = new GameObject("Plate");
		plate.transform.position = position;
		BoxCollider box = plate.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 2);
		// The clip is named PlateDown so that a plate test can check this animation plays on
		// activation.
		plate.AddComponent<Animation>().AddClip(new AnimationClip { name = "PlateDown", length = 1f }, "PlateDown");
		ActivatableObject activatable = plate.AddComponent<ActivatableObject>();
		plate.AddComponent<PressurePlateCollide>();
		return activatable;
	}

	public static void Hold(bool interact, float forward)
	{
		Input.SetButton("Interact", interact);
		Input.SetAxis("Vertical", forward);
	}
}

// D1: holding Interact on the fat moko rolls it; letting go ends the roll.
public class FatMokoPushTests
{
	[Fact]
	public void HoldingInteractRollsTheFatMokoAndLettingGoEndsTheRoll()
	{
		GameObject player = Scenes.BuildLevel("Level");
		GameObject fat = Scenes.FatMoko("FatMoko", new Vector3(0, 1, 3), false);
		FatMokoAnimSound voice = fat.GetComponent<FatMokoAnimSound>();
		MokoManager mokos = player.GetComponent<MokoManager>();
		CameraController cam = Camera.main.GetComponent<CameraController>();
		Engine.Run(0.5f);
		// A moko is picked up first so the push can be seen to drop it: afterwards mokoToThrow is
		// null and the moko follows, unparented.
		MokoController held = GameObject.Find("Moko").GetComponent<MokoController>();
		mokos.TryPickUpMoko(held);
		Engine.Run(0.2f);
		Assert.Equal(held.gameObject, mokos.mokoToThrow);

		FatMokoScene.Hold(true, 1f);
		// About five frames of holding Interact and forward start the roll at over 0.2 along z.
		Engine.Run(0.17f);
		Assert.True(fat.rigidbody.velocity.z > 0.2f);
		Assert.True(fat.animation.IsPlaying("startled"));
		Assert.True(cam.softLock);
		Assert.True(voice.blinkNow);
		Assert.True(voice.audioArray[0].isPlaying);
		Assert.Equal("sfx_FatMoko_Rolling_Loop", voice.audioArray[1].clip.name);
		Assert.True(voice.audioArray[1].isPlaying);
		Assert.Null(mokos.mokoToThrow);
		Assert.Null(held.transform.parent);
		Assert.Equal(MokoController.eStateOptions.Following, held.state);

		FatMokoScene.Hold(false, 0f);
		Engine.Run(0.5f);
		Assert.False(cam.softLock);
		Assert.False(voice.blinkNow);
		Assert.False(voice.audioArray[1].isPlaying);
		Assert.True(fat.animation.IsPlaying("idle"));
		Assert.False(voice.animateTexture.isAnimating);
		// After letting go, the eye sheet stops animating and is back at x = 0.
		Assert.Equal(0f, voice.animateTexture.textureOffset.x, 3);
	}

	[Fact]
	public void PushBlinksAddsForceOnlyWhileSlowAndEndsOutOfReach()
	{
		Scenes.BuildLevel("Level");
		GameObject fat = Scenes.FatMoko("FatMoko", new Vector3(0, 1, 3), false);
		FatMokoAnimSound voice = fat.GetComponent<FatMokoAnimSound>();
		CameraController cam = Camera.main.GetComponent<CameraController>();
		Engine.Run(0.5f);

		// Held without a direction: no force, but the eyes keep opening and closing
		FatMokoScene.Hold(true, 0f);
		bool opened = false, closedAgain = false;
		for (int i = 0; i < 30; i++)
		{
			Engine.Step(1f / 30f);
			float x = voice.animateTexture.textureOffset.x;
			// Over 30 frames the offset has to go above 0.79 and later back below 0.01, one full
			// open-and-close blink.
			opened |= x > 0.79f;
			closedAgain |= opened && x < 0.01f;
		}
		Assert.True(opened && closedAgain);
		Assert.Equal(Vector3.zero, fat.rigidbody.velocity);
		Assert.True(cam.softLock);

		// Already rolling fast: the push adds nothing
		fat.rigidbody.velocity = new Vector3(0, 0, 2.5f);
		FatMokoScene.Hold(true, 1f);
		Engine.Run(0.1f);
		// z stays 2.5 to three places, so no push force is added at this speed.
		Assert.Equal(2.5f, fat.rigidbody.velocity.z, 3);

		// Rolled out of reach with Interact still held: the push ends
		FatMokoScene.Hold(true, 0f);
		// Still moving from the earlier velocity, it leaves the looked-at range within 1.5 s,
		// which ends the soft lock, the blink and the rolling loop.
		Engine.Run(1.5f);
		Assert.False(fat.GetComponent<FatMokoController>().fatMokoLookedAt);
		Assert.False(cam.softLock);
		Assert.False(voice.blinkNow);
		Assert.False(voice.audioArray[1].isPlaying);
	}

	[Fact]
	public void AfterTheFatMokoAndALeverInteractStillThrowsOnceLookingAway()
	{
		GameObject player = MokoLevel.Build();
		MokoController moko = MokoLevel.WalkToMoko();
		Scenes.FatMoko("FatMoko", player.transform.position + new Vector3(0, 0, 3), false);
		Engine.Step(MokoLevel.Frame);
		MokoLevel.Press("Interact");

		// Looks away, then uses a lever on the same layer, then looks away again
		player.transform.position += new Vector3(20, 0, 0);
		Engine.Step(MokoLevel.Frame);
		ActivatableObject lever = MokoLevel.Box("Lever", player.transform.position + new Vector3(0, 0.7f, 2.5f), new Vector3(1, 1, 0.5f), 13).AddComponent<ActivatableObject>();
		MokoLevel.Press("Interact");
		Assert.True(lever.isActivated());
		player.transform.position += new Vector3(20, 0, 0);
		Engine.Step(MokoLevel.Frame);
		MokoLevel.Press("Interact");
		Assert.Equal(MokoController.eStateOptions.Thrown, moko.state);
	}
}

// D2: the fat moko rolled onto a plate settles on its centre, turns angry and frozen, and the plate's
// object activates.
public class FatMokoPlateTests
{
	[Fact]
	public void FatMokoRolledOntoAPlateSettlesAngryAndActivatesIt()
	{
		GameObject player = Scenes.BuildLevel("Level");
		// Fat moko at z = 3 and plate at z = 5.5 on the line x = 4, with the player behind at z =
		// 0, so a push along +z rolls it onto the plate.
		GameObject fat = Scenes.FatMoko("FatMoko", new Vector3(4, 1, 3), false);
		player.transform.position = new Vector3(4, 1, 0);
		ActivatableObject plate = FatMokoScene.Plate(new Vector3(4, 1, 5.5f));
		FatMokoAnimSound voice = fat.GetComponent<FatMokoAnimSound>();
		Engine.Run(0.5f);

		FatMokoScene.Hold(true, 1f);
		Engine.Run(0.17f);
		FatMokoScene.Hold(false, 0f);
		Engine.Run(0.7f);
		// The plate activates on contact and plays PlateDown, but the fat moko is not yet
		// activating; that follows two seconds later, once it sits within 0.2 of the plate's
		// centre.
		Assert.True(plate.isActivated());
		Assert.True(plate.animation.IsPlaying("PlateDown"));
		Assert.False(voice.activating);

		Engine.Run(2f);
		Assert.True(voice.activating);
		Assert.True(voice.fatMokoFreezeOnActivate);
		Assert.True(fat.rigidbody.isKinematic);
		Assert.True(Vector3.Distance(fat.transform.position, plate.transform.position) < 0.2f);
		Assert.True(fat.animation.IsPlaying("breathingAngry"));
		Assert.StartsWith("sfx_FatMoko_Angry_", voice.audioArray[0].clip.name);
		Assert.True(voice.blinkGrumpyNow);
		Assert.Equal(0f, voice.animateTexture.textureOffset.y, 3);
		// Flattened to the ground plane, its facing is within 10 degrees of the direction to the
		// camera.
		Vector3 toPlayer = Camera.main.transform.position - fat.transform.position;
		toPlayer.y = 0;
		Assert.True(Vector3.Angle(fat.transform.forward, toPlayer) < 10f);
	}

	[Fact]
	public void FatMokoRollingOverAPlateReleasesItAsItLeaves()
	{
		Scenes.BuildLevel("Level");
		ActivatableObject plate = FatMokoScene.Plate(new Vector3(4, 1, 5.5f));
		GameObject fat = Scenes.FatMoko("FatMoko", new Vector3(4, 1, 2), false);
		Engine.Run(0.5f);

		// Too fast to settle, it rolls over the plate and off the far side
		fat.rigidbody.velocity = new Vector3(0, 0, 2.5f);
		Engine.Run(1f);
		Assert.True(plate.isActivated());
		Engine.Run(1.5f);
		Assert.False(plate.isActivated());
	}

	[Fact]
	public void FrozenFatMokoCannotBePushedAndKeepsThePlate()
	{
		GameObject player = Scenes.BuildLevel("Level");
		player.transform.position = new Vector3(4, 1, 0);
		ActivatableObject plate = FatMokoScene.Plate(new Vector3(4, 1, 5.5f));
		// Placed on the plate from the start, it is frozen within a second.
		GameObject fat = Scenes.FatMoko("FatMoko", new Vector3(4, 1, 5.5f), false);
		FatMokoAnimSound voice = fat.GetComponent<FatMokoAnimSound>();
		CameraController cam = Camera.main.GetComponent<CameraController>();
		Engine.Run(1f);
		Assert.True(voice.fatMokoFreezeOnActivate);

		// Walk toward it, then hold Interact: it is looked at but, frozen, gives no soft lock and
		// no rolling sound, only the grumpy blink.
		FatMokoScene.Hold(false, 1f);
		Engine.Run(0.3f);
		FatMokoScene.Hold(true, 0f);
		Engine.Run(0.3f);
		Assert.True(fat.GetComponent<FatMokoController>().fatMokoLookedAt);
		Assert.False(cam.softLock);
		Assert.True(voice.blinkGrumpyNow);
		Assert.False(voice.audioArray[1].isPlaying);

		// The player steps onto the plate and off it again: the fat moko still holds it
		FatMokoScene.Hold(false, 1f);
		Engine.Run(0.3f);
		FatMokoScene.Hold(false, -1f);
		Engine.Run(0.8f);
		FatMokoScene.Hold(false, 0f);
		Assert.True(plate.isActivated());
		Assert.True(Vector3.Distance(fat.transform.position, plate.transform.position) < 0.2f);
	}
}
