/*
 * Each test builds a scene with BuildLevel or Engine.Reset and attaches the component under test
 * to a hand-made object. It then calls SendMessage with the event's method name and steps the
 * engine so any frame-driven effect can show before the asserts.
 */
using UnityEngine;
using Xunit;

// F5: animation events sent by the host: GoliathAnimate.CamShake and TahuAnimate's plays.
public class AnimEventTests
{
	[Fact]
	public void GoliathCamShakeShakesTheCameraPlaysAndTurnsTheFog()
	{
		GameObject player = Scenes.BuildLevel("Level1");
		GameObject.Find("Controller").GetComponent<DepthFogController>().bossChasePlayer_Color = Color.red;
		GameObject goliath = new GameObject("Goliath");
		goliath.transform.position = new Vector3(0, 0, 40);
		goliath.AddComponent<Animation>().AddClip(new AnimationClip { name = "GoliathWalk", length = 4f }, "GoliathWalk");
		goliath.AddComponent<AudioSource>().clip = new AudioClip { name = "sfx_Goliath_Step", length = 2f };
		goliath.AddComponent<GoliathAnimate>();
		Engine.Run(0.5f);
		XInput.stopPadVibration();

		goliath.SendMessage("CamShake");
		Assert.True(goliath.audio.isPlaying);
		Engine.Step(1 / 30f);
		Assert.True(XInput.leftMotor > 0.1f);
		Engine.Run(2.1f);
		Assert.Equal(Color.red, DepthFogController.instance.fogColor);
	}

	[Fact]
	public void TahuEventsPlayTheirAnimations()
	{
		Engine.Reset("Cinematic");
		GameObject tahu = new GameObject("Tahu");
		GameObject model = new GameObject("TahuModel");
		model.transform.parent = tahu.transform;
		Animation clips = model.AddComponent<Animation>();
		string[] names = { "Walk", "Run", "Jump", "Breathing", "Looking Around", "Pointing" };
		foreach (string name in names)
		{
			clips.AddClip(new AnimationClip { name = name, length = 2f, wrapMode = WrapMode.Loop }, name);
		}
		// tahuChild is pointed at the model, which is the object that owns the Animation.
		tahu.AddComponent<TahuAnimate>().tahuChild = model;
		Engine.Step(1 / 30f);

		string[] events = { "PlayWalk", "PlayRun", "PlayJump", "PlayBreathing", "PlayLookingAround", "PlayPointing" };
		for (int i = 0; i < events.Length; i++)
		{
			tahu.SendMessage(events[i]);
			Engine.Step(1 / 30f);
			Assert.True(clips.IsPlaying(names[i]), events[i]);
			// (i + 5) % 6 is the previous event's clip. For example, i = 0 gives 5, "Pointing",
			// and i = 3 gives 2, "Jump", so each play must stop the one before it.
			Assert.False(clips.IsPlaying(names[(i + 5) % 6]), events[i]);
		}
	}
}
