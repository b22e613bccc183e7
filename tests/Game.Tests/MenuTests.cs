/*
 * Runs the main-menu scene: the logo movie, each screen's buttons, GUIFade's cross-fades, pad
 * navigation and the separate mini menu. MenuScene.Build resets the statics that outlive a scene
 * before building it, so each test starts as on first launch, and AtMenu then runs 6.5 s to get
 * past the logo movie. Buttons are found by GUI style name among GUI.drawn lines and clicked
 * through GUI.Click, each click followed by a frame. Screens are told apart by opacity, 1 for the
 * one shown and 0 for the hidden one, and level loads and quits by Engine.levelRequested and
 * Engine.quitRequested.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Section A: the menus of the main-menu scene, built by Scenes.BuildMenu().
static class MenuScene
{
	public const float Frame = 1f / 30f;

	// The menu scene as the game first opens it; stats on or off
	public static MainMenu Build(bool stats = false)
	{
		// playedOnce changes where the source animation starts and whether stats are sent, so
		// every build clears it along with the other statics.
		MainMenu.playedOnce = false;
		Playtomic.API = null;
		MainMenu.invertX = MainMenu.invertY = false;
		Movie.isCinematic = false;
		Movie.cinematicPlayOnce = true;
		SoundManager.volume = 1f;
		MainMenu main = Scenes.BuildMenu().GetComponent<MainMenu>();
		main.statTracking = stats;
		return main;
	}

	// Past the logo movie, on the main menu
	public static MainMenu AtMenu(bool stats = false)
	{
		MainMenu main = Build(stats);
		Engine.Run(6.5f);
		return main;
	}

	public static bool Drawn(string style)
	{
		// Spaces on both sides match the style as a whole word of a drawn line rather than as part
		// of a longer name.
		return GUI.drawn.Any(line => line.Contains(" " + style + " "));
	}

	public static void Click(string style)
	{
		GUI.Click(style);
		Engine.Step(Frame);
	}

	// A button press held for one frame
	public static void Press(string button)
	{
		// Down for one frame and up for the next, so a single press reaches the menu.
		Input.SetButton(button, true);
		Engine.Step(Frame);
		Input.SetButton(button, false);
		Engine.Step(Frame);
	}

	// Clicks a button and lets the fade it starts finish
	public static void Go(string style)
	{
		Click(style);
		// 1.2 s covers the one-second fade with a margin.
		Engine.Run(1.2f);
	}
}

// A1: the logo movie plays, then the main menu's buttons draw; PauseSkipContinue cuts it short.
public class MenuMovieTests
{
	[Fact]
	public void LogoMoviePlaysThenTheMenuDraws()
	{
		MainMenu main = MenuScene.Build();
		Engine.Run(3f);
		// Three seconds in, the logo movie is still playing and no buttons draw; by 6.5 s it has
		// ended, its renderer is hidden and the buttons show.
		Assert.True(Movie.instance.movie.isPlaying);
		Assert.True(main.isMoviePlaying);
		Assert.False(MenuScene.Drawn("playStyle"));
		Engine.Run(3.5f);
		Assert.False(main.isMoviePlaying);
		Assert.False(Movie.instance.renderer.enabled);
		Assert.True(MenuScene.Drawn("playStyle"));
		Assert.True(MenuScene.Drawn("quitStyle"));
	}

	[Fact]
	public void PauseSkipContinueStopsTheMovieAndJumpsTheSource()
	{
		MainMenu main = MenuScene.Build();
		Engine.Run(1f);
		MenuScene.Press("PauseSkipContinue");
		Assert.False(Movie.instance.movie.isPlaying);
		Assert.False(main.isMoviePlaying);
		Assert.True(MenuScene.Drawn("playStyle"));
		AnimationState source = main.sourceAnim.animation["MainMenuSourceIn"];
		// Skipping jumps MainMenuSourceIn to about 10 s.
		Assert.InRange(source.time, 10f, 10.2f);
	}

	[Fact]
	public void SourceStartsAtNineSecondsOnceTheMenuWasSeen()
	{
		MainMenu main = MenuScene.Build();
		// Setting playedOnce after the build makes the source animation start at 9 s on the next
		// frame.
		MainMenu.playedOnce = true;
		Engine.Step(MenuScene.Frame);
		Assert.InRange(main.sourceAnim.animation["MainMenuSourceIn"].time, 9f, 9.1f);
	}

	[Fact]
	public void WithoutAMovieTextureTheMenuDrawsAtOnce()
	{
		MainMenu main = MenuScene.Build();
		// A plain texture where the movie texture was leaves no movie to wait for.
		GameObject.Find("Movie").renderer.material.mainTexture = new Texture2D(1280, 720);
		Engine.Run(0.1f);
		Assert.False(main.isMoviePlaying);
		Assert.True(MenuScene.Drawn("playStyle"));
	}
}

// A2: the main menu's buttons: ting, source animation, pulse, stats, and the screen they fade to.
public class MenuMainTests
{
	// An OPS pulse for the menu, with a wall behind the menu for the mouse ray to hit
	static OPSTrigger PulseSetup()
	{
		// The OPSController and WorldGrid over -50 to 50 let the pulse spread; the wall at z = 5,
		// one unit thick, has its near face at z = 4.5, where the centred mouse ray hits and the
		// marker copy appears.
		GameObject controller = new GameObject("Controller");
		controller.AddComponent<OPSController>();
		WorldGrid grid = controller.AddComponent<WorldGrid>();
		grid.cornerA = new Vector3(-50, 0, -50);
		grid.cornerB = new Vector3(50, 0, 50);
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0, 2, 5);
		wall.AddComponent<BoxCollider>().size = new Vector3(40, 20, 1);
		GameObject marker = new GameObject("OPSMarker");
		Engine.MakePrefab(marker);
		GameObject pulse = new GameObject("MenuPulse");
		OPSSource source = pulse.AddComponent<OPSSource>();
		source.peakSoundRangeMax = 6f;
		OPSTrigger trigger = pulse.AddComponent<OPSTrigger>();
		trigger.triggerType = OPSTrigger.eTriggerTypeOptions.SpawnCopy;
		trigger.collisionMarker = marker;
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		return trigger;
	}

	static List<string> Sent()
	{
		List<string> lines = new List<string>();
		// Collects every line logged while ForceSend runs, which is how the test sees what
		// Playtomic sends; the handler is removed again so later logs are not caught.
		Application.LogCallback log = (text, stack, type) => lines.Add(text);
		Application.logMessageReceived += log;
		Playtomic.Log.ForceSend();
		Application.logMessageReceived -= log;
		return lines;
	}

	[Fact]
	public void PlayTingsPulsesLogsAndFadesToLevelSelect()
	{
		MainMenu main = MenuScene.Build(true);
		main.trigger = PulseSetup();
		Engine.Run(6.5f);
		MenuScene.Click("playStyle");
		Assert.True(main.audioArray[1].isPlaying);
		// The ting's pitch falls between 1 and 3.
		Assert.InRange(main.audioArray[1].pitch, 1f, 3f);
		Assert.True(main.sourceObj.animation.IsPlaying("MainMenuSourceOut"));
		OPSSource copy = Object.FindObjectsOfType(typeof(OPSSource)).Cast<OPSSource>().Single(s => s.name.StartsWith("OPSMarker"));
		Assert.Equal(4.5f, copy.transform.position.z, 2);
		Assert.Contains(Sent(), line => line.StartsWith("Playtomic: CustomMetric Menu_LevelSelect"));
		Engine.Run(1.2f);
		Assert.Equal(0f, main.opacity);
		Assert.Equal(1f, LevelSelect.instance.opacity);
		Assert.True(MenuScene.Drawn("p1aStyle"));
		Assert.False(MenuScene.Drawn("playStyle"));
	}

	[Fact]
	public void ControlsCreditsAndQuitLogAndReachTheirScreens()
	{
		MainMenu main = MenuScene.AtMenu(true);
		MenuScene.Go("optionsStyle");
		Assert.Equal(1f, ControlsMenu.instance.opacity);
		MenuScene.Go("backStyle");
		Assert.Equal(1f, main.opacity);

		// Opening the credits resets the index to 0 whatever it was.
		CreditsMenu.instance.textureCreditsIndex = 2;
		MenuScene.Click("creditsStyle");
		Assert.Equal(0, CreditsMenu.instance.textureCreditsIndex);
		Engine.Run(1.2f);
		Assert.Equal(1f, CreditsMenu.instance.opacity);
		MenuScene.Go("backStyle");

		MenuScene.Go("quitStyle");
		Assert.Equal(1f, QuitScreen.instance.opacity);
		Assert.True(MenuScene.Drawn("pellaTraStyle"));
		// After the fade, the quit is requested between 3.5 and 4 s on the quit screen.
		Engine.Run(3.5f);
		Assert.False(Engine.quitRequested);
		Engine.Run(0.5f);
		Assert.True(Engine.quitRequested);
		List<string> sent = Sent();
		Assert.Contains(sent, line => line.StartsWith("Playtomic: View"));
		Assert.Contains(sent, line => line.StartsWith("Playtomic: CustomMetric Menu_Controls"));
		Assert.Contains(sent, line => line.StartsWith("Playtomic: CustomMetric Menu_Credits"));
		Assert.Contains(sent, line => line.StartsWith("Playtomic: CustomMetric Menu_Quit"));
	}

	[Fact]
	public void GoingBackFromTheQuitScreenStopsThePendingQuit()
	{
		MainMenu main = MenuScene.AtMenu();
		MenuScene.Go("quitStyle");
		// pellaTraStyle fades back to the main menu and cancels the quit that would otherwise come
		// within 4 s.
		MenuScene.Go("pellaTraStyle");
		Assert.Equal(1f, main.opacity);
		Engine.Run(6f);
		Assert.False(Engine.quitRequested);
		Assert.True(MenuScene.Drawn("playStyle"));
	}

	[Fact]
	public void NoStatsWhenTrackingIsOffOrTheMenuWasSeen()
	{
		MenuScene.AtMenu(false);
		MenuScene.Click("playStyle");
		// Playtomic.API stays unset when tracking is off, and also when playedOnce is set even
		// with tracking on.
		Assert.False(Playtomic.API);

		MenuScene.Build(true);
		MainMenu.playedOnce = true;
		Engine.Run(6.5f);
		MenuScene.Click("playStyle");
		Assert.False(Playtomic.API);
	}
}

// A3: GUIFade swaps screens over a second; buttons act only at full opacity.
public class MenuFadeTests
{
	[Fact]
	public void FadeTakesASecondAndButtonsWaitForFullOpacity()
	{
		MainMenu main = MenuScene.AtMenu();
		MenuScene.Click("playStyle");
		Engine.Run(0.5f);
		// Half a second in, the old screen is about half out and the new one about half in.
		Assert.InRange(main.opacity, 0.4f, 0.55f);
		Assert.InRange(LevelSelect.instance.opacity, 0.45f, 0.6f);
		// Clicks during the fade do nothing: back does not return and p1a does not reach the
		// headphones screen.
		MenuScene.Click("backStyle");
		MenuScene.Click("p1aStyle");
		Engine.Run(0.6f);
		Assert.Equal(0f, main.opacity);
		Assert.Equal(1f, LevelSelect.instance.opacity);
		Assert.Equal(0f, HeadphonesMenu.instance.opacity);
	}

	[Fact]
	public void HiddenScreensDrawNothing()
	{
		MenuScene.AtMenu();
		Assert.False(MenuScene.Drawn("p1aStyle"));
		Assert.False(MenuScene.Drawn("pellaTraStyle"));
		Assert.False(MenuScene.Drawn("volumeStyle"));
		Assert.False(MenuScene.Drawn("headphonesStyle"));
		Assert.False(MenuScene.Drawn("controlsStyle"));
	}
}

// A4: a level button fades to the headphones screen and loads the level; the intro plays the cinematic.
public class MenuLevelSelectTests
{
	static MainMenu AtLevelSelect()
	{
		MainMenu main = MenuScene.AtMenu();
		MenuScene.Go("playStyle");
		return main;
	}

	[Fact]
	public void LevelButtonShowsHeadphonesThenLoadsTheLevel()
	{
		MainMenu main = AtLevelSelect();
		MenuScene.Click("p1aStyle");
		Assert.True(main.audioArray[1].isPlaying);
		Assert.True(main.cameraMain.animation.IsPlaying("CameraSwoop"));
		Engine.Run(1.2f);
		Assert.Equal(1f, HeadphonesMenu.instance.opacity);
		// The headphones screen is fully shown at 1.2 s but draws its image only after 0.5 s more;
		// the level is requested between 4.7 and 5.1 s after the click.
		Assert.False(MenuScene.Drawn("headphonesStyle"));
		Engine.Run(0.5f);
		Assert.True(MenuScene.Drawn("headphonesStyle"));
		Engine.Run(3f);
		Assert.Null(Engine.levelRequested);
		Engine.Run(0.4f);
		Assert.Equal("L1_P1a_BAKE", Engine.levelRequested);
		Assert.True(MainMenu.playedOnce);
	}

	[Fact]
	public void IntroPlaysTheCinematicThenLoads()
	{
		AtLevelSelect();
		MenuScene.Click("introStyle");
		// One second after the click the IntroCinematic plays without the headphones image, and
		// the intro level is requested between 24.8 and 25.2 s.
		Engine.Run(1f);
		Movie movie = Movie.instance;
		Assert.Equal("IntroCinematic", movie.movie.name);
		Assert.True(movie.movie.isPlaying);
		Assert.True(movie.renderer.enabled);
		Assert.False(MenuScene.Drawn("headphonesStyle"));
		Engine.Run(23.8f);
		Assert.Null(Engine.levelRequested);
		Engine.Run(0.4f);
		Assert.Equal("L1_Intro_BAKE", Engine.levelRequested);
	}

	[Fact]
	public void CinematicSkipsOnceAndIsNotShownTwice()
	{
		AtLevelSelect();
		MenuScene.Click("introStyle");
		Engine.Run(3f);
		// Skipping loads the intro level at once.
		MenuScene.Press("PauseSkipContinue");
		Assert.Equal("L1_Intro_BAKE", Engine.levelRequested);

		// Back at the menu after the cinematic was seen: the intro loads as any level
		MenuScene.AtMenu();
		// With isCinematic set and cinematicPlayOnce cleared, the Movie keeps the logo movie and
		// the intro level is requested within 5.1 s, as for any level.
		Movie.isCinematic = true;
		Movie.cinematicPlayOnce = false;
		MenuScene.Go("playStyle");
		MenuScene.Click("introStyle");
		Engine.Run(5.1f);
		Assert.Equal("LogoMovie", Movie.instance.movie.name);
		Assert.Equal("L1_Intro_BAKE", Engine.levelRequested);
	}

	[Fact]
	public void BackReturnsToTheMainMenu()
	{
		MainMenu main = AtLevelSelect();
		MenuScene.Go("backStyle");
		Assert.Equal(1f, main.opacity);
		Assert.Equal(0f, LevelSelect.instance.opacity);
		Assert.Null(Engine.levelRequested);
	}
}

// A5: the controls screen flips its image on a click, toggles the inverts and goes back.
public class MenuControlsTests
{
	[Fact]
	public void ClickFlipsImagesInvertsToggleBackReturns()
	{
		MainMenu main = MenuScene.AtMenu();
		MenuScene.Go("optionsStyle");
		ControlsMenu controls = ControlsMenu.instance;
		Assert.Equal("ControlsPC", controls.controlsStyle.normal.background.name);
		MenuScene.Click("controlsStyle");
		Engine.Step(MenuScene.Frame);
		Assert.Equal("ControlsXbox", controls.controlsStyle.normal.background.name);
		// The Xbox image clears isMouseKeyboard and the PC image sets it again.
		Assert.False(ControlsMenu.isMouseKeyboard);
		MenuScene.Click("controlsStyle");
		Engine.Step(MenuScene.Frame);
		Assert.Equal("ControlsPC", controls.controlsStyle.normal.background.name);
		Assert.True(ControlsMenu.isMouseKeyboard);

		MenuScene.Click("invertX");
		Assert.True(MainMenu.invertX);
		MenuScene.Click("invertY");
		Assert.True(MainMenu.invertY);
		// invertXCheck flips invertX back to false and leaves invertY on.
		MenuScene.Click("invertXCheck");
		Assert.False(MainMenu.invertX);
		Assert.True(MainMenu.invertY);
		MenuScene.Go("backStyle");
		Assert.Equal(1f, main.opacity);
	}
}

// A6: the options screen's volume slider reaches SoundManager.volume; its buttons fade on.
public class MenuOptionsTests
{
	[Fact]
	public void VolumeSliderSetsSoundManagerVolume()
	{
		MainMenu main = MenuScene.Build();
		// The slider starts from the volume already set
		SoundManager.volume = 0.6f;
		Engine.Run(6.5f);
		Assert.Equal(0.6f, SoundManager.volume);
		// The options screen is reached through ChangeScreen, since optionsStyle on the main menu
		// leads to ControlsMenu.
		GUIFade.instance.ChangeScreen(main, OptionsMenu.instance);
		Engine.Run(1.2f);
		GUI.Slide("volumeSliderStyle", 0.3f);
		Engine.Run(0.1f);
		Assert.Equal(0.3f, SoundManager.volume);
		// The gamma slider leaves the volume at 0.3.
		GUI.Slide("gammaSliderStyle", 0.8f);
		Engine.Run(0.1f);
		Assert.Equal(0.3f, SoundManager.volume);
	}

	[Fact]
	public void ControlsAndBackButtonsFade()
	{
		MainMenu main = MenuScene.AtMenu();
		GUIFade.instance.ChangeScreen(main, OptionsMenu.instance);
		Engine.Run(1.2f);
		MenuScene.Go("controlsStyle");
		Assert.Equal(1f, ControlsMenu.instance.opacity);
		Assert.Equal(0f, OptionsMenu.instance.opacity);
		GUIFade.instance.ChangeScreen(ControlsMenu.instance, OptionsMenu.instance);
		Engine.Run(1.2f);
		MenuScene.Go("backStyle");
		Assert.Equal(1f, main.opacity);
	}
}

// A7: the credits advance every 5 s or on Interact, wrap, and go back.
public class MenuCreditsTests
{
	[Fact]
	public void CreditsAdvanceOnTimeAndInteractAndWrap()
	{
		MainMenu main = MenuScene.AtMenu();
		MenuScene.Go("creditsStyle");
		CreditsMenu credits = CreditsMenu.instance;
		Assert.Equal("CreditsTeam", credits.creditsStyle.normal.background.name);
		// Read rather than assumed; indices wrap over four images: one Interact, then the timer
		// between 4.8 and 5.1 s later, then two more Interacts bring it back to start.
		int start = credits.textureCreditsIndex;
		MenuScene.Press("Interact");
		Assert.Equal((start + 1) % 4, credits.textureCreditsIndex);
		Engine.Run(4.8f);
		Assert.Equal((start + 1) % 4, credits.textureCreditsIndex);
		Engine.Run(0.3f);
		Assert.Equal((start + 2) % 4, credits.textureCreditsIndex);
		MenuScene.Press("Interact");
		MenuScene.Press("Interact");
		Assert.Equal(start, credits.textureCreditsIndex);
		MenuScene.Go("backStyle");
		Assert.Equal(1f, main.opacity);
	}
}

// A8: pad navigation: the stick moves the selection with a repeat delay and wraps; Select acts; Back goes back.
public class MenuPadTests
{
	// Pushes the stick for that long, then lets it go
	public static void Stick(float y, float seconds = MenuScene.Frame)
	{
		// The axis is held for the given time and then centred for a frame, so each call is one
		// push.
		Input.SetAxis("ControllerMenuY", y);
		Engine.Run(seconds);
		Input.SetAxis("ControllerMenuY", 0f);
		Engine.Step(MenuScene.Frame);
	}

	[Fact]
	public void StickSelectsAndSelectActs()
	{
		MainMenu main = MenuScene.AtMenu();
		Stick(1f);
		Assert.True(ControllerMenuInputNav.usingController);
		Assert.True(MenuScene.Drawn("ctrlPlayStyle"));
		MenuScene.Press("ControllerMenuSelect");
		Engine.Run(1.2f);
		Assert.Equal(1f, LevelSelect.instance.opacity);
		MenuScene.Press("ControllerMenuBack");
		Engine.Run(1.2f);
		Assert.Equal(1f, main.opacity);
	}

	[Fact]
	public void HeldStickRepeatsAfterTheDelayAndWraps()
	{
		MenuScene.AtMenu();
		// Held 0.4 s the selection moves once, to Play; held 0.6 s it moves twice, through Options
		// to Credits.
		Stick(1f, 0.4f);
		Assert.True(MenuScene.Drawn("ctrlPlayStyle"));
		Stick(1f, 0.6f);
		Assert.True(MenuScene.Drawn("ctrlCreditsStyle"));
		Stick(-1f);
		Stick(-1f);
		Assert.True(MenuScene.Drawn("ctrlPlayStyle"));
		Stick(-1f);
		Assert.True(MenuScene.Drawn("ctrlQuitStyle"));
		Stick(1f);
		Assert.True(MenuScene.Drawn("ctrlPlayStyle"));

		// Mouse movement leaves controller mode and brings back the plain styles.
		Input.SetAxis("MouseMenuX", 0.5f);
		Input.SetAxis("MouseMenuY", 0.5f);
		Engine.Run(0.1f);
		Assert.False(ControllerMenuInputNav.usingController);
		Assert.True(MenuScene.Drawn("playStyle"));
		Assert.False(MenuScene.Drawn("ctrlPlayStyle"));
	}

	[Fact]
	public void EachScreenTakesSelectAndBack()
	{
		MainMenu main = MenuScene.AtMenu();
		Stick(1f);
		MenuScene.Press("ControllerMenuSelect");
		Engine.Run(1.2f);
		// It opens on Back; up wraps to the intro
		Assert.True(MenuScene.Drawn("ctrlBackStyle"));
		Stick(1f);
		Assert.True(MenuScene.Drawn("ctrlIntroStyle"));
		Stick(-1f);
		Assert.True(MenuScene.Drawn("ctrlBackStyle"));
		MenuScene.Press("ControllerMenuSelect");
		Engine.Run(1.2f);
		Assert.Equal(1f, main.opacity);

		// The main menu keeps its selection
		Stick(1f);
		// From Play, one push selects Options, which opens ControlsMenu.
		Assert.True(MenuScene.Drawn("ctrlOptionsStyle"));
		MenuScene.Press("ControllerMenuSelect");
		Engine.Run(1.2f);
		Assert.Equal(1f, ControlsMenu.instance.opacity);
		Stick(1f);
		Assert.True(MenuScene.Drawn("ctrl_invertX"));
		MenuScene.Press("ControllerMenuSelect");
		Assert.True(MainMenu.invertX);
		// Select acts on the highlighted box only; the image stays
		Assert.True(ControlsMenu.isMouseKeyboard);
		MenuScene.Press("ControllerMenuBack");
		Engine.Run(1.2f);
		Assert.Equal(1f, main.opacity);

		Stick(1f);
		MenuScene.Press("ControllerMenuSelect");
		Engine.Run(1.2f);
		Assert.Equal(1f, CreditsMenu.instance.opacity);
		MenuScene.Press("ControllerMenuBack");
		Engine.Run(1.2f);
		Assert.Equal(1f, main.opacity);
	}

	[Fact]
	public void InGameNavigationIgnoresTheStick()
	{
		MenuScene.AtMenu();
		// With isInGame set, the stick does not switch to controller mode.
		ControllerMenuInputNav.instance.isInGame = true;
		Stick(1f);
		Assert.False(ControllerMenuInputNav.usingController);
		Assert.True(MenuScene.Drawn("playStyle"));
	}
}

// A9: the mini menu shows while M is held, its buttons load levels 1 / 3 / 2 or quit, N hides it.
public class MenuMiniTests
{
	static void Mini()
	{
		// MiniMenu gets a scene of its own; until M is held the cursor is locked and nothing
		// draws.
		Engine.Reset("MiniMenu");
		new GameObject("MiniMenu").AddComponent<MiniMenu>();
		Engine.Step(MenuScene.Frame);
	}

	static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step(MenuScene.Frame);
		Input.SetKey(key, false);
		Engine.Step(MenuScene.Frame);
	}

	[Fact]
	public void HoldingMShowsTheButtonsAndPlayLoadsLevelOne()
	{
		Mini();
		Assert.True(Screen.lockCursor);
		Assert.Empty(GUI.drawn);
		Input.SetKey(KeyCode.M, true);
		Engine.Step(MenuScene.Frame);
		// While M is down, four buttons draw and the cursor unlocks.
		Assert.Equal(4, GUI.drawn.Count);
		Assert.False(Screen.lockCursor);
		MenuScene.Click("Play");
		Assert.Equal("1", Engine.levelRequested);
	}

	[Fact]
	public void ButtonsLoadTheirLevelsOrQuitAndNHides()
	{
		Mini();
		Key(KeyCode.M);
		Assert.Equal(4, GUI.drawn.Count);
		MenuScene.Click("Credits");
		Assert.Equal("3", Engine.levelRequested);
		MenuScene.Click("Options");
		Assert.Equal("2", Engine.levelRequested);
		Assert.False(Engine.quitRequested);
		MenuScene.Click("Quit");
		Assert.True(Engine.quitRequested);
		// N hides the buttons again.
		Key(KeyCode.N);
		Assert.Empty(GUI.drawn);
	}
}
