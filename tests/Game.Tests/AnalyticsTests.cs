using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// H6: with stat tracking on, the menu logs a view and the menu choices, the level a play per run, the
// level's end, a quit to the menu and each moko throw; the player's StatSend sends them every 20 s.
public class AnalyticsTests : IDisposable
{
	readonly List<string> sent = new List<string>();

	void Sent(string condition, string stackTrace, LogType type)
	{
		if (condition.StartsWith("Playtomic: "))
		{
			sent.Add(condition.Substring(11));
		}
	}

	// Runs frames, building the scene the game asks for, as the host does
	static void Run(float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds * 30); i++)
		{
			Engine.Step(1f / 30f);
			if (Engine.levelRequested == Scenes.MenuScene)
			{
				Scenes.BuildMenu();
			}
			else if (Engine.levelRequested != null)
			{
				Scenes.BuildLevel(Engine.levelRequested);
			}
		}
	}

	// A fresh run of the game each time
	public AnalyticsTests()
	{
		Dispose();
		Application.logMessageReceived += Sent;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= Sent;
		MainMenu.playedOnce = false;
		PlayerController.playLogged = false;
		Playtomic.API = null;
	}

	// The menu, with stat tracking as set in its inspector, and on to the first level
	void Start(bool statTracking)
	{
		Scenes.BuildMenu().GetComponent<MainMenu>().statTracking = statTracking;
		Replay();
	}

	// From the menu into the level
	static void Replay()
	{
		Run(6.5f);
		GUI.Click("playStyle");
		Run(1.5f);
		GUI.Click("p1aStyle");
		Run(6f);
		Assert.Equal("L1_P1a_BAKE", Application.loadedLevelName);
	}

	static void Press(string button)
	{
		Input.SetButton(button, true);
		Run(0.1f);
		Input.SetButton(button, false);
	}

	[Fact]
	public void MenuAndLevelStatsAreSentEveryTwentySeconds()
	{
		Start(true);
		Run(18.5f);
		Assert.Empty(sent);
		Run(1f);
		Assert.Equal(new[] { "View (level MainMenuPulse)", "CustomMetric Menu_LevelSelect (level MainMenuPulse)",
			"Play (level L1_P1a_BAKE)" }, sent);
	}

	[Fact]
	public void ThrowsTheLevelsEndAndQuittingAreLoggedAndPlayOncePerRun()
	{
		Start(true);
		GameObject player = GameObject.Find("Player");
		// Up to the moko, which comes into the hand, and a throw from where the player stands
		Input.SetAxis("Vertical", 1);
		Run(1f);
		Input.SetAxis("Vertical", 0);
		Run(1f);
		Vector3 at = player.transform.position;
		Press("Interact");
		// Into the level's end, which fades back to the menu
		player.transform.position = new Vector3(0, 1, -30);
		Run(6f);
		Assert.Equal(Scenes.MenuScene, Application.loadedLevelName);
		Run(1f);
		Replay();
		Run(20f);
		Assert.Contains("Heatmap PlayerPos_MokoThrow L1_P1a_BAKE_MokoThrow " + (long)(at.x * 4) + "," + (long)(at.z * 4)
			+ " (level L1_P1a_BAKE)", sent);
		Assert.Contains("CustomMetric L1_P1a_BAKE_Complete (level L1_P1a_BAKE)", sent);
		// The pause menu's quit, sent from the next level
		Input.SetKey(KeyCode.Escape, true);
		Run(0.1f);
		Input.SetKey(KeyCode.Escape, false);
		GUI.Click("quitStyle");
		Run(3f);
		Assert.Equal(Scenes.MenuScene, Application.loadedLevelName);
		Replay();
		Run(20f);
		Assert.Contains("CustomMetric L1_P1a_BAKE_QuitToMenu (level L1_P1a_BAKE)", sent);
		Assert.Single(sent, e => e.StartsWith("Play "));
		Assert.Single(sent, e => e.StartsWith("View "));
	}

	[Fact]
	public void NothingIsLoggedWithoutStatTracking()
	{
		Start(false);
		Run(21f);
		Assert.Null(Playtomic.API);
		Assert.Empty(sent);
	}
}
