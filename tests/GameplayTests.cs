/*
 * These tests play the example host through the Game helpers: Level(n, stored) boots afresh,
 * stores the newest finished level, passes the menus into level n, and then Run sends click, wait,
 * enter and collide commands. Each test then checks active objects, label texts, PlayerPrefs, the
 * time scale and the printed output. Because Start and Level reset the engine, no state carries
 * over from a test to the next. A wait becomes frames of 0.02 seconds, so most timing checks
 * bracket a moment with two waits, one just before it and one just after.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameplayTests
{
	/// <summary>
	/// This checks the first active tractor; with none active, FindGameObjectWithTag returns null
	/// and the call throws.
	/// </summary>
	static bool Frozen => GameObject.FindGameObjectWithTag("tractor_tag").GetComponent<Rigidbody>().isKinematic;
	static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;

	[Fact]
	public void LevelSetUpPlacesTheChosenTractorWithTrolleyAndTerrain()
	{
		// The stored cars2 flag is set once car selection is up, and then next is clicked twice to
		// reach tractor2.
		Start("click MainpageScript.play_buton", "wait 1.1");
		PlayerPrefs.SetInt("cars2", 1);
		Run("click CarSelectionScriot1.next_buton", "click CarSelectionScriot1.next_buton", "click CarSelectionScriot1.play_buton", "wait 1.1",
			"click LevelSelection.level_butons 3", "wait 1.1");
		Assert.True(On("level3") && On("cube3") && On("tractor2") && !On("tractor0") && !On("level2"));
		var tractor = Find("tractor2").transform;
		Assert.Equal(Find("cube3").transform.position, tractor.position);
		// 60 is cube3's turn, 30 * 2, copied to the tractor.
		Assert.Equal(60f, tractor.rotation.eulerAngles.y);
		Assert.True(On("trolley") && !On("levelcolider") && On("cargo3"));
		Assert.True(On("terrain1") && !On("terrain2") && !On("terrain3"));
		Level(1);
		Assert.True(!On("trolley") && On("levelcolider") && On("terrain1"));
		Level(7);
		Assert.True(On("terrain2") && !On("terrain1") && !On("terrain3") && !On("cargo3"));
		Level(8);
		Assert.True(On("terrain3") && !On("terrain1") && !On("terrain2"));
	}

	[Fact]
	public void HudOpensPausedThenCountsDownUntilTheLevelFails()
	{
		// The level opens paused, so time only counts once ok_button is clicked.
		Level(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameConstant.obj_txt[1], Text("objtxt"));
		Assert.Equal("0   /   ", Text("ring_txt"));
		Assert.Equal("4", Text("totl_ring"));
		Run("click UiManager.ok_button", "wait 10");
		Assert.False(On("objective_panel"));
		// After 10 seconds of play the clock reads 69, and the 5 seconds spent paused leave it
		// unchanged.
		Assert.Equal("01:09", Text("timetext"));
		Run("click UiManager.pause_buton", "wait 5");
		Assert.True(On("pause_panel") && Time.timeScale == 0f && AudioListener.volume == 0f);
		Assert.Equal("01:09", Text("timetext"));
		Run("click UiManager.resume_buton");
		Assert.True(!On("pause_panel") && Time.timeScale == 1f && AudioListener.volume == 1f);
		// 10 + 69.9 seconds of play is not yet a failure, while 10 + 70.1 is.
		Run("wait 69.9");
		Assert.False(On("failed_panel"));
		Run("wait 0.2");
		Assert.True(On("failed_panel") && On("failed"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void HudButtonsLoadTheirScenesAndSetTheSteering()
	{
		Level(2);
		Run("click UiManager.control_buton 1");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering);
		Run("click UiManager.control_buton 2");
		Assert.True(!RCC_Settings.Instance.useAccelerometerForSteering && RCC_Settings.Instance.useSteeringWheelForSteering);
		Run("click UiManager.control_buton 3");
		Assert.True(!RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Contains("ad interstitial\nscene MainPage", Run("click UiManager.home_buton"));
		Level(2);
		Assert.Contains("ad interstitial\nscene LevelSelection", Run("click UiManager.retry_buton"));
		Level(2);
		Assert.Contains("ad interstitial\nscene LevelSelection", Run("click UiManager.next_button"));
		Level(2);
		// Only the text before the SDK's ready line is kept, so this checks that skip prints the
		// MainPage load with no interstitial before it.
		Assert.Equal("scene MainPage\n", Run("click UiManager.skip").Split("ad SDK")[0]);
	}

	[Fact]
	public void ParkingFreezesFadesAndLoadsTheCargo()
	{
		Level(2);
		Run("click UiManager.ok_button", "enter park_tag");
		// On entering, the tractor freezes and parking goes, and the fade shows only after a later
		// frame.
		Assert.True(Frozen && !On("parking") && !On("fadeimg"));
		Run("wait 0.2");
		var fade = Find("fadeimg").GetComponent<Image>();
		Assert.Equal((0f, 0f, 0f, 1f, 0.2f), (fade.color.r, fade.color.g, fade.color.b, fade.color.a, fade.alpha));
		Assert.False(Frozen);
		Assert.True(On("cargo2") && !On("pick2"));
		Assert.Equal("200", Text("cashcount"));
		Run("enter ring_tag", "enter ring_tag", "enter ring_tag", "enter ring_tag", "wait 3.5");
		// The four rings complete the level somewhere between 3.5 and 4 seconds later.
		Assert.False(On("complete_panel"));
		Run("wait 0.5");
		Assert.True(On("complete_panel"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(200, PlayerPrefs.GetInt("CheckPoint"));
		// Level 4 is released by the fade, levels 5 to 10 by MainCollider itself.
		Level(4);
		Run("click UiManager.ok_button", "enter park_tag");
		Assert.True(Frozen);
		Run("wait 0.2");
		Assert.False(Frozen);
		Assert.True(On("cargo4") && !On("pick4") && !On("rock4") && On("rings4") && Playing("cow"));
		Level(9);
		Run("click UiManager.ok_button", "enter park_tag", "wait 0.2");
		Assert.False(Frozen);
		Assert.True(On("cargo9") && !On("pick9") && !On("rock9") && On("rings9") && Playing("stag"));
	}

	[Fact]
	public void FinalParkCompletesOnlyWithEveryRing()
	{
		// The stored level 5 is above level 3, and the assert after completion shows it is kept,
		// not lowered to 3.
		Level(3, 5);
		Run("click UiManager.ok_button");
		for (int ring = 0; ring < 5; ring++)
			Run("enter ring_tag");
		Assert.True(Playing("coin") && Find("Hit_01").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal("5   /   ", Text("ring_txt"));
		// Parking at the end with every ring so far is not enough: 4.1 seconds later nothing has
		// completed, but one more ring completes the level at once.
		Run("enter final_park");
		Assert.True(On("unloaded") && !On("time_panel"));
		Assert.Equal("300", Text("cashcount"));
		Run("wait 4.1");
		Assert.False(On("complete_panel"));
		Run("enter ring_tag");
		Assert.True(On("complete_panel"));
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal(300, PlayerPrefs.GetInt("CheckPoint"));
	}

	[Fact]
	public void LevelTenEndsInTheCutScene()
	{
		Level(10);
		// The cut scene shows between 1.9 and 2.1 seconds after the final park.
		Run("click UiManager.ok_button", "enter final_park", "wait 1.9");
		Assert.False(On("cutscene"));
		Run("wait 0.2");
		Assert.True(On("cutscene") && On("skip") && On("UIScript"));
		Assert.False(On("vehicles") || On("final_parking") || On("rcc_camera") || On("rcc_canvas") || On("complete_panel"));
		Run("click UiManager.skip");
		Assert.Equal("MainPage", Scene);
	}

	[Fact]
	public void FailingShowsTheVideoOfferOnTheNewestLevelOnly()
	{
		// With 3 stored, level 4 gets the video offer; with 3 stored, level 5 at the end of this
		// test does not.
		Level(4, 3);
		Run("click UiManager.ok_button", "enter failed_tag", "wait 1.4");
		Assert.False(On("failed_panel"));
		Run("wait 0.2");
		Assert.True(On("video_offer") && !On("failed") && !On("no_video"));
		Run("click UiManager.videoCancel");
		Assert.True(On("failed") && !On("video_offer"));
		// Out of time, the cancel holds.
		Level(3, 2);
		// The timer runs out first; the extra 0.1 seconds after the cancel checks that it is not
		// undone.
		Run("click UiManager.ok_button", "wait 120.1", "click UiManager.videoCancel", "wait 0.1");
		Assert.True(On("failed") && !On("video_offer"));
		// A cargo that hits the terrain fails the level a second later.
		Level(5, 4);
		Run("click UiManager.ok_button", "enter park_tag", "wait 0.2", "collide terain_tag", "wait 0.9");
		Assert.False(On("failed_panel"));
		Run("wait 0.2");
		Assert.True(On("video_offer"));
		Run("click UiManager.noAdsCancel");
		Assert.True(On("failed") && !On("video_offer"));
		Level(5, 3);
		Run("click UiManager.ok_button", "enter failed_tag", "wait 1.6");
		Assert.True(On("failed") && !On("video_offer"));
	}

	[Fact]
	public void RewardedVideoOpensTheNextLevelUpToTen()
	{
		// With 8 stored, the video raises the level to 9, and the output shows the reward before
		// the LevelSelection load; with 10 stored it stays at 10.
		Level(9, 8);
		Assert.Contains("ad rewarded video watched\nscene LevelSelection", Run("click GamePlay.showRewardedVideo"));
		Assert.Equal(9, PlayerPrefs.GetInt("level"));
		Level(10, 10);
		Run("click GamePlay.showRewardedVideo");
		Assert.Equal(10, PlayerPrefs.GetInt("level"));
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void TimedEffectGoesAfterItsTimeOutAndKeepsItsChildren()
	{
		Level(2);
		Run("click UiManager.ok_button", "wait 0.9");
		Assert.True(On("smoke"));
		// spark survives only because BuildGameplay set the destructor to detach its children.
		Run("wait 0.2");
		Assert.True(!On("smoke") && On("spark"));
	}
}
