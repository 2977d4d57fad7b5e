// Stand-ins for the ad SDKs (Unity Ads, AppLovin, Amazon Mobile Ads, AdMob, Chartboost): they log
// what they are asked, show nothing and fetch nothing. Unity Ads plays no video: once initialised
// with a game id, a shown ad answers Finished; before that it answers Failed.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }

        /// <summary>
        /// testMode is ignored and readiness is set within the call, where Unity Ads initialises in
        /// the background.
        /// </summary>
        public static void Initialize(string appId, bool testMode)
        {
            isInitialized = !string.IsNullOrEmpty(appId);
            Debug.Log("Unity Ads: initialize '" + appId + "': " + (isInitialized ? "ready" : "no game id"));
        }

        /// <summary>
        /// The zone id is ignored: every zone counts as ready once initialised, where Unity Ads
        /// reports each placement apart.
        /// </summary>
        public static bool isReady(string zoneId) { return isInitialized; }

        public static void Show(string zoneId, ShowOptions options = null)
        {
            ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("Unity Ads: show " + zoneId + ": " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation { name = "Default" };
        public string name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial at " + location.name); }
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string key) { Debug.Log("AppLovin: SDK key " + key); }
    public static void InitializeSdk() { Debug.Log("AppLovin: SDK started"); }
    public static void ShowInterstitial() { Debug.Log("AppLovin: interstitial"); }
}

public enum AmazonBannerSize { BANNER_320X50_DOT_9_PATCH }

public enum AmazonBannerPlacement { TOP, BOTTOM }

public static class EasyAmazonAdsManager
{
    public static bool isFixedSize;

    public static void Init(string appKey, AmazonBannerSize size, AmazonBannerPlacement placement, bool testMode, bool logging)
    {
        Debug.Log("Amazon ads: init " + appKey + ", " + size + " at " + placement);
    }

    public static void ShowBanner() { Debug.Log("Amazon ads: banner shown"); }
    public static void HideBanner() { Debug.Log("Amazon ads: banner hidden"); }
}

public static class AdMobAndroid
{
    public static void destroyBanner() { Debug.Log("AdMob: banner destroyed"); }
}
