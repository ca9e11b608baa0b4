// The two scenes, built from the game's components as the engine would load them:
// 0 the menu, 1 the level. Objects carry the names the scripts look up.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Stores the two builders by scene index; Program loads index 0 right after this call, so the
	/// menu is built first.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.scenes[0] = Menu;
		PlayerLoop.scenes[1] = Level;
	}

	/// <summary>
	/// The parent is attached before localPosition is set, so x, y and z are always relative to the
	/// parent; attaching afterwards would keep the world position instead, since the parent setter
	/// preserves it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Every image is a 64 by 64 texture; only its name tells the images apart.
	/// </summary>
	static Texture2D Image(string name) { return new Texture2D(64, 64) { name = name }; }

	/// <summary>
	/// Each animated object gets a clip named after the object, so scripts that play its Animation
	/// have something to play.
	/// </summary>
	static GameObject Animated(GameObject go)
	{
		go.AddComponent<Animation>().clip = new AnimationClip { name = go.name };
		return go;
	}

	static GUIText Text(string name) { return Animated(Obj(name)).AddComponent<GUIText>(); }

	// GUITexture: position is the viewport point, inset the pixels around it.
	static GUITexture Gui(string name, float vx, float vy, float ix, float iy, float width, float height)
	{
		// The x and y of the position hold the viewport point: (0, 0) is the bottom left of the
		// screen and (1, 0) the bottom right, so a right-hand control uses a negative inset x to
		// sit left of that corner.
		var texture = Obj(name, null, vx, vy).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(ix, iy, width, height);
		return texture;
	}

	/// <summary>
	/// Particle systems are always children of the given parent, at its origin.
	/// </summary>
	static ParticleSystem Particles(string name, GameObject parent) { return Obj(name, parent).AddComponent<ParticleSystem>(); }

	public static void Menu()
	{
		// ifMenu marks this loader as the menu one; the level scene adds its own loader without
		// it.
		var load = Obj("Load_Options").AddComponent<LevelOptionLoad>();
		load.ifMenu = true;
		load.GUI_HighSCore = Text("Score");
		// The four cameras are shared: the loader and every button get the same four, in the order
		// main menu, options, upgrades, new game.
		var cameras = new Camera[4];
		string[] names = { "Camera_MainMenu", "Camera_Options", "Camera_Upgrades", "Camera_NewGame" };
		for (int i = 0; i < 4; i++) cameras[i] = Animated(Obj(names[i])).AddComponent<Camera>();
		load.camera1 = cameras[0];
		load.camera2 = cameras[1];
		load.camera3 = cameras[2];
		load.camera4 = cameras[3];
		// The AdsUnity object carries the ad component that answers ViewAdsUnity.
		load.objAdsUnity = Obj("AdsUnity");
		load.objAdsUnity.AddComponent<AdsUnity>();

		var terrain = Obj("Terrain_Menu").AddComponent<Terrain>();
		var plants = Obj("Plants");
		var props = Obj("Props");
		GameObject[] motors = { Obj("Motor_Model1"), Obj("Motor_Model2"), Obj("Motor_Model3") };
		var marker = Obj("Marker_Model");
		marker.AddComponent<Renderer>();
		var pitard = Obj("Pitard_Model");
		pitard.AddComponent<Renderer>();
		var aura = Obj("PowerAura").AddComponent<ParticleSystem>();
		var copter = Animated(Obj("PCopter"));
		var fade = Obj("AFade");
		AudioClip click = Sound("Click"), buy = Sound("Buy"), error = Sound("Error");

		// Builds one MENU button with a Renderer, an AudioSource and a BoxCollider, plus the same
		// sounds, cameras, fade object, motor models, aura, copter, terrain and plant and prop
		// roots as every other button, so only the flags set after the call tell buttons apart.
		System.Func<string, MENU> button = name =>
		{
			var go = Animated(Obj(name));
			go.AddComponent<Renderer>();
			go.AddComponent<AudioSource>();
			go.AddComponent<BoxCollider>();
			var m = go.AddComponent<MENU>();
			m.ClickSound = click;
			m.BuySound = buy;
			m.ErrorSound = error;
			m.camera1 = cameras[0];
			m.camera2 = cameras[1];
			m.camera3 = cameras[2];
			m.camera4 = cameras[3];
			m.AFade = fade;
			m.pMotori01 = motors[0];
			m.pMotori02 = motors[1];
			m.pMotori03 = motors[2];
			m.pParticlePowerAuraFX = aura;
			m.PCopterObj = copter;
			m.pterraine = terrain;
			m.PlantsObj = plants;
			m.PropsObj = props;
			return m;
		};
		// Links the buttons of one choice group so each knows the others: with three buttons, a
		// points to b and c, b to a and c, and c to a and b; with c null, only a and b point to
		// each other and the second slots stay empty.
		System.Action<MENU, MENU, MENU> partners = (a, b, c) =>
		{
			a.obj_Other_Button = b.gameObject;
			b.obj_Other_Button = a.gameObject;
			if (c)
			{
				a.obj_Other_Button2 = c.gameObject;
				b.obj_Other_Button2 = c.gameObject;
				c.obj_Other_Button = a.gameObject;
				c.obj_Other_Button2 = b.gameObject;
			}
		};
		// Every locked button gets a padlock child, named after the button with _Padlock; only
		// buttons with a price also get a _Price child.
		System.Action<MENU, bool> locks = (m, price) =>
		{
			m.ObjPadlock = Obj(m.name + "_Padlock", m.gameObject);
			if (price) m.ObjPrice = Obj(m.name + "_Price", m.gameObject);
		};

		// Each of the five navigation buttons needs only one flag.
		button("NewGame").isNewGameButton = true;
		button("Options").isOptionsButton = true;
		button("Upgrades").ifUpgradeButton = true;
		button("MainMenu").isMainMenuButton = true;
		button("Quit").isQuitButton = true;

		MENU fastest = button("QualityFastest"), simple = button("QualitySimple"), good = button("QualityGood");
		fastest.isQualityButtonFastest = true;
		simple.isQualityButtonSimple = true;
		good.isQualityButtonGood = true;
		partners(fastest, simple, good);

		MENU plantsOn = button("PlantsOn"), plantsOff = button("PlantsOff");
		plantsOn.isEnablePlantsButton = true;
		plantsOff.isDisablePlantsButton = true;
		partners(plantsOn, plantsOff, null);
		MENU propsOn = button("PropsOn"), propsOff = button("PropsOff");
		propsOn.isEnablePropsButton = true;
		propsOff.isDisablePropsButton = true;
		partners(propsOn, propsOff, null);

		MENU novice = button("Novice"), normal = button("Normal");
		// Both difficulty buttons carry ifNovice as the group flag; only the Novice one has
		// pNovice set, which tells the pair apart.
		novice.ifNovice = normal.ifNovice = true;
		novice.pNovice = true;
		partners(novice, normal, null);

		MENU joystick = button("Joystick"), gamePad = button("GamePad"), tilt = button("Tilt");
		// The three control buttons share isSelectTiltControll as their group flag, and each has
		// its own mode flag.
		joystick.isSelectTiltControll = gamePad.isSelectTiltControll = tilt.isSelectTiltControll = true;
		joystick.isJoystick = true;
		gamePad.isGamePad = true;
		tilt.isAcceler = true;
		partners(joystick, gamePad, tilt);
		MENU simpleControl = button("Simple"), extreme = button("Extreme");
		simpleControl.ifSelectSimpleControl = extreme.ifSelectSimpleControl = true;
		simpleControl.isSimple = true;
		partners(simpleControl, extreme, null);

		var motorButtons = new MENU[3];
		// Motor buttons are named Motor0 to Motor2 and pMotorSel matches the index, 0 to 2; each
		// gets a padlock and a price.
		for (int i = 0; i < 3; i++)
		{
			motorButtons[i] = button("Motor" + i);
			motorButtons[i].ifMotorSelect = true;
			motorButtons[i].pMotorSel = i;
			locks(motorButtons[i], true);
		}
		partners(motorButtons[0], motorButtons[1], motorButtons[2]);

		// i = 1 builds Marker and i = 2 builds Pitard, so Select_Weapon is 1 or 2; both buttons
		// get both weapon models and a price.
		for (int i = 1; i <= 2; i++)
		{
			MENU weapon = button(i == 1 ? "Marker" : "Pitard");
			weapon.ifSelect_Weapon = true;
			weapon.Select_Weapon = i;
			weapon.pWaepon_Marker = marker;
			weapon.pWaepon_Pitard = pitard;
			locks(weapon, true);
		}

		// Only levels 1 and 17 get buttons, Level1 and Level17; they and FreeFly get a padlock but
		// no price.
		foreach (int level in new[] { 1, 17 })
		{
			MENU levelButton = button("Level" + level);
			levelButton.ifLevelSelect = true;
			levelButton.BtnslLevel = level;
			locks(levelButton, false);
		}
		MENU freeFly = button("FreeFly");
		freeFly.ifFreeFLy = true;
		locks(freeFly, false);
		button("Save").isSaveButton = true;
	}

	public static void Level()
	{
		// The terrain sits half a unit down and its box is one unit thick, so the top of the
		// collider is at height 0: -0.5 + 0.5 = 0.
		var terrainObj = Obj("Terrain", null, 0, -0.5f, 0);
		terrainObj.AddComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);
		var terrain = terrainObj.AddComponent<Terrain>();

		// The root carries a collider, which RocketLauncher1 excludes from its rockets.
		var player = Obj("PLAYER");
		var rootCollider = player.AddComponent<BoxCollider>();
		// The root box is a tiny trigger, so it marks the root without pushing against anything.
		rootCollider.isTrigger = true;
		rootCollider.size = new Vector3(0.1f, 0.1f, 0.1f);

		// The drone is a child of PLAYER at local (0, 1, -5); as PLAYER is at the origin, that is
		// also its world position. Tagged Player, it can be found with FindWithTag.
		var drone = Obj("Drone", player, 0, 1, -5);
		drone.tag = "Player";
		drone.AddComponent<Rigidbody>();
		drone.AddComponent<BoxCollider>();
		drone.AddComponent<AudioSource>();
		// All the drone scripts share one object, so a BroadcastMessage from any of them, such as
		// FPSPlayerDrone's ChangeActive, reaches the others.
		var control = drone.AddComponent<Drone_controle1>();
		var fps = drone.AddComponent<FPSPlayerDrone>();
		var missions1 = drone.AddComponent<Mission_01>();
		var missions2 = drone.AddComponent<Mission_02>();
		var help = drone.AddComponent<Help>();

		// Камеры дрона висят на общем держателе, он же трясёт их (Camera_FX).
		var holder = Obj("Cameras", drone);
		var mainCam = Obj("0Main Camera", holder, 0, 0.5f, -2).AddComponent<Camera>();
		var weaponCam = Obj("Weapon Camera", holder, 0, 0, 0.6f).AddComponent<Camera>();
		// The external camera has no parent, so it stays at world (5, 3, -10) and does not follow
		// the drone.
		var externalCam = Obj("External Camera", null, 5, 3, -10).AddComponent<Camera>();
		// ShakeCam moves the holder's localPosition, so both child cameras shake together.
		var fx = holder.AddComponent<Camera_FX>();
		// The overlay covers the whole 1024 by 600 screen that Program sets up.
		fx.Overlay = Gui("FX_Overlay", 0, 0, 0, 0, 1024, 600);
		// ApplyCameraFX2 calls Overlay.animation.Play, so the overlay needs the Animation this
		// adds.
		Animated(fx.Overlay.gameObject);

		control.Root_Obj = player;
		control.SlowMo = Sound("SlowMo");
		control.HighScore = Sound("HighScore");
		control.GotScore = Sound("GotScore");
		// The four propellers sit at the corners, 0.4 to each side and 0.1 above the drone's
		// centre.
		control.prop_FL = Obj("prop_FL", drone, -0.4f, 0.1f, 0.4f);
		control.prop_FR = Obj("prop_FR", drone, 0.4f, 0.1f, 0.4f);
		control.prop_RL = Obj("prop_RL", drone, -0.4f, 0.1f, -0.4f);
		control.prop_RR = Obj("prop_RR", drone, 0.4f, 0.1f, -0.4f);
		control.pObject = drone;
		control.pMainCam = mainCam.gameObject;
		control.pWeaponCam = weaponCam.gameObject;
		control.pPowerSpeed = 1.75f;
		control.pDemageCoeficient = 1;
		control.thisTransform = drone.transform;
		control.pParticleFx_Collision = Particles("FX_Collision", drone);
		control.pParticleFx_Collision_Water = Particles("FX_Water", drone);
		control.pParticleFx_OverLand = Particles("FX_OverLand", drone);
		control.pParticleFx_OverTerraine = Particles("FX_OverTerraine", drone);
		control.ParticlSpeedFX = Particles("FX_Speed", drone);
		control.ModelBamper = Animated(Obj("Bumper", drone));
		control.Obj_SuperSpeed_Prtcl = Obj("SuperSpeedFX", drone);
		control.sound_SuperSpeed = Sound("SuperSpeed");
		control.pMotori01 = Obj("Motor1", drone);
		control.pMotori02 = Obj("Motor2", drone);
		control.pMotori03 = Obj("Motor3", drone);
		control.obj_vector_x = Obj("vector_x", drone, 0, 0, -1);
		control.obj_vector_y = Obj("vector_y", drone, 1, 0, 0);
		control.Audio_Chanel_01 = Obj("Engine_1", drone).AddComponent<AudioSource>();
		control.Audio_Chanel_02 = Obj("Engine_2", drone).AddComponent<AudioSource>();
		control.SoundEngine_Def = Sound("Engine_Def");
		control.SoundEngine_Air = Sound("Engine_Air");
		control.SoundEngine_Up = Sound("Engine_Up");
		control.SoundEngine_Forw = Sound("Engine_Forw");
		control.SoundEngine_Rot = Sound("Engine_Rot");
		control.objProjector = Obj("Projector");
		control.objProjectorBumper = Obj("ProjectorBumper");
		control.terraine_Obj = terrainObj;
		// The trail is a child, so it follows the drone.
		control.Sled_Obj = Obj("Trail", drone).AddComponent<TrailRenderer>();
		control.OverlayCamFx = Gui("OverlayCamFx", 0, 0, 0, 0, 1024, 600);
		Animated(control.OverlayCamFx.gameObject);

		// Двойные джойстики: левый внизу слева, правый (и наклон) внизу справа.
		control.PodlojkaL = Gui("PodlojkaL", 0, 0, 10, 10, 180, 180).gameObject;
		// Podlojka is the right-hand base: viewport (1, 0) with inset x -190 and width 180 puts
		// its right edge at -10, 10 pixels in from the right, matching the 10-pixel margin of
		// PodlojkaL on the left.
		control.Podlojka = Gui("Podlojka", 1, 0, -190, 10, 180, 180).gameObject;
		// Each joystick is 160 pixels square, 10 pixels inside its 180-pixel base on every side:
		// the left one spans 20 to 180 inside a base spanning 10 to 190.
		control.moveJoystick = Gui("JoystickLeft", 0, 0, 20, 20, 160, 160).gameObject.AddComponent<Joystick>();
		control.rotateJoystick = Gui("JoystickRight", 1, 0, -180, 20, 160, 160).gameObject.AddComponent<Joystick>();
		// The tilt joystick takes the same rect as the right joystick, and each Joystick tests
		// touches against its own texture, so one touch there moves both whenever both objects are
		// active.
		control.accelerJoystick = Gui("AccelerRight", 1, 0, -180, 20, 160, 160).gameObject.AddComponent<Joystick>();
		control.JoystickLeft = control.moveJoystick.gameObject;
		control.JoystickRight = control.rotateJoystick.gameObject;
		control.AccelerRight = control.accelerJoystick.gameObject;
		// AdvadnceRotate is a 60-pixel square ending at inset x -250 + 60 = -190, the left edge of
		// the right-hand base.
		control.AdvadnceRotate = Gui("AdvadnceRotate", 1, 0, -250, 20, 60, 60).gameObject;

		fps.RecStateGUI = Text("RecState");
		fps.GUI_HighSCore = Text("HighScore");

		var missions = Obj("Missions");
		// Viewport (0.5, 0.5) with inset (-60, -30) and a size of 120 by 60 centres the Continue
		// button on the screen.
		var next = HudButton("GUI_Continue", drone, 0.5f, 0.5f, -60, -30, 120, 60);
		next.isNextButton = true;
		// The title, text, backdrop and continue text are one set of objects shared by both
		// mission scripts.
		var title = Text("GUI_Title");
		var text = Text("GUI_Text");
		var back = Gui("GUI_Beckgr", 0, 0, 0, 0, 1024, 600);
		var continueText = Text("GUI_Continue_Text");
		var compass = Obj("Compass3d", drone, 0, 0.5f, 1);
		// Mission_02 derives from Mission_01, so one loop sets up both scripts with the same HUD,
		// compass and missions root; each gets its own sound clips.
		foreach (Mission_01 script in new[] { missions1, missions2 })
		{
			script.GUI_Beckgr = back;
			script.GUI_Title = title;
			script.GUI_Text = text;
			script.GUI_Button_TryAgain = next.gameObject;
			script.GUI_Button_TryAgain_Text = continueText;
			script.StartSound = Sound("Start");
			script.CountSound = Sound("Count");
			script.FinishSound = Sound("Finish");
			script.Compass3d = compass;
			script.All_Check_Mishen_Obj = missions;
		}

		help.GUI_Beckgr = Gui("Help_Beckgr", 0, 0, 0, 0, 1024, 600);
		help.GUI_Title = Text("Help_Title");
		help.GUI_Text = Text("Help_Text");
		help.NextStepHelp = Sound("NextStep");
		help.ComlpeteHelp = Sound("Complete");
		help.UnderJoyLeft = Animated(Obj("UnderJoyLeft"));
		help.UnderJoyRight = Animated(Obj("UnderJoyRight"));

		// Оружие: дочерний 0 пулемёт, 1 ракетница.
		var weapons = Obj("Weapons", drone).AddComponent<PlayerWeapons>();
		// Created first, the machine gun becomes child 0 of Weapons; the launcher, created next,
		// is child 1, the order the comment above relies on.
		var gunObj = Obj("MachineGun", weapons.gameObject, 0, 0, 0.8f);
		gunObj.AddComponent<AudioSource>();
		var gun = gunObj.AddComponent<MachineGun>();
		gun.rootObj = drone;
		gun.bulletsLeft = 30;
		gun.soundShoot = Sound("Shoot");
		// The muzzle flash is a Renderer on its own child of the gun.
		gun.muzzleFlash = Obj("MuzzleFlash", gunObj).AddComponent<Renderer>();
		var launcher = Obj("RocketLauncher", weapons.gameObject, 0, 0, 1.5f).AddComponent<RocketLauncher1>();
		// The Explosion object serves as a template: the rocket's three explosion slots all point
		// to it.
		var explosion = Obj("Explosion");
		explosion.AddComponent<bb>();
		explosion.AddComponent<ParticleEmitter>();
		var rocket = Obj("Rocket");
		rocket.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		var rocketScript = rocket.AddComponent<Rocket>();
		rocket.rigidbody.useGravity = false;
		// These references lead outside the rocket's own tree, so copies made by Instantiate keep
		// pointing at this Explosion object rather than getting their own copy of it.
		rocketScript.explosion = rocketScript.explosion_2 = rocketScript.explosion_3 = explosion;
		PlayerLoop.MakePrefab(explosion);
		PlayerLoop.MakePrefab(rocket);
		// The launcher is handed the rocket's Rigidbody rather than the object.
		launcher.projectile = rocket.rigidbody;

		// The fire button sits at the right edge, centred vertically: viewport (1, 0.5), 90 pixels
		// in, 60 pixels square.
		var fire = HudButton("GUI_Fire", drone, 1, 0.5f, -90, -30, 60, 60);
		fire.isFire = true;
		weapons.ButtonFire = fire.gameObject;
		weapons.aim_Mashine = Obj("Aim_Machine");
		weapons.aim_Rocket = Obj("Aim_Rocket");
		weapons.Cam_External = externalCam.gameObject;

		// Кнопки HUD вдоль верхнего края экрана.
		var power = HudButton("GUI_Power", drone, 0, 1, 10, -70, 60, 60);
		power.isPowerButton = true;
		power.PowerButtonOn = Image("PowerOn");
		power.PowerButtonOff = Image("PowerOff");
		var pause = HudButton("GUI_Pause", drone, 0, 1, 80, -70, 60, 60);
		pause.ifPause = true;
		// Play shares Pause's slot; each holds the other in objPlayButton or objPauseButton below,
		// so they can swap.
		var play = HudButton("GUI_Play", drone, 0, 1, 80, -70, 60, 60);
		play.ifPlay = true;
		var menu = HudButton("GUI_MainMenu", drone, 0, 1, 150, -70, 60, 60);
		menu.isMainMenuButton = true;
		var change = HudButton("GUI_But_Weapon_Change", drone, 0, 1, 220, -70, 60, 60);
		change.isButtonWeaponChange = true;
		change.Weapon_01 = Image("Weapon_01");
		change.Weapon_02 = Image("Weapon_02");
		change.Weapon_03 = Image("Weapon_03");
		change.Weapon_04 = Image("Weapon_04");
		change.cam_master = mainCam;
		change.cam_weapon = weaponCam;
		change.cam_external = externalCam;
		pause.objPlayButton = play.gameObject;
		play.objPauseButton = pause.gameObject;
		// Pause and play hold the same menu and weapon-change buttons.
		pause.objMenuButton = play.objMenuButton = menu.gameObject;
		pause.objWeaponButton = play.objWeaponButton = change.gameObject;

		// Одна миссия: старт над местом посадки, две контрольные точки выше, финиш.
		var mission = Obj("Mission_1", missions).AddComponent<Mishens_manager>();
		// The points climb by 5, with the start at 4, checks at 9 and 14, and the finish at 19,
		// all under the mission object; their hitPoints are 50, 10, 10 and 100.
		var start = Point("Start_1", mission.gameObject, 4, 50);
		var check1 = Point("Check_1_1", mission.gameObject, 9, 10);
		var check2 = Point("Check_1_2", mission.gameObject, 14, 10);
		var finish = Point("Finish_1", mission.gameObject, 19, 100);
		start.ifStart = true;
		start.pTimeMission = 60;
		// The start position object is at world height 4, level with the start point.
		start.StartTransformObj = Obj("Start_1_Pos", null, 0, 4, 0).transform;
		start.EndMissionPos = finish.transform;
		// nextObject chains the points Start_1, Check_1_1, Check_1_2, Finish_1; the finish has
		// none.
		start.nextObject = check1.gameObject;
		check1.ifCheckPoint = check2.ifCheckPoint = true;
		check1.nextObject = check2.gameObject;
		check2.nextObject = finish.gameObject;
		finish.ifFinish = true;

		// The level's own loader, without ifMenu, gets the terrain and the roots of plants,
		// finishes, missions and pick-ups.
		var load = Obj("Load_Options").AddComponent<LevelOptionLoad>();
		load.pterraine = terrain;
		load.objPlants = Obj("Plants");
		load.objCheckAllFinish = Obj("Finishes");
		// Two finish markers, at x 0 and x 10, one unit up.
		Obj("Finish_Level1", load.objCheckAllFinish, 0, 1, 0);
		Obj("Finish_Level2", load.objCheckAllFinish, 10, 1, 0);
		load.objCheckAllMishen = missions;
		load.objPickUps_Score = Obj("PickUps_Score");
		load.objPickUps_Puli = Obj("PickUps_Puli");
		load.objPickUps_Rocket = Obj("PickUps_Rocket");

		// A target 15 units ahead along z and a quad cycle at (8, 1, 20), each with a box collider
		// and a damage script.
		var target = Obj("Mishen", null, 0, 1, 15);
		target.AddComponent<BoxCollider>();
		target.AddComponent<CharacterDamage1>();
		var rider = Obj("QuadroCycle", null, 8, 1, 20);
		rider.AddComponent<BoxCollider>();
		rider.AddComponent<CharacterDamage_bike>();
	}

	/// <summary>
	/// Every HUD button is a GUITexture with an Animation, an AudioSource, its own MouseDown clip
	/// and a btn_GUI_onTouch tied to the drone.
	/// </summary>
	static btn_GUI_onTouch HudButton(string name, GameObject drone, float vx, float vy, float ix, float iy, float width, float height)
	{
		var go = Animated(Gui(name, vx, vy, ix, iy, width, height).gameObject);
		go.AddComponent<AudioSource>();
		var button = go.AddComponent<btn_GUI_onTouch>();
		button.objDrone = drone;
		button.mouseDown = Sound("MouseDown");
		return button;
	}

	/// <summary>
	/// A mission point is a 2 by 2 by 2 trigger box at the given height under the mission, so the
	/// drone passes through it; hitPoints comes from the caller.
	/// </summary>
	static CharacterDamage_PickUp Point(string name, GameObject mission, float height, float hitPoints)
	{
		var go = Obj(name, mission, 0, height, 0);
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 2, 2);
		var point = go.AddComponent<CharacterDamage_PickUp>();
		point.hitPoints = hitPoints;
		return point;
	}
}
