/*
 * Owns the Google Mobile Ads banner and interstitial. Start requests and shows a top smart banner
 * and preloads an interstitial, and Play, called when the shop's info panel closes, shows them.
 */
using UnityEngine;


using GoogleMobileAds.Api;



public class TestAdsScripting : MonoBehaviour 
{
    public InterstitialAd _interstitialAd;
    public BannerView _bannerView;



    // Use this for initialization
    void Start () 
    {
        RequestBanner();

        _bannerView.Show();

        RequestInterstitial();
    }

    // Update is called once per frame
    void Update () 
    {
    }

    private void RequestBanner()
    {
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		_bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();

        _bannerView.LoadAd(request);


    }

    private void RequestInterstitial()
    {
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        _interstitialAd = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        
        _interstitialAd.LoadAd(request);   
    }

    /// <summary>
    /// The interstitial is shown only once loaded, then a new one is requested so a later call has
    /// one ready.
    /// </summary>
    public void Play()
    {
        _bannerView.Show();

        if (_interstitialAd.IsLoaded())
        {
            _interstitialAd.Show();

            RequestInterstitial();
        }

    }
}
