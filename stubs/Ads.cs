// Stands in for the ad services, Unity Ads and AdMob: there is no ad network here, so no ad is
// ever ready, and each request prints one line.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize (string gameId, bool testMode = false) {
			Debug.Log ("Unity Ads: no ad network, " + gameId + " not initialized");
		}

		public static bool IsReady () {
			return false;
		}

		public static void Show () {
		}
	}
}

// The AdMob behaviour on the "AdMob" object.
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void RequestInterstitial () {
		Debug.Log ("AdMob: no ad network, interstitial not requested");
	}

	public void RequestBanner () {
		Debug.Log ("AdMob: no ad network, banner not requested");
	}

	public void ShowInterstitial () {
		Debug.Log ("AdMob: no ad network, no interstitial to show");
	}
}
