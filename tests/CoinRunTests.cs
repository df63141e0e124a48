using UnityEngine;
using Xunit;

// Job 13: the coin run parts, whose callers are a car game's scene; the test builds the few objects they look up.
public class CoinRunTests : GameTest
{
	public class Car : MonoBehaviour
	{
		public bool disabled;
		void DisableCarScript() => disabled = true;
	}

	DGameManager manager;
	Car car;

	void StartCarScene(float time)
	{
		Start();
		Engine.AddScene("Car", () =>
		{
			UnityEngine.Object.Instantiate(Resources.Load("Music", typeof(GameObject)));
			car = new GameObject("car") { tag = "car" }.AddComponent<Car>();
			new GameObject("Coin") { tag = "Coin" };
			new GameObject("Coin") { tag = "Coin" };
			GameObject controls = new GameObject("MobileControls");
			controls.AddComponent<LeftRight>().width = 0.1f;
			controls.AddComponent<UpDown>().width = 0.1f;
			GameObject g = new GameObject("DGameManager");
			g.AddComponent<AudioSource>();
			manager = g.AddComponent<DGameManager>();
			manager.time = time;
		});
		Application.LoadLevel(Application.levelCount - 1);
		Do("wait 2");
	}

	[Fact]
	public void TheTimerEndsInGameOver()
	{
		StartCarScene(1);
		Do("wait 60");
		Assert.False(manager.playing);
		Assert.True(car.disabled);
		Assert.NotNull(manager.GetComponent<MenuGameOver>());
		Assert.False(manager.GetComponent<MenuIngame>().enabled);
		Assert.Null(GameObject.Find("MobileControls"));
		Assert.NotNull(GameObject.Find("CrossPromo(Clone)"));
	}

	[Fact]
	public void TakingEveryCoinClearsTheLevel()
	{
		StartCarScene(75);
		Assert.Equal("1:14", manager.FormatedTime());
		manager.AddCoin();
		Assert.Contains("sound CoinPickUp", Do("wait 1"));
		Assert.True(manager.playing);
		manager.AddCoin();
		Do("wait 1");
		Assert.NotNull(manager.GetComponent<MenuCleared>());
		Assert.Null(manager.GetComponent<MenuGameOver>());
		Assert.Equal(Application.loadedLevel, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void TheControlsScreenPausesUntilStart()
	{
		StartCarScene(75);
		manager.gameObject.AddComponent<MenuControls>();
		Do("wait 1");
		Assert.Equal(0, Time.timeScale);
		Do("click Start");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(manager.GetComponent<MenuControls>());
	}

	[Fact]
	public void TouchControlsReportMinusOneZeroOrOne()
	{
		StartCarScene(75);
		LeftRight leftRight = Find<LeftRight>();
		UpDown upDown = Find<UpDown>();
		Do("touch 50 618");
		Assert.Equal(-1, leftRight.input);
		Do("touch 250 618");
		Assert.Equal(1, leftRight.input);
		Do("touch 50 518");
		Assert.Equal(1, upDown.input);
		Do("touch 50 718");
		Assert.Equal(-1, upDown.input);
		Do("wait 1");
		Assert.Equal(0, leftRight.input + upDown.input);
		Time.timeScale = 0;
		Do("touch 50 618");
		Assert.Equal(0, leftRight.input);
	}
}
