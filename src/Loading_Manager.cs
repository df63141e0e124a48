/*
 * Shows a loading screen, waits a delay, then loads a scene by index asynchronously. When loading
 * finishes, it hides the loading screen, or for game scenes shows the button screen instead.
 * Load_Level stores the target and mode in fields that Load_Now reads after the delay, so a second
 * call inside that delay overwrites the first. Show_Ad_Now closes these screens and hands off to
 * Ad, raising the black screen under the interstitial when one is ready.
 */
using UnityEngine;
using System.Collections;

public class Loading_Manager : MonoBehaviour {
	
	
	static Loading_Manager _instance;
	
    public static Loading_Manager instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<Loading_Manager>();
            }

            return _instance;
        }
    }
	
	public AsyncOperation async;
	public GameObject Loading_Screen;
	public GameObject Black_Screen;
	public GameObject Button_Screen;
	public bool isGameScene;
	public int LvlToLoad;
	
	int AdLevels = 2;
	int TotalPlays;
	
	/// <summary>
	/// Stays true from Load_Level until both the loading and button screens are hidden again.
	/// </summary>
	public bool inProcess{
		get {
				return Loading_Screen.activeSelf||Button_Screen.activeSelf;
			}
	}
	
	void Awake () {
		_instance = this;
	}
	
	void Start () {
		Loading_Screen.SetActive(false);
	}
	
	void Update () {
		if (Loading_Screen.activeSelf) {
			Time.timeScale = 1;//Needed to reset from pause mode from coming in from loading screen
		}
	}
	
	public void Load_Level(int LevelNumber, float Delay, string s = "Start New Level", bool ShowBlack = false){
		isGameScene = ShowBlack;
		Loading_Screen.SetActive(true);
		LvlToLoad = LevelNumber;
		Invoke ("Load_Now",Delay);
	}
	
	void Load_Now(){
		StartCoroutine(Load_Level_Dynamically(LvlToLoad));
	}
	
	/// <summary>
	/// Yields once per frame until Unity reports that the scene has finished loading.
	/// </summary>
	IEnumerator  Load_Level_Dynamically(int LevelToLoad){
		async = Application.LoadLevelAsync(LevelToLoad);
		while (!async.isDone ) {
			yield return null;
		}	
		if (isGameScene) {
			Button_Screen.SetActive(true);
		}else{
			Loading_Screen.SetActive(false);
			
		}
	}
	
	void OnLevelWasLoaded(){//Incrementing total plays
		TotalPlays ++;
	}

    /// <summary>
    /// When Ad.I is missing or has no loaded ad, it only closes the screens and shows nothing.
    /// </summary>
    public void Show_Ad_Now()
    {
        if (Ad.I != null && Ad.I.IsAdReady())
        {
            Loading_Screen.SetActive(false);
            Button_Screen.SetActive(false);
            Black_Screen.SetActive(true);
            Ad.I.ShowInterstitial();
        }
        else
        {
                Loading_Screen.SetActive(false);
                Button_Screen.SetActive(false);

        }
    }

}
