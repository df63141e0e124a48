/*
 * Drives the coin run scene through screen touches and checks the countdown, the game-over state,
 * collecting every coin, the paused controls screen, and the value each touch control reports.
 * Each run opens on the controls screen, and StartCoinRun dismisses it with the Start click.
 */
using UnityEngine;
using Xunit;

// The coin run parts, in the example's "Coin Run" scene, driven by typed touches.
public class CoinRunTests : GameTest
{
	/// <summary>
	/// Screen points of the left, right, forward and back controls. The tests append a number to
	/// each touch command.
	/// </summary>
	const string Left = "touch 72 614", Right = "touch 276 614", Forward = "touch 952 512", Back = "touch 952 717";

	static DGameManager Manager => DGameManager.instance;
	static Transform Car => GameObject.FindWithTag("car").transform;

	void StartCoinRun()
	{
		Start("coins");
		Do("click Start");
	}

	[Fact]
	public void TheTimerEndsInGameOver()
	{
		StartCoinRun();
		// Sixty frames in, the clock reads 0:18. The further 1140 frames must run it out, which
		// stops the car, swaps in the game-over menu and removes the mobile controls.
		Do("wait 60");
		Assert.Equal("0:18", Manager.FormatedTime());
		Do("wait 1140");
		Assert.Contains("\"Game Over!\"", output);
		Assert.False(Manager.playing);
		Assert.False(Car.GetComponent<Car>().enabled);
		Assert.NotNull(Manager.GetComponent<MenuGameOver>());
		Assert.False(Manager.GetComponent<MenuIngame>().enabled);
		Assert.Null(GameObject.Find("MobileControls"));
		Assert.NotNull(GameObject.Find("CrossPromo(Clone)"));
	}

	[Fact]
	public void TakingEveryCoinClearsTheLevelAndKeepsTheHighest()
	{
		StartCoinRun();
		Assert.Contains("sound CoinPickUp", Do(Forward + " 60"));
		Assert.True(Manager.playing);
		Do(Forward + " 140");
		Assert.Contains("\"Cleared All Levels\"", output);
		Assert.Null(Manager.GetComponent<MenuGameOver>());
		// A clear stores the loaded scene index as the highest level. The stored value is then
		// raised to 60, so the second clear must leave it unchanged.
		Assert.Equal(Application.loadedLevel, PlayerPrefs.GetInt("level"));
		PlayerPrefs.SetInt("level", 60);
		StartCoinRun();
		Do(Forward + " 200");
		Assert.Contains("\"Cleared All Levels\"", output);
		Assert.Equal(60, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void TheControlsScreenPausesUntilStart()
	{
		Start("coins");
		float timeLeft = Manager.time;
		// While the controls screen is up the time scale is zero, so a forward touch moves neither
		// the clock nor the car.
		Do("wait 60", Forward + " 30");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(timeLeft, Manager.time);
		Assert.Equal(0, Car.position.z);
		Do("click Start");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Manager.GetComponent<MenuControls>());
	}

	[Fact]
	public void TouchControlsReportMinusOneZeroOrOneAndDriveTheCar()
	{
		StartCoinRun();
		LeftRight leftRight = Find<LeftRight>();
		UpDown upDown = Find<UpDown>();
		Do(Left + " 15");
		Assert.Equal(-1, leftRight.input);
		Do(Right + " 30");
		Assert.Equal(1, leftRight.input);
		Do(Forward + " 30");
		Assert.Equal(1, upDown.input);
		Vector3 ahead = Car.position;
		Assert.True(ahead.x > 0.5f && ahead.z > 1);
		Do(Back + " 30");
		Assert.Equal(-1, upDown.input);
		Assert.True(Car.position.z < ahead.z - 1);
		// After one frame with no touch, both inputs are back at zero, so their sum is zero.
		Do("wait 1");
		Assert.Equal(0, leftRight.input + upDown.input);
	}
}
