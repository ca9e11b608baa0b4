using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The level (scene 1) as the host builds it, played through its sticks, keys, HUD and missions.
	public class LevelTests : GameTest
	{
		// Saved settings as the menu leaves them (sticks, novice scale 10), then scene 1 and its first frame.
		static void Level(params (string key, int value)[] prefs)
		{
			PlayerPrefs.SetInt("CurrentSelectLevel", 1);
			PlayerPrefs.SetInt("isSelectTiltControll", 1);
			PlayerPrefs.SetInt("ifNovice", 10);
			// The given prefs are written after the three defaults, so any of them can be
			// overridden, e.g. ("isSelectTiltControll", 2) switches to game-pad mode in
			// GamePadStickClimbsInGamePadMode.
			foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
			Scenes.Register();
			PlayerLoop.LoadLevel(1);
			PlayerLoop.Frame();
		}

		// Any scene object by name, inactive ones too; null once destroyed.
		static GameObject Obj(string name)
		{
			// With duplicate names the first match in PlayerLoop.objects is returned.
			return PlayerLoop.objects.Find(o => o.name == name);
		}

		/// <summary>
		/// Read anew on each use, so after a reload it names the new level's drone; tests that
		/// check the old one keep it in a local first.
		/// </summary>
		static GameObject Drone { get { return Obj("Drone"); } }

		static Drone_controle1 Control { get { return Drone.GetComponent<Drone_controle1>(); } }

		static FPSPlayerDrone Player { get { return Drone.GetComponent<FPSPlayerDrone>(); } }

		static string Text(string name)
		{
			// Throws if the object is gone or has no GUIText, so a wrong name fails the test at
			// once.
			return Obj(name).guiText.text;
		}

		static void Frames(int count)
		{
			PlayerLoop.Frames(count);
		}

		static void Hold(string key, int frames)
		{
			Input.keys.Add(key);
			Frames(frames);
			Input.keys.Remove(key);
		}

		// Runs frames until done (at most max); tells whether it got there.
		static bool Until(Func<bool> done, int max = 600)
		{
			// done is checked before every frame, so a condition that is already true runs no
			// frame; with max 200 at most 200 frames run, and the last check reports the state
			// after them.
			for (int i = 0; i < max && !done(); i++) PlayerLoop.Frame();
			return done();
		}

		static bool HoldUntil(string key, Func<bool> done, int max = 600)
		{
			// The key is released whether or not done was reached; the return value tells which.
			Input.keys.Add(key);
			bool reached = Until(done, max);
			Input.keys.Remove(key);
			return reached;
		}

		// A finger at pixel x,y: Began, Stationary for frames-1 frames, then Ended, as the host's touch command.
		static void Touch(float x, float y, int frames, Action<int> each = null)
		{
			// frames 60 gives 61 frames: i 0 Began, i 1 to 59 Stationary, i 60 Ended; frames 0
			// gives a single Began frame because i == 0 is tested first.
			for (int i = 0; i <= frames; i++)
			{
				// each runs before this frame's touch is set, so it can change other input from
				// that frame on.
				if (each != null) each(i);
				TouchPhase phase = i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Stationary : TouchPhase.Ended;
				Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase, tapCount = 1 } };
				PlayerLoop.Frame();
			}
			// After the Ended frame the next frame sees no finger at all.
			Input.touches = new Touch[0];
		}

		// A tap on the centre of a HUD button; frames 0 lifts the finger before the next frame (no Ended frame).
		static void Tap(string name, int frames = 1)
		{
			Rect r = GameObject.Find(name).guiTexture.GetScreenRect();
			// Aims at the centre of the texture's screen rectangle, e.g. a rect at 20,20 of size
			// 160 is tapped at 100,100.
			Touch(r.x + r.width / 2, r.y + r.height / 2, frames);
		}

		// Climbs with "w" from the landing spot into the start point, then waits out the countdown.
		static void StartRace()
		{
			Assert.True(HoldUntil("w", () => Text("GUI_Text") == "Start in 3 seconds"));
			// The race has begun once GUI_Text is hidden, which must happen within 200 frames of
			// the countdown showing.
			Assert.True(Until(() => !Obj("GUI_Text").guiText.enabled, 200));
		}

		static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false)
		{
			var go = new GameObject(name);
			go.transform.position = position;
			var box = go.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = trigger;
			return go;
		}

		// ---- Flying the drone (Drone_controle1) ----

		[Fact]
		public void LeftStickHeldHighLiftsAndTurnsTheDrone()
		{
			Level();
			// Seventy pixels above and ten to the right of the left stick's centre at 100,100 (the
			// axis points the tutorial test touches), so both climb and turn are asked for.
			Touch(110, 170, 60);
			Assert.True(Drone.transform.position.y > 2f);
			float yaw = Drone.transform.eulerAngles.y;
			// eulerAngles.y lies in 0 to 360, so 1 to 180 is a turn to the positive side and
			// excludes a small turn the other way, which would read near 360.
			Assert.True(yaw > 1f && yaw < 180f);
		}

		[Fact]
		public void HeldWKeyClimbs()
		{
			Level();
			Hold("w", 60);
			Assert.True(Drone.transform.position.y > 2f);
		}

		[Fact]
		public void GamePadStickClimbsInGamePadMode()
		{
			Level(("isSelectTiltControll", 2));
			Assert.False(Obj("JoystickLeft").active);
			// The axis is never cleared in this test, so it stays at 1 for every later frame.
			Input.axes["0Y"] = 1f;
			Frames(60);
			Assert.True(Drone.transform.position.y > 2f);
		}

		[Fact]
		public void TiltingThePhoneWhileHoldingThePadRollsAndPushesTheDrone()
		{
			Level(("isSelectTiltControll", 0));
			Assert.False(Obj("JoystickRight").active);
			Assert.True(Obj("AccelerRight").active);
			// Flat phone first; from frame 10 of the touch the y tilt is 0.3 while the finger
			// stays on the right pad.
			Input.acceleration = new Vector3(0, 0, -1);
			Touch(924, 100, 200, i => { if (i == 10) Input.acceleration = new Vector3(0, 0.3f, -1); });
			float roll = Drone.transform.eulerAngles.z;
			// eulerAngles keeps angles in 0 to 360, so a roll of 180 to 357 is a negative roll of
			// 3 to 180 degrees.
			Assert.InRange(roll, 180f, 357f);
			Assert.True(Drone.transform.position.z > 0.3f);
		}

		[Fact]
		public void RightStickForwardRollsTheDroneAndFliesItTowardTheTarget()
		{
			Level();
			// On the right stick, whose centre is at 924,100 by the tutorial's touches: 75 pixels
			// up and 10 to the right.
			Touch(934, 175, 60);
			Assert.InRange(Drone.transform.eulerAngles.z, 180f, 350f);
			// Mishen stands on +z; the push doesn't stray sideways.
			Assert.True(Drone.transform.position.z > 0.2f);
			Assert.InRange(Drone.transform.position.x, -0.1f, 0.1f);
		}

		[Fact]
		public void StabilisationLevelsATiltedDrone()
		{
			Level();
			Drone.SendMessage("ToRotationDrone", Quaternion.Euler(20, 0, 0));
			// After 20 frames most of the 20-degree tilt is still there; after 800 more it must be
			// within 5 degrees of level, a small negative pitch reading as above 355.
			Frames(20);
			Assert.True(Drone.transform.eulerAngles.x > 15f);
			Frames(800);
			float pitch = Drone.transform.eulerAngles.x;
			Assert.True(pitch < 5f || pitch > 355f);
		}

		[Fact]
		public void StrongerMotorShowsItsModelAndClimbsFaster()
		{
			Level(("MotorSelectCurrent", 2));
			// The pref counts from zero: 2 shows the third model and hides the other two.
			Assert.True(Obj("Motor3").active);
			Assert.False(Obj("Motor1").active || Obj("Motor2").active);
			Touch(110, 170, 60);
			// The first motor gets the same push to about 3 m.
			Assert.True(Drone.transform.position.y > 5f);
			// A boost scales the chosen motor's speed and gives it back when it ends.
			Drone.SendMessage("SetSuperSpeed", 0.5f);
			// The boost of 0.5 adds half: 4 × 1.5 = 6, and 30 frames later the speed is 4 again.
			Assert.Equal(6f, Control.pPowerSpeed);
			Frames(30);
			Assert.Equal(4f, Control.pPowerSpeed);
		}

		[Fact]
		public void SuperSpeedWidensBothViewsThenBothSettleBackTo60()
		{
			Level();
			Camera main = Obj("0Main Camera").camera, weapon = Obj("Weapon Camera").camera;
			Drone.SendMessage("SetSuperSpeed", 2f);
			Frames(90);
			// Both cameras start at 60 degrees; the second checks need them back within 0.05 of 60
			// after 700 more frames, with the effect object hidden.
			Assert.True(main.fieldOfView > 85f);
			Assert.True(weapon.fieldOfView > 70f);
			Assert.True(Obj("SuperSpeedFX").active);
			Frames(700);
			Assert.False(Obj("SuperSpeedFX").active);
			Assert.Equal(60f, main.fieldOfView, 0.05f);
			Assert.Equal(60f, weapon.fieldOfView, 0.05f);
		}

		[Fact]
		public void CrashHurtsTheDroneUnlessTheBumperIsUp()
		{
			Level();
			// The crate is 0.2 thick, so its underside is at 3 − 0.1 = 2.9; the drone stops at 2.4
			// below it.
			Box("Crate", new Vector3(0, 3, 0), new Vector3(2, 0.2f, 2));
			Drone.SendMessage("PickUp_Bumper", 3);
			Assert.True(Obj("Bumper").active);
			Hold("w", 60);
			Assert.Equal(2.4f, Drone.transform.position.y, 0.01f);
			Assert.Equal(100f, Player.hitPoints);
			// After 150 frames the bumper is gone, and the next climb into the crate costs between
			// 0.5 and 10 hit points.
			Frames(150);
			Assert.False(Obj("Bumper").active);
			Drone.SendMessage("ToStartposition", new Vector3(0, 1, 0));
			Hold("w", 60);
			Assert.InRange(Player.hitPoints, 90f, 99.5f);
		}

		[Fact]
		public void FlyingOutOfBoundsDetonatesAndReloadsTheLevel()
		{
			Level();
			GameObject old = Drone;
			FPSPlayerDrone dead = Player;
			// Moved 700 along x: within 70 frames the old drone is destroyed at 0 hit points and
			// scene 1 is loaded again with a fresh drone at 100.
			old.SendMessage("ToStartposition", new Vector3(700, 1, 0));
			Frames(70);
			Assert.False(old);
			Assert.Equal(0f, dead.hitPoints);
			Assert.Equal(1, Application.loadedLevel);
			Assert.Equal(100f, Player.hitPoints);
		}

		[Fact]
		public void RecordZoneSlowsTimeAfterThirtySteps()
		{
			Level();
			Control.ifCamrecScen = true;
			Box("zone", Drone.transform.position, new Vector3(10, 10, 10), true);
			// Time scale stays 1 for 31 frames inside the zone and falls to 0.99 on frame 32;
			// moving the drone 50 away restores 1 within 2 frames.
			Frames(31);
			Assert.Equal(1f, Time.timeScale);
			Frames(1);
			Assert.Equal(0.99f, Time.timeScale);
			Frames(20);
			Assert.Equal("You Need 300 score", Text("HighScore"));
			Drone.SendMessage("ToStartposition", new Vector3(0, 1, 50));
			Frames(2);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void PowerButtonStopsAndRestartsTheEngines()
		{
			Level();
			Tap("GUI_Power");
			Assert.False(Control.pActive);
			Assert.Equal("PowerOff", Obj("GUI_Power").guiTexture.texture.name);
			Frames(200);
			// With the engines off the drone settles at a height of 0.5 within 200 frames.
			Assert.Equal(0.5f, Drone.transform.position.y, 0.01f);
			Tap("GUI_Power");
			Assert.True(Control.pActive);
			Assert.Equal("PowerOn", Obj("GUI_Power").guiTexture.texture.name);
		}

		// ---- The other controllers ----

		static GameObject Part(string name, GameObject parent)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			return go;
		}

		static GameObject Animated(string name, GameObject parent)
		{
			GameObject go = Part(name, parent);
			go.AddComponent<Animation>();
			return go;
		}

		[Fact]
		public void OldControllerLiftsOnWAndTurnsOnD()
		{
			var drone = new GameObject("Drone");
			drone.AddComponent<Rigidbody>();
			drone.AddComponent<AudioSource>();
			var c = drone.AddComponent<Drone_controle>();
			c.prop_FL = Part("FL", drone);
			c.prop_FR = Part("FR", drone);
			c.prop_RL = Part("RL", drone);
			c.prop_RR = Part("RR", drone);
			c.pCamFrnt = Part("Front", drone);
			c.pCamFrnt.AddComponent<Camera>();
			// One frame runs first so the controller's setup has run, after which the front camera
			// must be off.
			Frames(1);
			Assert.False(c.pCamFrnt.camera.enabled);
			Hold("w", 50);
			Assert.True(drone.transform.position.y > 0.3f);
			// While climbing the engine sound plays at pitch 1.4.
			Assert.Equal(1.4f, drone.audio.pitch);
			Hold("d", 50);
			Assert.InRange(drone.transform.eulerAngles.y, 3f, 90f);
		}

		// The keyboardless drone with its left stick, first motor, engines on.
		static Drone_controle11notKeyboard Keyboardless()
		{
			var drone = new GameObject("Drone");
			drone.AddComponent<Rigidbody>();
			drone.AddComponent<BoxCollider>();
			drone.AddComponent<AudioSource>();
			var c = drone.AddComponent<Drone_controle11notKeyboard>();
			c.Root_Obj = drone;
			c.OverlayCamFx = Animated("Overlay", drone).AddComponent<GUITexture>();
			c.ModelBamper = Animated("Bumper", drone);
			c.pMainCam = Part("Camera", drone);
			c.pMainCam.AddComponent<Camera>();
			c.prop_FL = Part("FL", drone);
			c.prop_FR = Part("FR", drone);
			c.prop_RL = Part("RL", drone);
			c.prop_RR = Part("RR", drone);
			c.pMotori01 = Part("Motor1", drone);
			c.pMotori02 = Part("Motor2", drone);
			c.pMotori03 = Part("Motor3", drone);
			c.Obj_SuperSpeed_Prtcl = Part("Speed", drone);
			c.objProjector = Part("Projector", drone);
			c.objProjectorBumper = Part("ProjectorBumper", drone);
			c.obj_vector_x = Part("vector_x", drone);
			// vector_x one unit to the right and vector_y one unit forward of the drone.
			c.obj_vector_x.transform.localPosition = Vector3.right;
			c.obj_vector_y = Part("vector_y", drone);
			c.obj_vector_y.transform.localPosition = Vector3.forward;
			c.terraine_Obj = new GameObject("Terrain");
			c.pParticleFx_Collision = Part("FX_Collision", drone).AddComponent<ParticleSystem>();
			c.pParticleFx_Collision_Water = Part("FX_Water", drone).AddComponent<ParticleSystem>();
			c.ParticlSpeedFX = Part("FX_Speed", drone).AddComponent<ParticleSystem>();
			c.Audio_Chanel_01 = Part("Engine_1", drone).AddComponent<AudioSource>();
			c.Audio_Chanel_02 = Part("Engine_2", drone).AddComponent<AudioSource>();
			var left = new GameObject("JoystickLeft").AddComponent<GUITexture>();
			// The new object sits at 0,0, so its screen rect is the inset itself: pixels 20 to 180
			// each way, centre 100,100.
			left.pixelInset = new Rect(20, 20, 160, 160);
			c.moveJoystick = left.gameObject.AddComponent<Joystick>();
			c.pStabilize = 145;
			Frames(1);
			drone.SendMessage("ChangeMotor", 0);
			drone.SendMessage("ChangeActive", true);
			return c;
		}

		[Fact]
		public void KeyboardlessControllerClimbsAndTurnsOnTheLeftStick()
		{
			GameObject drone = Keyboardless().gameObject;
			// Half a pixel off the vertical axis, since a touch exactly on an axis steers nothing
			// (see the tutorial test).
			Touch(100.5f, 170, 60);
			Assert.True(drone.transform.position.y > 1f);
			// Seventy pixels right of centre and ten up, so mostly a turn.
			Touch(170, 110, 60);
			Assert.InRange(drone.transform.eulerAngles.y, 3f, 180f);
		}

		[Fact]
		public void KeyboardlessControllerKeepsMotorAfterBoostTimeAfterZoneAndHurtsOnCrash()
		{
			Drone_controle11notKeyboard c = Keyboardless();
			c.SendMessage("SetSuperSpeed", 0.5f);
			// 1.75 × 1.5 = 2.625; after 30 frames the speed returns to 1.75.
			Assert.Equal(2.625f, c.pPowerSpeed);
			Frames(30);
			Assert.Equal(1.75f, c.pPowerSpeed);
			var player = c.gameObject.AddComponent<FPSPlayerDrone>();
			// The two GUITexts give the player component somewhere to write its record state and
			// score text.
			player.RecStateGUI = new GameObject("RecState").AddComponent<GUIText>();
			player.GUI_HighSCore = new GameObject("HighScore").AddComponent<GUIText>();
			c.ifCamrecScen = true;
			Box("zone", c.transform.position, new Vector3(10, 10, 10), true);
			Frames(35);
			Assert.True(Time.timeScale < 1f);
			// Moving 50 along z leaves the 10-unit zone, so time scale is back at 1 within 2
			// frames.
			c.SendMessage("ToStartposition", new Vector3(0, 0, 50));
			Frames(2);
			Assert.Equal(1f, Time.timeScale);
			c.pDemageCoeficient = 1;
			// The crate's underside is at 1.9 above the drone's new spot, so the climb that
			// follows hits it.
			Box("Crate", new Vector3(0, 2, 50), new Vector3(2, 0.2f, 2));
			Touch(100.5f, 170, 60);
			Assert.True(player.hitPoints < 100f);
		}

		// ---- The player drone (FPSPlayer, FPSPlayerDrone) ----

		[Fact]
		public void HitsWearTheDroneDownAndDeathReloadsTheLevel()
		{
			Level();
			GameObject old = Drone;
			FPSPlayerDrone dead = Player;
			// 40 damage leaves 60; the next 60 reaches 0, and one frame later the old drone is
			// gone and scene 1 is reloaded.
			old.SendMessage("ApplyDamage", 40f);
			Assert.Equal(60f, dead.hitPoints);
			old.SendMessage("ApplyDamage", 60f);
			Frames(1);
			Assert.False(old);
			Assert.Equal(0f, dead.hitPoints);
			Assert.Equal(1, Application.loadedLevel);
			Assert.Equal(100f, Player.hitPoints);
		}

		[Theory]
		[InlineData(typeof(InstantDeathCollider))]
		[InlineData(typeof(InstantDeathCollider1))]
		public void KillZoneDestroysBodiesAndKillsTheDrone(Type zone)
		{
			Level();
			// The zone spans x and z from −2 to 2 and y from 3 to 5; the crate above it at 1,6,0
			// falls in under gravity and must be destroyed within 40 frames.
			Box("KillZone", new Vector3(0, 4, 0), new Vector3(4, 2, 4), true).AddComponent(zone);
			GameObject crate = Box("Crate", new Vector3(1, 6, 0), Vector3.one);
			crate.AddComponent<Rigidbody>();
			Frames(40);
			Assert.False(crate);
			GameObject old = Drone;
			FPSPlayerDrone dead = Player;
			// The drone climbs with w into the same zone and must be destroyed within 200 frames.
			Assert.True(HoldUntil("w", () => !old, 200));
			Assert.Equal(0f, dead.hitPoints);
			Assert.Equal(100f, Player.hitPoints);
		}

		[Fact]
		public void BatteryDrainsOnlyWhileFlyingAndStopsTheDroneWhenEmpty()
		{
			Level();
			// Drain rate 1: the 100 frames with the power off don't count, so the battery outlasts
			// the 50 + 40 = 90 flying frames and runs out within the next 20.
			Drone.BroadcastMessage("ChangeSpeedRazryadBattary", 1f);
			Frames(50);
			Tap("GUI_Power");
			Frames(100);
			Tap("GUI_Power");
			Frames(40);
			Assert.True(Control.pActive);
			Frames(20);
			Assert.False(Control.pActive);
		}

		// ---- Time race mission ----

		[Fact]
		public void TimeRaceFromStartThroughCheckpointsToFinish()
		{
			// With 1000 saved, the 150 won below gives 1150; levels unlocked and the selected
			// level both move on to 2.
			Level(("EnabledLevels", 1), ("MyScore", 1000));
			GameObject old = Drone;
			Assert.True(HoldUntil("w", () => Text("GUI_Text") == "Start in 3 seconds"));
			Assert.Equal("Time Race", Text("GUI_Title"));
			// Reaching the start point places the drone exactly at 0,4,0.
			Assert.Equal(new Vector3(0, 4, 0), Drone.transform.position);
			Frames(55);
			// The countdown shows 2 seconds after 55 frames and Start! 100 frames later, when the
			// start ring is hidden and the first checkpoint shown.
			Assert.Equal("Start in 2 seconds", Text("GUI_Text"));
			Frames(100);
			Assert.Equal("Start!", Text("GUI_Text"));
			Assert.False(Obj("Start_1").active);
			Assert.True(Obj("Check_1_1").active);
			Assert.True(HoldUntil("w", () => Text("GUI_Title") == "Congratulations!"));
			Assert.False(Obj("Finish_1").active);
			Assert.Equal("Mission is done! Score Win: 150", Text("GUI_Text"));
			Assert.Equal(1150, PlayerPrefs.GetInt("MyScore"));
			Assert.Equal(2, PlayerPrefs.GetInt("EnabledLevels"));
			Assert.Equal(2, PlayerPrefs.GetInt("CurrentSelectLevel"));
			Frames(240);
			// The old drone is still there 240 frames after the win and gone 20 frames later, with
			// scene 1 loaded again.
			Assert.True(old);
			Frames(20);
			Assert.False(old);
			Assert.Equal(1, Application.loadedLevel);
		}

		[Fact]
		public void CheckpointScoresHorizontalSpeedTimesItsPoints()
		{
			Level(("EnabledLevels", 1));
			StartRace();
			// Placed 2 to the right and 2 back, in line with the throw of 3.5 right and 4 back.
			var check = Box("Check_x", Drone.transform.position + new Vector3(2, 0, -2), new Vector3(2, 2, 2), true)
				.AddComponent<CharacterDamage_PickUp>();
			check.ifCheckPoint = true;
			check.hitPoints = 10;
			Frames(1);
			float before = Player.currentScore;
			// Engines off and thrown sideways through the checkpoint.
			Drone.SendMessage("ChangeActive", false);
			Drone.rigidbody.useGravity = false;
			Drone.rigidbody.velocity = new Vector3(3.5f, 0, -4f);
			Frames(1);
			Assert.True(Until(() => !check.gameObject.active, 60));
			Vector3 v = Drone.rigidbody.velocity;
			// Points × whole horizontal speed, e.g. 3.5 + 4 = 7.5 gives 10 × 7 = 70; velocity is
			// read after the pass, and the next check needs a speed of at least 5.
			Assert.Equal(before + 10 * (int)(Mathf.Abs(v.x) + Mathf.Abs(v.z)), Player.currentScore);
			Assert.True(Player.currentScore >= before + 50);
		}

		[Fact]
		public void RunningOutOfTimeFailsAndContinueReloadsTheLevel()
		{
			Level(("EnabledLevels", 1));
			// Two seconds: 59 frames after the start the title reads Time: 1, and 3 frames later
			// the mission fails.
			Obj("Start_1").GetComponent<CharacterDamage_PickUp>().pTimeMission = 2;
			StartRace();
			Frames(59);
			Assert.Equal("Time: 1", Text("GUI_Title"));
			Frames(3);
			Assert.Equal("Mission Failed", Text("GUI_Title"));
			Assert.Equal("Time is up!", Text("GUI_Text"));
			Assert.True(Obj("GUI_Continue").active);
			Frames(30);
			// 30 frames after the failure the game is paused at time scale 0.
			Assert.Equal(0f, Time.timeScale);
			GameObject old = Drone;
			// Lifted at once: the Ended frame of a host tap would fall in the reloaded level, whose pause
			// button pauses on any touch at Start.
			Tap("GUI_Continue", 0);
			Frames(1);
			Assert.False(old);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1, Application.loadedLevel);
		}

		[Fact]
		public void DownedBikeRiderCostsScoreAndTheRace()
		{
			Level(("EnabledLevels", 1));
			StartRace();
			GameObject rider = Obj("QuadroCycle");
			rider.SendMessage("ApplyDamage", 100f);
			Frames(1);
			Assert.False(rider);
			// Losing the rider sets the score to −50 and fails the race.
			Assert.Equal(-50f, Player.currentScore);
			Assert.Equal("Mission Failed", Text("GUI_Title"));
			Assert.Equal("You dropped out of the race!", Text("GUI_Text"));
		}

		[Fact]
		public void FinishingMissionSevenEndsTheGameInTheMenu()
		{
			Level(("EnabledLevels", 1));
			// Mission 7 gives the final message and, within 260 frames, scene 0 with the menu
			// camera.
			Obj("Finish_1").GetComponent<CharacterDamage_PickUp>().pCurrentMission = 7;
			StartRace();
			Assert.True(HoldUntil("w", () => Text("GUI_Title") == "Congratulations!"));
			Assert.Equal("You completed all FREE missions!", Text("GUI_Text"));
			Frames(260);
			Assert.Equal(0, Application.loadedLevel);
			Assert.NotNull(Obj("Camera_MainMenu"));
		}

		[Fact]
		public void BoatStartRunsMission02WithTheCompassOnTheBoat()
		{
			Level(("EnabledLevels", 1));
			var start = Obj("Start_1").GetComponent<CharacterDamage_PickUp>();
			var boat = new GameObject("Lodka");
			boat.transform.position = new Vector3(20, 4, 0);
			start.MissionLodkaObj = boat;
			// A mission time of 3600 keeps time running out out of this test.
			start.pTimeMission = 3600;
			StartRace();
			Assert.True(Drone.GetComponent<Mission_02>().enabled);
			Assert.False(Drone.GetComponent<Mission_01>().enabled);
			GameObject compass = Obj("Compass3d");
			Frames(2);
			Assert.True(compass.active);
			// The compass on the drone points at the boat: toward +x while the boat is at x 20,
			// toward −x once it is moved to x −20.
			Assert.True(Vector3.Dot(compass.transform.forward, Vector3.right) > 0.9f);
			boat.transform.position = new Vector3(-20, 4, 0);
			Frames(2);
			Assert.True(Vector3.Dot(compass.transform.forward, Vector3.left) > 0.9f);
		}

		// ---- Tutorial and tips (Help) ----

		[Fact]
		public void TutorialStepsThroughBothSticksToCompletion()
		{
			Level(("FreeFLy", 1), ("StartHelp_Enabl", 1));
			Frames(200);
			Assert.Equal("Fly UP - Hold the Joystick UP", Text("Help_Text"));
			// Exactly on an axis the sticks steer nothing, but the tutorial counts them; pushes add up.
			Touch(100, 170, 58);
			// 59 touch frames are not yet enough for the step; with the 7 frames of the next touch
			// it is done.
			Assert.Equal("Fly UP - Hold the Joystick UP", Text("Help_Text"));
			Touch(100, 170, 6);
			Assert.Equal("Fly DOWN - Hold the Joystick DOWN", Text("Help_Text"));
			float[,] sticks = { { 100, 30 }, { 30, 100 }, { 170, 100 }, { 924, 170 }, { 924, 30 }, { 854, 100 }, { 994, 100 } };
			// Left stick down, left and right for 65 frames each, then right stick up, down, left
			// and right for 95 frames each.
			for (int i = 0; i < 7; i++) Touch(sticks[i, 0], sticks[i, 1], i < 3 ? 64 : 94);
			Frames(30);
			Assert.Equal("Learning COMPLETED!", Text("Help_Text"));
			// Finishing marks the tutorial done as 2 and leaves levels unlocked at 1.
			Assert.Equal(2, PlayerPrefs.GetInt("StartHelp_Enabl"));
			Assert.Equal(1, PlayerPrefs.GetInt("EnabledLevels"));
		}

		[Fact]
		public void TipsCycleThroughEightAndStopAfterEightShown()
		{
			Level(("FreeFLy", 1), ("StartHelp_Enabl", 2), ("Tips_next", 8), ("Tips_Enabl", 1));
			Frames(30);
			// Tips_next 8 shows the eighth tip; after it is hidden Tips_next wraps to 1 and
			// Tips_Enabl rises from 1 to 2.
			Assert.Equal("Attach a WEAPON in the GARAGE!", Text("Help_Text"));
			Frames(200);
			Assert.False(Obj("Help_Text").guiText.enabled);
			Assert.Equal(1, PlayerPrefs.GetInt("Tips_next"));
			Assert.Equal(2, PlayerPrefs.GetInt("Tips_Enabl"));
			// A second load in the same test; with Tips_Enabl at 9 no tip is shown.
			Level(("FreeFLy", 1), ("Tips_Enabl", 9));
			Frames(30);
			Assert.False(Obj("Help_Text").guiText.enabled);
		}

		// ---- HUD buttons ----

		[Fact]
		public void PauseFreezesTheGameAndPlayResumesIt()
		{
			Level();
			Tap("GUI_Pause");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Obj("GUI_Play").active);
			// Pausing swaps the pause and menu buttons for play and stops the engines; play
			// restores all three.
			Assert.False(Obj("GUI_Pause").active || Obj("GUI_MainMenu").active);
			Assert.False(Control.pActive);
			Tap("GUI_Play");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Obj("GUI_Pause").active && Obj("GUI_MainMenu").active);
			Assert.True(Control.pActive);
		}

		[Fact]
		public void WeaponButtonCyclesTheViewsFromTheSavedOne()
		{
			Level(("CmaView", 2));
			// Saved view 2 shows the third weapon texture with the main camera on and the weapon
			// camera off.
			Assert.Equal("Weapon_03", Obj("GUI_But_Weapon_Change").guiTexture.texture.name);
			Assert.True(Obj("0Main Camera").active);
			Assert.False(Obj("Weapon Camera").active);
			// Each tap saves the next view, wrapping from 3 to 0.
			foreach (int view in new[] { 3, 0, 1, 2 })
			{
				Tap("GUI_But_Weapon_Change");
				Assert.Equal(view, PlayerPrefs.GetInt("CmaView"));
			}
			// Without an external camera the last view is still chosen and saved.
			Obj("GUI_But_Weapon_Change").GetComponent<btn_GUI_onTouch>().cam_external = null;
			Tap("GUI_But_Weapon_Change");
			Assert.Equal(3, PlayerPrefs.GetInt("CmaView"));
		}

		[Fact]
		public void MainMenuButtonLoadsTheMenu()
		{
			Level();
			Tap("GUI_MainMenu");
			Assert.Equal(0, Application.loadedLevel);
			Assert.NotNull(Obj("Camera_MainMenu"));
		}

		[Fact]
		public void ButtonForALevelNotInTheBuildKeepsTheLevel()
		{
			Level();
			var button = Obj("GUI_MainMenu").GetComponent<btn_GUI_onTouch>();
			button.isMainMenuButton = false;
			button.isOptionsButton = true;
			// The options button's level is not in the build, so scene 1 and its drone stay.
			Tap("GUI_MainMenu");
			Assert.Equal(1, Application.loadedLevel);
			Assert.NotNull(Drone);
		}

		[Fact]
		public void FireButtonAndFire1ShootTheBoughtGun()
		{
			Level(("WeaponMarker", 1));
			var gun = Obj("MachineGun").GetComponent<MachineGun>();
			// Six frames on the fire button must leave fewer than 30 bullets, and six frames of
			// Fire1 fewer still.
			Tap("GUI_Fire", 6);
			int left = gun.bulletsLeft;
			Assert.True(left < 30);
			Input.buttons.Add("Fire1");
			Frames(6);
			Input.buttons.Remove("Fire1");
			Assert.True(gun.bulletsLeft < left);
		}

		[Fact]
		public void RocketFliesStraightToTheTargetAhead()
		{
			Level(("WeaponPitard", 1));
			// Key 2 for one frame, a frame between, then space for one frame; within 60 frames the
			// rocket has destroyed Mishen.
			Hold("2", 1);
			Frames(1);
			Hold("space", 1);
			Frames(60);
			Assert.Null(Obj("Mishen"));
		}

		[Fact]
		public void NarrowScreenMovesTheSticksIn()
		{
			// Set before loading so the scene's setup sees the narrower screen; the sticks end at
			// 0.04 and 0.96 of its width.
			Screen.width = 800;
			Level();
			Assert.Equal(new Vector3(0.04f, 0.02f, 0), Obj("JoystickLeft").transform.position);
			Assert.Equal(new Vector3(0.96f, 0.02f, 0), Obj("JoystickRight").transform.position);
		}

		[Fact]
		public void CamChangeClickTiltsTheMainCameraDownAndBack()
		{
			Level(("CmaView", 2));
			var button = new GameObject("CamChange").AddComponent<btn_cam_change>();
			Frames(1);
			// Each OnMouseUp switches the main camera's x angle, from 0 to 90 and back.
			button.SendMessage("OnMouseUp");
			Assert.Equal(90f, Obj("0Main Camera").transform.localEulerAngles.x, 0.01f);
			button.SendMessage("OnMouseUp");
			Assert.Equal(0f, Obj("0Main Camera").transform.localEulerAngles.x, 0.01f);
		}

		[Fact]
		public void ControlUpButtonLiftsThePlayerClone()
		{
			var player = (GameObject)UnityEngine.Object.Instantiate(new GameObject("Player"), Vector3.one, Quaternion.identity);
			new GameObject("Controls").AddComponent<control>();
			Frames(1);
			Assert.Equal(Vector3.one, player.transform.position);
			GUI.click = new Vector2(40, 120);
			Frames(1);
			Assert.Equal(new Vector3(0, 5, 0), player.transform.position);
		}
	}
}
