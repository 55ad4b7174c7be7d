/*
 * Declares an interstitial ad client's operations: create it for an ad unit, load, query loaded
 * state, show and destroy.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }
}
