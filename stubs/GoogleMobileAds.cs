// Stand-in for the Google Mobile Ads SDK: only what MainSceneClass calls. It prints what a player
// would see: a banner shown or hidden; the interstitial never has an ad to show, the same answer every run.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public static class MobileAds {
		public static void Initialize( string appId ) {
		}
	}

	public class BannerView {
		readonly string m_place;
		bool m_shown;

		// position: (int)AdPosition (the enum lives in the game's sources; 0 is Top)
		public BannerView( string adUnitId, int position ) {
			m_place = position == 0 ? "top" : "bottom";
		}
		public void Show() {
			if ( !m_shown ) {
				Host.Out.WriteLine( "ad: " + m_place + " banner shown" );
			}
			m_shown = true;
		}
		public void Hide() {
			if ( m_shown ) {
				Host.Out.WriteLine( "ad: " + m_place + " banner hidden" );
			}
			m_shown = false;
		}
	}

	public class InterstitialAd {
		public InterstitialAd( string adUnitId ) {
		}
		public void Load() {
			Host.Out.WriteLine( "ad: interstitial asked for, no ad to show" );
		}
		public bool IsLoaded() {
			return false;
		}
		public void Show() {
		}
	}
}
