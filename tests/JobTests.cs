/*
 * Drives the game through Host with the same text commands a player would type, captures
 * everything written to the console in a StringWriter, and checks both the log lines and the state
 * of the scene objects. Each test starts from an empty playerprefs.txt, and Start seeds TotalLevel
 * before Host.Start loads the title scene. Play clears the buffer first, so each call returns the
 * log of just its own commands. The engine stub, GameData and HUD keep their state in statics, so
 * tests must not run at the same time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One world of static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// Replaces the console for the test, so every Debug.Log line lands here.
	/// </summary>
	StringWriter output = new StringWriter();

	public JobTests(){
		// Clears the unlocked-level count left by an earlier test, because xUnit builds a new
		// instance for each test.
		File.Delete("playerprefs.txt");
		Console.SetOut(output);
	}

	void Start(int totalLevel = 1){
		// Written before Host.Start, so the title scene reads it: Start(2) gives
		// GameData.totalLevel 2.
		PlayerPrefs.SetInt("TotalLevel", totalLevel);
		Host.Start();
	}

	string Play(params string[] lines){
		output.GetStringBuilder().Clear();
		foreach(string line in lines){
			Host.Play(line);
		}
		return output.ToString();
	}

	static bool Shown(string name){
		// Find returns only active objects, and the implicit bool turns null into false.
		return GameObject.Find(name);
	}

	static UILabel Label(string name){
		return GameObject.Find(name).GetComponent<UILabel>();
	}

	[Fact]
	public void TitleOpensOnlyUnlockedLevels(){
		Start(2);
		MenuTitle title = GameObject.Find("MenuTitle").GetComponent<MenuTitle>();
		Assert.Equal(2, GameData.totalLevel);
		Assert.Contains("SHOW MENU", Play("click Play"));
		Play("click Back");
		Assert.False(Shown("MenuLevels"));
		// With TotalLevel 2, the third level's button is disabled, so Host.Click refuses it.
		Assert.Contains("Level3 is disabled", Play("click Play", "click Level3"));
		string log = Play("click Level2", "wait 0");
		Assert.Equal(2, GameData.currentLevel);
		Assert.False(title.menuLevels.gameObject.activeSelf);
		Assert.True(title.loading.activeSelf);
		// The airport loads first and the level is added onto it, in one frame's loads.
		Assert.Contains("load Scene_Airport\nload Level2 (additive)", log);
		Play("click Menu");
		Assert.Contains("quit", Play("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelStartHidesTheAmbulanceAndLightsTheFirstFire(){
		Start(15);
		foreach(int n in new[] { 1, 7, 12 }){
			// Level.Start lights Fire1 a frame before its patches start.
			Play("click Play", "click Level" + n, "wait 0", "wait 0");
			Assert.Equal("Fire1", Arrow.target.name);
			Play("wait 0.5");
			Assert.False(Shown("Hospital") || Shown("CarAmbulance") || Shown("MenuLoad"));
			Assert.Equal("0/" + Math.Min(n, 3), Label("Rescue").text);
			// The timer depends on the level: levels 1 to 5 get 120, 6 to 10 get 240, and the rest
			// 360. So n=7 expects 240.
			Assert.Equal(n < 6 ? 120 : n < 11 ? 240 : 360, HUD.timer);
			Assert.True(Shown("Fire1"));
			Assert.False(Shown("Fire2"));
			Assert.Equal("Fire1", Arrow.target.parent.name);
			Play("click Menu");
		}
	}

	[Fact]
	public void CountdownRunsOutIntoTheFailScene(){
		Start();
		Play("click Play", "click Level1", "wait 1");
		// After 60 frames, one second of the 120 has gone, leaving 01:59.
		Assert.Equal("01:59", Label("Timer").text);
		Assert.Equal(Color.white, Label("Timer").color);
		// From 01:59 down to 00:10, the beep sounds exactly once.
		Assert.Single(Regex.Matches(Play("wait 109"), "play sfx_beep"));
		Assert.Equal("00:10", Label("Timer").text);
		Assert.Equal(Color.red, Label("Timer").color);
		string log = Play("wait 10");
		Assert.Equal("00:00", Label("Timer").text);
		log += Play("wait 1");
		Assert.True(GameObject.Find("Car").rigidbody.isKinematic);
		Assert.False(Shown("HUD") || Shown("UICar") || Shown("Success") || Shown("Buttons"));
		log += Play("wait 0.5", "wait 5");
		Assert.True(Shown("Success") && Shown("Buttons"));
		Assert.False(Shown("Next"));
		Assert.Single(Regex.Matches(log, "load Scene_Fail"));
	}

	[Fact]
	public void NozzleSwapsDrivingForSprayingWhileStopped(){
		Start();
		Play("click Play", "click Level1", "wait 1");
		// At speed 3 the nozzle is refused, while the next line's -1.5 lets it through.
		Assert.Contains("ButNozzle is disabled", Play("drive 3", "click ButNozzle"));
		Play("drive -1.5", "click ButNozzle");
		Assert.True(GameObject.Find("Car").rigidbody.isKinematic);
		Assert.False(Shown("Arrow") || Shown("UICar") || Camera.main);
		Assert.True(Shown("CamSpray") && Shown("Water") && Shown("HUDSpray"));
		Play("click ButDrive");
		Assert.False(GameObject.Find("Car").rigidbody.isKinematic);
		Assert.True(Shown("Arrow") && Shown("UICar") && Camera.main);
		Assert.False(Shown("CamSpray") || Shown("Water") || Shown("HUDSpray"));
		// Time runs out in spray mode; the retried level starts out of it.
		Play("click ButNozzle", "wait 125", "click Retry", "wait 1", "click ButNozzle");
		Assert.True(Shown("CamSpray"));
	}

	[Fact]
	public void SprayingPutsOutEachFireThenSwitchesToTheAmbulance(){
		Start(2);
		Play("click Play", "click Level2", "wait 1", "click ButNozzle", "spray 0.5");
		ParticleSystem flame = GameObject.Find("Patch1").GetComponent<ParticleSystem>();
		// The patch was built at size 3 and should be 2 after 0.5 s of spray, checked to two
		// decimal places.
		Assert.Equal(2, flame.startSize, 2);
		Assert.True(flame.isPlaying);
		Play("spray 0.6");
		Assert.False(flame.isPlaying);
		Assert.Equal("1/2", Label("Rescue").text);
		Assert.Equal("Fire2", Arrow.target.parent.name);
		Play("spray 1.2");
		Assert.Equal("2/2", Label("Rescue").text);
		Assert.True(Shown("CarAmbulance"));
		Assert.False(Shown("FireTruck") || Shown("hose"));
		Assert.Equal("Civilian1", Arrow.target.name);
	}

	[Fact]
	public void AmbulanceCarriesEachCivilianToTheHospitalThenWins(){
		Start(2);
		Play("click Play", "click Level2", "wait 1", "click ButNozzle", "spray 3");
		// At speed 1 no pickup happens, and at -0.4 it does.
		Assert.DoesNotContain("PICK UP", Play("drive 1", "arrive Civilian1"));
		Assert.Contains("PICK UP", Play("drive -0.4", "arrive Civilian1"));
		Assert.Equal("Hospital", Arrow.target.name);
		Assert.Contains("DROP", Play("arrive Hospital"));
		Assert.False(Shown("Hospital"));
		Assert.Equal("Civilian2", Arrow.target.name);
		string log = Play("arrive Civilian2", "arrive Hospital", "wait 1");
		Assert.Contains("load Scene_Win (additive)", log);
		Assert.True(GameObject.Find("CarAmbulance").rigidbody.isKinematic);
		Assert.False(Shown("UI Root"));
		// Won with more than two thirds of the time left: three stars, and the next level opens.
		Assert.True(Shown("Star1") && Shown("Star2") && Shown("Star3"));
		// Winning level 2 unlocks level 3.
		Assert.Equal(3, PlayerPrefs.GetInt("TotalLevel", 1));
		Assert.Contains("load Scene_Title", Play("click Menu"));
		Assert.Contains("load Level3", Play("click Play", "click Level3", "wait 0"));
	}

	[Fact]
	public void ResultAndHudButtonsLoadTheirScenes(){
		Start();
		// This chain wins level 1 and then takes Next, which must load level 2.
		string log = Play("click Play", "click Level1", "wait 1", "click ButNozzle", "spray 1.2", "arrive Civilian1", "arrive Hospital", "wait 1", "click Next", "wait 0");
		Assert.Equal(2, GameData.currentLevel);
		Assert.Contains("load Scene_Airport\nload Level2 (additive)", log);
		Assert.Contains("load Scene_Airport\nload Level2 (additive)", Play("wait 1", "click Retry", "wait 0"));
		Assert.Contains("load Scene_Title", Play("click Menu"));
	}

	[Fact]
	public void GradeCountsTheWinTimesMet(){
		// Sets only statics, so no scene is needed: 80 s gives grade 2, 120 s gives 3 and 30 s
		// gives 0.
		GameData.gameTime = 80;
		Assert.Equal(2, GameData.GetCurrentGrade());
		GameData.gameTime = 120;
		Assert.Equal(3, GameData.GetCurrentGrade());
		GameData.gameTime = 30;
		Assert.Equal(0, GameData.GetCurrentGrade());
	}
}
