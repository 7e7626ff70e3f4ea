// Stand-in for the Google Mobile Ads (AdMob) plug-in, the classes src/GoogleMobileAds lacks: a request
// built by AdRequest.Builder, an interstitial that loads at once and, when shown, prints that it was shown
// (one ad per load, as AdMob's interstitials), and the AdSize the client interfaces name.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
		AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("[ads] interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
			{
				Console.WriteLine("[ads] interstitial " + adUnitId + " not loaded: nothing shown");
				return;
			}
			loaded = false;
			Console.WriteLine("[ads] interstitial " + adUnitId + " shown");
		}
	}
}
