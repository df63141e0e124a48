/*
 * Helper reached through the static instance that flags scene loads so OnGUI covers the screen
 * with a loading texture, keeps the chosen ball skin, and drives interstitial and banner ads.
 * Interstitial sets loadingAd, freezes time and stamps the real time. Update ends that state after
 * five real seconds, and regaining focus ends it at once; each time the ad is destroyed and time
 * scale restored. OnLevelWasLoaded clears the loading flag, preloads an interstitial on scenes
 * other than 0, and shows one when showAdAfterNextLoad is set.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Xml.Serialization;
public class Utility : MonoBehaviour
{
    public static Utility instance = null;

    public Texture2D loadingTexture;

    public bool loading;

    public bool amazon;

    private InterstitialAd interstitial;
    private BannerView banner;
    private bool loadingAd;
    /// <summary>
    /// Real-time stamp rather than scaled time, because time scale is zero while the ad is pending.
    /// </summary>
    private float adShownAt = 0;

    private float adShownFor = 0;

    public bool loadStore;

    public bool showAdAfterNextLoad;
    public GameObject selectedObject;

    private string bannerID = "YOUR_BANNER_AD_UNIT_ID";
    private string interstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    void Awake()
    {
        instance = this;
    }

	void Update ()
    {
	    if(loadingAd)
	    {
	        // Reasserted every frame while the ad is pending; realtimeSinceStartup still advances,
	        // so the five-second limit is measured in unscaled time.
	        Time.timeScale = 0;
	        adShownFor = Time.realtimeSinceStartup - adShownAt;
	        if(Time.realtimeSinceStartup - adShownAt > 5)
	        {
	            loadingAd = false;
	            loading = false;
                DestroyInterstitial();
	            Time.timeScale = 1;
	        }
	    }
	}

	public void LoadLevel(int i)
	{
		loading = true;
		Application.LoadLevel(i);
	}
	public void LoadLevel(string s)
	{
		loading = true;
		Application.LoadLevel(s);
	}	
	
	public void CrossPromo()
	{
		Instantiate(Resources.Load("CrossPromo",typeof(GameObject)) as GameObject);
	}

	void OnLevelWasLoaded(int i)
	{
		loading = false;
        Debug.Log("Loaded.");
        
        if(i != 0)
        {
            LoadInterstitial();
        }
        if(showAdAfterNextLoad)
        {
            LoadInterstitial();
            Interstitial();
            showAdAfterNextLoad = false;
        }
	}

	void OnApplicationFocus(bool pauseStatus)
	{
	    // Here the parameter is true when focus comes back, so returning from the ad ends the
	    // pending state and preloads a fresh interstitial.
	    if(loadingAd && pauseStatus)
	    {
	        loadingAd = false;
	        loading = false;
            DestroyInterstitial();
	        Time.timeScale = 1;
            LoadInterstitial();
	    }
	}

	void OnGUI()
	{
		if(loading)
		{
		    GUI.depth = -1;
			GUI.enabled = false;

		    GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), loadingTexture);
		    GUI.depth = 0;
		}
		else
		{
			GUI.enabled = true;
		}
	}

    public void SetSelection(GameObject g)
    {
        // Only one skin copy is kept: the previous one is destroyed before the new clone, which
        // survives scene loads and stays inactive as a material source.
        if(selectedObject != null)
        {
            Destroy(selectedObject);
        }
        GameObject o = Instantiate(g) as GameObject;
        DontDestroyOnLoad(o);
        o.SetActive(false);
        selectedObject = o;
    }

    public void LoadBanner()
    {
        if(banner == null)
        {
            banner = new BannerView(bannerID,AdSize.SmartBanner,AdPosition.Top);
        }
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        
        // Load the banner with the request.
        banner.LoadAd(request);

    }
    public void ShowBanner()
    {
        if(banner != null)
        {
            banner.Show();
        }
    }

    public void HideBanner()
    {
        if(banner != null)
        {
            banner.Hide();
        }
    }

    public void DestroyBanner()
    {
        if(banner != null)
        {
            banner.Destroy();
            // Nulling the field lets LoadBanner build a new view next time.
            banner = null;
        }

    }

    public void LoadInterstitial()
    {
        if(interstitial == null)
        {
            interstitial = new InterstitialAd(interstitialID);
        }
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        
        // Load the interstitial with the request.
        interstitial.LoadAd(request);

    }

    public void ShowInterstitial()
    {
        if(interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else 
        {
            LoadInterstitial();
            interstitial.Show();
        }
    }

    public bool IsInterstialReady()
    {
        if(interstitial != null && interstitial.IsLoaded())
        {
            return true;
        }
        return false;
    }

    public void DestroyInterstitial()
    {
        if(interstitial != null)
        {
            interstitial.Destroy();
            // Clearing the reference makes the next LoadInterstitial build a new ad object and
            // makes IsInterstialReady report false.
            interstitial = null;
        }

    }

    public void Interstitial()
    {
        StartCoroutine(InterstitialIE());
    }
    IEnumerator InterstitialIE()
    {
        Debug.Log("Am i called?");
        loadingAd = true;
        loading = true;
        adShownAt = Time.realtimeSinceStartup;
        
        ShowInterstitial();
        
        yield return null;

    }

}
