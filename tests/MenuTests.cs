/*
 * Walks the loader, main menu, credits, store and level selection by clicks and keys. It checks
 * the screens, opened links, muting, page wrapping, which levels the stored highest level opens,
 * credit spending, skin selection, and the cross-promotion panel, which is fed from the folder
 * that Start maps as the feed host.
 */
using UnityEngine;
using Xunit;

// The start, the main menu, the level selection, the ball skin store, cross promotion.
public class MenuTests : GameTest
{
	[Fact]
	public void LoaderShowsTheLoadingScreenThenOpensTheMainMenu()
	{
		Start();
		Assert.Equal(0, Application.loadedLevel);
		// The loading screen is drawn by frame 62, and ten frames later the main menu scene is
		// loaded with the screen gone.
		Do("wait 62");
		Assert.Contains("texture LoadingScreen", output);
		Do("wait 10");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("LoadingScreen", output);
		Assert.True(Shows("Play"));
	}

	[Fact]
	public void MainMenuOpensCreditsLinksStoreAndQuits()
	{
		ToMainMenu();
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=Bit+of+Game", Do("click More Games"));
		Do("click Credit");
		Assert.Contains("\"Music by:\"", output);
		Assert.Contains("open URL http://incompetech.com", Do("click Jingle Bells - Kevin MacLeod www.incompetech.com"));
		Assert.Contains("open URL http://creativecommons.org/licenses/by/3.0/", Do("click Licensed under Creative Commons:  By Attribution 3.0"));
		Do("click Back", "click Store");
		Assert.Contains("\"Ball Skin Store\"", output);
		Do("click Main Menu", "click Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MuteButtonSwitchesVolumeAndIconAndEscapeGoesToTheLoaderThenQuits()
	{
		ToMainMenu();
		AudioSource music = GameObject.Find("Music(Clone)").GetComponent<AudioSource>();
		// The Sound button mutes the music and becomes NoSound, which sets the volume back to 0.4
		// and brings Sound back.
		Do("click Sound");
		Assert.Equal(0, music.volume);
		Do("click NoSound");
		Assert.Equal(0.4f, music.volume);
		Assert.True(Shows("Sound"));
		// Escape in the menu goes to the loader without quitting, and a second Escape there quits.
		Do("key Escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Engine.quit);
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelSelectionPagesWrapAndAnOpenLevelLoadsThroughTheButtonScreen()
	{
		ToMainMenu();
		// With no stored progress, level 2 is locked, so clicking it leaves scene 1 loaded.
		Do("click Play", "click 2");
		Assert.Contains("\"Levels 1 - 10\"", output);
		Assert.False(Enabled("2"));
		Assert.Equal(1, Application.loadedLevel);
		// Pages wrap: left from 1 - 10 goes to 41 - 50, and two rights go through 1 - 10 to 11 -
		// 20.
		Do("click LeftButton");
		Assert.Contains("\"Levels 41 - 50\"", output);
		Do("click RightButton", "click RightButton");
		Assert.Contains("\"Levels 11 - 20\"", output);
		// An open level shows the loading screen and then waits on Continue, which shows an
		// interstitial and starts the hole with five shots.
		Do("click LeftButton", "click 1");
		Assert.Contains("texture LoadingScreen", output);
		Do("wait 30");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("ad: interstitial", Do("click Continue"));
		Assert.False(Shows("Continue"));
		Assert.Contains("\"Shots left: 5\"", output);
	}

	[Fact]
	public void LevelsUpToTheOneAfterTheHighestClearedAreOpen()
	{
		// With level 4 stored as cleared, level 5 is open and level 6 stays locked.
		PlayerPrefs.SetInt("level", 4);
		ToMainMenu();
		Do("click Play");
		Assert.True(Enabled("5"));
		Assert.False(Enabled("6"));
		Do("click Store");
		Assert.Contains("\"Ball Skin Store\"", output);
		Do("click Play", "click Main Menu");
		Assert.True(Shows("Quit"));
	}

	[Fact]
	public void StoreSpendsCreditsForGoodAndTheSelectedSkinDressesTheBall()
	{
		PlayerPrefs.SetInt("Credits", 300);
		ToMainMenu();
		// The skin one page right costs 200, leaving 100 of the 300. The second store visit shows
		// the purchase was kept.
		Do("click Store", "click RightButton");
		Assert.Contains("\"Red Ball\"", output);
		Assert.Contains("\"Unlock: 200\"", output);
		Do("click Button");
		Assert.Contains("\"Credits: 100\"", output);
		ToMainMenu();
		Do("click Store", "click RightButton");
		Assert.Contains("\"Credits: 100\"", output);
		Do("click Select");
		// Once chosen, the skin's button reads Selected and is disabled, and the ball in level 1
		// uses the Red material.
		Assert.False(Enabled("Selected"));
		Do("click Play", "click 1", "wait 30", "click Continue");
		Assert.Equal("Red", Ball.GetComponent<Renderer>().material.name);
	}

	[Fact]
	public void UnlockIsDisabledWhenCreditsAreShort()
	{
		PlayerPrefs.SetInt("Credits", 300);
		ToMainMenu();
		// Gold, reached by wrapping left, cannot be afforded with 300. Its Button is disabled, and
		// clicking it spends nothing and leaves SelectionObject2 at 0.
		Do("click Store", "click LeftButton", "click Button");
		Assert.Contains("\"Gold Ball\"", output);
		Assert.Contains("\"Credits: 300\"", output);
		Assert.False(Enabled("Button"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectionObject2"));
	}

	[Fact]
	public void CrossPromotionShowsAnotherGameOpensItsLinkAndHidesInOtherScreens()
	{
		ToMainMenu();
		Assert.Contains("label \"Placeholder Game Two\"", output);
		Assert.Contains("texture thumb2", output);
		Assert.Contains("open URL https://example.com/games/placeholder-two", Do("click PromoBackground"));
		Do("click Credit");
		Assert.False(Shows("PromoBackground"));
		Do("click Back");
		Assert.True(Shows("PromoBackground"));
		Do("click Store");
		Assert.False(Shows("PromoBackground"));
		Do("click Main Menu", "click Play");
		Assert.False(Shows("PromoBackground"));
	}

	[Fact]
	public void AFeedErrorIsLoggedAndNoPanelShows()
	{
		// Pointing the feed host at the test output folder makes the feed request fail with 404,
		// which is logged, and no promo panel is shown.
		Start(promo: System.AppContext.BaseDirectory);
		Assert.Contains("log: ERROR: 404 Not Found", Do("wait 70"));
		Assert.False(Shows("PromoBackground"));
	}
}
