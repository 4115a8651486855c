// Stand-ins for the outside services, which are not rebuilt: Google Mobile Ads, Heyzap, Google
// Analytics and the platform's leaderboard service (Social). Each only logs what it is asked; an
// interstitial counts as loaded as soon as it is requested.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void Show() => Debug.Log("GoogleMobileAds: banner shown");
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("GoogleMobileAds: interstitial loaded");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Debug.Log("GoogleMobileAds: interstitial shown");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public static class Social
    {
        public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard shown");

        public static void ShowAchievementsUI() => Debug.Log("Social: achievements shown");
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options) => Debug.Log("Heyzap: started");
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Debug.Log("Heyzap: interstitial shown (" + tag + ")");
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake() => instance = this;

    public void LogScreen(string title) => Debug.Log("GoogleAnalytics: screen " + title);
}
