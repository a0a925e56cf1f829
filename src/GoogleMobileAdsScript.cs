using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the interstitial ads: a short one and a full one are requested at start, and each show
/// requests the next.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour {
	private const string INTERSTITIAL_SHORT = "interstitial_short";
	private const string INTERSTITIAL_FULL = "interstitial_full";

	private InterstitialAd interstitialShort;
	private InterstitialAd interstitialFull;

	void Start () {
		interstitialShort = RequestInterstitial (INTERSTITIAL_SHORT);
		interstitialFull = RequestInterstitial (INTERSTITIAL_FULL);
	}

	private InterstitialAd RequestInterstitial (string adUnitId) {
		InterstitialAd interstitial = new InterstitialAd (adUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
		return interstitial;
	}

	public void ShowInterstitialShort () {
		if (interstitialShort.IsLoaded ()) {
			interstitialShort.Show ();
		}
		interstitialShort = RequestInterstitial (INTERSTITIAL_SHORT);
	}

	public void ShowInterstitialFull () {
		if (interstitialFull.IsLoaded ()) {
			interstitialFull.Show ();
		}
		interstitialFull = RequestInterstitial (INTERSTITIAL_FULL);
	}
}
