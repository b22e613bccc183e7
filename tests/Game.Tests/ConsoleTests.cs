/*
 * Drives the developer console, its cheat words, the Ctrl+Shift+Alt level and wind keys, and the
 * ThrowVoice cheat through a level built from L1_P1a_BAKE and stepped at 30 frames a second. Each
 * test sets keys, typed text or mouse buttons on Input, steps the Engine, then checks time scale,
 * GUI.drawn lines, the player's movement state or object counts. Tap and Command hold a key for
 * one frame and release it on the next, so every key press spans two steps. Tests that change
 * MainMenu.PRESENATION or Debug.isDebugBuild set them back in finally blocks, because both are
 * static and outlive the test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// H1: the developer console on the level's player: backquote opens it and freezes time, Return runs the
// typed line and closes it; Ctrl+Shift+Alt+digit loads a level, Q/E jumps the wind; debug builds only.
public class ConsoleTests
{
	static void Frame()
	{
		Engine.Step(1f / 30f);
	}

	/// <summary>
	/// Holds the key for one frame, then releases it and steps again; inputString is not cleared
	/// for the release frame, so the same characters are present on both steps.
	/// </summary>
	static void Tap(KeyCode key, string typed = "")
	{
		Input.SetKey(key, true);
		Input.inputString = typed;
		Frame();
		Input.SetKey(key, false);
		Frame();
	}

	// Opens the console, types the line and presses Return
	static void Command(string line)
	{
		Tap(KeyCode.BackQuote, "`");
		// The line is set only after the backquote tap, so the console is already open when these
		// characters arrive on a frame of their own.
		Input.inputString = line;
		Frame();
		Tap(KeyCode.Return, "\r");
	}

	/// <summary>
	/// Steps one frame after building, so the level has had a frame before any test input; returns
	/// the player object BuildLevel hands back.
	/// </summary>
	static GameObject Level()
	{
		GameObject player = Scenes.BuildLevel("L1_P1a_BAKE");
		Frame();
		return player;
	}

	/// <summary>
	/// Counts live Transforms whose name matches exactly; for example, two FatMoko(Clone) objects
	/// give 2 and every other name adds 0.
	/// </summary>
	static int Count(string name)
	{
		int n = 0;
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
		{
			n += t.name == name ? 1 : 0;
		}
		return n;
	}

	[Fact]
	public void BackquoteFreezesTimeAndReturnRunsTheTypedLine()
	{
		PlayerController player = Level().GetComponent<PlayerController>();
		Tap(KeyCode.BackQuote, "`");
		Assert.Equal(0f, Time.timeScale);
		// Upper case with a trailing space is shown verbatim in the text field.
		Input.inputString = "GOD ";
		Frame();
		Assert.Contains("textfield \"GOD \"", GUI.drawn);
		Tap(KeyCode.Return, "\r");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("textfield \"GOD \"", GUI.drawn);

		// The same hit incapacitates the player in a release build, so Standing here shows that
		// GOD with its trailing space turned god mode on.
		player.TakeDamage(Vector3.forward);
		Assert.Equal(PlayerController.eMovementStateOptions.Standing, player.movementState);
	}

	[Fact]
	public void UnknownWordsBackquoteAndBackspace()
	{
		PlayerController player = Level().GetComponent<PlayerController>();
		// An unknown word only closes the console, and nothing typed while closed is kept
		Command("fly");
		Assert.Equal(1f, Time.timeScale);
		// Typed while the console is closed; if this x were kept, the next line would read xgod
		// and god mode would not come on.
		Input.inputString = "x";
		Frame();
		Command("god");
		player.TakeDamage(Vector3.forward);
		Assert.Equal(PlayerController.eMovementStateOptions.Standing, player.movementState);

		// A second backquote closes it and drops the line
		Tap(KeyCode.BackQuote, "`");
		Input.inputString = "god";
		Frame();
		Tap(KeyCode.BackQuote, "`");
		Assert.Equal(1f, Time.timeScale);
		// God mode is on from the earlier command and toggles, so had the dropped line run on this
		// Return the hit below would incapacitate the player.
		Tap(KeyCode.Return, "\r");
		player.TakeDamage(Vector3.forward);
		Assert.Equal(PlayerController.eMovementStateOptions.Standing, player.movementState);

		// The backspace character comes in with the key and takes one typed character with it
		Tap(KeyCode.BackQuote, "`");
		Input.inputString = "godx";
		Frame();
		Tap(KeyCode.Backspace, "\b");
		// godx less one character is god, which toggles god mode off, so this hit incapacitates.
		Tap(KeyCode.Return, "\r");
		player.TakeDamage(Vector3.forward);
		Assert.Equal(PlayerController.eMovementStateOptions.Incapacitated, player.movementState);
	}

	[Fact]
	public void NoclipLetsThePlayerThroughTheGroundUntilTypedAgain()
	{
		GameObject player = Level();
		Command("noclip");
		// With collisions off, the player falls below the ground level y = 0 within half a second.
		Engine.Run(0.5f);
		Assert.True(player.transform.position.y < 0);

		Command("noclip");
		// noclip typed a second time turns it off, so the player dropped from y = 3 lands and
		// rests between y = 0.9 and 1.1.
		player.transform.position = new Vector3(0, 3, 0);
		Engine.Run(2f);
		Assert.InRange(player.transform.position.y, 0.9f, 1.1f);
	}

	[Fact]
	public void TeleportGoesToTheNumberedOrLastCheckpoint()
	{
		GameObject player = Scenes.BuildLevel("L1_P1a_BAKE");
		// i takes the values 1 and 2, giving Checkpoint1 at x = 20 and Checkpoint2 at x = 40.
		for (int i = 1; i < 3; i++)
		{
			GameObject checkpoint = new GameObject("Checkpoint" + i);
			checkpoint.transform.position = new Vector3(20 * i, 1, 0);
			checkpoint.AddComponent<Checkpoint>();
		}
		Frame();
		Command("tp 1");
		Assert.Equal(new Vector3(20, 1, 0), player.transform.position);
		// end goes to the last checkpoint, x = 40.
		Command("tp end");
		Assert.Equal(new Vector3(40, 1, 0), player.transform.position);
		player.transform.position = Vector3.zero;
		// teleport is accepted like tp; with the player moved back to the origin, next still lands
		// on x = 40.
		Command("teleport next");
		Assert.Equal(new Vector3(40, 1, 0), player.transform.position);
		// A number past the last or another word stays put
		Command("tp 7");
		Command("tele home");
		Assert.Equal(new Vector3(40, 1, 0), player.transform.position);
	}

	[Fact]
	public void SpawnPutsAMokoOrAFatMokoTwoUnitsAhead()
	{
		GameObject player = Level();
		Command("spawn moko");
		// Two MokoControllers: the level's own Moko plus the spawned one.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(MokoController)).Length);
		Command("spawn fatmoko");
		Command("spawn fat");
		// fatmoko and fat each spawn a FatMoko, goliath adds nothing counted here, and neither
		// kind of fat moko adds a MokoController.
		Command("spawn goliath");
		Assert.Equal(2, Count("FatMoko(Clone)"));
		Assert.Equal(2, Object.FindObjectsOfType(typeof(MokoController)).Length);
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
		{
			if (t.name == "FatMoko(Clone)")
			{
				// Exact equality: each fat moko stands precisely two units along the player's
				// forward from the player.
				Assert.Equal(player.transform.position + player.transform.forward * 2, t.position);
			}
		}
	}

	[Fact]
	public void BallsOfSteelTogglesThrowVoice()
	{
		GameObject player = Level();
		ThrowVoice voice = player.GetComponent<ThrowVoice>();
		// ThrowVoice starts disabled on the player, and each ballsofsteel flips its enabled flag.
		Assert.False(voice.enabled);
		Command("ballsofsteel");
		Assert.True(voice.enabled);
		Command("ballsofsteel");
		Assert.False(voice.enabled);
	}

	[Fact]
	public void NyanReplacesEveryMokoWithANyanMoko()
	{
		Level();
		GameObject moko = GameObject.Find("Moko");
		Command("nyannyannyan");
		GameObject nyan = GameObject.Find("NyanMoko(Clone)");
		Assert.True(nyan.GetComponent<MokoController>().nyan);
		// The NyanMoko appears at (0, 0.5, 8) with its nyan flag set.
		Assert.Equal(new Vector3(0, 0.5f, 8), nyan.transform.position);
		// Sent far below the world, where it falls on
		Assert.Equal(999f, moko.transform.position.x);
		Assert.True(moko.transform.position.y < -998);
	}

	[Fact]
	public void CtrlShiftAltDigitLoadsThatLevel()
	{
		Level();
		Input.SetKey(KeyCode.LeftControl, true);
		Input.SetKey(KeyCode.LeftShift, true);
		Tap(KeyCode.Alpha3);
		// Control and Shift without Alt load nothing.
		Assert.Null(Engine.levelRequested);
		Input.SetKey(KeyCode.LeftAlt, true);
		Tap(KeyCode.Alpha0);
		Tap(KeyCode.Alpha9);
		// With all three modifiers held, 0 and 9 still request no level.
		Assert.Null(Engine.levelRequested);
		Tap(KeyCode.Alpha3);
		Assert.Equal("L1_P1b_BAKE", Engine.levelRequested);

		Level();
		// With PRESENATION set, 8 requests Outro_Pres; finally clears the static flag for later
		// tests.
		MainMenu.PRESENATION = true;
		try
		{
			Input.SetKey(KeyCode.LeftControl, true);
			Input.SetKey(KeyCode.LeftShift, true);
			Input.SetKey(KeyCode.LeftAlt, true);
			Tap(KeyCode.Alpha8);
			Assert.Equal("Outro_Pres", Engine.levelRequested);
		}
		finally
		{
			MainMenu.PRESENATION = false;
		}
	}

	[Fact]
	public void QOrEWithTheCheatKeysJumpsTheWind()
	{
		Level();
		AnimationState blow = GameObject.Find("WindBlow").animation["WindBlow"];
		// Q alone leaves the WindBlow time within its first second; with all three modifiers held,
		// E puts it at about 6 s.
		Tap(KeyCode.Q);
		Assert.InRange(blow.time, 0f, 1f);
		Input.SetKey(KeyCode.LeftControl, true);
		Input.SetKey(KeyCode.LeftShift, true);
		Input.SetKey(KeyCode.LeftAlt, true);
		Tap(KeyCode.E);
		Assert.InRange(blow.time, 6f, 6.1f);
	}

	[Fact]
	public void ReleaseBuildsHaveNoConsole()
	{
		// With isDebugBuild false, Command still sends its keys, but timeScale stays 1 and the hit
		// incapacitates, so the console never opened.
		Debug.isDebugBuild = false;
		try
		{
			PlayerController player = Level().GetComponent<PlayerController>();
			Command("god");
			Assert.Equal(1f, Time.timeScale);
			player.TakeDamage(Vector3.forward);
			Assert.Equal(PlayerController.eMovementStateOptions.Incapacitated, player.movementState);
			Input.SetKey(KeyCode.LeftControl, true);
			Input.SetKey(KeyCode.LeftShift, true);
			Input.SetKey(KeyCode.LeftAlt, true);
			// The level key does nothing either.
			Tap(KeyCode.Alpha3);
			Assert.Null(Engine.levelRequested);
		}
		finally
		{
			Debug.isDebugBuild = true;
		}
	}
}

// H2: ThrowVoice, the console's ballsofsteel cheat on the player: a mouse press plays one of three voice
// clips through the main camera and throws its object ahead with force.
public class ThrowVoiceTests
{
	[Fact]
	public void AMousePressPlaysAVoiceAndThrowsTheObject()
	{
		GameObject player = Scenes.BuildLevel("L1_P1a_BAKE");
		ThrowVoice voice = player.GetComponent<ThrowVoice>();
		voice.enabled = true;
		Engine.Step(1f / 30f);
		AudioSource source = Camera.main.GetComponent<AudioSource>();
		HashSet<string> clips = new HashSet<string>();
		// Thirty press-and-release pairs; after each release the main camera's AudioSource clip
		// name is recorded, and over thirty throws all three Tahu clips turn up.
		for (int i = 0; i < 30; i++)
		{
			Input.SetMouseButton(0, true);
			Engine.Step(1f / 30f);
			Input.SetMouseButton(0, false);
			Engine.Step(1f / 30f);
			clips.Add(source.clip.name);
		}
		Assert.True(source.isPlaying);
		Assert.Equal(new[] { "sfx_Player_Tahu_01", "sfx_Player_Tahu_02", "sfx_Player_Tahu_03" }, clips.OrderBy(c => c));
		Object[] thrown = Object.FindObjectsOfType(typeof(Rigidbody));
		// 31 Rigidbodies: one present before the throws plus one for each of the thirty presses.
		Assert.Equal(31, thrown.Length);
		// The last one is thrown at 20 units a second along the view, one unit ahead of the player
		Rigidbody last = (Rigidbody)thrown[30];
		Vector3 forward = Camera.main.transform.forward;
		Assert.InRange(Vector3.Dot(last.velocity, forward), 19f, 21f);
		Assert.InRange((last.transform.position - player.transform.position - forward).magnitude, 0f, 1f);

		// The right button throws when it is the one bound
		voice.eKeybind = ThrowVoice.eKeybindOptions.RightClick;
		// With RightClick bound, a left press throws nothing; the right press then adds the 32nd.
		Input.SetMouseButton(0, true);
		Engine.Step(1f / 30f);
		Assert.Equal(31, Object.FindObjectsOfType(typeof(Rigidbody)).Length);
		Input.SetMouseButton(1, true);
		Engine.Step(1f / 30f);
		Assert.Equal(32, Object.FindObjectsOfType(typeof(Rigidbody)).Length);
	}
}
