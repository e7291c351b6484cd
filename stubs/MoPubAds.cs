// Stand-in for the MoPub ad service, not an ad SDK: it shows no ad. Each call only writes a line
// that names it.
using UnityEngine;

public class MoPubAds
{
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";

	public static void loadAd (string adUnitId)
	{
		Debug.Log ("MoPubAds.loadAd " + adUnitId);
	}

	public static void showAd (string adUnitId)
	{
		Debug.Log ("MoPubAds.showAd " + adUnitId);
	}

	public static void hideBanner ()
	{
		Debug.Log ("MoPubAds.hideBanner");
	}
}
