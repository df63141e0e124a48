/*
 * Keeps a single interstitial ad in a static field, requests it at startup and again after each
 * one closes, and shows it on demand. While doing so it hides the black and loading screens of the
 * Loading_Manager on the same GameObject. Awake must run before any handler or show call, because
 * they all use LM. When asked to show an ad that isn't loaded, it throws that ad away and requests
 * a new one instead.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class Ad : MonoBehaviour {

	static Ad _instance;
	
    /// <summary>
    /// Returns the instance set in Awake, or else searches the scene; stays null when no Ad exists.
    /// </summary>
    public static Ad I {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<Ad>();
            }

            return _instance;
        }
    }
	
	
	
	
	public static InterstitialAd interstitial;
	public static Loading_Manager LM;

    private string amazonMobileAdKey = "YOUR_AMAZON_APP_KEY";

    private string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	void Interstitial_OnAdLoaded(object sender, EventArgs e)
    { 
    }
    /// <summary>
    /// Destroys and clears the spent ad so that RequestInterstitial's null check lets a fresh one be
    /// built and loaded.
    /// </summary>
    void Interstitial_OnAdClosed(object sender, EventArgs e)
    {
        LM.Black_Screen.SetActive(false);
        LM.Loading_Screen.SetActive(false);
        interstitial.Destroy();
        interstitial = null;
        RequestInterstitial();
    }
    void Interstitial_OnAdOpening(object sender, EventArgs e)
    {
        LM.Black_Screen.SetActive(false);
        LM.Loading_Screen.SetActive(false);
    }
    void OnDisable()
    {
        if (interstitial != null)
        {
            interstitial.AdClosed -= new EventHandler<EventArgs>(Interstitial_OnAdClosed);
            interstitial.AdLoaded -= new EventHandler<EventArgs>(Interstitial_OnAdLoaded);
            interstitial.AdOpened -= new EventHandler<EventArgs>(Interstitial_OnAdOpening);
        }
    }


	void Awake () {
		_instance = this;
		// Every screen toggle in this class goes through LM, so Loading_Manager must sit on this
		// same GameObject.
		LM = GetComponent<Loading_Manager>();
	}
	
	void Start () {
        RequestInterstitial();

	}
	
	public bool IsAdReady(){
		return interstitial != null && interstitial.IsLoaded();
	}

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
    }


    /// <summary>
    /// Does nothing while an ad is already held, so to force a new request the field must be nulled
    /// first.
    /// </summary>
    public void RequestInterstitial()
    {
        if (interstitial == null)
        {
            interstitial = new InterstitialAd(adUnitId);
            interstitial.AdClosed += Interstitial_OnAdClosed;
            interstitial.AdLoaded += Interstitial_OnAdLoaded;
            interstitial.AdOpened += Interstitial_OnAdOpening;
            interstitial.LoadAd(createAdRequest());
        }
    }
	
	public void HideBlackScreen(){
        LM.Black_Screen.SetActive(false);
	}
	
	public void ShowInterstitial(){
        bool crossAdAvailable = UnityEngine.Random.value > 0.5f;


        // An ad that exists but hasn't finished loading is discarded and re-requested rather than
        // shown.
        if (interstitial != null && interstitial.IsLoaded())
        {
            LM.Black_Screen.SetActive(false);
            LM.Loading_Screen.SetActive(false);
            interstitial.Show();
        }
        else
        {
            LM.Black_Screen.SetActive(false); LM.Loading_Screen.SetActive(false);
            if (interstitial != null) interstitial.Destroy();
            interstitial = null;
            RequestInterstitial();

            HideBlackScreen();
        }

    }
}
