using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Two banners: a smart one at the bottom while playing, a classic one shown only in pause and at
/// the end of the game.
/// </summary>
public class AdScript : MonoBehaviour
{
	public string adUnitId = "YOUR_AD_UNIT_ID";
	IGoogleMobileAdsBannerClient smart, classic;

	void Start()
	{
		smart = CreateBanner(AdSize.SmartBanner, AdPosition.Bottom);
		classic = CreateBanner(AdSize.Banner, AdPosition.Top);
		ShowSmart();
		HideClassic();
	}

	IGoogleMobileAdsBannerClient CreateBanner(AdSize size, AdPosition position)
	{
		IGoogleMobileAdsBannerClient banner = new BannerClient();
		banner.CreateBannerView(adUnitId, size, position);
		banner.LoadAd(new AdRequest());
		return banner;
	}

	public void ShowSmart()
	{
		smart.ShowBannerView();
	}

	public void HideSmart()
	{
		smart.HideBannerView();
	}

	public void ShowClasic()
	{
		classic.ShowBannerView();
	}

	public void HideClassic()
	{
		classic.HideBannerView();
	}
}
