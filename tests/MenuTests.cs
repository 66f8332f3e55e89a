/*
 * Tests for the menu flow, driven through the statically imported Game helpers. Start and Run feed
 * scripted clicks and waits to the game and return a text log that tests search. On, Interactable,
 * Text and Find inspect scene objects, and Scene names the loaded scene. Some tests write
 * PlayerPrefs or static fields, and the ad test restores its flag afterwards.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void PlayShowsLoadingThenCarSelectionAfterASecond()
	{
		// A 0.9 second wait stops short of the scene change, so loading shows while MainPage is
		// still loaded; 0.2 more seconds crosses it.
		Start("click MainpageScript.play_buton", "wait 0.9");
		Assert.True(On("loading"));
		Assert.Equal("MainPage", Scene);
		Assert.Contains("scene car selection", Run("wait 0.2"));
		Assert.Equal("0", Text("scoretext"));
	}

	[Fact]
	public void MainPageSetsUpTheBannerSoundAndLinks()
	{
		// Start with no commands returns the setup log, where the banner line follows the SDK line
		// directly.
		Assert.Contains("ad SDK ready for STARTAPP_APP_ID\nad banner AUTOMATIC at TOP", Start());
		// All three clicks go in one Run, so one combined log is checked for every outcome.
		string links = Run("click MainpageScript.exit_buton", "click MainpageScript.more_buton", "click MainpageScript.rate_buton");
		Assert.Contains("application quit", links);
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Example+Studio", links);
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=" + Application.identifier, links);
		// The trailing number is an argument to sound_buton: 1 mutes, giving volume 0 with soundb
		// false, and 2 restores both.
		Run("click MainpageScript.sound_buton 1");
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(MainpageScript.soundb);
		Run("click MainpageScript.sound_buton 2");
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(MainpageScript.soundb);
		// The pause button silences a level; car selection takes its volume from soundb again.
		Level(2);
		// Waiting 1.1 seconds after play reaches car selection, which raises the volume the pause
		// lowered because soundb is still true.
		Run("click UiManager.pause_buton", "click UiManager.home_buton", "click MainpageScript.play_buton", "wait 1.1");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void CarSelectionBrowsesTheCarsAndTurnsTheOneOnShow()
	{
		Start("click MainpageScript.play_buton", "wait 1.1");
		Assert.Equal(0, GameConstant.car_slct);
		// Car 0 is owned from the start, so play shows and buy stays hidden.
		Assert.True(On("car0") && On("play") && !On("buy"));
		Run("click CarSelectionScriot1.next_buton");
		Assert.True(On("car1") && !On("car0") && !On("play") && On("buy") && On("buy_dialogue"));
		// Car 1 is locked, and its price of 500 appears in lock_txt.
		Assert.Equal("500", Text("lock_txt"));
		Run("click CarSelectionScriot1.next_buton", "click CarSelectionScriot1.next_buton");
		Assert.True(Interactable("right"));
		// A press at the last car disables the right button; stepping back enables it again.
		Run("click CarSelectionScriot1.next_buton");
		Assert.True(On("car3") && !Interactable("right"));
		// Three presses reach car0, and the fourth, at the first car, disables the left button.
		Run("click CarSelectionScriot1.back_button", "click CarSelectionScriot1.back_button", "click CarSelectionScriot1.back_button", "click CarSelectionScriot1.back_button");
		Assert.True(On("car0") && On("play") && Interactable("right") && !Interactable("left"));
		// Browsing alone stores no car under "cars".
		Assert.Equal(0, PlayerPrefs.GetInt("cars"));
		var panel = Find("car_panel");
		panel.SetActive(false);
		// cross_buton reactivates the hidden panel and re-enables the left button.
		Run("click CarSelectionScriot1.cross_buton");
		Assert.True(panel.activeSelf && Interactable("left"));
		// The back press at car0 disables left again, and ok_butn re-enables it and hides
		// unlock_panel.
		Run("click CarSelectionScriot1.back_button", "click CarSelectionScriot1.ok_butn");
		Assert.True(Interactable("left") && !On("unlock_panel"));
		float turned = Find("car0").transform.rotation.eulerAngles.y;
		Run("wait 1");
		// The shown car turns 50 degrees per second, so a one second wait changes its y angle by
		// 50, checked to two decimals.
		Assert.Equal(50f, Find("car0").transform.rotation.eulerAngles.y - turned, 2);
		Assert.Contains("ad interstitial\nscene MainPage", Run("click CarSelectionScriot1.scene_back_btn"));
		Run("click MainpageScript.play_buton", "wait 1.1", "click CarSelectionScriot1.play_buton", "wait 0.9");
		Assert.True(On("loading") && !On("cars"));
		Run("wait 0.2");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void CarSelectionBuysWithCoinsAndRewardsAVideo()
	{
		// With no coins, buying car 1 opens the VP panel.
		Start("click MainpageScript.play_buton", "wait 1.1", "click CarSelectionScriot1.next_buton", "click CarSelectionScriot1.buyCar");
		Assert.True(On("VP") && On("buy"));
		Assert.Equal(0, PlayerPrefs.GetInt("CheckPoint"));
		Run("click CarSelectionScriot1.showRewardedVideo");
		// One rewarded video credits 300 coins and closes VP.
		Assert.Equal("300", Text("scoretext"));
		Assert.False(On("VP"));
		Run("click CarSelectionScriot1.showRewardedVideo", "click CarSelectionScriot1.buyCar");
		// A second video brings 600, and buying at 500 leaves 100 under "CheckPoint" and sets
		// "cars1" to 1.
		Assert.Equal(100, PlayerPrefs.GetInt("CheckPoint"));
		Assert.Equal(1, PlayerPrefs.GetInt("cars1"));
		Assert.True(On("play") && !On("buy") && !On("VP"));
		Assert.Equal("100", Text("scoretext"));
	}

	[Fact]
	public void WithNoAdReadyTheMenuStillWorksAndNoVideoPanelsOpen()
	{
		// adsReady is static, so the finally block restores it and later tests still get ads.
		StartApp.StartAppWrapper.adsReady = false;
		try
		{
			Assert.DoesNotContain("ad banner", Start("click MainpageScript.play_buton", "wait 1.1"));
			Assert.Equal("car selection", Scene);
			Run("click CarSelectionScriot1.next_buton", "click CarSelectionScriot1.buyCar", "click CarSelectionScriot1.showRewardedVideo");
			// With no ad ready, the video request opens NVP over VP and credits nothing.
			Assert.True(On("NVP") && On("VP"));
			Assert.Equal(0, PlayerPrefs.GetInt("CheckPoint"));
			Run("click CarSelectionScriot1.hideVPS");
			Assert.False(On("NVP") || On("VP"));
			Level(3, 2);
			Run("click GamePlay.showRewardedVideo");
			Assert.True(On("NVP"));
			// The gameplay video request without an ad leaves the stored level at 2.
			Assert.Equal(2, PlayerPrefs.GetInt("level"));
			Run("click GamePlay.hideVPS");
			Assert.False(On("NVP"));
		}
		finally
		{
			StartApp.StartAppWrapper.adsReady = true;
		}
	}

	[Fact]
	public void LevelSelectionOpensTheStoredLevelsAndLoadsTheChosenOne()
	{
		Start("click MainpageScript.play_buton", "wait 1.1");
		PlayerPrefs.SetInt("level", 2);
		Run("click CarSelectionScriot1.play_buton", "wait 1.1");
		for (int level = 1; level <= 10; level++)
		{
			// Stored level 2 unlocks levels 1 to 3. Levels 4 to 10 show their lock and the first
			// child of their button.
			Assert.Equal(level <= 3, Interactable("level" + level));
			Assert.Equal(level > 3, On("lock" + level));
			Assert.Equal(level > 3, Find("level" + level).transform.GetChild(0).gameObject.activeSelf);
		}
		Assert.Contains("ad interstitial\nscene car selection", Run("click LevelSelection.back_buton"));
		Run("click CarSelectionScriot1.play_buton", "wait 1.1", "click LevelSelection.level_butons 1", "wait 1.1");
		Assert.Equal("CutScene", Scene);
		Level(7);
		Assert.True(On("level7") && !On("level1"));
	}

	[Fact]
	public void CutSceneShowsItsPeopleThenTypesTheBoxAndSkipsToGameplay()
	{
		Start("click MainpageScript.play_buton", "wait 1.1", "click CarSelectionScriot1.play_buton", "wait 1.1",
			"click LevelSelection.level_butons 1", "wait 1.1", "wait 6.8");
		Assert.False(On("img") || On("men1") || On("men2"));
		Run("wait 0.2");
		Assert.True(On("img") && On("men1") && On("men2") && !On("box"));
		Run("wait 0.5");
		var story = Find("story").GetComponent<UnityEngine.UI.Text>();
		// The story is typed out over time, so half a second in it holds between 1 and 10
		// characters.
		Assert.InRange(story.text.Length, 1, 10);
		Run("wait 5");
		Assert.Equal("Grandpa: The farm is yours now. Hitch the trolley and bring in the harvest!", story.text);
		// Each typed character plays one sound.
		Assert.Equal(story.text.Length, story.GetComponent<AudioSource>().oneShots);
		// Skipping goes through loading, and gameplay loads after about a second.
		Run("click CutSceneScript.skip_btn", "wait 0.9");
		Assert.True(On("loading"));
		Run("wait 0.2");
		Assert.Equal("gameplay", Scene);
	}
}
