// Stand-in for the AdMob banner plug-in (the ad service is not rebuilt): it keeps the banner's
// state and prints each change.
using UnityEngine;

public static class AdMobPlugin {
	public enum AdSize { Banner, SmartBanner }

	public static bool created, requested, visible;

	public static void CreateBannerView (string adUnitId, AdSize size, bool positionAtTop) {
		created = true;
		Engine.Log("banner created: " + size);
	}

	public static void RequestBannerAd (bool isTesting) {
		requested = true;
		Engine.Log("banner requested");
	}

	public static void ShowBannerView () {
		if (!visible) Engine.Log("banner shown");
		visible = true;
	}

	public static void HideBannerView () {
		if (visible) Engine.Log("banner hidden");
		visible = false;
	}
}
