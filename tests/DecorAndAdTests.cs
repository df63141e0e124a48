/*
 * Checks the menu camera and idle animation, a hole's scrolling water, looping flag and drawn
 * gizmos, and the ad flow. The ad checks cover an interstitial that is ready at start, shown from
 * Continue and then readied again, as well as Utility's pause around its own interstitial and its
 * banner calls as recorded in Engine.log.
 */
using UnityEngine;
using Xunit;

// Decor, camera and gizmos; the interstitials and banners.
public class DecorAndAdTests : GameTest
{
	[Fact]
	public void MenuCameraFollowsItsTargetsAndTheShownSkinPlaysIdle()
	{
		ToMainMenu();
		Transform camera = Camera.main.transform;
		// Camera values are compared to one decimal place, and its height only within a range.
		Assert.Equal(-20, camera.position.z, 1);
		Assert.True(GameObject.Find("White Ball").GetComponent<Animation>().IsPlaying("idle"));
		Do("click Store", "wait 60");
		Assert.Equal(10, camera.position.x, 1);
		Assert.Equal(-1, camera.position.z, 1);
		Assert.InRange(camera.position.y, 0.5f, 1.5f);
		Assert.Equal(0, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void HoleDecorScrollsAndLoopsAndTheGizmosAreDrawn()
	{
		ToLevel(1);
		Material water = GameObject.Find("Water").GetComponent<Renderer>().material;
		// The water offset follows half the elapsed time, compared to three decimals.
		Assert.Equal(Time.time * 0.5f, water.mainTextureOffset.x, 3);
		Animation flag = GameObject.Find("Flag").GetComponent<Animation>();
		Assert.Equal(WrapMode.Loop, flag.wrapMode);
		Assert.True(flag.isPlaying);
		// The gizmos command returns the drawn gizmos as text lines, matched here by icon, line
		// and sphere.
		string gizmos = Do("gizmos");
		Assert.Contains("icon tee.png at (0.00, 0.15, 0.00)", gizmos);
		Assert.Contains("icon camcontrol.png", gizmos);
		Assert.Contains("line rgba(1, 0, 0, 1) from (-1000.00, -5.00, 6.00) to (1000.00, -5.00, 6.00)", gizmos);
		Assert.Contains("sphere rgba(1, 0, 0, 1) at (0.00, -5.00, 6.00) radius 0.5", gizmos);
	}

	[Fact]
	public void AdLoadsAtStartShowsFromTheButtonScreenAndLoadsTheNext()
	{
		Start();
		Assert.True(Ad.I.IsAdReady());
		Do("wait 70", "click Play", "click 1", "wait 30");
		Assert.Contains("ad: interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shows", Do("click Continue"));
		Loading_Manager screens = Loading_Manager.instance;
		// After Continue, the black, loading and button screens must all be inactive, and a new
		// interstitial must be ready.
		Assert.False(screens.Black_Screen.activeSelf || screens.Loading_Screen.activeSelf || screens.Button_Screen.activeSelf);
		Assert.True(Ad.I.IsAdReady());
	}

	[Fact]
	public void BackAtTheLoaderTheButtonScreenStillClearsTheBlackScreen()
	{
		ToMainMenu();
		// Escape from the main menu returns to the loader scene. The Play path from there must
		// still leave no black screen drawn.
		Do("key Escape", "wait 100", "click Play", "click 1", "wait 30");
		Assert.Contains("ad: interstitial", Do("click Continue"));
		Assert.DoesNotContain("BlackScreen", output);
	}

	[Fact]
	public void UtilityPausesWhileItsInterstitialShowsUntilFocusOrFiveSeconds()
	{
		ToLevel(1);
		Shoot();
		Do("wait 150");
		// After a shot, an interstitial sets the time scale to zero, and only the focus event
		// restores it.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Utility.instance.loading);
		Do("focus");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Utility.instance.loading);
		Do("click Main Menu", "wait 1");
		// Called directly, the pause lasts past 290 frames and lifts by 310 without any focus
		// event.
		Utility.instance.Interstitial();
		Do("wait 290");
		Assert.Equal(0, Time.timeScale);
		Do("wait 20");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void UtilityBannerCallsReachTheAdNetworkOnlyWhileThereIsABanner()
	{
		ToMainMenu();
		Utility.instance.ShowBanner();
		Utility.instance.LoadBanner();
		Utility.instance.ShowBanner();
		Utility.instance.HideBanner();
		Utility.instance.DestroyBanner();
		Utility.instance.HideBanner();
		// Only calls made while a banner is loaded reach the log, so the show before the load and
		// the hide after the destroy add nothing.
		Assert.Equal(new[] { "ad: banner YOUR_BANNER_AD_UNIT_ID loaded", "ad: banner YOUR_BANNER_AD_UNIT_ID shows", "ad: banner YOUR_BANNER_AD_UNIT_ID hidden", "ad: banner YOUR_BANNER_AD_UNIT_ID destroyed" }, Engine.log);
	}
}
