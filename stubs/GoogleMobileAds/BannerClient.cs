// Stand-in of the ads service: a banner client that says what it shows.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("classic banner");
		public static readonly AdSize SmartBanner = new AdSize("smart banner");
		public readonly string name;

		AdSize(string name)
		{
			this.name = name;
		}
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds
{
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		string banner;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			banner = adSize.name + " (" + position + ")";
			Console.WriteLine("ads: " + banner + " created for " + adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("ads: " + banner + " loaded");
		}

		public void ShowBannerView()
		{
			Console.WriteLine("ads: " + banner + " shown");
		}

		public void HideBannerView()
		{
			Console.WriteLine("ads: " + banner + " hidden");
		}

		public void DestroyBannerView()
		{
			Console.WriteLine("ads: " + banner + " destroyed");
		}
	}
}
