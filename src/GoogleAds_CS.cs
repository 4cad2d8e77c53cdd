using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleAds_CS : MonoBehaviour
{
    public static GoogleAds_CS Instance;

    public string interstitialId;

    private InterstitialAd interstitial;

    void Awake()
    {
        Instance = this;
        RequestInterstitial();
    }

    // An interstitial is shown once, so the next one is loaded as soon as this one is shown.
    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }
}
