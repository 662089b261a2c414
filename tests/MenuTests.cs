/*
 * Drives each menu-related scene through Start with scripted taps, clicks and keys. It checks the
 * returned log for scene loads, OpenURL and Application.Quit, and it checks the saved level and
 * quality values in PlayerPrefs. Values are stored in PlayerPrefs before Start so that the scene
 * reads them on load.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void SplashRequestsTheBannerAndLoadsTheMenuAfterFiveSeconds () {
		// At 4.9 seconds the menu has not loaded, and 0.2 seconds later it has, which brackets the
		// load at about five seconds.
		string shown = Start("zastavka", "wait 4.9");
		Assert.Contains("banner requested", shown);
		Assert.NotNull(Drawn("Lumen Labs"));
		Assert.DoesNotContain("scene: menu", shown);
		Assert.Contains("scene: menu", Run("wait 0.2"));
	}

	[Fact]
	public void TouchMenuStartsANewGameQuitsAndOpensTheStore () {
		PlayerPrefs.SetInt("level", 4);
		Assert.Contains("scene: load_level", Start("menu", "tap new"));
		// Starting a new game resets a saved level of 4 to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Contains("OpenURL", Start("menu", "tap full"));
		// Quitting must both log the call and set Engine.quit.
		Assert.True(Start("menu", "tap exit").Contains("Application.Quit") && Engine.quit);
	}

	/// <summary>
	/// Saved levels 0 and 1 resume at level 1, and level 3 stays 3.
	/// </summary>
	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 1)]
	[InlineData(3, 3)]
	public void ResumeKeepsASavedLevelAboveOne (int saved, int loaded) {
		PlayerPrefs.SetInt("level", saved);
		Assert.Contains("scene: load_level", Start("menu", "tap resume"));
		Assert.Equal(loaded, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void GraphicsCyclesQualityBackToZeroAndTheSavedLevelAppliesAtStart () {
		PlayerPrefs.SetInt("quality", 2);
		Assert.Contains("quality level 2", Start("menu", "wait 0.1"));
		// Starting from saved quality 2, two taps wrap back to 0. The indicator's material must
		// then be the same instance as entry 0 of arrayQualityLevel.
		Assert.Contains("quality level 0", Run("tap graphics", "tap graphics"));
		Assert.Equal(0, PlayerPrefs.GetInt("quality"));
		Assert.Same(Get<shoot_ray>("Main Camera").arrayQualityLevel[0], Host.Find("graphicsLevel").renderer.material);
	}

	[Fact]
	public void HelpFreezesTimeAndIgnoresTouchesUntilEscape () {
		Start("menu", "tap help");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Texture", GUI.drawn[0].kind);
		// While help is open the time scale is 0, and tapping new loads no scene until escape
		// restores the time scale to 1.
		Assert.DoesNotContain("scene:", Run("tap new"));
		Run("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene: load_level", Run("tap new"));
	}

	[Fact]
	public void MainMenuStartsANewGameAndOffersResumeOnlyAboveLevelOne () {
		PlayerPrefs.SetInt("level", 1);
		Start("main_menu", "wait 0.1");
		// With saved level 1 no resume button is drawn. Saved level 2 makes resume available.
		Assert.Null(Drawn("resume"));
		Assert.Contains("scene: player_level", Run("click new game"));
		PlayerPrefs.SetInt("level", 2);
		Assert.Contains("scene: player_level", Start("main_menu", "click resume"));
	}

	[Fact]
	public void AboutPagesStopAtTheLastAndOkReturns () {
		Start("main_menu", "click about", "click next");
		Assert.NotNull(Drawn("protect the doors from the zombies"));
		Run("click next", "click next");
		// Three next clicks reach state 4, where next is no longer drawn. Back then returns to the
		// ammo page, and ok goes back to state 0.
		Assert.Equal(4, Get<main_menu>("main_menu").state_menu);
		Assert.Null(Drawn("next"));
		Run("click back");
		Assert.NotNull(Drawn("Here you can replenish ammo"));
		Run("click ok");
		Assert.Equal(0, Get<main_menu>("main_menu").state_menu);
		Assert.NotNull(Drawn("new game"));
	}

	[Fact]
	public void TitleMenuInDemoOffersTheFullVersionAndResumesOtherwise () {
		PlayerPrefs.SetInt("level", 3);
		// In demo mode, Full version opens a link and resume is hidden. With demo_version cleared,
		// resume loads the level.
		Assert.Contains("OpenURL", Start("test_font", "click Full version"));
		Assert.Null(Drawn("resume"));
		Assert.Contains("scene: load_level", Run("set test_font demo_version false", "click resume"));
		Assert.Contains("scene: load_level", Start("test_font", "click New game"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Contains("Application.Quit", Start("test_font", "click quit"));
	}

	[Fact]
	public void TagMenuPlaysTheFirstLevelAndQuits () {
		Assert.Contains("scene: first", Start("touch_menu", "tap play"));
		Assert.Contains("Application.Quit", Start("touch_menu", "tap exit"));
	}

	[Fact]
	public void StatisticsGoBackOrOn () {
		// Back returns to the splash, and ok continues to loading.
		Assert.Contains("scene: zastavka", Start("player_level", "click back"));
		Assert.Contains("scene: load_level", Start("player_level", "click ok"));
	}

	[Fact]
	public void LoadingOffersTheStoreOrLoadsTheSavedLevel () {
		PlayerPrefs.SetInt("level", 2);
		// Yes opens the store link. No loads the second level and labels it with the saved level
		// 2.
		Assert.Contains("OpenURL", Start("load_level", "click yes"));
		Assert.Contains("scene: second", Run("click no"));
		Assert.NotNull(Drawn("Level 2"));
	}

	[Fact]
	public void DemoEndReturnsToTheSplash () {
		// Both ok and escape lead back to the splash.
		Assert.Contains("scene: zastavka", Start("last_level", "click ok"));
		Assert.Contains("scene: zastavka", Start("last_level", "key escape"));
	}
}
