// Plays the game from typed commands, one a line: builds the menu scene, feeds input, runs frames at
// 30 a second, loads the scene the game asks for and ends when the game quits. The game's log shows
// as it runs.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every Engine.Step gets exactly this delta, so game time moves in fixed 1/30 s steps no
	/// matter how fast the commands are fed; Wait turns seconds into a count of these steps.
	/// </summary>
	const float FrameTime = 1f / 30f;

	const string Commands =
		"Commands, one a line:\n" +
		"  press NAME          hold an input button (Interact, Jump, Sprint, PauseSkipContinue, ControllerMenuSelect,\n" +
		"                      ControllerMenuBack) or a key by its KeyCode name (Escape, Space, W, BackQuote, Return, ...)\n" +
		"  release NAME        let it go\n" +
		"  axis NAME VALUE     set an axis, -1 to 1 (Horizontal, Vertical, Look X, Look Y, LTrigger, RTrigger,\n" +
		"                      ControllerMenuX, ControllerMenuY, MouseMenuX, MouseMenuY)\n" +
		"  mouse N down|up     mouse button N\n" +
		"  type TEXT           the text typed in the next frame\n" +
		"  click STYLE         click the GUI button drawn with that style (or text) in the next frame\n" +
		"  slide STYLE VALUE   move the slider drawn with that style in the next frame\n" +
		"  wait SECONDS        run the game that long, 30 frames a second\n" +
		"  screen              what the GUI drew last frame\n" +
		"  where               the scene, the player's position and movement, the mokos and fat mokos\n" +
		"  quit                end";

	// The input names the game reads, as set up in Unity's input manager
	static readonly string[] Buttons = { "Interact", "Jump", "Sprint", "PauseSkipContinue", "ControllerMenuSelect", "ControllerMenuBack" };
	/// <summary>
	/// Some axis names hold a space ("Look X"), which is why the axis and slide commands take the
	/// number from the last word through NameAndNumber.
	/// </summary>
	static readonly string[] Axes = { "Horizontal", "Vertical", "Look X", "Look Y", "LTrigger", "RTrigger",
		"ControllerMenuX", "ControllerMenuY", "MouseMenuX", "MouseMenuY" };

	// A click or slide waiting for the next frame, to tell when nothing of that name was drawn
	static string clickName, slideName;

	// Animation events: the last time seen of each playing state that carries events
	static readonly Dictionary<AnimationState, float> eventTimes = new Dictionary<AnimationState, float>();

	public static void Main()
	{
		// A fixed seed makes a script of commands repeat the same random choices on each run.
		UnityEngine.Random.seed = 1;
		// The menu is built before the first line is read, so screen and where work at once.
		Scenes.BuildMenu();
		System.Console.WriteLine("Scene " + Scenes.MenuScene + ". Type help for the commands.");
		string line;
		// ReadLine gives null at the end of input, so a piped command file ends the session just
		// as quit does.
		while ((line = System.Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without an echo, so a command file
			// can carry its own notes.
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			// The echo ties each block of output to the command that made it when a script is
			// piped in.
			System.Console.WriteLine("> " + line);
			try
			{
				if (!Run(line))
				{
					break;
				}
			}
			catch (System.Exception e)
			{
				// A failing command or frame is reported and the loop goes on with the next line;
				// the scene stays as the failing step left it.
				System.Console.WriteLine("Error: " + e);
			}
		}
	}

	// Does one command; false when the session is over.
	static bool Run(string line)
	{
		// Splits at the first space only: "axis Look X 0.5" gives command "axis" and rest "Look X
		// 0.5"; a one-word line gives an empty rest.
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		float value;
		switch (command)
		{
			case "press":
			case "release":
				// The button list is tried first, so a name found there is never treated as a
				// KeyCode; both lookups ignore case.
				string button = Known(rest, Buttons);
				// Known returns the enum's own spelling, so the Enum.Parse below gets an exact
				// name ("escape" becomes "Escape").
				string key = Known(rest, System.Enum.GetNames(typeof(KeyCode)));
				if (button != null)
				{
					Input.SetButton(button, command == "press");
				}
				else if (key != null)
				{
					Input.SetKey((KeyCode)System.Enum.Parse(typeof(KeyCode), key), command == "press");
				}
				else
				{
					// An unknown name falls out of the switch to the "Not understood" message and
					// the command list.
					break;
				}
				return true;
			case "axis":
				string axis;
				// The axis name must match the list ignoring case; Known is called again below to
				// pass the game's spelling.
				if (!NameAndNumber(rest, out axis, out value) || Known(axis, Axes) == null)
				{
					break;
				}
				Input.SetAxis(Known(axis, Axes), value);
				return true;
			case "mouse":
				string[] words = rest.Split(' ');
				int mouse;
				// Needs exactly two words: an integer button number and "down" or "up", so "mouse
				// 0 down" holds button 0.
				if (words.Length != 2 || !int.TryParse(words[0], out mouse) || (words[1] != "down" && words[1] != "up"))
				{
					break;
				}
				Input.SetMouseButton(mouse, words[1] == "down");
				return true;
			case "type":
				// The whole rest of the line, spaces included, becomes the typed text; "type"
				// alone sets an empty string.
				Input.inputString = rest;
				return true;
			case "click":
				if (rest.Length == 0)
				{
					break;
				}
				// The click is only queued for the next frame; clickName lets CheckDrawn report it
				// when that frame draws no matching button.
				GUI.Click(rest);
				clickName = rest;
				return true;
			case "slide":
				string style;
				if (!NameAndNumber(rest, out style, out value))
				{
					break;
				}
				GUI.Slide(style, value);
				slideName = style;
				return true;
			case "wait":
				// The number is read with the invariant culture, so "0.5" works under any locale;
				// negative times are refused and "wait 0" runs no frames.
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < 0)
				{
					break;
				}
				// Wait returns false when the game quits, which ends the session the same way quit
				// does.
				return Wait(value);
			case "screen":
				ShowScreen();
				return true;
			case "where":
				Where();
				return true;
			case "quit":
				return false;
			case "help":
				System.Console.WriteLine(Commands);
				return true;
		}
		System.Console.WriteLine("Not understood: " + line);
		System.Console.WriteLine(Commands);
		return true;
	}

	// Runs the frames; loads the scene the game asks for, and ends when it quits.
	static bool Wait(float seconds)
	{
		// One second gives 30 frames; a time under half a frame, such as 0.01 s, rounds to 0
		// frames and runs nothing.
		int frames = Mathf.RoundToInt(seconds / FrameTime);
		for (int i = 0; i < frames; i++)
		{
			Engine.Step(FrameTime);
			// Checked right after the step, so a queued click or slide is judged against the first
			// frame drawn after it was given.
			CheckDrawn();
			AnimationEvents();
			// Quit is checked before a scene request, so a frame that asks for both ends the
			// session.
			if (Engine.quitRequested)
			{
				System.Console.WriteLine("The game quit.");
				return false;
			}
			string level = Engine.levelRequested;
			if (level != null)
			{
				System.Console.WriteLine("Loading scene " + level);
				// The old boss's animation states go with the old scene, so their remembered times
				// are dropped before the new one is built.
				eventTimes.Clear();
				// Only the menu name builds the menu; any other name builds the one level layout
				// under that name.
				if (level == Scenes.MenuScene)
				{
					Scenes.BuildMenu();
				}
				else
				{
					Scenes.BuildLevel(level);
				}
			}
		}
		return true;
	}

	static void CheckDrawn()
	{
		// A button matches either by its style ("button STYLE ...") or by its quoted text at the
		// end, so click takes a style or a label.
		bool button = false, slider = false;
		foreach (string drawn in GUI.drawn)
		{
			button |= drawn.StartsWith("button " + clickName + " ") || drawn.StartsWith("button ") && drawn.EndsWith("\"" + clickName + "\"");
			slider |= drawn.StartsWith("slider " + slideName + " ");
		}
		if (clickName != null && !button)
		{
			System.Console.WriteLine("No button " + clickName + " was drawn that frame; the click was lost.");
		}
		if (slideName != null && !slider)
		{
			System.Console.WriteLine("No slider " + slideName + " was drawn that frame; the slide was lost.");
		}
		// Both names are cleared after every frame, so a click or slide is tried for one frame
		// only and is not retried.
		clickName = slideName = null;
	}

	// The boss's walk, run and turn clips (named _ev) carry a Footstep event for each foot (front left,
	// front right, back left, back right) spread over the clip; the engine sends each as its time passes.
	static void AnimationEvents()
	{
		foreach (BossController boss in Object.FindObjectsOfType(typeof(BossController)))
		{
			foreach (AnimationState state in boss.animation)
			{
				// Only clips whose names end in _ev carry the footstep events.
				if (!state.name.EndsWith("_ev"))
				{
					continue;
				}
				if (!state.enabled)
				{
					// A stopped state forgets its time, so when it plays again its events count
					// from 0.
					eventTimes.Remove(state);
					continue;
				}
				float before;
				if (!eventTimes.TryGetValue(state, out before))
				{
					// A state seen for the first time counts from 0, so a step at or before its
					// current time fires on that first frame.
					before = 0;
				}
				float now = state.time;
				eventTimes[state] = now;
				for (int foot = 0; foot < 4; foot++)
				{
					// Foot times sit in the middle of four equal quarters; for WalkRoam_ev (1.6 s)
					// they are 0.2, 0.6, 1.0 and 1.4.
					float at = state.length * (foot + 0.5f) / 4f;
					// If time went forward, a foot fires when before < at <= now; if it went back,
					// as when a loop wraps, it fires when at > before or at <= now. Before 1.5 and
					// now 0.25 with length 1.6 fires only foot 0 at 0.2.
					bool passed = now >= before ? before < at && at <= now : at > before || at <= now;
					if (passed)
					{
						boss.gameObject.SendMessage("Footstep", foot);
					}
				}
			}
		}
	}

	static void ShowScreen()
	{
		// An empty list prints one line so the command never shows nothing.
		if (GUI.drawn.Count == 0)
		{
			System.Console.WriteLine("(nothing drawn)");
		}
		foreach (string drawn in GUI.drawn)
		{
			System.Console.WriteLine("  " + drawn);
		}
	}

	static void Where()
	{
		System.Console.WriteLine("Scene " + Application.loadedLevelName + ", " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		foreach (BaseGUI screen in Object.FindObjectsOfType(typeof(BaseGUI)))
		{
			// A screen counts as showing at any opacity above 0; below 1 it is also marked as
			// fading.
			if (screen.opacity > 0)
			{
				System.Console.WriteLine("  showing " + screen.GetType().Name + (screen.opacity < 1 ? " (fading)" : ""));
			}
		}
		Camera camera = Camera.main;
		if (camera && camera.animation)
		{
			foreach (AnimationState state in camera.animation)
			{
				if (state.enabled)
				{
					System.Console.WriteLine("  the camera plays " + state.name);
				}
			}
		}
		GameObject player = GameObject.Find("Player");
		// The menu scene has no Player, so there where stops after the screens and camera.
		if (!player)
		{
			return;
		}
		PlayerController controller = player.GetComponent<PlayerController>();
		System.Console.WriteLine("  player at " + Show(player.transform.position) + ", " + controller.movementState
			+ (controller.IsGrounded() ? ", on the ground" : ", in the air")
			+ (PulseGUI.instance && PulseGUI.instance.isPaused ? ", paused" : ""));
		MokoManager mokos = player.GetComponent<MokoManager>();
		foreach (MokoController moko in Object.FindObjectsOfType(typeof(MokoController)))
		{
			// mokosFollowing may be null, which counts as not following.
			string joined = mokos.mokosFollowing != null && mokos.mokosFollowing.Contains(moko) ? ", with the player" : "";
			string held = mokos.mokoToThrow == moko.gameObject ? ", in the hand" : "";
			System.Console.WriteLine("  moko " + moko.name + " at " + Show(moko.transform.position) + ", " + moko.state + joined + held);
		}
		foreach (FatMokoController fat in Object.FindObjectsOfType(typeof(FatMokoController)))
		{
			System.Console.WriteLine("  fat moko " + fat.name + " at " + Show(fat.transform.position));
		}
		foreach (BossController boss in Object.FindObjectsOfType(typeof(BossController)))
		{
			System.Console.WriteLine("  boss at " + Show(boss.transform.position) + ", " + boss.currentState);
		}
	}

	/// <summary>
	/// The invariant culture keeps a decimal point whatever the machine's locale.
	/// </summary>
	static string Show(Vector3 v)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", v.x, v.y, v.z);
	}

	// The name as the game spells it, or null
	static string Known(string name, string[] names)
	{
		foreach (string known in names)
		{
			// The first name in list order that matches ignoring case wins, and its spelling is
			// returned.
			if (string.Equals(known, name, System.StringComparison.OrdinalIgnoreCase))
			{
				return known;
			}
		}
		return null;
	}

	// "Look X 0.5": the name may hold spaces, the number is the last word.
	static bool NameAndNumber(string text, out string name, out float number)
	{
		// "Look X 0.5": the last space is at 6, so the name is "Look X" and the number is parsed
		// from "0.5"; text without a space gives an empty name and false.
		int last = text.LastIndexOf(' ');
		name = last < 0 ? "" : text.Substring(0, last).Trim();
		// The number is set first because the parse is skipped when the name is empty, and an out
		// value must still be assigned.
		number = 0;
		return name.Length > 0 && float.TryParse(text.Substring(last + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
	}
}
