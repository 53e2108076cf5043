// Stand-in for the mobile-ads SDK (GoogleMobileAds.Api): no ad service is reached. LoadAd makes
// the ad loaded at once; Show writes one line to standard output and uses the ad up.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			Console.WriteLine ("Interstitial ad shown: " + adUnitId);
			loaded = false;
		}
	}
}
