// Stand-in for the interstitial-ad service: an ad loads at once and is logged instead of shown.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			UnityEngine.Debug.Log("[interstitial ad] " + adUnitId);
			loaded = false;
		}
	}
}
