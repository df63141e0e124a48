/*
 * Plays levels 1 and 50 to check aiming, the power bar, reloading, clearing, running out of shots,
 * the course pieces that push the ball, and the fall and terrain resets. Put moves the ball to a
 * known spot and stops it, so each piece can be tested from rest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a hole, clearing it, running out of shots, the course parts.
public class HoleTests : GameTest
{
	[Fact]
	public void CameraControlTurnsTheViewAndTheShotGoesThatWay()
	{
		ToLevel(1);
		// Holding the camera control turns the pivot to between 20 and 40 degrees, so the next
		// shot must travel toward positive x and z.
		Do("touch 190 650 20");
		Assert.InRange(Find<camPivot>().transform.eulerAngles.y, 20, 40);
		Shoot();
		Do("wait 40");
		Assert.True(Ball.position.x > 1 && Ball.position.z > 1);
		Assert.Contains("\"Shots left: 4\"", output);
	}

	[Fact]
	public void RightClickCancelsThePowerBarAndTheArrowHidesWhileTheBallMoves()
	{
		ToLevel(1);
		Do("touch 914 650", "wait 30");
		Assert.Contains("texture PowerBarWrapper", output);
		Do("rightclick");
		Assert.DoesNotContain("PowerBarWrapper", output);
		// Right click sets the power back to zero, read from ballControl's static field.
		Assert.Equal(0, ballControl.hitPower);
		Renderer arrow = GameObject.Find("Arrow").GetComponent<Renderer>();
		Assert.Equal("Arrow", arrow.material.name);
		Shoot();
		Do("wait 5");
		// The arrow switches to the Invisible material once the ball moves and keeps it after the
		// ball is holed.
		Assert.Equal("Invisible", arrow.material.name);
		Do("wait 500");
		Assert.True(GolfGameManager.isInHole);
		Assert.Equal("Invisible", arrow.material.name);
	}

	[Fact]
	public void ReloadRestartsTheHoleAndShowsAnAdAfterItLoads()
	{
		ToLevel(1);
		// A five-frame shot followed by Reload loads the level scene again with the ball at its
		// tee and five shots.
		Shoot(5);
		string log = Do("wait 20", "click Reload");
		Assert.Contains("scene 2 \"Level 1\" loaded", log);
		Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows", log);
		Assert.Equal(0, Ball.position.z);
		Assert.Contains("\"Shots left: 5\"", output);
	}

	[Fact]
	public void ClearingAHoleSavesProgressAndCreditsAndOffersTheNextLevel()
	{
		ToLevel(1);
		Shoot();
		string log = Do("wait 400");
		Assert.Contains("sound BallInHole", log);
		Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows", log);
		Assert.Contains("\"Cleared Level 1\"", output);
		Assert.Contains("\"+100 Credits\"", output);
		Assert.All(new[] { "Store", "Main Menu", "More Games" }, b => Assert.True(Shows(b)));
		// Clearing level 1 from fresh prefs stores 1 as the highest level and 100 credits.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
		Assert.True(Shows("PromoBackground"));
		Do("click Next Level");
		Assert.False(Shows("PromoBackground"));
		Do("wait 30");
		// Next Level loads scene 3, since level n is scene n + 1.
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Shows("Continue"));
	}

	[Fact]
	public void TheLastLevelIsClearedAllLevelsAndAnEarlierOneKeepsTheHighestLevel()
	{
		// A stored 49 opens level 50, which ToLevel reaches through the left-wrapped page.
		PlayerPrefs.SetInt("level", 49);
		ToLevel(50);
		Shoot();
		Do("wait 400");
		Assert.Contains("\"Cleared All Levels\"", output);
		Assert.False(Shows("Next Level"));
		Assert.Equal(50, PlayerPrefs.GetInt("level"));
		Do("click Main Menu", "click Play", "click 1", "wait 30", "click Continue", "wait 20");
		Shoot();
		Do("wait 400");
		Assert.Equal(50, PlayerPrefs.GetInt("level"));
		// The two clears add up to 5100 credits, 100 of them from level 1, so the last level gave
		// 5000. The stored level stays 50.
		Assert.Equal(5100, PlayerPrefs.GetInt("Credits"));
	}

	[Fact]
	public void RunningOutOfShotsEndsInGameOverFiveSecondsAfterTheLast()
	{
		ToLevel(1);
		// Five two-frame shots, each given 200 frames to settle, use up every shot without holing
		// the ball.
		for (int shot = 0; shot < 5; shot++) Do("touch 914 650", "wait 2", "touch 914 650", "wait 200");
		Assert.Contains("\"Shots left: 0\"", output);
		Assert.DoesNotContain("Game Over!", output);
		// Game over is not shown right after the last shot, but it appears within 110 more frames.
		Do("wait 110");
		Assert.Contains("\"Game Over!\"", output);
		Assert.All(new[] { "Store", "Retry", "Main Menu", "More Games" }, b => Assert.True(Shows(b)));
		Assert.Contains("scene 2 \"Level 1\" loaded", Do("click Retry"));
		Assert.Contains("\"Shots left: 5\"", Do("wait 1"));
	}

	/// <summary>
	/// Moves the ball and zeroes its velocity, so each piece's push starts from rest.
	/// </summary>
	static void Put(float x, float y, float z)
	{
		Ball.position = new Vector3(x, y, z);
		Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	[Fact]
	public void BoosterJumperPortalAndWindPushTheBall()
	{
		ToLevel(1);
		Rigidbody body = Ball.GetComponent<Rigidbody>();
		// The booster near (4, 4) pushes along +z, and the jumper near (-4, 4) pushes upward.
		Put(4, 0.1f, 4);
		Do("wait 5");
		Assert.True(body.velocity.z > 1);
		Put(-4, 0.1f, 4);
		Do("wait 1");
		Assert.True(body.velocity.y > 2);
		// The portal near (4, 10) moves the ball to z 11.5 to 12 heading back along -z, and the
		// wind near (-4, 9) pushes along +x.
		Put(4, 0.1f, 10);
		Do("wait 1");
		Assert.InRange(Ball.position.z, 11.5f, 12);
		Assert.True(body.velocity.z < -1);
		Put(-4, 0.1f, 9);
		Do("wait 5");
		Assert.True(body.velocity.x > 1);
	}

	[Fact]
	public void FallLimitAndTerrainPutTheBallBackWhereItWasHitAndTheShadowFollowsTheGround()
	{
		ToLevel(1);
		Projector shadow = Find<Projector>();
		// 1280 is 0x500, layers 8 and 10. While the terrain delay runs, the mask is 0x100, layer 8
		// alone.
		Assert.Equal(1280, shadow.ignoreLayers);
		// Below the fall limit, within one frame the ball returns to where it was hit, the tee at
		// z 0.
		Put(0, -6, 6);
		Assert.Contains("sound Ahhhh", Do("wait 1"));
		Assert.Equal(0, Ball.position.z);
		Put(8, 0.3f, 5);
		Assert.Contains("sound Ahhhh", Do("wait 20"));
		Assert.Equal(0, Ball.position.x);
		ballControl control = Ball.GetComponent<ballControl>();
		// With the terrain delay on, the reset waits. Nothing happens after 30 frames, then within
		// 60 more the ball is reset, and a frame later the shadow mask is back to 1280.
		control.useDelay = true;
		control.terrainDelay = 1;
		Put(8, 0.3f, 5);
		Assert.DoesNotContain("Ahhhh", Do("wait 30"));
		Assert.Equal(0x100, shadow.ignoreLayers);
		Assert.Contains("sound Ahhhh", Do("wait 60"));
		Assert.Equal(0, Ball.position.x);
		Do("wait 1");
		Assert.Equal(1280, shadow.ignoreLayers);
	}
}
