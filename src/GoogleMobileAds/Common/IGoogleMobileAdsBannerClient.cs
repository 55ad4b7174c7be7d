/*
 * Declares a banner ad client's operations: create a view for an ad unit, size and position, then
 * load, show, hide and destroy it.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                              GoogleMobileAds.Api.AdPosition position);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
