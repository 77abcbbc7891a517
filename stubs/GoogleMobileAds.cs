// Stand-in for the Google Mobile Ads SDK: only what MainSceneClass calls. A banner keeps a shown
// state; the interstitial never has an ad to show, the same answer every run.
namespace GoogleMobileAds.Api {

	public static class MobileAds {
		public static void Initialize( string appId ) {
		}
	}

	public class BannerView {
		public bool IsShown { get; private set; }

		// position: (int)AdPosition (the enum lives in the game's sources)
		public BannerView( string adUnitId, int position ) {
		}
		public void Show() {
			IsShown = true;
		}
		public void Hide() {
			IsShown = false;
		}
	}

	public class InterstitialAd {
		public InterstitialAd( string adUnitId ) {
		}
		public void Load() {
		}
		public bool IsLoaded() {
			return false;
		}
		public void Show() {
		}
	}
}
