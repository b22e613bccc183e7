/*
 * Runs the level scene with a fixed 1/30 s frame and checks the overlays through the GUI draw log,
 * whose entries read like "label Name", "texture Name" or "button Style """. Each test group
 * builds the level, adds trigger zones, prefabs or components, moves the player or a Moko with
 * Overlay.Move, and then steps frames before asking Overlay.Drawn what was drawn. Static settings
 * such as ControlsMenu.isMouseKeyboard, MainMenu.invertX and invertY, and
 * OnScreenTextOverlay.collectedInt outlive a test, so tests set them first and several put them
 * back at the end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The level scene with what its Unity scene adds for the overlays: zones, planes, collectables, the compass
static class Overlay
{
	public const float Frame = 1f / 30f;

	public static GameObject Level()
	{
		GameObject player = Scenes.BuildLevel("Level");
		// One frame after building, so each test starts from a scene that has already run once.
		Engine.Step(Frame);
		return player;
	}

	public static bool Drawn(string line)
	{
		// Needs an exact match: a label entry is "label " plus its texture name or quoted text,
		// and a button entry is its style plus its quoted text.
		return GUI.drawn.Contains(line);
	}

	// One frame with the key down, one with it up
	public static void Tap(KeyCode key)
	{
		// The up frame lets a following Tap count as a new press; the double Escape taps below
		// rely on it.
		Input.SetKey(key, true);
		Engine.Step(Frame);
		Input.SetKey(key, false);
		Engine.Step(Frame);
	}

	public static GameObject Zone(string name, Vector3 position, float size = 3f)
	{
		GameObject zone = new GameObject(name);
		zone.transform.position = position;
		BoxCollider box = zone.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// A cube with the given edge: 3 by default and 1 for collectables.
		box.size = Vector3.one * size;
		return zone;
	}

	public static TutorialCollideWith Tutorial(TutorialCollideWith.eTutorialType type, Vector3 position)
	{
		TutorialCollideWith tutorial = Zone("Tutorial" + type, position).AddComponent<TutorialCollideWith>();
		tutorial.tutorialType = type;
		return tutorial;
	}

	// A tutorial plane prefab: the pulsing plane, and the trigger that fades it
	public static GameObject Plane(string name, bool plate)
	{
		GameObject plane = new GameObject(name);
		Engine.MakePrefab(plane);
		// The tint starts white at full alpha, so the 0.5 alpha read later comes from the fade.
		plane.AddComponent<MeshRenderer>().material.SetColor("_TintColor", Color.white);
		GameObject fader = new GameObject("Fader");
		fader.transform.parent = plane.transform;
		fader.AddComponent<BoxCollider>().isTrigger = true;
		// isPressurePlate decides who clears the plane: with false a Moko clears it, with true
		// only the player does, as the two plane tests show.
		fader.AddComponent<TutActivate>().isPressurePlate = plate;
		return plane;
	}

	public static GameObject Clone(string name)
	{
		// Unity names an instance made from a prefab with "(Clone)" appended, so this finds the
		// spawned plane and not the prefab itself.
		return Object.FindObjectsOfType(typeof(MeshRenderer)).Cast<MeshRenderer>().Select(r => r.gameObject).FirstOrDefault(g => g.name == name + "(Clone)");
	}

	public static void Move(GameObject go, Vector3 position)
	{
		go.transform.position = position;
		// One frame after the move, so trigger enter and exit calls see the new position.
		Engine.Step(Frame);
	}
}

// G1: tutorial zones, the prompts PulseGUI shows and the planes TutActivate fades
public class OverlayTutorialTests
{
	[Fact]
	public void MovementPromptWaitsForTheTahuFadeAndEndsOnInput()
	{
		ControlsMenu.isMouseKeyboard = true;
		Overlay.Level();
		Overlay.Tutorial(TutorialCollideWith.eTutorialType.Movement, new Vector3(0, 1, 0));
		Engine.Run(1f);
		// One second in, the prompt is still waiting and tutorialToRun reads 0.
		Assert.Equal(0, PulseGUI.instance.tutorialToRun);
		Engine.Run(2.5f);
		Assert.True(Overlay.Drawn("label MovementTex"));

		// A single frame of forward input is enough to end the prompt.
		Input.SetAxis("Vertical", 1);
		Engine.Step(Overlay.Frame);
		Input.SetAxis("Vertical", 0);
		Engine.Step(Overlay.Frame);
		Assert.False(Overlay.Drawn("label MovementTex"));
	}

	[Fact]
	public void PromptShowsThePadImageEndsOnItsTimerAndStartsOnce()
	{
		ControlsMenu.isMouseKeyboard = false;
		GameObject player = Overlay.Level();
		TutorialCollideWith zone = Overlay.Tutorial(TutorialCollideWith.eTutorialType.LClickToThrow, new Vector3(0, 1, 0));
		zone.LClickTutTime = 1f;
		Engine.Step(Overlay.Frame);
		// The pad image is shown because isMouseKeyboard is false.
		Assert.True(Overlay.Drawn("label LClickTexXbox"));
		Engine.Run(1.2f);
		// With LClickTutTime at 1 s, the prompt is gone by 1.2 s without any input.
		Assert.False(Overlay.Drawn("label LClickTexXbox"));

		// Leaving and re-entering the zone must not start the prompt a second time.
		Overlay.Move(player, new Vector3(0, 1, 20));
		Overlay.Move(player, new Vector3(0, 1, 0));
		Engine.Step(Overlay.Frame);
		Assert.False(Overlay.Drawn("label LClickTexXbox"));
		// Put back for later tests, since the flag is static.
		ControlsMenu.isMouseKeyboard = true;
	}

	[Fact]
	public void ActivatingPlanePulsesFadesInAndGoesWhenAMokoArrives()
	{
		Overlay.Level();
		PulseGUI gui = PulseGUI.instance;
		gui.activatingPlane = Overlay.Plane("ActPlane", false);
		// The pulse scale starts at its minimum of 0.5 and may rise to 1.5 at rate 1.
		gui.activatingMinScaleValue = gui.activatingScaleValue = 0.5f;
		gui.activatingMaxScaleValue = 1.5f;
		gui.rate = 1f;
		Overlay.Tutorial(TutorialCollideWith.eTutorialType.Activating, new Vector3(0, 1, 0));
		Engine.Run(0.5f);
		GameObject plane = Overlay.Clone("ActPlane");
		// The clone is placed at activatingLocation, not at the tutorial zone.
		Assert.Equal(gui.activatingLocation, plane.transform.position);
		float scale = plane.transform.localScale.x;
		Engine.Run(0.5f);
		Assert.True(plane.transform.localScale.x > scale);
		Engine.Run(2.5f);
		// By 3.5 s the tint alpha has settled at 0.5, to 3 decimal places.
		Assert.Equal(0.5f, plane.renderer.material.GetColor("_TintColor").a, 3);

		// A Moko stepping onto the plane's fader removes the plane within 3 s.
		Overlay.Move(GameObject.Find("Moko"), plane.transform.position);
		Engine.Run(3f);
		Assert.True(plane == null);
	}

	[Fact]
	public void PlatePlanePulsesAtThePlateAndGoesWhenThePlayerArrives()
	{
		GameObject player = Overlay.Level();
		PulseGUI gui = PulseGUI.instance;
		gui.platePlane = Overlay.Plane("PlatePlane", true);
		gui.activatingMinScaleValue = gui.activatingScaleValue = 0.5f;
		gui.activatingMaxScaleValue = 1.5f;
		gui.rate = 1f;
		Overlay.Tutorial(TutorialCollideWith.eTutorialType.PressurePlate, new Vector3(0, 1, 0));
		Engine.Run(0.5f);
		GameObject plane = Overlay.Clone("PlatePlane");
		float scale = plane.transform.localScale.x;
		Engine.Run(0.5f);
		Assert.True(plane.transform.localScale.x > scale);
		Engine.Run(2.5f);

		Overlay.Move(GameObject.Find("Moko"), plane.transform.position);
		Engine.Run(3f);
		// A plate plane ignores the Moko; only the player clears it.
		Assert.True(plane != null);
		Overlay.Move(player, plane.transform.position);
		Engine.Run(3f);
		Assert.True(plane == null);
	}
}

// G2: the pause menu on PulseGUI
public class OverlayPauseTests
{
	[Fact]
	public void EscapePausesBackResumesAndQuitLoadsTheMenu()
	{
		Overlay.Level();
		Overlay.Tap(KeyCode.Escape);
		// Pausing stops time, and the main pause page shows its quit button.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Overlay.Drawn("button quitStyle \"\""));

		GUI.Click("backStyle");
		// Two frames pass after Back before time runs again and the page is gone.
		Engine.Step(Overlay.Frame);
		Engine.Step(Overlay.Frame);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Overlay.Drawn("button quitStyle \"\""));

		// The pad's pause button opens the menu just as Escape does.
		Input.SetButton("PauseSkipContinue", true);
		Engine.Step(Overlay.Frame);
		Input.SetButton("PauseSkipContinue", false);
		Assert.Equal(0f, Time.timeScale);
		// Playtomic is initialized so the quit metric can be logged; the handler collects every
		// log message into the list.
		Playtomic.Initialize(0, "", "");
		List<string> log = new List<string>();
		Application.LogCallback keep = (text, stack, type) => log.Add(text);
		Application.logMessageReceived += keep;
		GUI.Click("quitStyle");
		Engine.Run(1.1f);
		// Sent before the handler is removed, so the metric's log line is caught; removing the
		// handler keeps later logging out of this list.
		Playtomic.Log.ForceSend();
		Application.logMessageReceived -= keep;
		// Quit loads the menu scene within 1.1 s and logs the quit as a custom metric that names
		// the level.
		Assert.Equal(Scenes.MenuScene, Engine.levelRequested);
		Assert.Contains("Playtomic: CustomMetric Level_QuitToMenu (level Level)", log);
	}

	[Fact]
	public void SlidersSetVolumeAndTurnSpeedAndTheControlsViewTogglesInversion()
	{
		MainMenu.invertX = MainMenu.invertY = false;
		ControlsMenu.isMouseKeyboard = true;
		GameObject player = Overlay.Level();
		Overlay.Tap(KeyCode.Escape);
		GUI.Slide("sensitivitySliderStyle", 0.2f);
		GUI.Slide("volumeSliderStyle", 0.4f);
		Engine.Run(0.1f);
		// Sensitivity 0.2 gives both turn speed and camera pitch speed 60, and volume 0.4 goes
		// straight to AudioListener.volume.
		Assert.Equal(60f, player.GetComponent<PlayerController>().turnSpeed, 3);
		Assert.Equal(60f, Camera.main.GetComponent<CameraController>().camPitchSpeed, 3);
		Assert.Equal(0.4f, AudioListener.volume, 3);

		GUI.Click("controlsStyle");
		Engine.Step(Overlay.Frame);
		// Clicking invertY sets the static flag; two frames later the checked style and the PC
		// controls image are drawn.
		GUI.Click("invertY");
		Engine.Step(Overlay.Frame);
		Engine.Step(Overlay.Frame);
		Assert.True(MainMenu.invertY);
		Assert.True(Overlay.Drawn("button invertYCheck \"\""));
		Assert.True(Overlay.Drawn("texture controlsPC"));
		GUI.Click("backStyle");
		Engine.Step(Overlay.Frame);
		Engine.Step(Overlay.Frame);
		// Back returns to the main pause page while the game stays paused.
		Assert.True(Overlay.Drawn("button controlsStyle \"\""));
		Assert.Equal(0f, Time.timeScale);

		// Escape from the controls view resumes; the next pause opens the main pause page
		Overlay.Tap(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Overlay.Tap(KeyCode.Escape);
		Assert.True(Overlay.Drawn("button controlsStyle \"\""));
		// Sliders return to 0.5 and 1, and invertY is cleared, so later tests start from these
		// values.
		GUI.Slide("sensitivitySliderStyle", 0.5f);
		GUI.Slide("volumeSliderStyle", 1f);
		Engine.Run(0.1f);
		MainMenu.invertY = false;
	}

	[Fact]
	public void PadSelectOnControlsAndOnAnInvertLeavesTheControlsImage()
	{
		MainMenu.invertX = false;
		ControlsMenu.isMouseKeyboard = true;
		Overlay.Level();
		Overlay.Tap(KeyCode.Escape);
		// Three pushes of the stick move the pad highlight onto the controls button.
		for (int i = 0; i < 3; i++)
		{
			MenuPadTests.Stick(1f);
		}
		Assert.True(Overlay.Drawn("button ctrl_controlsStyle \"\""));
		MenuScene.Press("ControllerMenuSelect");
		// The first select opens the controls view with the PC image.
		Assert.True(Overlay.Drawn("texture controlsPC"));
		MenuScene.Press("ControllerMenuSelect");
		// The second select lands on an invert option: it flips invertX and leaves
		// isMouseKeyboard, and with it the PC image, unchanged.
		Assert.True(MainMenu.invertX);
		Assert.True(ControlsMenu.isMouseKeyboard);
		MainMenu.invertX = false;
	}
}

// G3: the noise meter and the crosshair on PulseGUI
public class OverlayNoiseCrosshairTests
{
	[Fact]
	public void FootstepsAddToSoundMadeForThreeSeconds()
	{
		Overlay.Level();
		// 3.5 s of standing first, so nothing made earlier is still counted.
		Engine.Run(3.5f);
		Input.SetAxis("Vertical", 1);
		Engine.Run(1f);
		Input.SetAxis("Vertical", 0);
		Engine.Step(Overlay.Frame);
		float made = PulseGUI.instance.soundMade;
		// One second of walking adds at least 5.
		Assert.True(made >= 5f);
		Engine.Run(1.5f);
		Assert.True(PulseGUI.instance.soundMade > 0f);
		// 1.5 s after the last step something is still counted; 3.5 s after it, the meter is back
		// at 0.
		Engine.Run(2f);
		Assert.Equal(0f, PulseGUI.instance.soundMade);
	}

	[Fact]
	public void CrosshairChangesOnlyOverAnInteractableInReach()
	{
		Overlay.Level();
		Vector3 eye = Camera.main.transform.position;
		GameObject box = new GameObject("Lever");
		box.AddComponent<BoxCollider>();
		// Layer 13 marks the box as interactable; the checks below change only its distance and
		// then its layer.
		box.layer = 13;
		box.transform.position = eye + new Vector3(0, 0, 2);
		Engine.Step(Overlay.Frame);
		// Two units ahead of the eye is within reach.
		Assert.True(Overlay.Drawn("texture activatableImage"));

		box.transform.position = eye + new Vector3(0, 0, 4);
		Engine.Step(Overlay.Frame);
		// Four units ahead is out of reach.
		Assert.False(Overlay.Drawn("texture activatableImage"));

		box.transform.position = eye + new Vector3(0, 0, 2);
		box.layer = 0;
		Engine.Step(Overlay.Frame);
		Assert.False(Overlay.Drawn("texture activatableImage"));
		// On layer 0 at 2 units, only the plain crosshair is drawn.
		Assert.True(Overlay.Drawn("texture crosshairImage"));
	}
}

// G4: collectables and their OnScreenTextOverlay
public class OverlayCollectableTests
{
	static GameObject Collectable(string name, Vector3 position, bool collectable)
	{
		GameObject go = Overlay.Zone(name, position, 1f);
		go.AddComponent<MeshRenderer>();
		OnScreenTextOverlay overlay = go.AddComponent<OnScreenTextOverlay>();
		// The style name is what the draw log shows for the overlay's button.
		overlay.mainStyle.name = name;
		// Two images; the static collectedInt, which counts taken collectables, picks which one is
		// shown.
		overlay.collectableTextures = new Texture2D[] { new Texture2D(300, 150) { name = "Note0" }, new Texture2D(600, 300) { name = "Note1" } };
		// A plain overlay acts as its own trigger; a collectable gets a Collectable component
		// instead.
		overlay.useAsTrigger = !collectable;
		if (collectable)
		{
			go.AddComponent<Collectable>();
		}
		return go;
	}

	[Fact]
	public void TakenCollectableFadesInEscapeClosesItAndTheNextShowsTheNextImage()
	{
		// Cleared first, so the first pickup shows the first image.
		OnScreenTextOverlay.collectedInt = 0;
		GameObject player = Overlay.Level();
		GameObject first = Collectable("First", new Vector3(0, 1, 5), true);
		GameObject second = Collectable("Second", new Vector3(0, 1, 10), true);
		Engine.Run(3.5f);
		Overlay.Move(player, new Vector3(0, 1, 5));
		Engine.Run(0.5f);
		Assert.True(Overlay.Drawn("button First \"\""));
		// Half faded in 0.5 s after the pickup, with the object's renderer and collider already
		// off.
		Assert.InRange(GUI.color.a, 0.4f, 0.6f);
		Assert.False(first.renderer.enabled || first.collider.enabled);
		Engine.Run(1.5f);
		Assert.InRange(GUI.color.a, 0.99f, 1.05f);
		Assert.True(Overlay.Drawn("button First \"\""));
		Assert.Equal("Note0", first.GetComponent<OnScreenTextOverlay>().mainStyle.normal.background.name);

		// Escape closes it after its fade-out; a second Escape does nothing more
		Overlay.Tap(KeyCode.Escape);
		// The second Escape during the fade-out changes nothing; 1.1 s later the overlay is gone
		// and its object destroyed.
		Overlay.Tap(KeyCode.Escape);
		Engine.Run(1.1f);
		Assert.False(Overlay.Drawn("button First \"\""));
		Assert.True(first == null);

		Overlay.Move(player, new Vector3(0, 1, 10));
		Engine.Step(Overlay.Frame);
		Assert.True(Overlay.Drawn("button Second \"\""));
		// The second pickup sees the raised count, so Note1 is shown.
		Assert.Equal("Note1", second.GetComponent<OnScreenTextOverlay>().mainStyle.normal.background.name);
		Overlay.Move(player, new Vector3(0, 1, 20));
		Engine.Step(Overlay.Frame);
		// Unlike a plain overlay, a taken collectable stays up after the player walks away.
		Assert.True(Overlay.Drawn("button Second \"\""));
		OnScreenTextOverlay.collectedInt = 0;
	}

	[Fact]
	public void PlainOverlayShowsWhileThePlayerStandsInIt()
	{
		GameObject player = Overlay.Level();
		GameObject sign = Collectable("Sign", new Vector3(0, 1, 5), false);
		Engine.Run(3.5f);
		Overlay.Move(player, new Vector3(0, 1, 5));
		Engine.Run(2f);
		Assert.True(Overlay.Drawn("button Sign \"\""));
		// A plain overlay keeps its collider on, so it can show again later.
		Assert.True(sign.collider.enabled);

		// It fades out over fadeOutTime once the player leaves
		Overlay.Move(player, new Vector3(0, 1, 20));
		Engine.Run(0.5f);
		Assert.True(Overlay.Drawn("button Sign \"\""));
		// 0.5 s after the player leaves it is halfway faded, and 0.6 s later it is gone.
		Assert.InRange(GUI.color.a, 0.4f, 0.6f);
		Engine.Run(0.6f);
		Assert.False(Overlay.Drawn("button Sign \"\""));
		Overlay.Move(player, new Vector3(0, 1, 5));
		Engine.Step(Overlay.Frame);
		// Re-entering the zone shows it again within one frame.
		Assert.True(Overlay.Drawn("button Sign \"\""));
	}
}

// G5: the compass and the guide arrow
public class OverlayCompassGuideTests
{
	static Compass AddCompass(GameObject player, bool withArrow)
	{
		Compass compass = player.AddComponent<Compass>();
		// The texture's name is the label that Drawn looks for.
		compass.background = new Texture2D(128, 128) { name = "CompassRose" };
		if (withArrow)
		{
			compass.arrow = new GameObject("CompassArrow").transform;
		}
		return compass;
	}

	[Fact]
	public void CompassArrowFollowsThePlayersHeading()
	{
		GameObject player = Overlay.Level();
		Compass compass = AddCompass(player, true);
		Input.SetAxis("Look X", 1);
		Engine.Run(0.5f);
		Input.SetAxis("Look X", 0);
		Engine.Step(Overlay.Frame);
		// The player has turned more than 10 degrees, and the arrow's rotation matches the
		// player's within 0.1.
		Assert.True(Quaternion.Angle(Quaternion.identity, player.transform.rotation) > 10f);
		Assert.True(Quaternion.Angle(player.transform.rotation, compass.arrow.rotation) < 0.1f);
		Assert.True(Overlay.Drawn("label CompassRose"));
	}

	[Fact]
	public void CompassWithoutArrowOrOffThePlayerTurnsOff()
	{
		GameObject player = Overlay.Level();
		Compass bare = AddCompass(player, false);
		Compass astray = AddCompass(new GameObject("Sign"), true);
		Engine.Step(Overlay.Frame);
		// A compass with no arrow, or one on an object other than the player, turns itself off and
		// draws no rose.
		Assert.False(bare.enabled || astray.enabled);
		Assert.False(Overlay.Drawn("label CompassRose"));
	}

	[Fact]
	public void GuideArrowPointsAtEachGoalInTurnAndStopsAfterTheLast()
	{
		GameObject player = Overlay.Level();
		GameObject arrow = new GameObject("GuideArrow");
		arrow.transform.parent = player.transform;
		arrow.transform.localPosition = new Vector3(0, 1, 0);
		GuideArrow guide = arrow.AddComponent<GuideArrow>();
		guide.goals = new Transform[] { new GameObject("Goal0").transform, new GameObject("Goal1").transform };
		guide.goals[0].position = new Vector3(10, 0, 0);
		guide.goals[1].position = new Vector3(10, 5, 10);
		Engine.Step(Overlay.Frame);
		Assert.True(Vector3.Angle(arrow.transform.forward, Vector3.right) < 0.1f);

		Overlay.Move(player, new Vector3(10, 1, 0));
		Engine.Step(Overlay.Frame);
		// From the first goal, the second lies along +z and sits higher than the arrow, yet the
		// arrow's forward is level, so the height difference is left out.
		Assert.True(Vector3.Angle(arrow.transform.forward, Vector3.forward) < 0.1f);
		Overlay.Move(player, new Vector3(10, 1, 9));
		// Within a unit of the last goal, the guide turns itself off.
		Assert.False(guide.enabled);
	}
}

// G6: the FPS counter
public class OverlayFpsTests
{
	[Fact]
	public void ShowsTheFrameRateOfEachInterval()
	{
		Overlay.Level();
		new GameObject("FPS").AddComponent<FPS>();
		// 32 frames of 1/32 s fill one second; the step after them shows the count for that
		// interval.
		Engine.Run(1f, 1f / 32f);
		Engine.Step(1f / 32f);
		Assert.True(Overlay.Drawn("label \"FPS: 32\""));
	}
}

// G7: stingers from StingerTrigger and from PuzzleTracker through the activatables
public class OverlayStingerTests
{
	static AudioSource Stingers()
	{
		// The camera's second AudioSource is the one that plays stingers.
		return Camera.main.GetComponents<AudioSource>()[1];
	}

	[Fact]
	public void StingerTriggerPlaysItsStingerOnceAfterItsDelay()
	{
		GameObject player = Overlay.Level();
		StingerTrigger trigger = Overlay.Zone("Stinger", new Vector3(0, 1, 5)).AddComponent<StingerTrigger>();
		trigger.stingerIndex = 2;
		trigger.delay = 1f;
		Overlay.Move(player, new Vector3(0, 1, 5));
		Engine.Run(0.9f);
		// Silent at 0.9 s and playing at 1.1 s, which matches the 1 s delay.
		Assert.False(Stingers().isPlaying);
		Engine.Run(0.2f);
		Assert.True(Stingers().isPlaying);
		Assert.Equal("sfx_Stinger_Two_C", Stingers().clip.name);

		Stingers().Stop();
		Overlay.Move(player, new Vector3(0, 1, 20));
		Overlay.Move(player, new Vector3(0, 1, 5));
		Engine.Run(1.5f);
		// Re-entering the zone does not play the stinger again.
		Assert.False(Stingers().isPlaying);
	}

	[Fact]
	public void EachSolvedPuzzlePlaysTheNextStingerOnce()
	{
		GameObject player = Overlay.Level();
		PuzzleTracker tracker = new GameObject("PuzzleTracker").AddComponent<PuzzleTracker>();
		for (int i = 0; i < 2; i++)
		{
			GameObject puzzle = Overlay.Zone("Puzzle" + i, new Vector3(0, 1, 5 + 10 * i));
			ActivatableObject door = puzzle.AddComponent<ActivatableObject>();
			door.puzzleTracker = tracker;
			// Each puzzle is a player-only trigger zone whose ActivatableObject reports to the
			// shared tracker.
			puzzle.AddComponent<Trigger>().isPlayerOnly = true;
		}
		string[] heard = { "sfx_Stinger_Two_A", "sfx_Stinger_Two_B" };
		for (int i = 0; i < 2; i++)
		{
			Overlay.Move(player, new Vector3(0, 1, 5 + 10 * i));
			Engine.Step(Overlay.Frame);
			Assert.True(Stingers().isPlaying);
			// Stingers play in order: the first solved puzzle plays A, the second B.
			Assert.Equal(heard[i], Stingers().clip.name);
			Stingers().Stop();
		}

		// Deactivating the first puzzle and solving it again plays no stinger.
		GameObject.Find("Puzzle0").GetComponent<ActivatableObject>().Deactivate();
		Overlay.Move(player, new Vector3(0, 1, 5));
		Engine.Step(Overlay.Frame);
		Assert.False(Stingers().isPlaying);
	}
}
