/*
 * Runs one hole: counts hits against maxPuts and sends the shots left to other components on this
 * object, then ends the round. Update calls Cleared once isInHole is true while playing. EndGame
 * clears playing, so Cleared runs only once per round. Cleared saves progress and awards credits,
 * and GameOver shows the losing menu instead.
 */
using UnityEngine;

[System.Serializable]
public class GolfGameManager : MonoBehaviour {
	public int maxPuts = 12;
	static public int noOfHits;
	static public int shotsLeft;
	static public bool isInHole;
	static public bool playing = false;
	static public GolfGameManager instance;
	
	public void Awake () {
		instance = this;
	}
	
	public void Start () {
		playing = true;
		isInHole = false;
		noOfHits = 0;
		gameObject.SendMessage("AddMenuIngame");
		gameObject.SendMessage("SetShotsLeft",maxPuts);
		shotsLeft = maxPuts - noOfHits;
	}
	
	public void SetupBall () {
		gameObject.SendMessage("SetBallSkin");
	}
	
	public void Update () {
		if(isInHole && playing){
			Cleared();
		}
	}
	
	public void HitBall () {
		noOfHits++;
		// With maxPuts 12, the third hit leaves 9 shots.
		shotsLeft =  maxPuts - noOfHits;
		gameObject.SendMessage("SetShotsLeft",shotsLeft);
	}
	
	public void EndGame () {
		playing = false;
		GameObject thisObject = GameObject.Find("Camera");
		if(thisObject != null){
			Destroy(thisObject);
		}
		thisObject = GameObject.Find("Shoot");
		if(thisObject != null){
			Destroy(thisObject);
		}
		Instantiate(Resources.Load("CrossPromo",typeof(GameObject)) as GameObject);
		thisObject = GameObject.Find("Music(Clone)");
		if(thisObject != null){
			thisObject.SendMessage("Interstitial");
		}
		gameObject.SendMessage("RemoveMenuIngame");
	}
	
	public void Cleared () {
		EndGame();
		// Keeps the highest level cleared, so replaying an earlier hole never lowers it.
		if(PlayerPrefs.GetInt("level") < Application.loadedLevel - 1){
			PlayerPrefs.SetInt("level",Application.loadedLevel - 1);
		}
		int credits = PlayerPrefs.GetInt("Credits");
		// Clearing level 3 adds 300 credits.
		credits += (Application.loadedLevel - 1) * 100;
		PlayerPrefs.SetInt("Credits",credits);
		gameObject.SendMessage("AddMenuCleared");
	}
	
	public void GameOver () {
		EndGame();
		gameObject.SendMessage("AddMenuGameOver");
	}
}
