using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Ad callback methods that fire events accessed by publishers.
    /// </summary>
    interface IAdListener
    {
        /// <summary>
        /// Called when an ad request has successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        /// <param name="message">Error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is clicked.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad request has started closing the ad view.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the user is about to return to the app after tapping on an
        /// ad.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the application.
        /// </summary>
        void FireAdLeftApplication();
    }

    /// <summary>
    /// Defines the banner client interface to be be implemented by all supported
    /// platforms.
    /// </summary>
    interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates an app banner view with the specified iPhone and iPad ad sizes at the 
        /// specified position.
        /// </summary>
        /// <param name="adUnitId">Banner Ad unit id.</param>
        /// <param name="adSize">Ad size.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad on the ad banner view.
        /// </summary>
        /// <param name="request">Represents an AdRequest.</param>
        void LoadAd(AdRequest request);      

        /// <summary>
        /// Show the banner view.
        /// </summary>
        void ShowBannerView();
      
        /// <summary>
        /// Hide the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Cleans up the banner and releases memory on the iOS platform.
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// Defines the interstitial client interface to be be implemented by all
    /// supported platforms.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Create an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Interstitial ad unit id.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Makes an interstitial ad request.
        /// </summary>
        /// <param name="request">Represents an AdRequest.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns whether an ad has loaded successfully.
        /// </summary>
        /// <returns>True or false depending on success of the ad request.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows an interstitial on UI.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Cleans up the interstitial ad and frees memory.
        /// </summary>
        void DestroyInterstitial();
    }
}
