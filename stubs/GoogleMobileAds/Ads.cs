// Stand-in for the Google Mobile Ads plug-in: no ad service is reached; each call prints what it
// did.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		Bottom
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) => Debug.Log ("banner " + adUnitId + " loaded");

		public void Show () => Debug.Log ("banner shown");

		public void Hide () => Debug.Log ("banner hidden");
	}

	public class InterstitialAd
	{
		// The ad on the screen, until the player closes it.
		public static InterstitialAd showing;

		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			// Loading succeeds at once in this stub, unlike the plug-in, where a load goes over
			// the network and can fail.
			loaded = true;
			Debug.Log ("interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded () => loaded;

		public void Show ()
		{
			loaded = false;
			showing = this;
			Debug.Log ("interstitial " + adUnitId + " shown");
		}

		public static void close ()
		{
			var ad = showing;
			if (ad == null)
				return;
			showing = null;
			Debug.Log ("interstitial " + ad.adUnitId + " closed");
			ad.OnAdClosed?.Invoke (ad, EventArgs.Empty);
		}

		public void Destroy ()
		{
			loaded = false;
			if (showing == this)
				showing = null;
			Debug.Log ("interstitial " + adUnitId + " destroyed");
		}
	}
}
