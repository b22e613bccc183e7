/*
 * Runs developer cheats in debug builds only: holding left Ctrl, Shift and Alt with a digit loads
 * a level, and Q or E jumps the wind animation ahead. The backquote key opens a text console and
 * pauses time. On Return the typed line is split on spaces, and its first word picks a player,
 * checkpoint, spawn or moko command that uses components on the same object.
 */
using UnityEngine;
using System;

public class Console : MonoBehaviour {
		//keybinds
	public KeyCode keybind = KeyCode.BackQuote;
	
	//normal build levels
		//THIS SHOULD BE THE SAME AS BUILD SETTINGS
	public enum normalBuildLevels {
			L1_Intro_BAKE = 1,
			L1_P1a_BAKE = 2,
			L1_P1b_BAKE = 3,
			L1_P2a_BAKE = 4,
			L1_P2b_BAKE = 5,
			L1_P3a_BAKE = 6,
			L1_P3b_BAKE = 7,
			L1_Outro_BAKE = 8,
			NUM_LEVELS = 9
	}
	
	//presentation build levels
		//THIS SHOULD BE THE SAME AS BUILD SETTINGS
	public enum presentationBuildLevels {
			Intro_Pres = 1,
			P1a_Pres = 2,
			P1b_Pres = 3,
			P2a_Pres = 4,
			P2b_Pres = 5,
			L1_P3a_BAKE = 6,
			L1_P3b_BAKE = 7,
			Outro_Pres = 8,
			NUM_LEVELS = 9
	}
	
		//variables
	private bool consoleOn;
	
	private PlayerController player;
	
	public GameObject mokoPrefab;
	public GameObject fatMokoPrefab;
	public GameObject nyanPrefab;
	
	private string fullCommand = string.Empty;
	
	private GameObject wind; // Used for the basketball cheat!
	
	void Start()
	{
		// Release builds turn the component off, so Update and OnGUI never run there.
		if(!Debug.isDebugBuild)
		{
			this.enabled = false;
			return;
		}	
		player = GetComponent<PlayerController>();
		// Looked up by name; if no such object exists, wind stays null and the wind cheat is
		// skipped.
		wind = GameObject.Find("WindBlow");
	}
	
	void Update()
	{
			//cheat codes
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.LeftAlt)) {
				//level select
			for(int i = 1; i < (int)normalBuildLevels.NUM_LEVELS; i++) {
				// Alpha0 + i is the top-row digit key for i: pressing 3 picks level 3.
				if(Input.GetKeyDown(KeyCode.Alpha0 + i)) {
					try {
						if(!MainMenu.PRESENATION) {
							// The scene is loaded by the enum name, e.g. 3 loads "L1_P1b_BAKE", so
							// the names must match the scene names.
							Application.LoadLevel(((normalBuildLevels)i).ToString());
							Debug.Log("Loading level " + (normalBuildLevels)i + ".");
						} else {
							Application.LoadLevel(((presentationBuildLevels)i).ToString());
							Debug.Log("Loading level " + (presentationBuildLevels)i + ".");
						}
					} catch (Exception e) {
						Debug.LogWarning("Level " + i + " either does not exist, or isn't in the build settings.");	
					}
				}
			}
			
			// Basketball Cheat.
			if(Input.GetKeyDown(KeyCode.Q) || Input.GetKeyDown(KeyCode.E)) {
				if(wind) {
					foreach(AnimationState state in wind.animation) {
						// Setting every state's time to 6 seconds jumps the wind animation forward
						// to that point.
						state.time = 6.0f;
					}
					Debug.Log ("WIND NOW!");
				}
			}

		}
			//make sure we don't add the console key into the console command
		if(consoleOn && Input.inputString != "`")
		{
			// Each frame's typed characters are appended, including the backspace character.
			fullCommand += Input.inputString;
		}
			//toggle console
		if(Input.GetKeyDown(keybind))
		{
			consoleOn = !consoleOn;
			// A time scale of 0 freezes the game while the console is open.
			Time.timeScale = consoleOn ? 0 : 1;
			fullCommand = string.Empty;
		}
			//if user pressed backspace, delete one more than the one typed
		if(Input.GetKeyDown(KeyCode.Backspace))
		{
			// Two characters go because the backspace itself was appended this frame; Math.Max
			// keeps an empty or one-character command from going negative.
			fullCommand = fullCommand.Substring(0, Math.Max(0, fullCommand.Length - 2));
		}
			//parse the command for spaces, then move thru the array to parse the commands
		if(Input.GetKeyDown(KeyCode.Return) && fullCommand.Length > 0)
		{
				//split full command into individual words in an array
			fullCommand = fullCommand.Trim();
			fullCommand = fullCommand.ToLower();
			string[] splitCommand = fullCommand.Split(' ');
			
				//commands:
					//noclip - toggle noclip
					//god - toggle all damage immunity
					//tp (place) - go to certain spot in camera
					//spawn (person) - spawns a certain npc
					//ballsofsteel - player can throw babies
				
			switch(splitCommand[0])
			{
					//go through noclip mode
					//collisions with anything = instant death
					//we recommend not getting stuck bro 
					//also no one is ever getting this
					//  plz be quiet
				case "noclip":
					player.noClip();
					break;
				
					//makes you immune to all damage
				case "god":
					player.God();
					break;
				
					//teleport player to certain spot
				case "tp":
				case "tele":
				case "teleport":
					string place = splitCommand.Length > 1 ? splitCommand[1] : string.Empty;
					try
					{
						// A numeric place such as "tp 2" moves the player to checkpoint 2; any
						// other text throws into the catch.
						transform.position = GetComponent<CheckpointTracker>().GetCheckpoint(Int32.Parse(place)).transform.position;
					}
					catch(Exception e)
					{
						if(place == "next" || place == "end") {
							// "next" and "end" both go to the last checkpoint in the tracker; any
							// other word leaves the player where it is.
							transform.position = GetComponent<CheckpointTracker>().GetCheckpoint((GetComponent<CheckpointTracker>().all.Length - 1)).transform.position;
						}
					}
					break;
				
					//spawn a npc
				case "spawn":
					try
					{
						string person = splitCommand[1];
						if(person == "moko")
						{
							// Spawns two units in front of the player, with the default rotation.
							Instantiate(mokoPrefab, transform.position + (transform.forward * 2), Quaternion.identity);
						}
						else if(person == "fat" || person == "fatmoko")
						{
							Instantiate(fatMokoPrefab, transform.position + (transform.forward * 2), Quaternion.identity);
						}
					}
					catch(Exception e)
					{
						
					}
					break;
				
					//throw babies! wooooo!
				case "ballsofsteel":
					GetComponent<ThrowVoice>().enabled = !GetComponent<ThrowVoice>().enabled;
					break;
					
					//moko time!
				case "nyannyannyan":
				case "nyanyanyan":
				case "nyan":
					NyanNyanNyan();
					break;
			}
			
			// Any Return, even with an unknown command, closes the console and restores normal
			// time.
			fullCommand = string.Empty;
			Time.timeScale = 1;
			consoleOn = false;
		}
	}
	
	public void NyanNyanNyan()
	{
		// Mokos are gathered before scattering, so each one found here gets a replacement.
		MokoController[] mokos = FindObjectsOfType(typeof(MokoController)) as MokoController[];
		//kill all the mokos
		GetComponent<MokoManager>().ScatterMokos();
		foreach(MokoController moko in mokos)
		{
			//create a NyanMoko
			Instantiate (nyanPrefab, moko.transform.position, moko.transform.rotation);
			//kill the actual moko
			moko.transform.position = new Vector3(999, -999, 999);
		}
	}
	
	void OnGUI()
	{
		if(consoleOn)
		{
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			// The field caps the command at 25 characters.
			fullCommand = GUILayout.TextField(fullCommand, 25);
	        GUILayout.EndHorizontal();
		}
	}
}
