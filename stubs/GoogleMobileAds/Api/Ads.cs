// Stand-in for the ad network's Unity plugin (GoogleMobileAds.Api): it is not an ad server and reaches no
// network. Every request is answered the same way: a load succeeds at once; a shown interstitial is logged,
// opens and closes at once; banner calls are logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;

		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("ad: interstitial " + adUnitId + " shows");
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() => loaded = false;
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request) => Debug.Log("ad: banner " + adUnitId + " loaded");
		public void Show() => Debug.Log("ad: banner " + adUnitId + " shows");
		public void Hide() => Debug.Log("ad: banner " + adUnitId + " hidden");
		public void Destroy() => Debug.Log("ad: banner " + adUnitId + " destroyed");
	}
}
