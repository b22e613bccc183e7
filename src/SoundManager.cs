/*
 * Loads a fixed catalogue of audio clips from Resources into a string-keyed dictionary once at
 * startup, then plays them on demand. Playback goes either through an AudioSource the caller owns
 * or through a temporary GameObject created at a world position. A static reference to the running
 * component gives other scripts access to it. That reference is usable only after this component's
 * Start has run, because Start both registers the instance and fills the dictionary. Every
 * playback method looks its clip up by exact key, so a name that was never added throws, and a
 * static volume value is pushed to the global listener volume every frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Expected to live on one scene object. If there is more than one copy, each builds its own
/// dictionary and the static reference points to whichever ran Start last.
/// </summary>
public class SoundManager : MonoBehaviour
{
		/// <summary>
		/// Assigned only in Start, so it stays null until then. The accessor below therefore
		/// reports an error for any call made earlier, for example from another script's Awake.
		/// </summary>
		private static SoundManager _instance;
		/// <summary>
		/// Master volume shared by all code through the class. Update copies it to
		/// AudioListener.volume, so a new value takes effect on the next frame; setting 0.25 makes
		/// every sound in the scene play at a quarter of its own level from then on. Nothing else
		/// here reads it, because the volume parameters of the play methods shadow it.
		/// </summary>
		public static float volume = 1.0f;
		/// <summary>
		/// Maps a lookup key to a clip. It has no initializer, so it is null until Start assigns a
		/// new dictionary, and any play, pause or stop call made before then fails on the lookup.
		/// Keys use the default string comparer, which is case-sensitive, and values can be null
		/// when a resource was not found.
		/// </summary>
		public Dictionary<string,AudioClip> dict;
		private PulseGUI pulseGUI;  // Reference to the GUI script

		/// <summary>
		/// Returns the registered instance, or logs an error and returns null. Callers get no
		/// exception here, so the failure surfaces later as a NullReferenceException when they call
		/// a method on the null result.
		/// </summary>
		public static SoundManager instance
		{
				get
				{
						// Uses Unity's object truth test. It is false for a null reference and
						// also for a component whose object has been destroyed, so a manager
						// destroyed with its scene also takes the error path.
						if (_instance) {
								return _instance;
						} else {
								// The message names the object callers are expected to find this
								// component on; the code itself does not check which object it is
								// attached to.
								Debug.LogError ("SOUND MANAGER DOES NOT EXIST - it should be on the OPSController game object");
								return null;
						}
				}
		}
		
		// Use this for initialization
		void Start ()
		{
				// Registering before loading makes the instance visible even if a later Add throws
				// part way through. In that case the dictionary holds only the clips added before
				// the failure, and every later key is missing.
				_instance = this;

				// Created here rather than at the declaration, so the dictionary's contents are
				// tied to this Start call. Anything assigned to the public field before Start is
				// replaced by this fresh, empty map.
				dict = new Dictionary<string, AudioClip> ();		
			
				//Loading for Environment Ambience
				AudioClip windAmbience = (AudioClip)Resources.Load ("windAmbience");
				// Each Resources.Load takes a path relative to a Resources folder, without file
				// extension, and returns null when nothing is found there; the cast then yields a
				// null clip without error. If the asset at the path is some other type, the
				// explicit cast throws InvalidCastException and stops Start.
				AudioClip sfx_Env_CaveAmbience = (AudioClip)Resources.Load ("sfx_Env_CaveAmbience");
				AudioClip sfx_Env_NightAmbience_Long = (AudioClip)Resources.Load ("sfx_Env_NightAmbience_Long");
				AudioClip sfx_Env_NightAmbience_Short = (AudioClip)Resources.Load ("sfx_Env_NightAmbience_Short");
				// Loads and Adds are kept as separate passes within each group. Dictionary.Add
				// throws ArgumentException on a repeated key, so registering a clip under a key
				// already used anywhere in Start aborts the method and leaves every entry after it
				// unregistered.
				dict.Add ("windAmbience", windAmbience);
				dict.Add ("sfx_Env_CaveAmbience", sfx_Env_CaveAmbience);
				dict.Add ("sfx_Env_NightAmbience_Long", sfx_Env_NightAmbience_Long);
				dict.Add ("sfx_Env_NightAmbience_Short", sfx_Env_NightAmbience_Short);
		
				//Loading Water Drip
				AudioClip sfx_asset_drip00 = (AudioClip)Resources.Load ("sfx_asset_drip00");
				// The drip keys run from 00 to 06, unlike most groups, which start at 01. A key
				// built from an index must therefore be zero-based: Random.Range(0, 7) formatted
				// with two digits gives "sfx_asset_drip00" to "sfx_asset_drip06". These keys spell
				// "asset" in lowercase, unlike "Asset" elsewhere.
				AudioClip sfx_asset_drip01 = (AudioClip)Resources.Load ("sfx_asset_drip01");
				AudioClip sfx_asset_drip02 = (AudioClip)Resources.Load ("sfx_asset_drip02");
				AudioClip sfx_asset_drip03 = (AudioClip)Resources.Load ("sfx_asset_drip03");
				AudioClip sfx_asset_drip04 = (AudioClip)Resources.Load ("sfx_asset_drip04");
				AudioClip sfx_asset_drip05 = (AudioClip)Resources.Load ("sfx_asset_drip05");
				AudioClip sfx_asset_drip06 = (AudioClip)Resources.Load ("sfx_asset_drip06");
				// Here each key repeats its resource path exactly, so lookup name and asset path
				// are the same string. This holds for most entries but not all; the pressure plate
				// and stinger entries below differ.
				dict.Add ("sfx_asset_drip00", sfx_asset_drip00);
				dict.Add ("sfx_asset_drip01", sfx_asset_drip01);
				dict.Add ("sfx_asset_drip02", sfx_asset_drip02);
				dict.Add ("sfx_asset_drip03", sfx_asset_drip03);
				dict.Add ("sfx_asset_drip04", sfx_asset_drip04);
				dict.Add ("sfx_asset_drip05", sfx_asset_drip05);
				dict.Add ("sfx_asset_drip06", sfx_asset_drip06);

				// "gong" here and "sfx_Asset_Gong_01" and "_02" further down are separate keys for
				// separate resources, and all of them are in the dictionary at once.
				AudioClip gong = (AudioClip)Resources.Load ("gong");
				AudioClip LemurChurps = (AudioClip)Resources.Load ("LemurChurps");
				AudioClip sfx_Asset_Pop = (AudioClip)Resources.Load ("sfx_Asset_Pop");
				// These keys mix naming styles ("gong", "LemurChurps", "sfx_Asset_Pop"). Each must
				// be looked up exactly as written, because the comparer is case-sensitive.
				dict.Add ("gong", gong);
				dict.Add ("LemurChurps", LemurChurps);
				dict.Add ("sfx_Asset_Pop", sfx_Asset_Pop);

				//Load Ambient Nature
				AudioClip sfx_Env_BirdsChirp_01 = (AudioClip)Resources.Load ("sfx_Env_BirdsChirp_01");
				// These ambient clips are only stored; nothing in this component loops or
				// schedules them. Repeating them depends on a caller using PlayClipLooping.
				AudioClip sfx_Env_LeavesBlow_01 = (AudioClip)Resources.Load ("sfx_Env_LeavesBlow_01");
				AudioClip sfx_Env_Stream_01 = (AudioClip)Resources.Load ("sfx_Env_Stream_01");
				AudioClip sfx_Env_Stream_02 = (AudioClip)Resources.Load ("sfx_Env_Stream_02");
				AudioClip sfx_Env_Wind_01 = (AudioClip)Resources.Load ("sfx_Env_Wind_01");
				AudioClip sfx_Env_Crickets_01 = (AudioClip)Resources.Load ("sfx_Env_Crickets_01");
				AudioClip sfx_Env_Crickets_02 = (AudioClip)Resources.Load ("sfx_Env_Crickets_02");
				AudioClip sfx_Env_Crickets_03 = (AudioClip)Resources.Load ("sfx_Env_Crickets_03");
				AudioClip sfx_Env_LeavesBlow_02 = (AudioClip)Resources.Load ("sfx_Env_LeavesBlow_02");
				AudioClip sfx_Env_LeavesBlow_03 = (AudioClip)Resources.Load ("sfx_Env_LeavesBlow_03");
				AudioClip sfx_Env_TreeRustle_01 = (AudioClip)Resources.Load ("sfx_Env_TreeRustle_01");
				AudioClip sfx_Env_TreeRustle_02 = (AudioClip)Resources.Load ("sfx_Env_TreeRustle_02");
				AudioClip sfx_Env_TreeRustle_03 = (AudioClip)Resources.Load ("sfx_Env_TreeRustle_03");
				// Numbered variants share a prefix: "sfx_Env_Crickets_" has 01, 02 and 03, while
				// other families here stop at 01 or 02. A key built by index must stay within the
				// numbers actually added, or the lookup throws KeyNotFoundException.
				dict.Add ("sfx_Env_BirdsChirp_01", sfx_Env_BirdsChirp_01);
				dict.Add ("sfx_Env_LeavesBlow_01", sfx_Env_LeavesBlow_01);
				dict.Add ("sfx_Env_Stream_01", sfx_Env_Stream_01);
				dict.Add ("sfx_Env_Stream_02", sfx_Env_Stream_02);
				dict.Add ("sfx_Env_Wind_01", sfx_Env_Wind_01);
				dict.Add ("sfx_Env_Crickets_01", sfx_Env_Crickets_01);
				dict.Add ("sfx_Env_Crickets_02", sfx_Env_Crickets_02);
				dict.Add ("sfx_Env_Crickets_03", sfx_Env_Crickets_03);
				dict.Add ("sfx_Env_LeavesBlow_02", sfx_Env_LeavesBlow_02);
				dict.Add ("sfx_Env_LeavesBlow_03", sfx_Env_LeavesBlow_03);
				dict.Add ("sfx_Env_TreeRustle_01", sfx_Env_TreeRustle_01);
				dict.Add ("sfx_Env_TreeRustle_02", sfx_Env_TreeRustle_02);
				dict.Add ("sfx_Env_TreeRustle_03", sfx_Env_TreeRustle_03);

				// "sfx_Env_NightAmbience" is a different key from the "_Long" and "_Short"
				// variants added at the top of Start, and all three exist side by side.
				AudioClip sfx_Env_BirdsChirp_02 = (AudioClip)Resources.Load ("sfx_Env_BirdsChirp_02");
				AudioClip sfx_Env_BirdsChirp_03 = (AudioClip)Resources.Load ("sfx_Env_BirdsChirp_03");
				AudioClip sfx_Env_Creepy_01 = (AudioClip)Resources.Load ("sfx_Env_Creepy_01");
				AudioClip sfx_Env_DayAmbience = (AudioClip)Resources.Load ("sfx_Env_DayAmbience");
				AudioClip sfx_Env_NightAmbience = (AudioClip)Resources.Load ("sfx_Env_NightAmbience");
				AudioClip sfx_Env_TreeCreaks_01 = (AudioClip)Resources.Load ("sfx_Env_TreeCreaks_01");
				AudioClip sfx_Env_TreeCreaks_02 = (AudioClip)Resources.Load ("sfx_Env_TreeCreaks_02");
				AudioClip sfx_Env_TreeCreaks_03 = (AudioClip)Resources.Load ("sfx_Env_TreeCreaks_03");
				AudioClip sfx_Env_TreeCreaks_04 = (AudioClip)Resources.Load ("sfx_Env_TreeCreaks_04");
				AudioClip sfx_Env_WaterDrip_01 = (AudioClip)Resources.Load ("sfx_Env_WaterDrip_01");
				AudioClip sfx_Env_WaterDrip_02 = (AudioClip)Resources.Load ("sfx_Env_WaterDrip_02");
				AudioClip sfx_Env_WaterDrip_03 = (AudioClip)Resources.Load ("sfx_Env_WaterDrip_03");
				AudioClip sfx_Env_WaterDrip_04 = (AudioClip)Resources.Load ("sfx_Env_WaterDrip_04");
				AudioClip sfx_Env_Wind_02 = (AudioClip)Resources.Load ("sfx_Env_Wind_02");
				// Drip sounds exist in two families, "sfx_asset_dripNN" and
				// "sfx_Env_WaterDrip_NN", with different casing and numbering ranges. The
				// dictionary treats them as unrelated entries.
				dict.Add ("sfx_Env_BirdsChirp_02", sfx_Env_BirdsChirp_02);
				dict.Add ("sfx_Env_BirdsChirp_03", sfx_Env_BirdsChirp_03);
				dict.Add ("sfx_Env_Creepy_01", sfx_Env_Creepy_01);
				dict.Add ("sfx_Env_DayAmbience", sfx_Env_DayAmbience);
				dict.Add ("sfx_Env_NightAmbience", sfx_Env_NightAmbience);
				dict.Add ("sfx_Env_TreeCreaks_01", sfx_Env_TreeCreaks_01);
				dict.Add ("sfx_Env_TreeCreaks_02", sfx_Env_TreeCreaks_02);
				dict.Add ("sfx_Env_TreeCreaks_03", sfx_Env_TreeCreaks_03);
				dict.Add ("sfx_Env_TreeCreaks_04", sfx_Env_TreeCreaks_04);
				dict.Add ("sfx_Env_WaterDrip_01", sfx_Env_WaterDrip_01);
				dict.Add ("sfx_Env_WaterDrip_02", sfx_Env_WaterDrip_02);
				dict.Add ("sfx_Env_WaterDrip_03", sfx_Env_WaterDrip_03);
				dict.Add ("sfx_Env_WaterDrip_04", sfx_Env_WaterDrip_04);
				dict.Add ("sfx_Env_Wind_02", sfx_Env_Wind_02);

				// This group includes In, Loop and Out triples for gears and wheel rolls, which
				// the dictionary only stores. To play them in that order, callers must issue the
				// three calls themselves, and each PlayClip or PlayClipLooping call replaces the
				// source's clip and restarts it.
				AudioClip sfx_Env_WoodCreak_01 = (AudioClip)Resources.Load ("sfx_Env_WoodCreak_01");
				AudioClip sfx_Env_WoodCreak_02 = (AudioClip)Resources.Load ("sfx_Env_WoodCreak_02");
				AudioClip sfx_Env_WoodCreak_03 = (AudioClip)Resources.Load ("sfx_Env_WoodCreak_03");
				AudioClip sfx_Env_WoodCreak_04 = (AudioClip)Resources.Load ("sfx_Env_WoodCreak_04");
				AudioClip sfx_Asset_BridgeConnect = (AudioClip)Resources.Load ("sfx_Asset_BridgeConnect");
				AudioClip sfx_Asset_BridgeCreak = (AudioClip)Resources.Load ("sfx_Asset_BridgeCreak");
				AudioClip sfx_Asset_BridgeOpen = (AudioClip)Resources.Load ("sfx_Asset_BridgeOpen");
				// Loaded from "sfx_Asset_PressurePlate" but registered under a different key
				// further down, so the resource path on this line does not work as a lookup name.
				AudioClip sfx_Asset_PressurePlate3 = (AudioClip)Resources.Load ("sfx_Asset_PressurePlate");
				AudioClip sfx_Asset_PressureSlide = (AudioClip)Resources.Load ("sfx_Asset_PressureSlide");
				AudioClip sfx_Asset_Crash_01 = (AudioClip)Resources.Load ("sfx_Asset_Crash_01");
				AudioClip sfx_Asset_Crash_02 = (AudioClip)Resources.Load ("sfx_Asset_Crash_02");
				AudioClip sfx_Asset_Crash_03 = (AudioClip)Resources.Load ("sfx_Asset_Crash_03");
				AudioClip sfx_Asset_Crash_04 = (AudioClip)Resources.Load ("sfx_Asset_Crash_04");
				AudioClip sfx_Asset_Crash_05 = (AudioClip)Resources.Load ("sfx_Asset_Crash_05");
				AudioClip sfx_Asset_Gear_In = (AudioClip)Resources.Load ("sfx_Asset_Gear_In");
				AudioClip sfx_Asset_Gear_Loop = (AudioClip)Resources.Load ("sfx_Asset_Gear_Loop");
				AudioClip sfx_Asset_Gear_Out = (AudioClip)Resources.Load ("sfx_Asset_Gear_Out");
				AudioClip sfx_Asset_Gong_01 = (AudioClip)Resources.Load ("sfx_Asset_Gong_01");
				AudioClip sfx_Asset_Gong_02 = (AudioClip)Resources.Load ("sfx_Asset_Gong_02");
				AudioClip sfx_Asset_Lever_01 = (AudioClip)Resources.Load ("sfx_Asset_Lever_01");
				AudioClip sfx_Asset_Lever_02 = (AudioClip)Resources.Load ("sfx_Asset_Lever_02");
				AudioClip sfx_Asset_LightBuzz_01 = (AudioClip)Resources.Load ("sfx_Asset_LightBuzz_01");
				AudioClip sfx_Asset_LightBuzz_02 = (AudioClip)Resources.Load ("sfx_Asset_LightBuzz_02");
				AudioClip sfx_Asset_LightBuzz_03 = (AudioClip)Resources.Load ("sfx_Asset_LightBuzz_03");
				AudioClip sfx_Asset_RopeStretch = (AudioClip)Resources.Load ("sfx_Asset_RopeStretch");
				AudioClip sfx_Asset_WheelRoll_In = (AudioClip)Resources.Load ("sfx_Asset_WheelRoll_In");
				AudioClip sfx_Asset_WheelRoll_Loop = (AudioClip)Resources.Load ("sfx_Asset_WheelRoll_Loop");
				AudioClip sfx_Asset_WheelRoll_Out = (AudioClip)Resources.Load ("sfx_Asset_WheelRoll_Out");
				AudioClip sfx_Asset_WindChime01_01 = (AudioClip)Resources.Load ("sfx_Asset_WindChime01_01");
				AudioClip sfx_Asset_WindChime01_02 = (AudioClip)Resources.Load ("sfx_Asset_WindChime01_02");
				AudioClip sfx_Asset_WindChime02_01 = (AudioClip)Resources.Load ("sfx_Asset_WindChime02_01");
				AudioClip sfx_Asset_WindChime02_02 = (AudioClip)Resources.Load ("sfx_Asset_WindChime02_02");
				AudioClip sfx_Asset_WoodCollision_01 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_01");
				AudioClip sfx_Asset_WoodCollision_02 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_02");
				AudioClip sfx_Asset_WoodCollision_03 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_03");
				AudioClip sfx_Asset_WoodCollision_04 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_04");
				AudioClip sfx_Asset_WoodCollision_05 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_05");
				AudioClip sfx_Asset_WoodCollision_06 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_06");
				AudioClip sfx_Asset_WoodCollision_07 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_07");
				AudioClip sfx_Asset_WoodCollision_08 = (AudioClip)Resources.Load ("sfx_Asset_WoodCollision_08");
				AudioClip sfx_Asset_WoodFall_01 = (AudioClip)Resources.Load ("sfx_Asset_WoodFall_01");
				AudioClip sfx_Asset_WoodFall_02 = (AudioClip)Resources.Load ("sfx_Asset_WoodFall_02");
				AudioClip sfx_Asset_WoodFall_03 = (AudioClip)Resources.Load ("sfx_Asset_WoodFall_03");
				AudioClip sfx_Asset_WoodFall_04 = (AudioClip)Resources.Load ("sfx_Asset_WoodFall_04");
				AudioClip sfx_Asset_WoodMachine_01 = (AudioClip)Resources.Load ("sfx_Asset_WoodMachine_01");
				AudioClip sfx_Asset_WoodMachine_02 = (AudioClip)Resources.Load ("sfx_Asset_WoodMachine_02");
				AudioClip sfx_Asset_WoodMachine_03 = (AudioClip)Resources.Load ("sfx_Asset_WoodMachine_03");
				AudioClip sfx_Asset_WoodMachine_04 = (AudioClip)Resources.Load ("sfx_Asset_WoodMachine_04");
				AudioClip sfx_Asset_WoodMachine_05 = (AudioClip)Resources.Load ("sfx_Asset_WoodMachine_05");
				AudioClip sfx_Asset_WoodMachine_01_Loop = (AudioClip)Resources.Load ("sfx_Asset_WoodMachine_01_Loop");
				// The WoodCreak clips follow the environment naming family but are added with the
				// asset group. Where a clip is added makes no difference; only its key matters.
				dict.Add ("sfx_Env_WoodCreak_01", sfx_Env_WoodCreak_01);
				dict.Add ("sfx_Env_WoodCreak_02", sfx_Env_WoodCreak_02);
				dict.Add ("sfx_Env_WoodCreak_03", sfx_Env_WoodCreak_03);
				dict.Add ("sfx_Env_WoodCreak_04", sfx_Env_WoodCreak_04);
				dict.Add ("sfx_Asset_BridgeConnect", sfx_Asset_BridgeConnect);
				dict.Add ("sfx_Asset_BridgeCreak", sfx_Asset_BridgeCreak);
				dict.Add ("sfx_Asset_BridgeOpen", sfx_Asset_BridgeOpen);
				// The key carries a trailing 3 that the resource path lacks. Lookups must use
				// "sfx_Asset_PressurePlate3", and asking for the path itself throws
				// KeyNotFoundException.
				dict.Add ("sfx_Asset_PressurePlate3", sfx_Asset_PressurePlate3);
				dict.Add ("sfx_Asset_PressureSlide", sfx_Asset_PressureSlide);
				dict.Add ("sfx_Asset_Crash_01", sfx_Asset_Crash_01);
				dict.Add ("sfx_Asset_Crash_02", sfx_Asset_Crash_02);
				dict.Add ("sfx_Asset_Crash_03", sfx_Asset_Crash_03);
				dict.Add ("sfx_Asset_Crash_04", sfx_Asset_Crash_04);
				dict.Add ("sfx_Asset_Crash_05", sfx_Asset_Crash_05);
				dict.Add ("sfx_Asset_Gear_In", sfx_Asset_Gear_In);
				dict.Add ("sfx_Asset_Gear_Loop", sfx_Asset_Gear_Loop);
				dict.Add ("sfx_Asset_Gear_Out", sfx_Asset_Gear_Out);
				dict.Add ("sfx_Asset_Gong_01", sfx_Asset_Gong_01);
				dict.Add ("sfx_Asset_Gong_02", sfx_Asset_Gong_02);
				dict.Add ("sfx_Asset_Lever_01", sfx_Asset_Lever_01);
				dict.Add ("sfx_Asset_Lever_02", sfx_Asset_Lever_02);
				dict.Add ("sfx_Asset_LightBuzz_01", sfx_Asset_LightBuzz_01);
				dict.Add ("sfx_Asset_LightBuzz_02", sfx_Asset_LightBuzz_02);
				dict.Add ("sfx_Asset_LightBuzz_03", sfx_Asset_LightBuzz_03);
				dict.Add ("sfx_Asset_RopeStretch", sfx_Asset_RopeStretch);
				dict.Add ("sfx_Asset_WheelRoll_In", sfx_Asset_WheelRoll_In);
				dict.Add ("sfx_Asset_WheelRoll_Loop", sfx_Asset_WheelRoll_Loop);
				dict.Add ("sfx_Asset_WheelRoll_Out", sfx_Asset_WheelRoll_Out);
				// WindChime keys carry two two-digit numbers, each 01 or 02, giving four keys.
				// Both numbers must be zero-padded; "sfx_Asset_WindChime2_1" is not a key.
				dict.Add ("sfx_Asset_WindChime01_01", sfx_Asset_WindChime01_01);
				dict.Add ("sfx_Asset_WindChime01_02", sfx_Asset_WindChime01_02);
				dict.Add ("sfx_Asset_WindChime02_01", sfx_Asset_WindChime02_01);
				dict.Add ("sfx_Asset_WindChime02_02", sfx_Asset_WindChime02_02);
				dict.Add ("sfx_Asset_WoodCollision_01", sfx_Asset_WoodCollision_01);
				dict.Add ("sfx_Asset_WoodCollision_02", sfx_Asset_WoodCollision_02);
				dict.Add ("sfx_Asset_WoodCollision_03", sfx_Asset_WoodCollision_03);
				dict.Add ("sfx_Asset_WoodCollision_04", sfx_Asset_WoodCollision_04);
				dict.Add ("sfx_Asset_WoodCollision_05", sfx_Asset_WoodCollision_05);
				dict.Add ("sfx_Asset_WoodCollision_06", sfx_Asset_WoodCollision_06);
				dict.Add ("sfx_Asset_WoodCollision_07", sfx_Asset_WoodCollision_07);
				dict.Add ("sfx_Asset_WoodCollision_08", sfx_Asset_WoodCollision_08);
				dict.Add ("sfx_Asset_WoodFall_01", sfx_Asset_WoodFall_01);
				dict.Add ("sfx_Asset_WoodFall_02", sfx_Asset_WoodFall_02);
				dict.Add ("sfx_Asset_WoodFall_03", sfx_Asset_WoodFall_03);
				dict.Add ("sfx_Asset_WoodFall_04", sfx_Asset_WoodFall_04);
				dict.Add ("sfx_Asset_WoodMachine_01", sfx_Asset_WoodMachine_01);
				dict.Add ("sfx_Asset_WoodMachine_02", sfx_Asset_WoodMachine_02);
				dict.Add ("sfx_Asset_WoodMachine_03", sfx_Asset_WoodMachine_03);
				dict.Add ("sfx_Asset_WoodMachine_04", sfx_Asset_WoodMachine_04);
				dict.Add ("sfx_Asset_WoodMachine_05", sfx_Asset_WoodMachine_05);
				// "sfx_Asset_WoodMachine_01_Loop" is a separate key from
				// "sfx_Asset_WoodMachine_01". Only machine 01 has a Loop entry, so a "_Loop" key
				// built for 02 to 05 throws on lookup.
				dict.Add ("sfx_Asset_WoodMachine_01_Loop", sfx_Asset_WoodMachine_01_Loop);

				//Load Alien Hit
				AudioClip sfx_Al_EarRing = (AudioClip)Resources.Load ("sfx_Al_EarRing");
				dict.Add ("sfx_Al_EarRing", sfx_Al_EarRing);

				//Music
				AudioClip music_MainTheme = (AudioClip)Resources.Load ("music_MainTheme");
				// Music goes through the same dictionary and play methods as effects. It is scaled
				// by the same master volume set in Update and has no separate channel here.
				dict.Add ("music_MainTheme", music_MainTheme);
		
				// These variables load resources whose paths end in the letters A to D but are
				// registered under numeric keys 00 to 03. The "A" resource is found as
				// "sfx_Stinger_00" and "D" as "sfx_Stinger_03"; the letter paths are not keys.
				AudioClip sfx_Stinger_00 = (AudioClip)Resources.Load ("sfx_Stinger_Two_A");
				AudioClip sfx_Stinger_01 = (AudioClip)Resources.Load ("sfx_Stinger_Two_B");
				AudioClip sfx_Stinger_02 = (AudioClip)Resources.Load ("sfx_Stinger_Two_C");
				AudioClip sfx_Stinger_03 = (AudioClip)Resources.Load ("sfx_Stinger_Two_D");
				// Numbering starts at 00 here, so an index-based key uses 0 to 3. For example,
				// index 2 formats as "sfx_Stinger_02", which plays the resource whose path ends in
				// "_C".
				dict.Add ("sfx_Stinger_00", sfx_Stinger_00);
				dict.Add ("sfx_Stinger_01", sfx_Stinger_01);
				dict.Add ("sfx_Stinger_02", sfx_Stinger_02);
				dict.Add ("sfx_Stinger_03", sfx_Stinger_03);

				//Loading for Moko Hit Surface
				AudioClip sfx_Moko_HitSurface_reaction_01 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_01");
				// Surface hit clips come in per-surface families: reaction, dirtgrass, leaves,
				// rock and wood. Each has 01 to 04, except reaction, which runs to 08. A key
				// composed from a surface word and an index must use the lowercase spelling shown.
				AudioClip sfx_Moko_HitSurface_reaction_02 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_02");
				AudioClip sfx_Moko_HitSurface_reaction_03 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_03");
				AudioClip sfx_Moko_HitSurface_reaction_04 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_04");
				AudioClip sfx_Moko_HitSurface_reaction_05 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_05");
				AudioClip sfx_Moko_HitSurface_reaction_06 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_06");
				AudioClip sfx_Moko_HitSurface_reaction_07 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_07");
				AudioClip sfx_Moko_HitSurface_reaction_08 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_reaction_08");
				AudioClip sfx_Moko_HitSurface_dirtgrass_01 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_dirtgrass_01");
				AudioClip sfx_Moko_HitSurface_dirtgrass_02 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_dirtgrass_02");
				AudioClip sfx_Moko_HitSurface_dirtgrass_03 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_dirtgrass_03");
				AudioClip sfx_Moko_HitSurface_dirtgrass_04 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_dirtgrass_04");
				AudioClip sfx_Moko_HitSurface_leaves_01 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_leaves_01");
				AudioClip sfx_Moko_HitSurface_leaves_02 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_leaves_02");
				AudioClip sfx_Moko_HitSurface_leaves_03 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_leaves_03");
				AudioClip sfx_Moko_HitSurface_leaves_04 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_leaves_04");
				AudioClip sfx_Moko_HitSurface_rock_01 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_rock_01");
				AudioClip sfx_Moko_HitSurface_rock_02 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_rock_02");
				AudioClip sfx_Moko_HitSurface_rock_03 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_rock_03");
				AudioClip sfx_Moko_HitSurface_rock_04 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_rock_04");
				AudioClip sfx_Moko_HitSurface_wood_01 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_wood_01");
				AudioClip sfx_Moko_HitSurface_wood_02 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_wood_02");
				AudioClip sfx_Moko_HitSurface_wood_03 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_wood_03");
				AudioClip sfx_Moko_HitSurface_wood_04 = (AudioClip)Resources.Load ("sfx_Moko_HitSurface_wood_04");
				AudioClip sfx_Moko_Jump_01 = (AudioClip)Resources.Load ("sfx_Moko_Jump_01");
				AudioClip sfx_Moko_Jump_02 = (AudioClip)Resources.Load ("sfx_Moko_Jump_02");
				AudioClip sfx_Moko_Jump_03 = (AudioClip)Resources.Load ("sfx_Moko_Jump_03");
				AudioClip sfx_Moko_Jump_04 = (AudioClip)Resources.Load ("sfx_Moko_Jump_04");
				// Keys equal their paths, so a surface word with different casing misses.
				// "sfx_Moko_HitSurface_Rock_01" is not present; only "rock" is.
				dict.Add ("sfx_Moko_HitSurface_reaction_01", sfx_Moko_HitSurface_reaction_01);
				dict.Add ("sfx_Moko_HitSurface_reaction_02", sfx_Moko_HitSurface_reaction_02);
				dict.Add ("sfx_Moko_HitSurface_reaction_03", sfx_Moko_HitSurface_reaction_03);
				dict.Add ("sfx_Moko_HitSurface_reaction_04", sfx_Moko_HitSurface_reaction_04);
				dict.Add ("sfx_Moko_HitSurface_reaction_05", sfx_Moko_HitSurface_reaction_05);
				dict.Add ("sfx_Moko_HitSurface_reaction_06", sfx_Moko_HitSurface_reaction_06);
				dict.Add ("sfx_Moko_HitSurface_reaction_07", sfx_Moko_HitSurface_reaction_07);
				dict.Add ("sfx_Moko_HitSurface_reaction_08", sfx_Moko_HitSurface_reaction_08);
				dict.Add ("sfx_Moko_HitSurface_dirtgrass_01", sfx_Moko_HitSurface_dirtgrass_01);
				dict.Add ("sfx_Moko_HitSurface_dirtgrass_02", sfx_Moko_HitSurface_dirtgrass_02);
				dict.Add ("sfx_Moko_HitSurface_dirtgrass_03", sfx_Moko_HitSurface_dirtgrass_03);
				dict.Add ("sfx_Moko_HitSurface_dirtgrass_04", sfx_Moko_HitSurface_dirtgrass_04);
				dict.Add ("sfx_Moko_HitSurface_leaves_01", sfx_Moko_HitSurface_leaves_01);
				dict.Add ("sfx_Moko_HitSurface_leaves_02", sfx_Moko_HitSurface_leaves_02);
				dict.Add ("sfx_Moko_HitSurface_leaves_03", sfx_Moko_HitSurface_leaves_03);
				dict.Add ("sfx_Moko_HitSurface_leaves_04", sfx_Moko_HitSurface_leaves_04);
				dict.Add ("sfx_Moko_HitSurface_rock_01", sfx_Moko_HitSurface_rock_01);
				dict.Add ("sfx_Moko_HitSurface_rock_02", sfx_Moko_HitSurface_rock_02);
				dict.Add ("sfx_Moko_HitSurface_rock_03", sfx_Moko_HitSurface_rock_03);
				dict.Add ("sfx_Moko_HitSurface_rock_04", sfx_Moko_HitSurface_rock_04);
				dict.Add ("sfx_Moko_HitSurface_wood_01", sfx_Moko_HitSurface_wood_01);
				dict.Add ("sfx_Moko_HitSurface_wood_02", sfx_Moko_HitSurface_wood_02);
				dict.Add ("sfx_Moko_HitSurface_wood_03", sfx_Moko_HitSurface_wood_03);
				dict.Add ("sfx_Moko_HitSurface_wood_04", sfx_Moko_HitSurface_wood_04);
				dict.Add ("sfx_Moko_Jump_01", sfx_Moko_Jump_01);
				dict.Add ("sfx_Moko_Jump_02", sfx_Moko_Jump_02);
				dict.Add ("sfx_Moko_Jump_03", sfx_Moko_Jump_03);
				dict.Add ("sfx_Moko_Jump_04", sfx_Moko_Jump_04);

				//Loading for Moko Talk
				AudioClip sfx_Moko_Activating = (AudioClip)Resources.Load ("sfx_Moko_Activating");
				// "sfx_Moko_Idle" (no number) here and "sfx_Moko_Idle_01" to "_04" below are
				// distinct keys loaded from distinct paths, so they never collide.
				AudioClip sfx_Moko_Idle = (AudioClip)Resources.Load ("sfx_Moko_Idle");
				AudioClip sfx_Moko_Vox_Heavy_01 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_01");
				AudioClip sfx_Moko_Vox_Heavy_02 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_02");
				AudioClip sfx_Moko_Vox_Heavy_03 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_03");
				AudioClip sfx_Moko_Vox_Heavy_04 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_04");
				AudioClip sfx_Moko_Vox_Heavy_05 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_05");
				AudioClip sfx_Moko_Vox_Heavy_06 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_06");
				AudioClip sfx_Moko_Vox_Heavy_07 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_07");
				AudioClip sfx_Moko_Vox_Heavy_08 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Heavy_08");
				AudioClip sfx_Moko_Vox_Lite_01 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_01");
				AudioClip sfx_Moko_Vox_Lite_02 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_02");
				AudioClip sfx_Moko_Vox_Lite_03 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_03");
				AudioClip sfx_Moko_Vox_Lite_04 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_04");
				AudioClip sfx_Moko_Vox_Lite_05 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_05");
				AudioClip sfx_Moko_Vox_Lite_06 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_06");
				AudioClip sfx_Moko_Vox_Lite_07 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_07");
				AudioClip sfx_Moko_Vox_Lite_08 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_08");
				AudioClip sfx_Moko_Vox_Lite_09 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_09");
				AudioClip sfx_Moko_Vox_Lite_10 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_10");
				AudioClip sfx_Moko_Vox_Lite_11 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_11");
				AudioClip sfx_Moko_Vox_Lite_12 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_12");
				AudioClip sfx_Moko_Vox_Lite_13 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_13");
				AudioClip sfx_Moko_Vox_Lite_14 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Lite_14");
				AudioClip sfx_Moko_Vox_Medium_01 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_01");
				AudioClip sfx_Moko_Vox_Medium_02 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_02");
				AudioClip sfx_Moko_Vox_Medium_03 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_03");
				AudioClip sfx_Moko_Vox_Medium_04 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_04");
				AudioClip sfx_Moko_Vox_Medium_05 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_05");
				AudioClip sfx_Moko_Vox_Medium_06 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_06");
				AudioClip sfx_Moko_Vox_Medium_07 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_07");
				AudioClip sfx_Moko_Vox_Medium_08 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_08");
				AudioClip sfx_Moko_Vox_Medium_09 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_09");
				AudioClip sfx_Moko_Vox_Medium_10 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_10");
				AudioClip sfx_Moko_Vox_Medium_11 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_11");
				AudioClip sfx_Moko_Vox_Medium_12 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_12");
				AudioClip sfx_Moko_Vox_Medium_13 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_13");
				AudioClip sfx_Moko_Vox_Medium_14 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_14");
				AudioClip sfx_Moko_Vox_Medium_15 = (AudioClip)Resources.Load ("sfx_Moko_Vox_Medium_15");
				// Voice families differ in size: Heavy has 8 entries, Lite 14 and Medium 15. An
				// index that is valid for Medium, such as 15, formats to "_15", which exists for
				// Medium only.
				dict.Add ("sfx_Moko_Activating", sfx_Moko_Activating);
				dict.Add ("sfx_Moko_Idle", sfx_Moko_Idle);
				dict.Add ("sfx_Moko_Vox_Heavy_01", sfx_Moko_Vox_Heavy_01);
				dict.Add ("sfx_Moko_Vox_Heavy_02", sfx_Moko_Vox_Heavy_02);
				dict.Add ("sfx_Moko_Vox_Heavy_03", sfx_Moko_Vox_Heavy_03);
				dict.Add ("sfx_Moko_Vox_Heavy_04", sfx_Moko_Vox_Heavy_04);
				dict.Add ("sfx_Moko_Vox_Heavy_05", sfx_Moko_Vox_Heavy_05);
				dict.Add ("sfx_Moko_Vox_Heavy_06", sfx_Moko_Vox_Heavy_06);
				dict.Add ("sfx_Moko_Vox_Heavy_07", sfx_Moko_Vox_Heavy_07);
				dict.Add ("sfx_Moko_Vox_Heavy_08", sfx_Moko_Vox_Heavy_08);
				dict.Add ("sfx_Moko_Vox_Lite_01", sfx_Moko_Vox_Lite_01);
				dict.Add ("sfx_Moko_Vox_Lite_02", sfx_Moko_Vox_Lite_02);
				dict.Add ("sfx_Moko_Vox_Lite_03", sfx_Moko_Vox_Lite_03);
				dict.Add ("sfx_Moko_Vox_Lite_04", sfx_Moko_Vox_Lite_04);
				dict.Add ("sfx_Moko_Vox_Lite_05", sfx_Moko_Vox_Lite_05);
				dict.Add ("sfx_Moko_Vox_Lite_06", sfx_Moko_Vox_Lite_06);
				dict.Add ("sfx_Moko_Vox_Lite_07", sfx_Moko_Vox_Lite_07);
				dict.Add ("sfx_Moko_Vox_Lite_08", sfx_Moko_Vox_Lite_08);
				dict.Add ("sfx_Moko_Vox_Lite_09", sfx_Moko_Vox_Lite_09);
				dict.Add ("sfx_Moko_Vox_Lite_10", sfx_Moko_Vox_Lite_10);
				dict.Add ("sfx_Moko_Vox_Lite_11", sfx_Moko_Vox_Lite_11);
				dict.Add ("sfx_Moko_Vox_Lite_12", sfx_Moko_Vox_Lite_12);
				dict.Add ("sfx_Moko_Vox_Lite_13", sfx_Moko_Vox_Lite_13);
				dict.Add ("sfx_Moko_Vox_Lite_14", sfx_Moko_Vox_Lite_14);
				dict.Add ("sfx_Moko_Vox_Medium_01", sfx_Moko_Vox_Medium_01);
				dict.Add ("sfx_Moko_Vox_Medium_02", sfx_Moko_Vox_Medium_02);
				dict.Add ("sfx_Moko_Vox_Medium_03", sfx_Moko_Vox_Medium_03);
				dict.Add ("sfx_Moko_Vox_Medium_04", sfx_Moko_Vox_Medium_04);
				dict.Add ("sfx_Moko_Vox_Medium_05", sfx_Moko_Vox_Medium_05);
				dict.Add ("sfx_Moko_Vox_Medium_06", sfx_Moko_Vox_Medium_06);
				dict.Add ("sfx_Moko_Vox_Medium_07", sfx_Moko_Vox_Medium_07);
				dict.Add ("sfx_Moko_Vox_Medium_08", sfx_Moko_Vox_Medium_08);
				dict.Add ("sfx_Moko_Vox_Medium_09", sfx_Moko_Vox_Medium_09);
				dict.Add ("sfx_Moko_Vox_Medium_10", sfx_Moko_Vox_Medium_10);
				dict.Add ("sfx_Moko_Vox_Medium_11", sfx_Moko_Vox_Medium_11);
				dict.Add ("sfx_Moko_Vox_Medium_12", sfx_Moko_Vox_Medium_12);
				dict.Add ("sfx_Moko_Vox_Medium_13", sfx_Moko_Vox_Medium_13);
				dict.Add ("sfx_Moko_Vox_Medium_14", sfx_Moko_Vox_Medium_14);
				dict.Add ("sfx_Moko_Vox_Medium_15", sfx_Moko_Vox_Medium_15);

				//Moko Acquired Stems
				AudioClip sfx_Moko_Acquired_01 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_01");
				// Acquired clips 01 to 08 are loaded and stored as independent entries. Nothing
				// here plays them together or keeps them in step.
				AudioClip sfx_Moko_Acquired_02 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_02");
				AudioClip sfx_Moko_Acquired_03 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_03");
				AudioClip sfx_Moko_Acquired_04 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_04");
				AudioClip sfx_Moko_Acquired_05 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_05");
				AudioClip sfx_Moko_Acquired_06 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_06");
				AudioClip sfx_Moko_Acquired_07 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_07");
				AudioClip sfx_Moko_Acquired_08 = (AudioClip)Resources.Load ("sfx_Moko_Acquired_08");
				dict.Add ("sfx_Moko_Acquired_01", sfx_Moko_Acquired_01);
				dict.Add ("sfx_Moko_Acquired_02", sfx_Moko_Acquired_02);
				dict.Add ("sfx_Moko_Acquired_03", sfx_Moko_Acquired_03);
				dict.Add ("sfx_Moko_Acquired_04", sfx_Moko_Acquired_04);
				dict.Add ("sfx_Moko_Acquired_05", sfx_Moko_Acquired_05);
				dict.Add ("sfx_Moko_Acquired_06", sfx_Moko_Acquired_06);
				dict.Add ("sfx_Moko_Acquired_07", sfx_Moko_Acquired_07);
				dict.Add ("sfx_Moko_Acquired_08", sfx_Moko_Acquired_08);

				//Moko Idle Stems
				AudioClip sfx_Moko_Idle_01 = (AudioClip)Resources.Load ("sfx_Moko_Idle_01");
				AudioClip sfx_Moko_Idle_02 = (AudioClip)Resources.Load ("sfx_Moko_Idle_02");
				AudioClip sfx_Moko_Idle_03 = (AudioClip)Resources.Load ("sfx_Moko_Idle_03");
				AudioClip sfx_Moko_Idle_04 = (AudioClip)Resources.Load ("sfx_Moko_Idle_04");
				dict.Add ("sfx_Moko_Idle_01", sfx_Moko_Idle_01);
				dict.Add ("sfx_Moko_Idle_02", sfx_Moko_Idle_02);
				dict.Add ("sfx_Moko_Idle_03", sfx_Moko_Idle_03);
				dict.Add ("sfx_Moko_Idle_04", sfx_Moko_Idle_04);

				// Talk clips run 01 to 16 without gaps. Ranges differ between families, though;
				// the FatMoko talk family further down stops at 09.
				AudioClip sfx_Moko_Talk_01 = (AudioClip)Resources.Load ("sfx_Moko_Talk_01");
				AudioClip sfx_Moko_Talk_02 = (AudioClip)Resources.Load ("sfx_Moko_Talk_02");
				AudioClip sfx_Moko_Talk_03 = (AudioClip)Resources.Load ("sfx_Moko_Talk_03");
				AudioClip sfx_Moko_Talk_04 = (AudioClip)Resources.Load ("sfx_Moko_Talk_04");
				AudioClip sfx_Moko_Talk_05 = (AudioClip)Resources.Load ("sfx_Moko_Talk_05");
				AudioClip sfx_Moko_Talk_06 = (AudioClip)Resources.Load ("sfx_Moko_Talk_06");
				AudioClip sfx_Moko_Talk_07 = (AudioClip)Resources.Load ("sfx_Moko_Talk_07");
				AudioClip sfx_Moko_Talk_08 = (AudioClip)Resources.Load ("sfx_Moko_Talk_08");
				AudioClip sfx_Moko_Talk_09 = (AudioClip)Resources.Load ("sfx_Moko_Talk_09");
				AudioClip sfx_Moko_Talk_10 = (AudioClip)Resources.Load ("sfx_Moko_Talk_10");
				AudioClip sfx_Moko_Talk_11 = (AudioClip)Resources.Load ("sfx_Moko_Talk_11");
				AudioClip sfx_Moko_Talk_12 = (AudioClip)Resources.Load ("sfx_Moko_Talk_12");
				AudioClip sfx_Moko_Talk_13 = (AudioClip)Resources.Load ("sfx_Moko_Talk_13");
				AudioClip sfx_Moko_Talk_14 = (AudioClip)Resources.Load ("sfx_Moko_Talk_14");
				AudioClip sfx_Moko_Talk_15 = (AudioClip)Resources.Load ("sfx_Moko_Talk_15");
				AudioClip sfx_Moko_Talk_16 = (AudioClip)Resources.Load ("sfx_Moko_Talk_16");
				dict.Add ("sfx_Moko_Talk_01", sfx_Moko_Talk_01);
				dict.Add ("sfx_Moko_Talk_02", sfx_Moko_Talk_02);
				dict.Add ("sfx_Moko_Talk_03", sfx_Moko_Talk_03);
				dict.Add ("sfx_Moko_Talk_04", sfx_Moko_Talk_04);
				dict.Add ("sfx_Moko_Talk_05", sfx_Moko_Talk_05);
				dict.Add ("sfx_Moko_Talk_06", sfx_Moko_Talk_06);
				dict.Add ("sfx_Moko_Talk_07", sfx_Moko_Talk_07);
				dict.Add ("sfx_Moko_Talk_08", sfx_Moko_Talk_08);
				dict.Add ("sfx_Moko_Talk_09", sfx_Moko_Talk_09);
				dict.Add ("sfx_Moko_Talk_10", sfx_Moko_Talk_10);
				dict.Add ("sfx_Moko_Talk_11", sfx_Moko_Talk_11);
				dict.Add ("sfx_Moko_Talk_12", sfx_Moko_Talk_12);
				dict.Add ("sfx_Moko_Talk_13", sfx_Moko_Talk_13);
				dict.Add ("sfx_Moko_Talk_14", sfx_Moko_Talk_14);
				dict.Add ("sfx_Moko_Talk_15", sfx_Moko_Talk_15);
				dict.Add ("sfx_Moko_Talk_16", sfx_Moko_Talk_16);

				// Thrown voice keys put "Vox" after "Thrown", unlike the "sfx_Moko_Vox_" families
				// above, where Vox comes right after the creature name. Key patterns cannot be
				// shared between them.
				AudioClip sfx_Moko_Thrown_Vox_01 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_01");
				AudioClip sfx_Moko_Thrown_Vox_02 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_02");
				AudioClip sfx_Moko_Thrown_Vox_03 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_03");
				AudioClip sfx_Moko_Thrown_Vox_04 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_04");
				AudioClip sfx_Moko_Thrown_Vox_05 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_05");
				AudioClip sfx_Moko_Thrown_Vox_06 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_06");
				AudioClip sfx_Moko_Thrown_Vox_07 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_07");
				AudioClip sfx_Moko_Thrown_Vox_08 = (AudioClip)Resources.Load ("sfx_Moko_Thrown_Vox_08");
				dict.Add ("sfx_Moko_Thrown_Vox_01", sfx_Moko_Thrown_Vox_01);
				dict.Add ("sfx_Moko_Thrown_Vox_02", sfx_Moko_Thrown_Vox_02);
				dict.Add ("sfx_Moko_Thrown_Vox_03", sfx_Moko_Thrown_Vox_03);
				dict.Add ("sfx_Moko_Thrown_Vox_04", sfx_Moko_Thrown_Vox_04);
				dict.Add ("sfx_Moko_Thrown_Vox_05", sfx_Moko_Thrown_Vox_05);
				dict.Add ("sfx_Moko_Thrown_Vox_06", sfx_Moko_Thrown_Vox_06);
				dict.Add ("sfx_Moko_Thrown_Vox_07", sfx_Moko_Thrown_Vox_07);
				dict.Add ("sfx_Moko_Thrown_Vox_08", sfx_Moko_Thrown_Vox_08);

				AudioClip sfx_Moko_WaterSplash_01 = (AudioClip)Resources.Load ("sfx_Moko_WaterSplash_01");
				AudioClip sfx_Moko_WaterSplash_02 = (AudioClip)Resources.Load ("sfx_Moko_WaterSplash_02");
				AudioClip sfx_Moko_WaterSplash_03 = (AudioClip)Resources.Load ("sfx_Moko_WaterSplash_03");
				AudioClip sfx_Moko_WaterSplash_04 = (AudioClip)Resources.Load ("sfx_Moko_WaterSplash_04");
				dict.Add ("sfx_Moko_WaterSplash_01", sfx_Moko_WaterSplash_01);
				dict.Add ("sfx_Moko_WaterSplash_02", sfx_Moko_WaterSplash_02);
				dict.Add ("sfx_Moko_WaterSplash_03", sfx_Moko_WaterSplash_03);
				dict.Add ("sfx_Moko_WaterSplash_04", sfx_Moko_WaterSplash_04);

				// Giggle clips run 01 to 08, twice the size of the four-variant splash and eaten
				// families around them. An index range shared across these three families only
				// works for 1 to 4.
				AudioClip sfx_Moko_Giggle_01 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_01");
				AudioClip sfx_Moko_Giggle_02 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_02");
				AudioClip sfx_Moko_Giggle_03 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_03");
				AudioClip sfx_Moko_Giggle_04 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_04");
				AudioClip sfx_Moko_Giggle_05 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_05");
				AudioClip sfx_Moko_Giggle_06 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_06");
				AudioClip sfx_Moko_Giggle_07 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_07");
				AudioClip sfx_Moko_Giggle_08 = (AudioClip)Resources.Load ("sfx_Moko_Giggle_08");
				dict.Add ("sfx_Moko_Giggle_01", sfx_Moko_Giggle_01);
				dict.Add ("sfx_Moko_Giggle_02", sfx_Moko_Giggle_02);
				dict.Add ("sfx_Moko_Giggle_03", sfx_Moko_Giggle_03);
				dict.Add ("sfx_Moko_Giggle_04", sfx_Moko_Giggle_04);
				dict.Add ("sfx_Moko_Giggle_05", sfx_Moko_Giggle_05);
				dict.Add ("sfx_Moko_Giggle_06", sfx_Moko_Giggle_06);
				dict.Add ("sfx_Moko_Giggle_07", sfx_Moko_Giggle_07);
				dict.Add ("sfx_Moko_Giggle_08", sfx_Moko_Giggle_08);

				AudioClip sfx_Moko_Eaten_01 = (AudioClip)Resources.Load ("sfx_Moko_Eaten_01");
				AudioClip sfx_Moko_Eaten_02 = (AudioClip)Resources.Load ("sfx_Moko_Eaten_02");
				AudioClip sfx_Moko_Eaten_03 = (AudioClip)Resources.Load ("sfx_Moko_Eaten_03");
				AudioClip sfx_Moko_Eaten_04 = (AudioClip)Resources.Load ("sfx_Moko_Eaten_04");
				dict.Add ("sfx_Moko_Eaten_01", sfx_Moko_Eaten_01);
				dict.Add ("sfx_Moko_Eaten_02", sfx_Moko_Eaten_02);
				dict.Add ("sfx_Moko_Eaten_03", sfx_Moko_Eaten_03);
				dict.Add ("sfx_Moko_Eaten_04", sfx_Moko_Eaten_04);

				//Load main SFX for FatMoko
				AudioClip sfx_FatMoko_Rolling_In = (AudioClip)Resources.Load ("sfx_FatMoko_Rolling_In");
				// FatMoko rolling clips come as In, Loop and Out, both for the body roll and for
				// the dirt-grass surface roll. Only PlayClipLooping sets loop to true, so a Loop
				// clip played with PlayClip or PlayAudioClip stops at its end.
				AudioClip sfx_FatMoko_Rolling_Loop = (AudioClip)Resources.Load ("sfx_FatMoko_Rolling_Loop");
				AudioClip sfx_FatMoko_Rolling_Out = (AudioClip)Resources.Load ("sfx_FatMoko_Rolling_Out");
				AudioClip sfx_FatMoko_HitSurface_dirtgrass_01 = (AudioClip)Resources.Load ("sfx_FatMoko_HitSurface_dirtgrass_01");
				AudioClip sfx_FatMoko_HitSurface_dirtgrass_02 = (AudioClip)Resources.Load ("sfx_FatMoko_HitSurface_dirtgrass_02");
				AudioClip sfx_FatMoko_RollSurface_dirtgrass_In = (AudioClip)Resources.Load ("sfx_FatMoko_RollSurface_dirtgrass_In");
				AudioClip sfx_FatMoko_RollSurface_dirtgrass_Loop = (AudioClip)Resources.Load ("sfx_FatMoko_RollSurface_dirtgrass_Loop");
				AudioClip sfx_FatMoko_RollSurface_dirtgrass_Out = (AudioClip)Resources.Load ("sfx_FatMoko_RollSurface_dirtgrass_Out");
				dict.Add ("sfx_FatMoko_Rolling_In", sfx_FatMoko_Rolling_In);
				dict.Add ("sfx_FatMoko_Rolling_Loop", sfx_FatMoko_Rolling_Loop);
				dict.Add ("sfx_FatMoko_Rolling_Out", sfx_FatMoko_Rolling_Out);
				dict.Add ("sfx_FatMoko_HitSurface_dirtgrass_01", sfx_FatMoko_HitSurface_dirtgrass_01);
				dict.Add ("sfx_FatMoko_HitSurface_dirtgrass_02", sfx_FatMoko_HitSurface_dirtgrass_02);
				dict.Add ("sfx_FatMoko_RollSurface_dirtgrass_In", sfx_FatMoko_RollSurface_dirtgrass_In);
				dict.Add ("sfx_FatMoko_RollSurface_dirtgrass_Loop", sfx_FatMoko_RollSurface_dirtgrass_Loop);
				dict.Add ("sfx_FatMoko_RollSurface_dirtgrass_Out", sfx_FatMoko_RollSurface_dirtgrass_Out);

				//Moko Idle Stems
				AudioClip sfx_FatMoko_Idle_01 = (AudioClip)Resources.Load ("sfx_FatMoko_Idle_01");
				// The FatMoko idle and angry families have only 01 and 02. A key built with index
				// 3 or 4 throws here, even though it works for the four-variant families
				// elsewhere.
				AudioClip sfx_FatMoko_Idle_02 = (AudioClip)Resources.Load ("sfx_FatMoko_Idle_02");
				dict.Add ("sfx_FatMoko_Idle_01", sfx_FatMoko_Idle_01);
				dict.Add ("sfx_FatMoko_Idle_02", sfx_FatMoko_Idle_02);

				//Moko Angry Stems
				AudioClip sfx_FatMoko_Angry_01 = (AudioClip)Resources.Load ("sfx_FatMoko_Angry_01");
				AudioClip sfx_FatMoko_Angry_02 = (AudioClip)Resources.Load ("sfx_FatMoko_Angry_02");
				dict.Add ("sfx_FatMoko_Angry_01", sfx_FatMoko_Angry_01);
				dict.Add ("sfx_FatMoko_Angry_02", sfx_FatMoko_Angry_02);

				AudioClip sfx_FatMoko_Talk_01 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_01");
				AudioClip sfx_FatMoko_Talk_02 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_02");
				AudioClip sfx_FatMoko_Talk_03 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_03");
				AudioClip sfx_FatMoko_Talk_04 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_04");
				AudioClip sfx_FatMoko_Talk_05 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_05");
				AudioClip sfx_FatMoko_Talk_06 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_06");
				AudioClip sfx_FatMoko_Talk_07 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_07");
				AudioClip sfx_FatMoko_Talk_08 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_08");
				AudioClip sfx_FatMoko_Talk_09 = (AudioClip)Resources.Load ("sfx_FatMoko_Talk_09");
				dict.Add ("sfx_FatMoko_Talk_01", sfx_FatMoko_Talk_01);
				dict.Add ("sfx_FatMoko_Talk_02", sfx_FatMoko_Talk_02);
				dict.Add ("sfx_FatMoko_Talk_03", sfx_FatMoko_Talk_03);
				dict.Add ("sfx_FatMoko_Talk_04", sfx_FatMoko_Talk_04);
				dict.Add ("sfx_FatMoko_Talk_05", sfx_FatMoko_Talk_05);
				dict.Add ("sfx_FatMoko_Talk_06", sfx_FatMoko_Talk_06);
				dict.Add ("sfx_FatMoko_Talk_07", sfx_FatMoko_Talk_07);
				dict.Add ("sfx_FatMoko_Talk_08", sfx_FatMoko_Talk_08);
				dict.Add ("sfx_FatMoko_Talk_09", sfx_FatMoko_Talk_09);

				// Boss01 keys put the number straight after the action word, without an underscore
				// ("sfx_Boss01_Growl03"), while Boss02 keys use "_03". Each family needs its own
				// key pattern.
				AudioClip sfx_Boss01_BiteHit01 = (AudioClip)Resources.Load ("sfx_Boss01_BiteHit01");
				AudioClip sfx_Boss01_BiteHit02 = (AudioClip)Resources.Load ("sfx_Boss01_BiteHit02");
				AudioClip sfx_Boss01_BiteHit03 = (AudioClip)Resources.Load ("sfx_Boss01_BiteHit03");
				AudioClip sfx_Boss01_BiteHit04 = (AudioClip)Resources.Load ("sfx_Boss01_BiteHit04");
				AudioClip sfx_Boss01_BiteMiss01 = (AudioClip)Resources.Load ("sfx_Boss01_BiteMiss01");
				AudioClip sfx_Boss01_BiteMiss02 = (AudioClip)Resources.Load ("sfx_Boss01_BiteMiss02");
				AudioClip sfx_Boss01_BiteMiss03 = (AudioClip)Resources.Load ("sfx_Boss01_BiteMiss03");
				AudioClip sfx_Boss01_BiteMiss04 = (AudioClip)Resources.Load ("sfx_Boss01_BiteMiss04");
				AudioClip sfx_Boss01_BreathingHeavy = (AudioClip)Resources.Load ("sfx_Boss01_BreathingHeavy");
				AudioClip sfx_Boss01_Mask = (AudioClip)Resources.Load ("sfx_Boss01_Mask");
				AudioClip sfx_Boss01_Growl01 = (AudioClip)Resources.Load ("sfx_Boss01_Growl01");
				AudioClip sfx_Boss01_Growl02 = (AudioClip)Resources.Load ("sfx_Boss01_Growl02");
				AudioClip sfx_Boss01_Growl03 = (AudioClip)Resources.Load ("sfx_Boss01_Growl03");
				AudioClip sfx_Boss01_Growl04 = (AudioClip)Resources.Load ("sfx_Boss01_Growl04");
				AudioClip sfx_Boss01_Roar01 = (AudioClip)Resources.Load ("sfx_Boss01_Roar01");
				AudioClip sfx_Boss01_Roar02 = (AudioClip)Resources.Load ("sfx_Boss01_Roar02");
				AudioClip sfx_Boss01_Roar03 = (AudioClip)Resources.Load ("sfx_Boss01_Roar03");
				AudioClip sfx_Boss01_Roar04 = (AudioClip)Resources.Load ("sfx_Boss01_Roar04");
				AudioClip sfx_Boss01_Sniff01 = (AudioClip)Resources.Load ("sfx_Boss01_Sniff01");
				AudioClip sfx_Boss01_Sniff02 = (AudioClip)Resources.Load ("sfx_Boss01_Sniff02");
				AudioClip sfx_Boss01_Swipe01 = (AudioClip)Resources.Load ("sfx_Boss01_Swipe01");
				AudioClip sfx_Boss01_Swipe02 = (AudioClip)Resources.Load ("sfx_Boss01_Swipe02");
				// Bite clips split into Hit and Miss families of four each. The outcome word is
				// part of the key, so the caller picks the family from its own result.
				dict.Add ("sfx_Boss01_BiteHit01", sfx_Boss01_BiteHit01);
				dict.Add ("sfx_Boss01_BiteHit02", sfx_Boss01_BiteHit02);
				dict.Add ("sfx_Boss01_BiteHit03", sfx_Boss01_BiteHit03);
				dict.Add ("sfx_Boss01_BiteHit04", sfx_Boss01_BiteHit04);
				dict.Add ("sfx_Boss01_BiteMiss01", sfx_Boss01_BiteMiss01);
				dict.Add ("sfx_Boss01_BiteMiss02", sfx_Boss01_BiteMiss02);
				dict.Add ("sfx_Boss01_BiteMiss03", sfx_Boss01_BiteMiss03);
				dict.Add ("sfx_Boss01_BiteMiss04", sfx_Boss01_BiteMiss04);
				dict.Add ("sfx_Boss01_BreathingHeavy", sfx_Boss01_BreathingHeavy);
				dict.Add ("sfx_Boss01_Mask", sfx_Boss01_Mask);
				dict.Add ("sfx_Boss01_Growl01", sfx_Boss01_Growl01);
				dict.Add ("sfx_Boss01_Growl02", sfx_Boss01_Growl02);
				dict.Add ("sfx_Boss01_Growl03", sfx_Boss01_Growl03);
				dict.Add ("sfx_Boss01_Growl04", sfx_Boss01_Growl04);
				dict.Add ("sfx_Boss01_Roar01", sfx_Boss01_Roar01);
				dict.Add ("sfx_Boss01_Roar02", sfx_Boss01_Roar02);
				dict.Add ("sfx_Boss01_Roar03", sfx_Boss01_Roar03);
				dict.Add ("sfx_Boss01_Roar04", sfx_Boss01_Roar04);
				dict.Add ("sfx_Boss01_Sniff01", sfx_Boss01_Sniff01);
				dict.Add ("sfx_Boss01_Sniff02", sfx_Boss01_Sniff02);
				dict.Add ("sfx_Boss01_Swipe01", sfx_Boss01_Swipe01);
				dict.Add ("sfx_Boss01_Swipe02", sfx_Boss01_Swipe02);

				// These keys are not a continuous range: only 02, 03, 08 and 09 exist. The letter
				// C is uppercase in 02 and 09 but lowercase in 03 and 08, so each key must be
				// typed exactly, for example "SFX_Boss_Feetc_03".
				AudioClip SFX_Boss_FeetC_02 = (AudioClip)Resources.Load ("SFX_Boss_FeetC_02");
				AudioClip SFX_Boss_Feetc_03 = (AudioClip)Resources.Load ("SFX_Boss_Feetc_03");
				AudioClip SFX_Boss_Feetc_08 = (AudioClip)Resources.Load ("SFX_Boss_Feetc_08");
				AudioClip SFX_Boss_FeetC_09 = (AudioClip)Resources.Load ("SFX_Boss_FeetC_09");
				dict.Add ("SFX_Boss_FeetC_02", SFX_Boss_FeetC_02);
				dict.Add ("SFX_Boss_Feetc_03", SFX_Boss_Feetc_03);
				dict.Add ("SFX_Boss_Feetc_08", SFX_Boss_Feetc_08);
				dict.Add ("SFX_Boss_FeetC_09", SFX_Boss_FeetC_09);

				// Boss02 attack has single Hit and Miss clips with no number. Clicks and roars
				// have three variants and growls two.
				AudioClip Boss02_Attack_Hit = (AudioClip)Resources.Load ("Boss02_Attack_Hit");
				AudioClip Boss02_Attack_Miss = (AudioClip)Resources.Load ("Boss02_Attack_Miss");
				AudioClip Boss02_Clicks_01 = (AudioClip)Resources.Load ("Boss02_Clicks_01");
				AudioClip Boss02_Clicks_02 = (AudioClip)Resources.Load ("Boss02_Clicks_02");
				AudioClip Boss02_Clicks_03 = (AudioClip)Resources.Load ("Boss02_Clicks_03");
				AudioClip Boss02_Growl_01 = (AudioClip)Resources.Load ("Boss02_Growl_01");
				AudioClip Boss02_Growl_02 = (AudioClip)Resources.Load ("Boss02_Growl_02");
				AudioClip Boss02_Roar_01 = (AudioClip)Resources.Load ("Boss02_Roar_01");
				AudioClip Boss02_Roar_02 = (AudioClip)Resources.Load ("Boss02_Roar_02");
				AudioClip Boss02_Roar_03 = (AudioClip)Resources.Load ("Boss02_Roar_03");
				// These keys have no "sfx_" prefix, so any name built by prepending "sfx_" cannot
				// reach them.
				dict.Add ("Boss02_Attack_Hit", Boss02_Attack_Hit);
				dict.Add ("Boss02_Attack_Miss", Boss02_Attack_Miss);
				dict.Add ("Boss02_Clicks_01", Boss02_Clicks_01);
				dict.Add ("Boss02_Clicks_02", Boss02_Clicks_02);
				dict.Add ("Boss02_Clicks_03", Boss02_Clicks_03);
				dict.Add ("Boss02_Growl_01", Boss02_Growl_01);
				dict.Add ("Boss02_Growl_02", Boss02_Growl_02);
				dict.Add ("Boss02_Roar_01", Boss02_Roar_01);
				dict.Add ("Boss02_Roar_02", Boss02_Roar_02);
				dict.Add ("Boss02_Roar_03", Boss02_Roar_03);

				// Screamer idle has four variants and scream has three, numbered without an
				// underscore like the Boss01 family.
				AudioClip sfx_Screamer_Idle01 = (AudioClip)Resources.Load ("sfx_Screamer_Idle01");
				AudioClip sfx_Screamer_Idle02 = (AudioClip)Resources.Load ("sfx_Screamer_Idle02");
				AudioClip sfx_Screamer_Idle03 = (AudioClip)Resources.Load ("sfx_Screamer_Idle03");
				AudioClip sfx_Screamer_Idle04 = (AudioClip)Resources.Load ("sfx_Screamer_Idle04");
				AudioClip sfx_Screamer_Scream01 = (AudioClip)Resources.Load ("sfx_Screamer_Scream01");
				AudioClip sfx_Screamer_Scream02 = (AudioClip)Resources.Load ("sfx_Screamer_Scream02");
				AudioClip sfx_Screamer_Scream03 = (AudioClip)Resources.Load ("sfx_Screamer_Scream03");
				dict.Add ("sfx_Screamer_Idle01", sfx_Screamer_Idle01);
				dict.Add ("sfx_Screamer_Idle02", sfx_Screamer_Idle02);
				dict.Add ("sfx_Screamer_Idle03", sfx_Screamer_Idle03);
				dict.Add ("sfx_Screamer_Idle04", sfx_Screamer_Idle04);
				dict.Add ("sfx_Screamer_Scream01", sfx_Screamer_Scream01);
				dict.Add ("sfx_Screamer_Scream02", sfx_Screamer_Scream02);
				dict.Add ("sfx_Screamer_Scream03", sfx_Screamer_Scream03);

				//Load Player SFX
				AudioClip sfx_Player_Breathing_01 = (AudioClip)Resources.Load ("sfx_Player_Breathing_01");
				// Each player breathing and reaction family here has exactly four variants, 01 to
				// 04. A single index from 1 to 4, formatted with two digits (4 gives "_04"), is
				// valid for every family in this group.
				AudioClip sfx_Player_Breathing_02 = (AudioClip)Resources.Load ("sfx_Player_Breathing_02");
				AudioClip sfx_Player_Breathing_03 = (AudioClip)Resources.Load ("sfx_Player_Breathing_03");
				AudioClip sfx_Player_Breathing_04 = (AudioClip)Resources.Load ("sfx_Player_Breathing_04");
				AudioClip sfx_Player_BreathingHeavy_01 = (AudioClip)Resources.Load ("sfx_Player_BreathingHeavy_01");
				AudioClip sfx_Player_BreathingHeavy_02 = (AudioClip)Resources.Load ("sfx_Player_BreathingHeavy_02");
				AudioClip sfx_Player_BreathingHeavy_03 = (AudioClip)Resources.Load ("sfx_Player_BreathingHeavy_03");
				AudioClip sfx_Player_BreathingHeavy_04 = (AudioClip)Resources.Load ("sfx_Player_BreathingHeavy_04");
				AudioClip sfx_Player_BreathingJump_Exhale_01 = (AudioClip)Resources.Load ("sfx_Player_BreathingJump_Exhale_01");
				AudioClip sfx_Player_BreathingJump_Exhale_02 = (AudioClip)Resources.Load ("sfx_Player_BreathingJump_Exhale_02");
				AudioClip sfx_Player_BreathingJump_Exhale_03 = (AudioClip)Resources.Load ("sfx_Player_BreathingJump_Exhale_03");
				AudioClip sfx_Player_BreathingJump_Exhale_04 = (AudioClip)Resources.Load ("sfx_Player_BreathingJump_Exhale_04");
				AudioClip sfx_Player_BreathingPant_01 = (AudioClip)Resources.Load ("sfx_Player_BreathingPant_01");
				AudioClip sfx_Player_BreathingPant_02 = (AudioClip)Resources.Load ("sfx_Player_BreathingPant_02");
				AudioClip sfx_Player_BreathingPant_03 = (AudioClip)Resources.Load ("sfx_Player_BreathingPant_03");
				AudioClip sfx_Player_BreathingPant_04 = (AudioClip)Resources.Load ("sfx_Player_BreathingPant_04");
				AudioClip sfx_Player_BreathingScared_01 = (AudioClip)Resources.Load ("sfx_Player_BreathingScared_01");
				AudioClip sfx_Player_BreathingScared_02 = (AudioClip)Resources.Load ("sfx_Player_BreathingScared_02");
				AudioClip sfx_Player_BreathingScared_03 = (AudioClip)Resources.Load ("sfx_Player_BreathingScared_03");
				AudioClip sfx_Player_BreathingScared_04 = (AudioClip)Resources.Load ("sfx_Player_BreathingScared_04");
				AudioClip sfx_Player_Damaged_01 = (AudioClip)Resources.Load ("sfx_Player_Damaged_01");
				AudioClip sfx_Player_Damaged_02 = (AudioClip)Resources.Load ("sfx_Player_Damaged_02");
				AudioClip sfx_Player_Damaged_03 = (AudioClip)Resources.Load ("sfx_Player_Damaged_03");
				AudioClip sfx_Player_Damaged_04 = (AudioClip)Resources.Load ("sfx_Player_Damaged_04");
				AudioClip sfx_Player_Death_01 = (AudioClip)Resources.Load ("sfx_Player_Death_01");
				AudioClip sfx_Player_Death_02 = (AudioClip)Resources.Load ("sfx_Player_Death_02");
				AudioClip sfx_Player_Death_03 = (AudioClip)Resources.Load ("sfx_Player_Death_03");
				AudioClip sfx_Player_Death_04 = (AudioClip)Resources.Load ("sfx_Player_Death_04");
				AudioClip sfx_Player_Heartbeat_01 = (AudioClip)Resources.Load ("sfx_Player_Heartbeat_01");
				AudioClip sfx_Player_Heartbeat_02 = (AudioClip)Resources.Load ("sfx_Player_Heartbeat_02");
				AudioClip sfx_Player_Heartbeat_03 = (AudioClip)Resources.Load ("sfx_Player_Heartbeat_03");
				AudioClip sfx_Player_Heartbeat_04 = (AudioClip)Resources.Load ("sfx_Player_Heartbeat_04");
				AudioClip sfx_Player_RollFatMoko_01 = (AudioClip)Resources.Load ("sfx_Player_RollFatMoko_01");
				AudioClip sfx_Player_RollFatMoko_02 = (AudioClip)Resources.Load ("sfx_Player_RollFatMoko_02");
				AudioClip sfx_Player_RollFatMoko_03 = (AudioClip)Resources.Load ("sfx_Player_RollFatMoko_03");
				AudioClip sfx_Player_RollFatMoko_04 = (AudioClip)Resources.Load ("sfx_Player_RollFatMoko_04");
				AudioClip sfx_Player_Tahu_01 = (AudioClip)Resources.Load ("sfx_Player_Tahu_01");
				AudioClip sfx_Player_Tahu_02 = (AudioClip)Resources.Load ("sfx_Player_Tahu_02");
				AudioClip sfx_Player_Tahu_03 = (AudioClip)Resources.Load ("sfx_Player_Tahu_03");
				AudioClip sfx_Player_Tahu_04 = (AudioClip)Resources.Load ("sfx_Player_Tahu_04");
				AudioClip sfx_Player_ThrowMoko_01 = (AudioClip)Resources.Load ("sfx_Player_ThrowMoko_01");
				AudioClip sfx_Player_ThrowMoko_02 = (AudioClip)Resources.Load ("sfx_Player_ThrowMoko_02");
				AudioClip sfx_Player_ThrowMoko_03 = (AudioClip)Resources.Load ("sfx_Player_ThrowMoko_03");
				AudioClip sfx_Player_ThrowMoko_04 = (AudioClip)Resources.Load ("sfx_Player_ThrowMoko_04");
				dict.Add ("sfx_Player_Breathing_01", sfx_Player_Breathing_01);
				dict.Add ("sfx_Player_Breathing_02", sfx_Player_Breathing_02);
				dict.Add ("sfx_Player_Breathing_03", sfx_Player_Breathing_03);
				dict.Add ("sfx_Player_Breathing_04", sfx_Player_Breathing_04);
				dict.Add ("sfx_Player_BreathingHeavy_01", sfx_Player_BreathingHeavy_01);
				dict.Add ("sfx_Player_BreathingHeavy_02", sfx_Player_BreathingHeavy_02);
				dict.Add ("sfx_Player_BreathingHeavy_03", sfx_Player_BreathingHeavy_03);
				dict.Add ("sfx_Player_BreathingHeavy_04", sfx_Player_BreathingHeavy_04);
				dict.Add ("sfx_Player_BreathingJump_Exhale_01", sfx_Player_BreathingJump_Exhale_01);
				dict.Add ("sfx_Player_BreathingJump_Exhale_02", sfx_Player_BreathingJump_Exhale_02);
				dict.Add ("sfx_Player_BreathingJump_Exhale_03", sfx_Player_BreathingJump_Exhale_03);
				dict.Add ("sfx_Player_BreathingJump_Exhale_04", sfx_Player_BreathingJump_Exhale_04);
				dict.Add ("sfx_Player_BreathingPant_01", sfx_Player_BreathingPant_01);
				dict.Add ("sfx_Player_BreathingPant_02", sfx_Player_BreathingPant_02);
				dict.Add ("sfx_Player_BreathingPant_03", sfx_Player_BreathingPant_03);
				dict.Add ("sfx_Player_BreathingPant_04", sfx_Player_BreathingPant_04);
				dict.Add ("sfx_Player_BreathingScared_01", sfx_Player_BreathingScared_01);
				dict.Add ("sfx_Player_BreathingScared_02", sfx_Player_BreathingScared_02);
				dict.Add ("sfx_Player_BreathingScared_03", sfx_Player_BreathingScared_03);
				dict.Add ("sfx_Player_BreathingScared_04", sfx_Player_BreathingScared_04);
				dict.Add ("sfx_Player_Damaged_01", sfx_Player_Damaged_01);
				dict.Add ("sfx_Player_Damaged_02", sfx_Player_Damaged_02);
				dict.Add ("sfx_Player_Damaged_03", sfx_Player_Damaged_03);
				dict.Add ("sfx_Player_Damaged_04", sfx_Player_Damaged_04);
				dict.Add ("sfx_Player_Death_01", sfx_Player_Death_01);
				dict.Add ("sfx_Player_Death_02", sfx_Player_Death_02);
				dict.Add ("sfx_Player_Death_03", sfx_Player_Death_03);
				dict.Add ("sfx_Player_Death_04", sfx_Player_Death_04);
				dict.Add ("sfx_Player_Heartbeat_01", sfx_Player_Heartbeat_01);
				dict.Add ("sfx_Player_Heartbeat_02", sfx_Player_Heartbeat_02);
				dict.Add ("sfx_Player_Heartbeat_03", sfx_Player_Heartbeat_03);
				dict.Add ("sfx_Player_Heartbeat_04", sfx_Player_Heartbeat_04);
				dict.Add ("sfx_Player_RollFatMoko_01", sfx_Player_RollFatMoko_01);
				dict.Add ("sfx_Player_RollFatMoko_02", sfx_Player_RollFatMoko_02);
				dict.Add ("sfx_Player_RollFatMoko_03", sfx_Player_RollFatMoko_03);
				dict.Add ("sfx_Player_RollFatMoko_04", sfx_Player_RollFatMoko_04);
				dict.Add ("sfx_Player_Tahu_01", sfx_Player_Tahu_01);
				dict.Add ("sfx_Player_Tahu_02", sfx_Player_Tahu_02);
				dict.Add ("sfx_Player_Tahu_03", sfx_Player_Tahu_03);
				dict.Add ("sfx_Player_Tahu_04", sfx_Player_Tahu_04);
				dict.Add ("sfx_Player_ThrowMoko_01", sfx_Player_ThrowMoko_01);
				dict.Add ("sfx_Player_ThrowMoko_02", sfx_Player_ThrowMoko_02);
				dict.Add ("sfx_Player_ThrowMoko_03", sfx_Player_ThrowMoko_03);
				dict.Add ("sfx_Player_ThrowMoko_04", sfx_Player_ThrowMoko_04);

				// Footstep keys combine surface, action, an optional L or R part and a variant
				// number, as in "sfx_Player_DirtRun_L_02". Jump keys use "Dn" or "Up" instead and
				// have no L or R part, so adding one to a jump key fails the lookup.
				AudioClip sfx_Player_DirtJump_Dn_01 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Dn_01");
				AudioClip sfx_Player_DirtJump_Dn_02 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Dn_02");
				AudioClip sfx_Player_DirtJump_Dn_03 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Dn_03");
				AudioClip sfx_Player_DirtJump_Dn_04 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Dn_04");
				AudioClip sfx_Player_DirtJump_Up_01 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Up_01");
				AudioClip sfx_Player_DirtJump_Up_02 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Up_02");
				AudioClip sfx_Player_DirtJump_Up_03 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Up_03");
				AudioClip sfx_Player_DirtJump_Up_04 = (AudioClip)Resources.Load ("sfx_Player_DirtJump_Up_04");
				AudioClip sfx_Player_DirtRun_L_01 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_L_01");
				AudioClip sfx_Player_DirtRun_L_02 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_L_02");
				AudioClip sfx_Player_DirtRun_L_03 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_L_03");
				AudioClip sfx_Player_DirtRun_L_04 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_L_04");
				AudioClip sfx_Player_DirtRun_R_01 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_R_01");
				AudioClip sfx_Player_DirtRun_R_02 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_R_02");
				AudioClip sfx_Player_DirtRun_R_03 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_R_03");
				AudioClip sfx_Player_DirtRun_R_04 = (AudioClip)Resources.Load ("sfx_Player_DirtRun_R_04");
				AudioClip sfx_Player_DirtWalk_L_01 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_L_01");
				AudioClip sfx_Player_DirtWalk_L_02 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_L_02");
				AudioClip sfx_Player_DirtWalk_L_03 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_L_03");
				AudioClip sfx_Player_DirtWalk_L_04 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_L_04");
				AudioClip sfx_Player_DirtWalk_R_01 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_R_01");
				AudioClip sfx_Player_DirtWalk_R_02 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_R_02");
				AudioClip sfx_Player_DirtWalk_R_03 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_R_03");
				AudioClip sfx_Player_DirtWalk_R_04 = (AudioClip)Resources.Load ("sfx_Player_DirtWalk_R_04");
				dict.Add ("sfx_Player_DirtJump_Dn_01", sfx_Player_DirtJump_Dn_01);
				dict.Add ("sfx_Player_DirtJump_Dn_02", sfx_Player_DirtJump_Dn_02);
				dict.Add ("sfx_Player_DirtJump_Dn_03", sfx_Player_DirtJump_Dn_03);
				dict.Add ("sfx_Player_DirtJump_Dn_04", sfx_Player_DirtJump_Dn_04);
				dict.Add ("sfx_Player_DirtJump_Up_01", sfx_Player_DirtJump_Up_01);
				dict.Add ("sfx_Player_DirtJump_Up_02", sfx_Player_DirtJump_Up_02);
				dict.Add ("sfx_Player_DirtJump_Up_03", sfx_Player_DirtJump_Up_03);
				dict.Add ("sfx_Player_DirtJump_Up_04", sfx_Player_DirtJump_Up_04);
				dict.Add ("sfx_Player_DirtRun_L_01", sfx_Player_DirtRun_L_01);
				dict.Add ("sfx_Player_DirtRun_L_02", sfx_Player_DirtRun_L_02);
				dict.Add ("sfx_Player_DirtRun_L_03", sfx_Player_DirtRun_L_03);
				dict.Add ("sfx_Player_DirtRun_L_04", sfx_Player_DirtRun_L_04);
				dict.Add ("sfx_Player_DirtRun_R_01", sfx_Player_DirtRun_R_01);
				dict.Add ("sfx_Player_DirtRun_R_02", sfx_Player_DirtRun_R_02);
				dict.Add ("sfx_Player_DirtRun_R_03", sfx_Player_DirtRun_R_03);
				dict.Add ("sfx_Player_DirtRun_R_04", sfx_Player_DirtRun_R_04);
				dict.Add ("sfx_Player_DirtWalk_L_01", sfx_Player_DirtWalk_L_01);
				dict.Add ("sfx_Player_DirtWalk_L_02", sfx_Player_DirtWalk_L_02);
				dict.Add ("sfx_Player_DirtWalk_L_03", sfx_Player_DirtWalk_L_03);
				dict.Add ("sfx_Player_DirtWalk_L_04", sfx_Player_DirtWalk_L_04);
				dict.Add ("sfx_Player_DirtWalk_R_01", sfx_Player_DirtWalk_R_01);
				dict.Add ("sfx_Player_DirtWalk_R_02", sfx_Player_DirtWalk_R_02);
				dict.Add ("sfx_Player_DirtWalk_R_03", sfx_Player_DirtWalk_R_03);
				dict.Add ("sfx_Player_DirtWalk_R_04", sfx_Player_DirtWalk_R_04);

				// The leaves surface repeats the dirt layout with "Leaves" in place of "Dirt".
				// Swapping only the surface word moves between them, e.g.
				// "sfx_Player_LeavesWalk_R_01".
				AudioClip sfx_Player_LeavesJump_Dn_01 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Dn_01");
				AudioClip sfx_Player_LeavesJump_Dn_02 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Dn_02");
				AudioClip sfx_Player_LeavesJump_Dn_03 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Dn_03");
				AudioClip sfx_Player_LeavesJump_Dn_04 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Dn_04");
				AudioClip sfx_Player_LeavesJump_Up_01 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Up_01");
				AudioClip sfx_Player_LeavesJump_Up_02 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Up_02");
				AudioClip sfx_Player_LeavesJump_Up_03 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Up_03");
				AudioClip sfx_Player_LeavesJump_Up_04 = (AudioClip)Resources.Load ("sfx_Player_LeavesJump_Up_04");
				AudioClip sfx_Player_LeavesRun_L_01 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_L_01");
				AudioClip sfx_Player_LeavesRun_L_02 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_L_02");
				AudioClip sfx_Player_LeavesRun_L_03 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_L_03");
				AudioClip sfx_Player_LeavesRun_L_04 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_L_04");
				AudioClip sfx_Player_LeavesRun_R_01 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_R_01");
				AudioClip sfx_Player_LeavesRun_R_02 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_R_02");
				AudioClip sfx_Player_LeavesRun_R_03 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_R_03");
				AudioClip sfx_Player_LeavesRun_R_04 = (AudioClip)Resources.Load ("sfx_Player_LeavesRun_R_04");
				AudioClip sfx_Player_LeavesWalk_L_01 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_L_01");
				AudioClip sfx_Player_LeavesWalk_L_02 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_L_02");
				AudioClip sfx_Player_LeavesWalk_L_03 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_L_03");
				AudioClip sfx_Player_LeavesWalk_L_04 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_L_04");
				AudioClip sfx_Player_LeavesWalk_R_01 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_R_01");
				AudioClip sfx_Player_LeavesWalk_R_02 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_R_02");
				AudioClip sfx_Player_LeavesWalk_R_03 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_R_03");
				AudioClip sfx_Player_LeavesWalk_R_04 = (AudioClip)Resources.Load ("sfx_Player_LeavesWalk_R_04");
				dict.Add ("sfx_Player_LeavesJump_Dn_01", sfx_Player_LeavesJump_Dn_01);
				dict.Add ("sfx_Player_LeavesJump_Dn_02", sfx_Player_LeavesJump_Dn_02);
				dict.Add ("sfx_Player_LeavesJump_Dn_03", sfx_Player_LeavesJump_Dn_03);
				dict.Add ("sfx_Player_LeavesJump_Dn_04", sfx_Player_LeavesJump_Dn_04);
				dict.Add ("sfx_Player_LeavesJump_Up_01", sfx_Player_LeavesJump_Up_01);
				dict.Add ("sfx_Player_LeavesJump_Up_02", sfx_Player_LeavesJump_Up_02);
				dict.Add ("sfx_Player_LeavesJump_Up_03", sfx_Player_LeavesJump_Up_03);
				dict.Add ("sfx_Player_LeavesJump_Up_04", sfx_Player_LeavesJump_Up_04);
				dict.Add ("sfx_Player_LeavesRun_L_01", sfx_Player_LeavesRun_L_01);
				dict.Add ("sfx_Player_LeavesRun_L_02", sfx_Player_LeavesRun_L_02);
				dict.Add ("sfx_Player_LeavesRun_L_03", sfx_Player_LeavesRun_L_03);
				dict.Add ("sfx_Player_LeavesRun_L_04", sfx_Player_LeavesRun_L_04);
				dict.Add ("sfx_Player_LeavesRun_R_01", sfx_Player_LeavesRun_R_01);
				dict.Add ("sfx_Player_LeavesRun_R_02", sfx_Player_LeavesRun_R_02);
				dict.Add ("sfx_Player_LeavesRun_R_03", sfx_Player_LeavesRun_R_03);
				dict.Add ("sfx_Player_LeavesRun_R_04", sfx_Player_LeavesRun_R_04);
				dict.Add ("sfx_Player_LeavesWalk_L_01", sfx_Player_LeavesWalk_L_01);
				dict.Add ("sfx_Player_LeavesWalk_L_02", sfx_Player_LeavesWalk_L_02);
				dict.Add ("sfx_Player_LeavesWalk_L_03", sfx_Player_LeavesWalk_L_03);
				dict.Add ("sfx_Player_LeavesWalk_L_04", sfx_Player_LeavesWalk_L_04);
				dict.Add ("sfx_Player_LeavesWalk_R_01", sfx_Player_LeavesWalk_R_01);
				dict.Add ("sfx_Player_LeavesWalk_R_02", sfx_Player_LeavesWalk_R_02);
				dict.Add ("sfx_Player_LeavesWalk_R_03", sfx_Player_LeavesWalk_R_03);
				dict.Add ("sfx_Player_LeavesWalk_R_04", sfx_Player_LeavesWalk_R_04);

				// Rock follows the same layout again with "Rock" as the surface word, with four
				// variants per action and part.
				AudioClip sfx_Player_RockJump_Dn_01 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Dn_01");
				AudioClip sfx_Player_RockJump_Dn_02 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Dn_02");
				AudioClip sfx_Player_RockJump_Dn_03 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Dn_03");
				AudioClip sfx_Player_RockJump_Dn_04 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Dn_04");
				AudioClip sfx_Player_RockJump_Up_01 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Up_01");
				AudioClip sfx_Player_RockJump_Up_02 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Up_02");
				AudioClip sfx_Player_RockJump_Up_03 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Up_03");
				AudioClip sfx_Player_RockJump_Up_04 = (AudioClip)Resources.Load ("sfx_Player_RockJump_Up_04");
				AudioClip sfx_Player_RockRun_L_01 = (AudioClip)Resources.Load ("sfx_Player_RockRun_L_01");
				AudioClip sfx_Player_RockRun_L_02 = (AudioClip)Resources.Load ("sfx_Player_RockRun_L_02");
				AudioClip sfx_Player_RockRun_L_03 = (AudioClip)Resources.Load ("sfx_Player_RockRun_L_03");
				AudioClip sfx_Player_RockRun_L_04 = (AudioClip)Resources.Load ("sfx_Player_RockRun_L_04");
				AudioClip sfx_Player_RockRun_R_01 = (AudioClip)Resources.Load ("sfx_Player_RockRun_R_01");
				AudioClip sfx_Player_RockRun_R_02 = (AudioClip)Resources.Load ("sfx_Player_RockRun_R_02");
				AudioClip sfx_Player_RockRun_R_03 = (AudioClip)Resources.Load ("sfx_Player_RockRun_R_03");
				AudioClip sfx_Player_RockRun_R_04 = (AudioClip)Resources.Load ("sfx_Player_RockRun_R_04");
				AudioClip sfx_Player_RockWalk_L_01 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_L_01");
				AudioClip sfx_Player_RockWalk_L_02 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_L_02");
				AudioClip sfx_Player_RockWalk_L_03 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_L_03");
				AudioClip sfx_Player_RockWalk_L_04 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_L_04");
				AudioClip sfx_Player_RockWalk_R_01 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_R_01");
				AudioClip sfx_Player_RockWalk_R_02 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_R_02");
				AudioClip sfx_Player_RockWalk_R_03 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_R_03");
				AudioClip sfx_Player_RockWalk_R_04 = (AudioClip)Resources.Load ("sfx_Player_RockWalk_R_04");
				dict.Add ("sfx_Player_RockJump_Dn_01", sfx_Player_RockJump_Dn_01);
				dict.Add ("sfx_Player_RockJump_Dn_02", sfx_Player_RockJump_Dn_02);
				dict.Add ("sfx_Player_RockJump_Dn_03", sfx_Player_RockJump_Dn_03);
				dict.Add ("sfx_Player_RockJump_Dn_04", sfx_Player_RockJump_Dn_04);
				dict.Add ("sfx_Player_RockJump_Up_01", sfx_Player_RockJump_Up_01);
				dict.Add ("sfx_Player_RockJump_Up_02", sfx_Player_RockJump_Up_02);
				dict.Add ("sfx_Player_RockJump_Up_03", sfx_Player_RockJump_Up_03);
				dict.Add ("sfx_Player_RockJump_Up_04", sfx_Player_RockJump_Up_04);
				dict.Add ("sfx_Player_RockRun_L_01", sfx_Player_RockRun_L_01);
				dict.Add ("sfx_Player_RockRun_L_02", sfx_Player_RockRun_L_02);
				dict.Add ("sfx_Player_RockRun_L_03", sfx_Player_RockRun_L_03);
				dict.Add ("sfx_Player_RockRun_L_04", sfx_Player_RockRun_L_04);
				dict.Add ("sfx_Player_RockRun_R_01", sfx_Player_RockRun_R_01);
				dict.Add ("sfx_Player_RockRun_R_02", sfx_Player_RockRun_R_02);
				dict.Add ("sfx_Player_RockRun_R_03", sfx_Player_RockRun_R_03);
				dict.Add ("sfx_Player_RockRun_R_04", sfx_Player_RockRun_R_04);
				dict.Add ("sfx_Player_RockWalk_L_01", sfx_Player_RockWalk_L_01);
				dict.Add ("sfx_Player_RockWalk_L_02", sfx_Player_RockWalk_L_02);
				dict.Add ("sfx_Player_RockWalk_L_03", sfx_Player_RockWalk_L_03);
				dict.Add ("sfx_Player_RockWalk_L_04", sfx_Player_RockWalk_L_04);
				dict.Add ("sfx_Player_RockWalk_R_01", sfx_Player_RockWalk_R_01);
				dict.Add ("sfx_Player_RockWalk_R_02", sfx_Player_RockWalk_R_02);
				dict.Add ("sfx_Player_RockWalk_R_03", sfx_Player_RockWalk_R_03);
				dict.Add ("sfx_Player_RockWalk_R_04", sfx_Player_RockWalk_R_04);
		
				// Wood adds a Stairs action with L and R parts that no other surface has. A Stairs
				// key with Dirt, Leaves or Rock is not in the dictionary.
				AudioClip sfx_Player_WoodJump_Dn_01 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Dn_01");
				AudioClip sfx_Player_WoodJump_Dn_02 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Dn_02");
				AudioClip sfx_Player_WoodJump_Dn_03 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Dn_03");
				AudioClip sfx_Player_WoodJump_Dn_04 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Dn_04");
				AudioClip sfx_Player_WoodJump_Up_01 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Up_01");
				AudioClip sfx_Player_WoodJump_Up_02 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Up_02");
				AudioClip sfx_Player_WoodJump_Up_03 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Up_03");
				AudioClip sfx_Player_WoodJump_Up_04 = (AudioClip)Resources.Load ("sfx_Player_WoodJump_Up_04");
				AudioClip sfx_Player_WoodRun_L_01 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_L_01");
				AudioClip sfx_Player_WoodRun_L_02 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_L_02");
				AudioClip sfx_Player_WoodRun_L_03 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_L_03");
				AudioClip sfx_Player_WoodRun_L_04 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_L_04");
				AudioClip sfx_Player_WoodRun_R_01 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_R_01");
				AudioClip sfx_Player_WoodRun_R_02 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_R_02");
				AudioClip sfx_Player_WoodRun_R_03 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_R_03");
				AudioClip sfx_Player_WoodRun_R_04 = (AudioClip)Resources.Load ("sfx_Player_WoodRun_R_04");
				AudioClip sfx_Player_WoodStairs_L_01 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_L_01");
				AudioClip sfx_Player_WoodStairs_L_02 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_L_02");
				AudioClip sfx_Player_WoodStairs_L_03 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_L_03");
				AudioClip sfx_Player_WoodStairs_L_04 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_L_04");
				AudioClip sfx_Player_WoodStairs_R_01 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_R_01");
				AudioClip sfx_Player_WoodStairs_R_02 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_R_02");
				AudioClip sfx_Player_WoodStairs_R_03 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_R_03");
				AudioClip sfx_Player_WoodStairs_R_04 = (AudioClip)Resources.Load ("sfx_Player_WoodStairs_R_04");
				AudioClip sfx_Player_WoodWalk_L_01 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_L_01");
				AudioClip sfx_Player_WoodWalk_L_02 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_L_02");
				AudioClip sfx_Player_WoodWalk_L_03 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_L_03");
				AudioClip sfx_Player_WoodWalk_L_04 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_L_04");
				AudioClip sfx_Player_WoodWalk_R_01 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_R_01");
				AudioClip sfx_Player_WoodWalk_R_02 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_R_02");
				AudioClip sfx_Player_WoodWalk_R_03 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_R_03");
				AudioClip sfx_Player_WoodWalk_R_04 = (AudioClip)Resources.Load ("sfx_Player_WoodWalk_R_04");
				dict.Add ("sfx_Player_WoodJump_Dn_01", sfx_Player_WoodJump_Dn_01);
				dict.Add ("sfx_Player_WoodJump_Dn_02", sfx_Player_WoodJump_Dn_02);
				dict.Add ("sfx_Player_WoodJump_Dn_03", sfx_Player_WoodJump_Dn_03);
				dict.Add ("sfx_Player_WoodJump_Dn_04", sfx_Player_WoodJump_Dn_04);
				dict.Add ("sfx_Player_WoodJump_Up_01", sfx_Player_WoodJump_Up_01);
				dict.Add ("sfx_Player_WoodJump_Up_02", sfx_Player_WoodJump_Up_02);
				dict.Add ("sfx_Player_WoodJump_Up_03", sfx_Player_WoodJump_Up_03);
				dict.Add ("sfx_Player_WoodJump_Up_04", sfx_Player_WoodJump_Up_04);
				dict.Add ("sfx_Player_WoodRun_L_01", sfx_Player_WoodRun_L_01);
				dict.Add ("sfx_Player_WoodRun_L_02", sfx_Player_WoodRun_L_02);
				dict.Add ("sfx_Player_WoodRun_L_03", sfx_Player_WoodRun_L_03);
				dict.Add ("sfx_Player_WoodRun_L_04", sfx_Player_WoodRun_L_04);
				dict.Add ("sfx_Player_WoodRun_R_01", sfx_Player_WoodRun_R_01);
				dict.Add ("sfx_Player_WoodRun_R_02", sfx_Player_WoodRun_R_02);
				dict.Add ("sfx_Player_WoodRun_R_03", sfx_Player_WoodRun_R_03);
				dict.Add ("sfx_Player_WoodRun_R_04", sfx_Player_WoodRun_R_04);
				dict.Add ("sfx_Player_WoodStairs_L_01", sfx_Player_WoodStairs_L_01);
				dict.Add ("sfx_Player_WoodStairs_L_02", sfx_Player_WoodStairs_L_02);
				dict.Add ("sfx_Player_WoodStairs_L_03", sfx_Player_WoodStairs_L_03);
				dict.Add ("sfx_Player_WoodStairs_L_04", sfx_Player_WoodStairs_L_04);
				dict.Add ("sfx_Player_WoodStairs_R_01", sfx_Player_WoodStairs_R_01);
				dict.Add ("sfx_Player_WoodStairs_R_02", sfx_Player_WoodStairs_R_02);
				dict.Add ("sfx_Player_WoodStairs_R_03", sfx_Player_WoodStairs_R_03);
				dict.Add ("sfx_Player_WoodStairs_R_04", sfx_Player_WoodStairs_R_04);
				dict.Add ("sfx_Player_WoodWalk_L_01", sfx_Player_WoodWalk_L_01);
				dict.Add ("sfx_Player_WoodWalk_L_02", sfx_Player_WoodWalk_L_02);
				dict.Add ("sfx_Player_WoodWalk_L_03", sfx_Player_WoodWalk_L_03);
				dict.Add ("sfx_Player_WoodWalk_L_04", sfx_Player_WoodWalk_L_04);
				dict.Add ("sfx_Player_WoodWalk_R_01", sfx_Player_WoodWalk_R_01);
				dict.Add ("sfx_Player_WoodWalk_R_02", sfx_Player_WoodWalk_R_02);
				dict.Add ("sfx_Player_WoodWalk_R_03", sfx_Player_WoodWalk_R_03);
				// Start ends here with every key above present, though any resource that failed to
				// load has a null value. Nothing else in this component adds or removes entries
				// afterwards.
				dict.Add ("sfx_Player_WoodWalk_R_04", sfx_Player_WoodWalk_R_04);
		}

		// Update is called once per frame
		void Update ()
		{
				// Runs every frame rather than only when the value changes. Any code that writes
				// AudioListener.volume directly is overridden on the next frame; a script setting
				// the listener to 0 while the static value stays 1.0 hears sound again one frame
				// later.
				AudioListener.volume = volume;
		}

		/// <summary>
		/// Configures a caller-supplied AudioSource and plays the named clip once from the start.
		/// The volume parameter shadows the static master volume, so here it is the per-source
		/// level, which the listener volume scales at output. Only the listed properties are
		/// written, so the source keeps whatever rolloff and spatial settings it already had; by
		/// default min and max distance are both 1.
		/// </summary>
		public void PlayClip (string name, AudioSource source, float volume = 1.0f, float maxDistance = 1, float pitch = 1, float minDistance = 1.0f, int priority = 128, int spread = 0)
		{
		
				// Indexing throws KeyNotFoundException for an unknown name before any property
				// changes, so a bad name leaves the source untouched. A key whose resource failed
				// to load assigns a null clip instead.
				source.clip = dict [name];
				// Parameter order differs from PlayAudioClip. Here it is volume, maxDistance,
				// pitch, minDistance, priority, spread, so a positional third argument is pitch
				// here but minDistance there.
				source.maxDistance = maxDistance;
				source.minDistance = minDistance;			
				// AudioSource priority ranges from 0 to 256, with lower values more important. The
				// default of 128 matches Unity's default for new sources.
				source.priority = priority;
				// Spread is the stereo spread angle in degrees, from 0 to 360; the int argument is
				// widened to the float property.
				source.spread = spread;
				// Set explicitly because the same source may last have been used by
				// PlayClipLooping. Without this line, a source that once looped would keep looping
				// every clip played here.
				source.loop = false;
				source.volume = volume;
				// Pitch also changes playback speed, so a pitch of 2 plays a one-second clip in
				// about half a second.
				source.pitch = pitch;
				// Play starts the clip from its beginning and cuts off whatever the source was
				// playing. Two sounds sharing one source means only the later call is heard.
				source.Play ();

		}

		/// <summary>
		/// Works like PlayClip except that loop is true, so the clip repeats until StopClip,
		/// PauseClip or another play call on the same source. Parameters and defaults are otherwise
		/// identical.
		/// </summary>
		public void PlayClipLooping (string name, AudioSource source, float volume = 1.0f, float maxDistance = 1, float pitch = 1, float minDistance = 1.0f, int priority = 128, int spread = 0)
		{
		
				source.clip = dict [name];
				source.maxDistance = maxDistance;
				source.minDistance = minDistance;
				source.priority = priority;
				source.spread = spread;
				// Loop stays set on the source after this call. PlayClip resets it to false, but
				// any other code that plays through this source directly inherits looping.
				source.loop = true;
				source.volume = volume;
				source.pitch = pitch;
				source.Play ();
		}

		/// <summary>
		/// The name must be a key, or KeyNotFoundException is thrown before Pause runs. Pause acts
		/// on the source whichever key is passed; the key only decides which clip the source holds
		/// afterwards.
		/// </summary>
		public void PauseClip (string name, AudioSource source)
		{
		
				source.clip = dict [name];
				source.Pause ();
		
		}

		/// <summary>
		/// Uses the same lookup as PauseClip, then Stop. The source ends up holding the named clip,
		/// and the next Play on it starts at the beginning.
		/// </summary>
		public void StopClip (string name, AudioSource source)
		{
		
				source.clip = dict [name];
				source.Stop ();
		
		}

		/// <summary>
		/// Creates a new GameObject at the given position with its own AudioSource, plays the named
		/// clip once with linear rolloff, and schedules the object for destruction after the clip's
		/// length. Parameter order is volume (required), maxDistance, minDistance, spread,
		/// priority, unlike PlayClip. The returned source is usable only until that timer fires;
		/// after that, Unity's truth test on it is false.
		/// </summary>
		public AudioSource PlayAudioClip (string name, Vector3 position, float volume, float maxDistance = 10, float minDistance = 10, int spread = 0, int priority = 128)
		{

				// Each call creates its own object, and every object lives until its own timer
				// expires. Ten calls with a 3-second clip leave ten objects alive for 3 seconds.
				GameObject soundCreator = new GameObject ("One shot audio");
	
				// Position is set once and the object follows nothing, so the sound stays where
				// the emitter was at call time.
				soundCreator.transform.position = position;
				// AddComponent gives a source with Unity's defaults for every property not written
				// below, such as pitch 1 and loop off.
				AudioSource asource = soundCreator.AddComponent <AudioSource> ();
				// Throws KeyNotFoundException for an unknown name after the GameObject has already
				// been created. That object then stays in the scene with no destruction scheduled.
				asource.clip = dict [name];
				asource.volume = volume;
				asource.maxDistance = maxDistance;
				asource.minDistance = minDistance;
				asource.spread = spread;
				asource.priority = priority;
				// Only this method sets the rolloff mode. PlayClip and PlayClipLooping leave the
				// caller's source with its existing mode, so the same distance values can
				// attenuate differently between the two paths.
				asource.rolloffMode = AudioRolloffMode.Linear;
				// Plays at the default pitch of 1, which is what makes the clip's length below
				// match the playback time.
				asource.Play ();
				// Unity's truth test is false for a null clip, which is what a missing resource
				// leaves in the dictionary. The check runs after Play, so the source has already
				// been told to play in both branches.
				if (dict [name]) {
						// Destroy takes its delay in seconds, so the object and its source are
						// removed as playback ends. A 2.5-second clip is destroyed 2.5 seconds
						// after this call.
						Object.Destroy (soundCreator, dict [name].length);
				}				
				else {
						// The warning names this manager's GameObject and the requested key. In
						// this branch the created object is left in the scene with no destruction
						// scheduled.
						Debug.LogWarning (transform.name + ": Failed to destroy " + name);
				}
		
				// Returned so the caller can adjust the playing source, for example its volume or
				// pitch. Changing pitch does not move the destruction time already scheduled from
				// the clip's length.
				return asource;		
		}
}
