/*
 * These tests drive the main menu, the splash screen and the level scene through the host's
 * PlayerLoop. A click is simulated by sending OnMouseUp to a named object, and the test then
 * advances frames before checking PlayerPrefs keys, which menu camera is enabled, which objects
 * are active or destroyed, and the console output. Launch registers the scenes, loads one and runs
 * a single frame, so start logic has run before any assertion. Several tests read keys they never
 * set, such as CurrentSelectLevel or MyScore, and expect 0 from them.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : GameTest
	{
		/// <summary>
		/// With no saved keys, one frame of LevelOptionLoad writes the defaults and prints the
		/// stored score, which is 0, followed by " $". The loader is built by hand here: its menu
		/// flag, score text, four cameras and ads object are all set before the frame.
		/// </summary>
		[Fact]
		public void FirstLaunchWritesDefaultsAndShowsScore()
		{
			var options = new GameObject("Load_Options");
			var load = options.AddComponent<LevelOptionLoad>();
			load.ifMenu = true;
			var score = new GameObject("Score");
			load.GUI_HighSCore = score.AddComponent<GUIText>();
			score.AddComponent<Animation>();
			load.camera1 = new GameObject("Camera1").AddComponent<Camera>();
			load.camera2 = new GameObject("Camera2").AddComponent<Camera>();
			load.camera3 = new GameObject("Camera3").AddComponent<Camera>();
			load.camera4 = new GameObject("Camera4").AddComponent<Camera>();
			load.objAdsUnity = new GameObject("Ads");
			// A single frame is enough for the loader's start logic to run.
			PlayerLoop.Frame();
			Assert.Equal(2, PlayerPrefs.GetInt("QualityImg"));
			Assert.Equal(1, PlayerPrefs.GetInt("MotorBuy0"));
			Assert.Equal(1, PlayerPrefs.GetInt("isSelectTiltControll"));
			Assert.Equal("0 $", load.GUI_HighSCore.text);
		}

		// Launch, click and lookup helpers: the host's scenes, a mouse click as the engine sends it.
		static void Launch(int level = 0)
		{
			// Scenes must be registered before LoadLevel, so the level index has a scene to
			// resolve to.
			Scenes.Register();
			PlayerLoop.LoadLevel(level);
			PlayerLoop.Frame();
		}

		/// <summary>
		/// The 15-frame wait after a click is not arbitrary: in the screens test the camera has not
		/// switched after 10 frames but has switched after 15.
		/// </summary>
		static void Click(string name)
		{
			GameObject.Find(name).SendMessage("OnMouseUp");
			PlayerLoop.Frames(15);
		}

		// Any scene object by name, inactive ones too; null once destroyed.
		static GameObject Obj(string name)
		{
			// List.Find returns null when no object has the name.
			return PlayerLoop.objects.Find(o => o.name == name);
		}

		static bool Enabled(string camera)
		{
			return GameObject.Find(camera).camera.enabled;
		}

		static string Output(System.Action run)
		{
			// Console.Out is restored in the finally block even if run throws, so later tests do
			// not write into this StringWriter.
			var old = System.Console.Out;
			var writer = new System.IO.StringWriter();
			System.Console.SetOut(writer);
			try { run(); }
			finally { System.Console.SetOut(old); }
			return writer.ToString();
		}

		[Fact]
		public void LaunchKeepsSavedChoicesAndAsksForTheAdAfterThreeSeconds()
		{
			// Every value here differs from the first-launch defaults (QualityImg 2,
			// isSelectTiltControll 1). A launch that overwrote the saved choices would therefore
			// change at least one of them.
			var saved = new System.Collections.Generic.Dictionary<string, int>
			{
				{ "QualityImg", 1 }, { "isSelectTiltControll", 2 }, { "isSelectSimpleControll", 1 }, { "ifNovice", 17 },
				{ "MyScore", 1200 }, { "MotorSelectCurrent", 2 }, { "EnabledLevels", 5 }, { "StartHelp_Enabl", 3 }
			};
			foreach (var pref in saved) PlayerPrefs.SetInt(pref.Key, pref.Value);
			// Launch's frame plus 140 more frames is still too early for the ad request.
			string early = Output(() => { Launch(); PlayerLoop.Frames(140); });
			foreach (var pref in saved) Assert.Equal(pref.Value, PlayerPrefs.GetInt(pref.Key));
			// QualityImg 1 maps to Fastest; the quality-button test shows that 2 maps to Simple
			// and 3 to Good.
			Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
			Assert.Equal("1200 $", GameObject.Find("Score").guiText.text);
			Assert.True(Enabled("Camera_MainMenu"));
			Assert.False(Enabled("Camera_Options") || Enabled("Camera_Upgrades") || Enabled("Camera_NewGame"));
			Assert.DoesNotContain("ViewAdsUnity", early);
			// The request is sent somewhere in the next 20 frames, and the ad is shown in that
			// same window.
			string late = Output(() => PlayerLoop.Frames(20));
			Assert.Contains("send ViewAdsUnity", late);
			Assert.Contains("Ad shown", late);
		}

		[Fact]
		public void MenuScreensEnableOnlyTheirCameraAndQuitEnds()
		{
			Launch();
			// NewGame is clicked by hand rather than through Click, to show that its camera switch
			// lands between frame 10 and frame 15.
			GameObject.Find("NewGame").SendMessage("OnMouseUp");
			PlayerLoop.Frames(10);
			Assert.True(Enabled("Camera_MainMenu"));
			PlayerLoop.Frames(5);
			string[] cameras = { "Camera_MainMenu", "Camera_Options", "Camera_Upgrades", "Camera_NewGame" };
			// NewGame has already been clicked, so the loop skips it. For each screen, only the
			// camera named "Camera_" plus the screen name may be enabled. MainMenu comes last and
			// brings the first camera back.
			foreach (var screen in new[] { "NewGame", "Options", "Upgrades", "MainMenu" })
			{
				if (screen != "NewGame") Click(screen);
				foreach (string camera in cameras)
					Assert.Equal(camera == "Camera_" + screen, Enabled(camera));
			}
			// Quit only sets the host's PlayerLoop.quit flag, so the test process keeps running.
			Assert.False(PlayerLoop.quit);
			Click("Quit");
			Assert.True(PlayerLoop.quit);
		}

		[Fact]
		public void QualityButtonsSaveAndApplyTheirLevel()
		{
			Launch();
			// With nothing saved, launch applies Simple, which matches the default QualityImg of
			// 2.
			Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
			Click("QualityFastest");
			Assert.Equal(1, PlayerPrefs.GetInt("QualityImg"));
			Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
			Click("QualityGood");
			Assert.Equal(3, PlayerPrefs.GetInt("QualityImg"));
			Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
			Click("QualitySimple");
			Assert.Equal(2, PlayerPrefs.GetInt("QualityImg"));
			Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
		}

		[Fact]
		public void PlantsPropsAndNoviceButtonsSaveTheirChoice()
		{
			// A plants value of 0 shows the Plants object and selects lightmap 2. PlantsOn stores
			// 1, deactivates Plants and selects lightmap 1, and PlantsOff undoes both.
			PlayerPrefs.SetInt("isEnablePlants", 0);
			Launch();
			var terrain = GameObject.Find("Terrain_Menu").GetComponent<Terrain>();
			Assert.True(Obj("Plants").active);
			Assert.Equal(2, terrain.lightmapIndex);
			Click("PlantsOn");
			Assert.Equal(1, PlayerPrefs.GetInt("isEnablePlants"));
			Assert.False(Obj("Plants").active);
			Assert.Equal(1, terrain.lightmapIndex);
			Click("PlantsOff");
			Assert.Equal(0, PlayerPrefs.GetInt("isEnablePlants"));
			Assert.True(Obj("Plants").active);
			Assert.Equal(2, terrain.lightmapIndex);
			Click("PropsOn");
			Assert.Equal(1, PlayerPrefs.GetInt("isEnableProps"));
			Assert.False(Obj("Props").active);
			Click("PropsOff");
			Assert.Equal(0, PlayerPrefs.GetInt("isEnableProps"));
			Assert.True(Obj("Props").active);
			// The difficulty buttons store fixed values: Novice stores 17 and Normal stores 9.
			Click("Novice");
			Assert.Equal(17, PlayerPrefs.GetInt("ifNovice"));
			Click("Normal");
			Assert.Equal(9, PlayerPrefs.GetInt("ifNovice"));
		}

		[Fact]
		public void ControlButtonsWaitForTheTutorial()
		{
			Launch();
			// StartHelp_Enabl is unset, so these clicks change nothing. The values read back are
			// only the defaults, 1 for tilt and 0 for simple.
			foreach (string button in new[] { "GamePad", "Tilt", "Simple" }) Click(button);
			Assert.Equal(1, PlayerPrefs.GetInt("isSelectTiltControll"));
			Assert.Equal(0, PlayerPrefs.GetInt("isSelectSimpleControll"));
			// Once StartHelp_Enabl is 2, the control buttons act. GamePad stores 2, Tilt 0 and
			// Joystick 1 in isSelectTiltControll, while Simple stores 1 and Extreme 0 in
			// isSelectSimpleControll.
			PlayerPrefs.SetInt("StartHelp_Enabl", 2);
			Click("GamePad");
			Assert.Equal(2, PlayerPrefs.GetInt("isSelectTiltControll"));
			Click("Tilt");
			Assert.Equal(0, PlayerPrefs.GetInt("isSelectTiltControll"));
			Click("Joystick");
			Assert.Equal(1, PlayerPrefs.GetInt("isSelectTiltControll"));
			Click("Simple");
			Assert.Equal(1, PlayerPrefs.GetInt("isSelectSimpleControll"));
			Click("Extreme");
			Assert.Equal(0, PlayerPrefs.GetInt("isSelectSimpleControll"));
		}

		[Fact]
		public void FreeVersionButtonShowsItsNoticeInsteadOfActing()
		{
			Launch();
			// This quality-Good button is built by hand, together with its two sibling buttons.
			// Its frame of start logic hides the free-version notice.
			var go = new GameObject("FreeGood");
			go.AddComponent<Renderer>();
			go.AddComponent<AudioSource>();
			go.AddComponent<Animation>();
			var button = go.AddComponent<MENU>();
			button.isFreeVersion = true;
			button.objFreeVersion = new GameObject("FreeNotice");
			button.isQualityButtonGood = true;
			button.obj_Other_Button = GameObject.Find("QualityFastest");
			button.obj_Other_Button2 = GameObject.Find("QualitySimple");
			PlayerLoop.Frame();
			Assert.False(button.objFreeVersion.active);
			// The click shows the notice, which is gone again within 260 frames. QualityImg stays
			// 2 and the level stays Simple, so the Good action never ran.
			Click("FreeGood");
			Assert.True(button.objFreeVersion.active);
			PlayerLoop.Frames(260);
			Assert.False(button.objFreeVersion.active);
			Assert.Equal(2, PlayerPrefs.GetInt("QualityImg"));
			Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
		}

		[Fact]
		public void GarageSellsAtItsPricesAndRefusesWhenShort()
		{
			// Starting with 7500 leaves every padlock open, because no price in the table is
			// higher than 7500.
			PlayerPrefs.SetInt("MyScore", 7500);
			Launch();
			string[] items = { "Motor1", "Motor2", "Marker", "Pitard" };
			string[] keys = { "MotorBuy1", "MotorBuy2", "WeaponMarker", "WeaponPitard" };
			int[] prices = { 500, 7500, 500, 5000 };
			for (int i = 0; i < 4; i++)
			{
				Assert.False(Obj(items[i] + "_Padlock").active);
				// One below the price, the click shows the padlock and keeps both the item key and
				// the score unchanged. At exactly the price, the click buys the item and leaves
				// the score at 0.
				PlayerPrefs.SetInt("MyScore", prices[i] - 1);
				Click(items[i]);
				Assert.True(Obj(items[i] + "_Padlock").active);
				Assert.Equal(0, PlayerPrefs.GetInt(keys[i]));
				Assert.Equal(prices[i] - 1, PlayerPrefs.GetInt("MyScore"));
				PlayerPrefs.SetInt("MyScore", prices[i]);
				Click(items[i]);
				Assert.Equal(1, PlayerPrefs.GetInt(keys[i]));
				Assert.Equal(0, PlayerPrefs.GetInt("MyScore"));
				Assert.Equal("0 $", GameObject.Find("Score").guiText.text);
				// Buying Motor1 or Motor2 also makes it the current motor.
				if (i < 2) Assert.Equal(i + 1, PlayerPrefs.GetInt("MotorSelectCurrent"));
			}
			// After Motor2 is bought, Motor_Model3 is the visible model, one above the selection
			// index. Reselecting owned motors (Motor1, then Motor0) costs nothing.
			Assert.False(Obj("Motor_Model2").active);
			Assert.True(Obj("Motor_Model3").active);
			Click("Motor1");
			Assert.Equal(1, PlayerPrefs.GetInt("MotorSelectCurrent"));
			Assert.True(Obj("Motor_Model2").active);
			Click("Motor0");
			Assert.Equal(0, PlayerPrefs.GetInt("MotorSelectCurrent"));
			Assert.Equal(0, PlayerPrefs.GetInt("MyScore"));
			// The Save button's pMotorBuy is set to 2 by hand; after clicking it, only
			// Motor_Model3 stays active.
			GameObject.Find("Save").GetComponent<MENU>().pMotorBuy = 2;
			Click("Save");
			Assert.False(Obj("Motor_Model1").active || Obj("Motor_Model2").active);
			Assert.True(Obj("Motor_Model3").active);
		}

		[Fact]
		public void OpenLevelFadesIntoTheLevel()
		{
			// EnabledLevels 1 opens level 1. Clicking it saves the choice and creates AutoFade,
			// which outlives the scene load and is gone about 55 frames after it.
			PlayerPrefs.SetInt("EnabledLevels", 1);
			Launch();
			Assert.False(Obj("Level1_Padlock").active);
			Click("Level1");
			Assert.Equal(1, PlayerPrefs.GetInt("CurrentSelectLevel"));
			Assert.NotNull(GameObject.Find("AutoFade"));
			PlayerLoop.Frames(40);
			Assert.Equal(0, Application.loadedLevel);
			PlayerLoop.Frames(15);
			Assert.Equal(1, Application.loadedLevel);
			Assert.NotNull(GameObject.Find("Drone"));
			Assert.NotNull(GameObject.Find("AutoFade"));
			PlayerLoop.Frames(55);
			Assert.Null(GameObject.Find("AutoFade"));
		}

		[Fact]
		public void LockedLevelsRefuseTheClick()
		{
			// The level is loaded without Launch's frame so that the padlock can be turned off
			// first. The first frame turning it back on shows that the lock comes from the saved
			// level count.
			Scenes.Register();
			PlayerLoop.LoadLevel(0);
			Obj("Level1_Padlock").active = false;
			PlayerLoop.Frame();
			Assert.True(Obj("Level1_Padlock").active);
			Click("Level1");
			PlayerLoop.Frames(60);
			Assert.Equal(0, PlayerPrefs.GetInt("CurrentSelectLevel"));
			Assert.Equal(0, Application.loadedLevel);
			// EnabledLevels 17 alone leaves level 17 locked. It opens only after the Marker is
			// bought, and a score of 500 is exactly the Marker's price.
			PlayerPrefs.SetInt("EnabledLevels", 17);
			PlayerPrefs.SetInt("MyScore", 500);
			Launch();
			Assert.True(Obj("Level17_Padlock").active);
			Click("Level17");
			PlayerLoop.Frames(60);
			Assert.Equal(0, PlayerPrefs.GetInt("CurrentSelectLevel"));
			Assert.Null(GameObject.Find("AutoFade"));
			Click("Marker");
			Click("Level17");
			Assert.Equal(17, PlayerPrefs.GetInt("CurrentSelectLevel"));
			Assert.NotNull(GameObject.Find("AutoFade"));
		}

		[Fact]
		public void SplashLoadsTheLevelAfterThreeSeconds()
		{
			Scenes.Register();
			// The splash waits more than 145 frames before the fade appears, and the level
			// switches 40 to 60 frames after the fade starts.
			new GameObject("Splash").AddComponent<Load_lev>();
			PlayerLoop.Frames(145);
			Assert.Null(GameObject.Find("AutoFade"));
			PlayerLoop.Frames(40);
			Assert.Equal(0, Application.loadedLevel);
			PlayerLoop.Frames(20);
			Assert.Equal(1, Application.loadedLevel);
			Assert.NotNull(GameObject.Find("Drone"));
		}

		[Fact]
		public void LevelPlacesTheDroneAndStripsWhatIsOff()
		{
			// The level has to be loaded before Finish_Level2 can be moved, and the move must
			// happen before the frames run. The drone is then placed at that finish's position.
			PlayerPrefs.SetInt("CurrentSelectLevel", 2);
			PlayerPrefs.SetInt("isEnablePlants", 1);
			PlayerPrefs.SetInt("WeaponPitard", 1);
			Scenes.Register();
			PlayerLoop.LoadLevel(1);
			GameObject.Find("Finish_Level2").transform.position = new Vector3(30, 2, 40);
			PlayerLoop.Frames(30);
			Assert.True(Vector3.Distance(new Vector3(30, 2, 40), GameObject.Find("Drone").transform.position) < 0.01f);
			// With isEnablePlants 1, the level destroys Plants outright rather than hiding it, and
			// uses lightmap 1. With WeaponPitard owned, PickUps_Puli is removed and PickUps_Rocket
			// stays.
			Assert.Null(Obj("Plants"));
			Assert.Equal(1, GameObject.Find("Terrain").GetComponent<Terrain>().lightmapIndex);
			Assert.Null(Obj("PickUps_Puli"));
			Assert.NotNull(Obj("PickUps_Rocket"));
			Assert.NotNull(Obj("Missions"));
			Assert.NotNull(Obj("PickUps_Score"));
			Assert.False(GameObject.Find("Help_Title").guiText.enabled);
		}

		[Fact]
		public void FreeFlightHasNoMissionsAndOffersTheTutorialThenTips()
		{
			PlayerPrefs.SetInt("isEnablePlants", 0);
			Launch();
			// Free flight loads level 1 within 14 frames, which is faster than the faded level
			// start.
			GameObject.Find("FreeFly").SendMessage("OnMouseUp");
			PlayerLoop.Frames(14);
			Assert.Equal(1, PlayerPrefs.GetInt("FreeFLy"));
			Assert.Equal(1, Application.loadedLevel);
			PlayerLoop.Frames(20);
			// In free flight the mission, finish and score-pickup objects are destroyed. Plants
			// stay, because the plants value is 0.
			Assert.Null(Obj("Missions"));
			Assert.Null(Obj("Finishes"));
			Assert.Null(Obj("PickUps_Score"));
			Assert.NotNull(Obj("Plants"));
			Assert.Equal(2, GameObject.Find("Terrain").GetComponent<Terrain>().lightmapIndex);
			var title = GameObject.Find("Help_Title").guiText;
			Assert.False(title.enabled);
			// The help title appears between frame 20 and frame 30 with the tutorial text. After
			// StartHelp_Enabl is set to 2, the same level shows "Tips" instead.
			PlayerLoop.Frames(10);
			Assert.True(title.enabled);
			Assert.Equal("Learning to control Quadcopter", title.text);
			PlayerPrefs.SetInt("StartHelp_Enabl", 2);
			PlayerLoop.LoadLevel(1);
			PlayerLoop.Frames(30);
			Assert.Equal("Tips", GameObject.Find("Help_Title").guiText.text);
		}

		[Fact]
		public void MAndRKeysUnlockAndWipe()
		{
			Launch(1);
			// The key list is cleared after each single frame, so every press lasts exactly one
			// frame. M sets MyScore to 7500 and EnabledLevels to 20, and R deletes both keys.
			Input.keys.Add("m");
			PlayerLoop.Frame();
			Input.keys.Clear();
			Assert.Equal(7500, PlayerPrefs.GetInt("MyScore"));
			Assert.Equal(20, PlayerPrefs.GetInt("EnabledLevels"));
			Input.keys.Add("r");
			PlayerLoop.Frame();
			Input.keys.Clear();
			Assert.False(PlayerPrefs.HasKey("MyScore") || PlayerPrefs.HasKey("EnabledLevels"));
		}
	}
}
