using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : GameTest
	{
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
			PlayerLoop.Frame();
			Assert.Equal(2, PlayerPrefs.GetInt("QualityImg"));
			Assert.Equal(1, PlayerPrefs.GetInt("MotorBuy0"));
			Assert.Equal(1, PlayerPrefs.GetInt("isSelectTiltControll"));
			Assert.Equal("0 $", load.GUI_HighSCore.text);
		}
	}
}
