// The game's scenes built in code as their Unity scenes would be: objects, components, inspector values,
// prefabs, and the blank placeholder art, movies, animation clips and sound names the scripts look for.
// Used by examples/Play and by the tests.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program compares the requested scene against this name, and the level's exit volume sends
	/// the player back to it.
	/// </summary>
	public const string MenuScene = "MainMenuPulse";

	// Prefabs of the level being built, shared by its builders
	static GameObject marker, footprintLeft, footprintRight, bossFootprint, zzz, bones, fluff, puff;

	// The main menu: the logo movie, the menu screens on one object, the swooping camera, the source
	// animation and the dust. Returns the menu object.
	public static GameObject BuildMenu()
	{
		// The reset comes first and takes the scene name; every object below is made after it.
		Engine.Reset(MenuScene);

		GameObject cameraObject = Make("Main Camera", null, new Vector3(0, 2, -10));
		cameraObject.tag = "MainCamera";
		Camera camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<AudioListener>();
		// The menu camera's swoop is 5 s and plays once.
		Clip(cameraObject, "CameraSwoop", 5f, false);

		GameObject source = Make("MainMenuSource", null, new Vector3(0, 2, 0));
		// The source object and the SourceAnim object are separate: one holds the 2 s out clip,
		// the other the 12 s in clip.
		Clip(source, "MainMenuSourceOut", 2f, false);

		GameObject sourceAnim = Make("SourceAnim", null, new Vector3(0, 2, 0));
		Clip(sourceAnim, "MainMenuSourceIn", 12f, false);
		sourceAnim.AddComponent<SourceAnimation>();
		// Play Automatically
		sourceAnim.animation.Play();

		GameObject dusts = Make("Dusts", null, Vector3.zero);
		// Three dust emitters at x -4, 0 and 4 (i * 4 - 4), all children of Dusts, which is what
		// MainMenu is given.
		for (int i = 0; i < 3; i++)
		{
			// Play On Awake
			Make("Dust" + i, dusts, new Vector3(i * 4 - 4, 0, 0)).AddComponent<ParticleSystem>().Play();
		}

		// One object holds every menu screen, so GetComponents below finds them all together.
		GameObject menu = Make("Menu", null, Vector3.zero);
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.sourceObj = source;
		mainMenu.sourceAnim = sourceAnim;
		mainMenu.dusts = dusts;
		mainMenu.statTracking = true;
		// The music plays on awake; the second source is the ting the buttons play
		Sound(menu, "music_MainTheme", 120f, true).Play();
		Sound(menu, "sfx_Asset_WindChime01_01", 1f, false);
		menu.AddComponent<GUIFade>();
		menu.AddComponent<LevelSelect>();
		menu.AddComponent<OptionsMenu>();
		ControlsMenu controls = menu.AddComponent<ControlsMenu>();
		// Two control pictures, PC first and then Xbox, in this array order.
		controls.textureControlsArray = new Texture2D[] { Tex("ControlsPC", 825, 512), Tex("ControlsXbox", 1000, 512) };
		CreditsMenu credits = menu.AddComponent<CreditsMenu>();
		credits.textureCreditsArray = new Texture2D[] { Tex("CreditsTeam", 1024, 512), Tex("CreditsArt", 1024, 1024),
			Tex("CreditsSound", 1024, 1024), Tex("CreditsThanks", 1024, 1024) };
		menu.AddComponent<QuitScreen>();
		menu.AddComponent<HeadphonesMenu>();
		menu.AddComponent<ControllerMenuInputNav>();

		GameObject movieObject = Make("Movie", null, new Vector3(0, 2, -9));
		// The logo movie is the renderer's starting texture and the first array entry; the 25 s
		// cinematic comes second.
		MovieTexture logo = new MovieTexture { name = "LogoMovie", duration = 6f, width = 1280, height = 720 };
		MovieTexture cinematic = new MovieTexture { name = "IntroCinematic", duration = 25f, width = 1280, height = 720 };
		movieObject.AddComponent<MeshRenderer>().material.mainTexture = logo;
		Movie movie = movieObject.AddComponent<Movie>();
		movie.movieTextureArray = new MovieTexture[] { logo, cinematic };

		// The movie screen lives on its own object, so it is added to the menu's BaseGUI
		// components to get the same camera and art.
		List<BaseGUI> screens = new List<BaseGUI>(menu.GetComponents<BaseGUI>());
		screens.Add(movie);
		foreach (BaseGUI screen in screens)
		{
			screen.cameraMain = camera;
			// Art reads the fields of the live component, so it must run after AddComponent and
			// after any texture arrays are set.
			Art(screen);
		}
		return menu;
	}

	// A level: the controller object, the ground, the player rig, a checkpoint, one sleeping moko at its
	// nest, the boss on its path nodes, the wind and a LoadLevelVolume back to the menu. Returns the player.
	public static GameObject BuildLevel(string name)
	{
		Engine.Reset(name);
		// These layer numbers match the ones assigned below: 8 for the player, 10 for mokos, 13
		// for the fat moko and 14 for the boss.
		Engine.SetLayerName(8, "Player");
		Engine.SetLayerName(9, "fpcam");
		Engine.SetLayerName(10, "mokos");
		Engine.SetLayerName(13, "Interactable");
		Engine.SetLayerName(14, "Boss");

		// The shared prefab fields keep the previous build's objects until they are reassigned, so
		// they are made before any moko, boss or sound source reads them; building one later would
		// hand out the old one.
		marker = Prefab("OPSMarker");
		footprintLeft = Footprint("FootprintL", false);
		footprintRight = Footprint("FootprintR", false);
		bossFootprint = Footprint("BossFootprint", true);
		zzz = Prefab("Zzz");
		zzz.AddComponent<ParticleSystem>();
		bones = Prefab("MokoBones");
		bones.AddComponent<MeshRenderer>();
		fluff = Prefab("MokoFluff");
		fluff.AddComponent<ParticleSystem>();
		puff = Prefab("MokoPuff");
		puff.AddComponent<ParticleSystem>();
		// The moko prefab comes after zzz, bones, fluff and puff because Moko copies them into its
		// scripts.
		GameObject mokoPrefab = Moko("Moko", Vector3.zero, true);

		GameObject controller = Make("Controller", null, Vector3.zero);
		controller.AddComponent<OPSController>();
		controller.AddComponent<SoundManager>();
		WorldGrid grid = controller.AddComponent<WorldGrid>();
		// The grid spans -100 to 100 in x and z, the same area as the 200 by 200 ground.
		grid.cornerA = new Vector3(-100, 0, -100);
		grid.cornerB = new Vector3(100, 0, 100);
		controller.AddComponent<DepthFogController>();

		// Centred at y -0.5 with a height of 1, so the ground's top is at y 0.
		GameObject ground = Make("Ground", null, new Vector3(0, -0.5f, 0));
		ground.isStatic = true;
		ground.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
		ground.AddComponent<MeshRenderer>();
		ground.AddComponent<MaterialType>().materialType = MaterialType.eMaterialType.Dirt;
		// Shows the sound that reaches it
		ground.AddComponent<OPSUpdater>();

		GameObject checkpoint = Make("Checkpoint", null, new Vector3(0, 1, 0));
		// The 4 by 2 by 4 trigger sits around (0, 1, 0), the player's starting point, and it is
		// the player's start checkpoint.
		Trigger(checkpoint.AddComponent<BoxCollider>()).size = new Vector3(4, 2, 4);
		checkpoint.AddComponent<Checkpoint>();

		GameObject player = Player(mokoPrefab, checkpoint);

		// The level gets its own menu navigator, marked as in game, apart from the menu scene's
		// one.
		Make("ControllerMenuInputNav", null, Vector3.zero).AddComponent<ControllerMenuInputNav>().isInGame = true;

		GameObject nest = Make("MokoNest", null, new Vector3(0, 0.5f, 8));
		nest.AddComponent<MeshRenderer>();
		// The moko sleeps at the nest's own position and is linked to it through nestCheckpoint.
		GameObject moko = Moko("Moko", new Vector3(0, 0.5f, 8), false);
		moko.GetComponent<MokoController>().nestCheckpoint = nest;

		// The boss path is far from the start: its nodes run from -50 to -30 in x and z.
		Boss(new Vector3(-40, 0, -40));

		// The wind the console's Q/E cheat jumps ahead; Play Automatically
		GameObject wind = Make("WindBlow", null, new Vector3(0, 5, 0));
		Clip(wind, "WindBlow", 10f, true);
		wind.animation.Play();

		// The exit trigger is 30 units behind the start, 10 wide and 2 deep, and loads the menu.
		GameObject exit = Make("LevelEnd", null, new Vector3(0, 1, -30));
		Trigger(exit.AddComponent<BoxCollider>()).size = new Vector3(10, 4, 2);
		exit.AddComponent<LoadLevelVolume>().scene = MenuScene;
		return player;
	}

	// The player rig that PlayerController, CameraController and PulseGUI expect:
	// Player (feet) > CamHolder > Main Camera > Tahu Camera.
	static GameObject Player(GameObject mokoPrefab, GameObject checkpoint)
	{
		// Starts at y 1, above the ground top at 0; the feet children below sit at y -0.9 from
		// here.
		GameObject player = Make("Player", null, new Vector3(0, 1, 0));
		player.tag = "Player";
		player.layer = 8;
		player.AddComponent<CharacterController>();
		player.AddComponent<PlayerController>().fatMokoPushForce = 1000f;
		MokoManager mokos = player.AddComponent<MokoManager>();
		mokos.mokoPrefab = mokoPrefab;
		mokos.MokoRotW = 1;
		// The held moko's placement on screen, as fractions of the view plus a depth of 1.2.
		mokos.mokoScreenPos = new Vector3(0.75f, 0.2f, 1.2f);
		player.AddComponent<CheckpointTracker>().startCheckpoint = checkpoint;
		player.AddComponent<ThreatTracker>();
		PlayerAnimSound voice = player.AddComponent<PlayerAnimSound>();
		// Names gives numbers from 01: this line makes sfx_Player_DirtJump_Dn_01 to _04.
		voice.jumpDirtSounds = Names("sfx_Player_DirtJump_Dn_{0:00}", 4);
		voice.jumpRockSounds = Names("sfx_Player_RockJump_Dn_{0:00}", 4);
		voice.jumpWoodSounds = Names("sfx_Player_WoodJump_Dn_{0:00}", 4);
		voice.jumpLeavesSounds = Names("sfx_Player_LeavesJump_Dn_{0:00}", 4);
		voice.breathingSounds = Names("sfx_Player_Breathing_{0:00}", 4);
		voice.breathingHeavySounds = Names("sfx_Player_BreathingHeavy_{0:00}", 4);
		voice.breathingJumpExhaleSounds = Names("sfx_Player_BreathingJump_Exhale_{0:00}", 4);
		voice.breathingPantSounds = Names("sfx_Player_BreathingPant_{0:00}", 4);
		voice.playerDamagedSounds = Names("sfx_Player_Damaged_{0:00}", 4);
		voice.playerDeathSounds = Names("sfx_Player_Death_{0:00}", 4);
		voice.gaspSounds = Names("sfx_Player_BreathingScared_{0:00}", 4);
		voice.playerRollFatSounds = Names("sfx_Player_RollFatMoko_{0:00}", 4);
		voice.throwMokoSounds = Names("sfx_Player_ThrowMoko_{0:00}", 4);
		// Landings make a sound the boss hears
		Source(player, OPSTrigger.eTriggerTypeOptions.SpawnCopy, 8f, true);
		Console console = player.AddComponent<Console>();
		console.mokoPrefab = mokoPrefab;
		// The nyan cheat's moko: a trail and a tune of its own when thrown
		console.nyanPrefab = Moko("NyanMoko", Vector3.zero, true);
		// Only this prefab is flagged nyan; the normal moko prefab is left as built.
		console.nyanPrefab.GetComponent<MokoController>().nyan = true;
		console.nyanPrefab.AddComponent<TrailRenderer>();
		console.nyanPrefab.AddComponent<nyan>().music = new AudioClip { name = "NyanMusic", length = 4f };
		// Built here, after zzz exists, because FatMoko gives its controller that prefab.
		console.fatMokoPrefab = FatMoko("FatMoko", Vector3.zero, true);
		// The ballsofsteel cheat turns it on
		ThrowVoice throwVoice = player.AddComponent<ThrowVoice>();
		throwVoice.objectToThrow = Prefab("Ball");
		throwVoice.objectToThrow.AddComponent<SphereCollider>();
		throwVoice.objectToThrow.AddComponent<Rigidbody>();
		// The ball thrower starts off; only the cheat turns it on.
		throwVoice.enabled = false;
		player.AddComponent<PlayerInput>();
		// Breathing, landing, voice, ear ring
		for (int i = 0; i < 4; i++)
		{
			player.AddComponent<AudioSource>();
		}

		GameObject left = Make("LeftFoot", player, new Vector3(-0.2f, -0.9f, 0));
		GameObject right = Make("RightFoot", player, new Vector3(0.2f, -0.9f, 0));
		// Both feet are SpawnCopy sources, so Source leaves them disabled and only their copies
		// sound.
		Source(left, OPSTrigger.eTriggerTypeOptions.SpawnCopy, 5f, false);
		Source(right, OPSTrigger.eTriggerTypeOptions.SpawnCopy, 5f, false);

		// The camera sits 0.7 above the player's centre; CamHit plays once on this holder.
		GameObject camHolder = Make("CamHolder", player, new Vector3(0, 0.7f, 0));
		Clip(camHolder, "CamHit", 1f, false);

		GameObject cameraObject = Make("Main Camera", camHolder, Vector3.zero);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<AudioListener>();
		CameraController view = cameraObject.AddComponent<CameraController>();
		// Curve takes time and value pairs: (0, 0), (1, 0.03), (2, 0) rises and returns over 2 s;
		// walk repeats every 0.5 s and sprint every 0.35 s.
		view.bobStand = Curve(0, 0, 1, 0.03f, 2, 0);
		view.shiftStand = Curve(0, 0, 1, 0.01f, 2, 0);
		view.rollStand = Curve(0, 0, 1, 0.2f, 2, 0);
		view.bobWalk = Curve(0, 0, 0.25f, -0.06f, 0.5f, 0);
		view.shiftWalk = Curve(0, 0, 0.25f, 0.03f, 0.5f, 0);
		view.rollWalk = Curve(0, 0, 0.25f, 1, 0.5f, 0);
		view.bobSprint = Curve(0, 0, 0.18f, -0.1f, 0.35f, 0);
		view.shiftSprint = Curve(0, 0, 0.18f, 0.05f, 0.35f, 0);
		view.rollSprint = Curve(0, 0, 0.18f, 2, 0.35f, 0);
		// Two keys only: 1 at time 0 down to 0 at time 1.
		view.tahuFade = Curve(0, 1, 1, 0);
		view.tahuFadeBlack = Curve(0, 1, 1, 0);
		view.redFlash = Curve(0, 0, 0.1f, 0.8f, 0.6f, 0);
		view.vignette = Curve(0, 0, 0.2f, 1, 2, 0);
		view.fadeToWhite = Curve(0, 0, 0.5f, 1, 2, 0);
		view.jumpLandY = Curve(0, 0, 0.1f, -0.2f, 0.4f, 0);
		// Both arrays keep the left, right order, so each foot lines up with its footprint.
		view.feet = new GameObject[] { left, right };
		view.footsteps = new GameObject[] { footprintLeft, footprintRight };
		// A 1280 by 720 target with a 24-bit depth buffer.
		view.tahuRT = new RenderTexture(1280, 720, 24) { name = "TahuRT" };
		Art(view);
		PulseGUI gui = cameraObject.AddComponent<PulseGUI>();
		// 1 << 13 is 8192, a mask of layer 13 alone, which is where the fat moko is put.
		gui.interactable = 1 << 13;
		Art(gui);
		EnvironmentAnimSound steps = cameraObject.AddComponent<EnvironmentAnimSound>();
		steps.dirtFootstepsSounds = Names("sfx_Player_DirtWalk_L_{0:00}", 4);
		steps.dirtFootstepsRSounds = Names("sfx_Player_DirtWalk_R_{0:00}", 4);
		steps.rockFootstepsSounds = Names("sfx_Player_RockWalk_L_{0:00}", 4);
		steps.rockFootstepsRSounds = Names("sfx_Player_RockWalk_R_{0:00}", 4);
		steps.leavesFootstepsSounds = Names("sfx_Player_LeavesWalk_L_{0:00}", 4);
		steps.leavesFootstepsRSounds = Names("sfx_Player_LeavesWalk_R_{0:00}", 4);
		steps.woodFoodstepsSounds = Names("sfx_Player_WoodWalk_L_{0:00}", 4);
		steps.woodFoodstepsRSounds = Names("sfx_Player_WoodWalk_R_{0:00}", 4);
		steps.dirtRunstepsSounds = Names("sfx_Player_DirtRun_L_{0:00}", 4);
		steps.dirtRunstepsRSounds = Names("sfx_Player_DirtRun_R_{0:00}", 4);
		steps.rockRunstepsSounds = Names("sfx_Player_RockRun_L_{0:00}", 4);
		steps.rockRunstepsRSounds = Names("sfx_Player_RockRun_R_{0:00}", 4);
		steps.leavesRunstepsSounds = Names("sfx_Player_LeavesRun_L_{0:00}", 4);
		steps.leavesRunstepsRSounds = Names("sfx_Player_LeavesRun_R_{0:00}", 4);
		steps.woodRunstepsSounds = Names("sfx_Player_WoodRun_L_{0:00}", 4);
		steps.woodRunstepsRSounds = Names("sfx_Player_WoodRun_R_{0:00}", 4);
		// Footsteps, stingers, menu ting
		for (int i = 0; i < 3; i++)
		{
			cameraObject.AddComponent<AudioSource>();
		}
		// The Tahu camera is a child of the main camera, so it follows every view move.
		Make("Tahu Camera", cameraObject, Vector3.zero).AddComponent<Camera>();
		return player;
	}

	// A moko, in the scene or as a prefab: body, legacy animations, sounds, eyes, thrown trail,
	// constant hum and follow trigger.
	static GameObject Moko(string name, Vector3 position, bool prefab)
	{
		// A prefab is taken out of the scene before its components are added; a scene moko is
		// placed at the given position.
		GameObject moko = prefab ? Prefab(name) : Make(name, null, position);
		// The body, mesh, trail and hum all go on layer 10.
		moko.layer = 10;
		moko.AddComponent<SphereCollider>().radius = 0.5f;
		moko.AddComponent<Rigidbody>();
		// idle, walk, thrown and sleep loop; idle01 to idle03 and jump play once.
		Clip(moko, "idle", 2f, true);
		Clip(moko, "idle01", 2f, false);
		Clip(moko, "idle02", 2f, false);
		Clip(moko, "idle03", 2f, false);
		Clip(moko, "walk", 0.8f, true);
		Clip(moko, "jump", 0.6f, false);
		Clip(moko, "thrown", 1f, true);
		Clip(moko, "sleep", 3f, true);
		MokoController brain = moko.AddComponent<MokoController>();
		brain.Zzzzzz = zzz;
		brain.mokoBones = bones;
		brain.mokoPuff = puff;
		MokoAnimSound voice = moko.AddComponent<MokoAnimSound>();
		voice.mokoFluff = fluff;
		// Counts differ from list to list: 8 reactions, 16 talk lines and 14 pick-up lines, each
		// numbered from 01.
		voice.bounceSounds = Names("sfx_Moko_HitSurface_reaction_{0:00}", 8);
		voice.dirtBounceSounds = Names("sfx_Moko_HitSurface_dirtgrass_{0:00}", 4);
		voice.rockBounceSounds = Names("sfx_Moko_HitSurface_rock_{0:00}", 4);
		voice.woodBounceSounds = Names("sfx_Moko_HitSurface_wood_{0:00}", 4);
		voice.leavesBounceSounds = Names("sfx_Moko_HitSurface_leaves_{0:00}", 4);
		voice.idleSounds = Names("sfx_Moko_Idle_{0:00}", 4);
		voice.throwMokoSounds = Names("sfx_Moko_Thrown_Vox_{0:00}", 8);
		voice.activatingSounds = new string[] { "sfx_Moko_Activating" };
		voice.woodMachineSounds = Names("sfx_Asset_WoodMachine_{0:00}", 5);
		voice.deathSounds = Names("sfx_Moko_Eaten_{0:00}", 4);
		voice.returningSounds = Names("sfx_Moko_Acquired_{0:00}", 8);
		voice.followSounds = Names("sfx_Moko_Talk_{0:00}", 16);
		voice.pickedUpSounds = Names("sfx_Moko_Vox_Lite_{0:00}", 14);
		voice.snoreSounds = new string[] { "sfx_Moko_Idle" };
		voice.giggleSounds = Names("sfx_Moko_Giggle_{0:00}", 8);
		voice.bossChasingSounds = Names("sfx_Moko_Vox_Heavy_{0:00}", 8);
		// Bounces while thrown make a sound the boss hears
		Source(moko, OPSTrigger.eTriggerTypeOptions.Collide, 6f, true);
		for (int i = 0; i < 3; i++)
		{
			moko.AddComponent<AudioSource>();
		}

		GameObject mesh = Make("MokoMesh", moko, Vector3.zero);
		mesh.layer = 10;
		// Two materials in this order: body first, then eyes.
		mesh.AddComponent<MeshRenderer>().materials = new Material[] { new Material { name = "MokoBody" }, new Material { name = "MokoEyes" } };
		mesh.AddComponent<AnimateTextureMoko>().textureArray = new Texture[] { Tex("MokoSkin1", 256, 256), Tex("MokoSkin2", 256, 256), Tex("MokoSkin3", 256, 256) };

		GameObject trail = Make("ThrownTrail", moko, Vector3.zero);
		trail.layer = 10;
		trail.AddComponent<ParticleSystem>();

		GameObject hum = Make("ConstantSource", moko, Vector3.zero);
		hum.layer = 10;
		// Spawned, persistent and kept at its end; these lines undo the destroy-on-end that Source
		// sets for every other source.
		OPSSource humSource = Source(hum, OPSTrigger.eTriggerTypeOptions.Spawned, 2f, false);
		humSource.isPersistent = true;
		humSource.destroyOnEnd = false;

		GameObject follow = Make("FollowTrigger", moko, Vector3.zero);
		// Radius 2 around the moko's centre, as a trigger.
		Trigger(follow.AddComponent<SphereCollider>()).radius = 2f;
		return moko;
	}

	// The fat moko, in the scene or as a prefab: a heavy interactable body on layer 13 with its clips,
	// voice and rolling sources, the Zzz it sleeps under and the eyes child.
	public static GameObject FatMoko(string name, Vector3 position, bool prefab)
	{
		GameObject fat = prefab ? Prefab(name) : Make(name, null, position);
		// Layer 13 is the one PulseGUI's interactable mask covers.
		fat.layer = 13;
		fat.AddComponent<SphereCollider>().radius = 1f;
		// A mass of 100, against the default rigidbody on a moko.
		fat.AddComponent<Rigidbody>().mass = 100f;
		Clip(fat, "idle", 1f, true);
		Clip(fat, "breathing", 1f, true);
		Clip(fat, "breathingAngry", 1f, true);
		Clip(fat, "startled", 1f, false);
		Clip(fat, "roll", 1f, true);
		Clip(fat, "struggleUp", 1f, false);
		// Voice, rolling
		fat.AddComponent<AudioSource>();
		fat.AddComponent<AudioSource>();
		// Takes the shared zzz, so FatMoko relies on BuildLevel having made it first.
		fat.AddComponent<FatMokoController>().Zzzzzz = zzz;
		FatMokoAnimSound voice = fat.AddComponent<FatMokoAnimSound>();
		voice.idleSounds = new string[] { "sfx_FatMoko_Idle_01", "sfx_FatMoko_Idle_02" };
		voice.angrySounds = new string[] { "sfx_FatMoko_Angry_01", "sfx_FatMoko_Angry_02" };
		voice.talkSounds = new string[] { "sfx_FatMoko_Talk_01", "sfx_FatMoko_Talk_02", "sfx_FatMoko_Talk_03" };

		GameObject eyes = Make("Eyes", fat, Vector3.zero);
		eyes.AddComponent<MeshRenderer>().materials = new Material[] { new Material { name = "FatBody" }, new Material { name = "FatEyes" } };
		eyes.AddComponent<AnimateTexture>();
		return fat;
	}

	// The boss on four path nodes, with the children BossController and BossAnimSound look for.
	static GameObject Boss(Vector3 position)
	{
		// With the boss at (-40, 0, -40), the corners land at -50 and -30 in x and z.
		GameObject path = Make("BossPath", null, position);
		List<Pathnode> nodes = new List<Pathnode>();
		Vector3[] corners = { new Vector3(-10, 0, -10), new Vector3(10, 0, -10), new Vector3(10, 0, 10), new Vector3(-10, 0, 10) };
		for (int i = 0; i < corners.Length; i++)
		{
			nodes.Add(Make("Pathnode" + i, path, corners[i]).AddComponent<Pathnode>());
		}
		for (int i = 0; i < nodes.Count; i++)
		{
			// Each node links to the next and the previous one, making a ring: node 0 links to 1
			// and 3.
			nodes[i].connections.Add(nodes[(i + 1) % nodes.Count]);
			nodes[i].connections.Add(nodes[(i + nodes.Count - 1) % nodes.Count]);
		}

		// The boss starts on Pathnode0's spot: position plus (-10, 0, -10).
		GameObject boss = Make("Boss", null, position + new Vector3(-10, 0, -10));
		boss.layer = 14;
		CharacterController body = boss.AddComponent<CharacterController>();
		// Height 4 with the centre at y 2 puts the capsule's bottom at the boss's origin.
		body.height = 4f;
		body.radius = 1.5f;
		body.center = new Vector3(0, 2, 0);
		Clip(boss, "IdleBreathing", 3f, true);
		// The _ev names are what Program's AnimationEvents looks for; their lengths set the
		// footstep times.
		Clip(boss, "WalkRoam_ev", 1.6f, true);
		Clip(boss, "HeavyRun_ev", 0.8f, true);
		Clip(boss, "TurnLeft_ev", 1.2f, true);
		Clip(boss, "TurnRight_ev", 1.2f, true);
		Clip(boss, "AttackBite", 1.2f, false);
		Clip(boss, "BiteMiss", 1.2f, false);
		Clip(boss, "Hrmph", 1.5f, false);
		Clip(boss, "IdleLookAround", 4f, false);
		Clip(boss, "RoarHead", 2.5f, false);
		Clip(boss, "Roar", 2.5f, false);
		boss.AddComponent<Pathfinder>().pathNetwork = path;

		GameObject neck = Make("Neck", boss, new Vector3(0, 3, 2));
		// The head ends up at (0, 3.3, 4) in the boss's own space.
		GameObject head = Make("Head", neck, new Vector3(0, 0.3f, 2));
		HeadLookController look = boss.AddComponent<HeadLookController>();
		look.segments = new BendingSegment[] { new BendingSegment { firstTransform = neck.transform, lastTransform = head.transform } };
		// Turned on while it attacks
		look.enabled = false;

		BossController brain = boss.AddComponent<BossController>();
		brain.idleMovePath = nodes;
		brain.footStep = bossFootprint;
		// Shake is 3 at distance 0 and 0 at 40.
		brain.footstepCamShake = Curve(0, 3, 40, 0);
		// The threat threshold rises from 20 at distance 0 to 120 at 60; the sound one goes from 2
		// to 30 over the same distance.
		brain.threatThresholdOverDistance = Curve(0, 20, 60, 120);
		brain.soundThresholdOverDistance = Curve(0, 2, 60, 30);
		Vector3[] feet = { new Vector3(-1, 0.2f, 1.5f), new Vector3(1, 0.2f, 1.5f), new Vector3(-1, 0.2f, -1.5f), new Vector3(1, 0.2f, -1.5f) };
		string[] footNames = { "FootFL", "FootFR", "FootBL", "FootBR" };
		for (int i = 0; i < feet.Length; i++)
		{
			// Index 0 to 3 is front left, front right, back left, back right, the same order as
			// the Footstep index Program sends.
			brain.feet[i] = Make(footNames[i], boss, feet[i]).transform;
		}
		BossAnimSound voice = boss.AddComponent<BossAnimSound>();
		voice.roarSounds = Names("sfx_Boss01_Roar{0:00}", 4);
		voice.sniffSounds = Names("sfx_Boss01_Sniff{0:00}", 2);
		voice.growlSounds = Names("sfx_Boss01_Growl{0:00}", 4);
		voice.swipeSounds = Names("sfx_Boss01_Swipe{0:00}", 2);
		voice.footStepsSounds = new string[] { "SFX_Boss_FeetC_02", "SFX_Boss_Feetc_03", "SFX_Boss_Feetc_08", "SFX_Boss_FeetC_09" };
		voice.biteHitSounds = Names("sfx_Boss01_BiteHit{0:00}", 4);
		voice.biteMissSounds = Names("sfx_Boss01_BiteMiss{0:00}", 4);
		voice.eatingSounds = Names("sfx_Moko_Eaten_{0:00}", 4);
		// Breathing, bites
		for (int i = 0; i < 2; i++)
		{
			boss.AddComponent<AudioSource>();
		}

		// A 25 radius awareness trigger centred on the boss.
		Trigger(Make("AwarenessRange", boss, Vector3.zero).AddComponent<SphereCollider>()).radius = 25f;
		// Roar and sniff sound from head height; as SpawnCopy sources they start disabled.
		Source(Make("Roar", boss, new Vector3(0, 3, 2)), OPSTrigger.eTriggerTypeOptions.SpawnCopy, 30f, false);
		Source(Make("Sniff", boss, new Vector3(0, 3, 2)), OPSTrigger.eTriggerTypeOptions.SpawnCopy, 10f, false);
		Source(Make("BossFootstep", boss, Vector3.zero), OPSTrigger.eTriggerTypeOptions.SpawnCopy, 12f, false);
		// The bite reaches about the attack range
		GameObject jaw = Make("Jaw", head, new Vector3(0, -1.3f, 2));
		Trigger(jaw.AddComponent<SphereCollider>()).radius = 4f;
		jaw.AddComponent<BossAttackHit>().bossObj = boss;
		GameObject touch = Make("CollideDetect", boss, new Vector3(0, 2, 0));
		// A 4 by 4 by 5 trigger box centred 2 up covers the body.
		Trigger(touch.AddComponent<BoxCollider>()).size = new Vector3(4, 4, 5);
		touch.AddComponent<BossCollideDetect>();
		return boss;
	}

	// An OPS source with its trigger; copies and spawned markers end themselves.
	static OPSSource Source(GameObject go, OPSTrigger.eTriggerTypeOptions type, float range, bool alertsBoss)
	{
		OPSSource source = go.AddComponent<OPSSource>();
		// The peak range runs from half the range to all of it: a range of 8 gives 4 to 8.
		source.peakSoundRangeMin = range * 0.5f;
		source.peakSoundRangeMax = range;
		source.alertsBoss = alertsBoss;
		source.destroyOnEnd = true;
		// A template that only its copies sound from is left unticked in the inspector
		source.enabled = type != OPSTrigger.eTriggerTypeOptions.SpawnCopy;
		OPSTrigger trigger = go.AddComponent<OPSTrigger>();
		trigger.triggerType = type;
		// Reads the shared marker, so a level's marker must be built before its first source.
		trigger.collisionMarker = marker;
		return source;
	}

	static GameObject Footprint(string name, bool boss)
	{
		GameObject print = Prefab(name);
		// Sets a white tint with 0.9 alpha on the print's material.
		print.AddComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.9f));
		print.AddComponent<footAlpha>().bossStep = boss;
		return print;
	}

	// Inspector art: every GUIStyle is named after its field and gets a blank background, and every
	// empty texture field gets a blank texture named after it.
	static void Art(MonoBehaviour script)
	{
		// Only public instance fields are visited; private and static ones keep what they hold.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(GUIStyle))
			{
				// The style object the field already holds is changed in place, so each public
				// GUIStyle field must hold one before Art runs.
				GUIStyle style = (GUIStyle)field.GetValue(script);
				style.name = field.Name;
				style.normal.background = Tex(field.Name, 256, 64);
			}
			else if (field.FieldType == typeof(Texture2D) && field.GetValue(script) == null)
			{
				// Texture2D fields already set are kept, and texture arrays are not Texture2D
				// fields, so the arrays given in BuildMenu stay untouched.
				field.SetValue(script, Tex(field.Name, 512, 512));
			}
		}
	}

	static GameObject Make(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root.
		if (parent)
		{
			go.transform.parent = parent.transform;
		}
		// Set after parenting, so the position is relative to the parent, or to the world at the
		// root.
		go.transform.localPosition = localPosition;
		return go;
	}

	// Out of the scene before anything is added, so its scripts wake only in copies
	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		Engine.MakePrefab(go);
		return go;
	}

	static BoxCollider Trigger(BoxCollider box)
	{
		box.isTrigger = true;
		return box;
	}

	static SphereCollider Trigger(SphereCollider sphere)
	{
		sphere.isTrigger = true;
		return sphere;
	}

	static void Clip(GameObject go, string name, float length, bool loop)
	{
		// The first clip adds the Animation component and later calls reuse it, so all of an
		// object's clips share one component.
		Animation animation = go.animation ? go.animation : go.AddComponent<Animation>();
		// Each clip is added under its own name, looping or playing once.
		animation.AddClip(new AnimationClip { name = name, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once }, name);
	}

	static AudioSource Sound(GameObject go, string clip, float length, bool loop)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// The clip carries only a name and a length; nothing is played here.
		source.clip = new AudioClip { name = clip, length = length };
		source.loop = loop;
		return source;
	}

	static Texture2D Tex(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	// Pairs of time and value
	static AnimationCurve Curve(params float[] pairs)
	{
		AnimationCurve curve = new AnimationCurve();
		// Values are read in pairs; an odd last value has no partner and is ignored.
		for (int i = 0; i + 1 < pairs.Length; i += 2)
		{
			curve.AddKey(pairs[i], pairs[i + 1]);
		}
		return curve;
	}

	// Sound names numbered from 1, as SoundManager loads them
	static string[] Names(string format, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
		{
			// Numbers start at 1: a count of 4 gives 01, 02, 03 and 04 with the {0:00} format.
			names[i] = string.Format(format, i + 1);
		}
		return names;
	}
}
