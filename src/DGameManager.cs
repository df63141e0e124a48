/*
 * Runs one round: it counts down time, counts coin pickups and ends the round once, either on
 * timeout (GameOver) or when every Coin-tagged object is collected (LevelCleared). Both endings
 * add a menu component, spawn the cross-promo prefab unless the utility's amazon flag is set, and
 * call EndGame. EndGame clears playing, which stops the timer and makes later ending calls do
 * nothing.
 */
using UnityEngine;

public class DGameManager : MonoBehaviour 
{
	public static DGameManager instance;

	public AudioClip coinPickupSound;
	public GameObject crossPromo;
	public GameObject pointer;
	public Vector3 pointerOffset;
	public bool playing;

	private Utility util;
	Transform car;
	private AudioSource m_audio;

	public float time;

	[HideInInspector]
	public int currentCoins;
	public int maxCoins;
	public GameObject[] coins;

	void Awake()
	{
		instance = this;
		playing = true;
	}

	void Start()
	{
		util = Utility.instance;


		car = GameObject.FindGameObjectWithTag ("car").transform;
		// maxCoins is fixed at scene start; the pickup that brings currentCoins up to it clears
		// the level.
		maxCoins = GameObject.FindGameObjectsWithTag("Coin").Length;
		coins = GameObject.FindGameObjectsWithTag ("Coin");
		
		gameObject.AddComponent<MenuIngame> ();
		gameObject.AddComponent<AudioSource> ();
		m_audio = GetComponent<AudioSource> ();
		
		coinPickupSound = Resources.Load("CoinPickUp", typeof(AudioClip)) as AudioClip;
		crossPromo = Resources.Load ("CrossPromo", typeof(GameObject)) as GameObject;
	}

	void Update()
	{
		if (playing)
		{
			time -= Time.deltaTime;
			if(time <= 0)
			{
				time = 0;
				GameOver();
			}
		}
	}

	// Stop gameplay and remove the on-screen controls
	private void EndGame()
	{
		gameObject.GetComponent<MenuIngame>().enabled = false;
		car.SendMessage ("DisableCarScript");
		playing = false;
		Destroy (GameObject.Find ("MobileControls"));
	}

	public void AddCoin()
	{
		currentCoins += 1;
		m_audio.PlayOneShot (coinPickupSound);
		if (currentCoins >= maxCoins)
		{
			LevelCleared();
		}
	}

	public void GameOver()
	{
		if (playing )
		{
			gameObject.AddComponent<MenuGameOver>();
			if(!util.amazon)
				Instantiate (crossPromo);
			EndGame();
		}
	}

	public void LevelCleared()
	{
		if (playing)
		{
			gameObject.AddComponent<MenuCleared>();
			if(!util.amazon)
				Instantiate (crossPromo);
			// Stores the highest build index cleared and never lowers a saved value.
			if(Application.loadedLevel > PlayerPrefs.GetInt("level"))
			{
				PlayerPrefs.SetInt ("level", Application.loadedLevel);
			}
			EndGame();
		}
	}

	public string FormatedTime() 
	{
		// Casts before dividing: 125.7 s becomes 125 and is shown as 2:05.
		return string.Format ("{0}:{1:00}", (int)time/60, (int)time % 60);
	}

}
