// Stand-in for the ad service (Admob, Chartboost, Heyzap, Leadbolt, Unity Ads): one shared instance that
// records in the log which ad is shown or hidden; nothing is displayed, nothing is bought.
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;

	public static AdsManager SharedObject ()
	{
		if (shared == null) shared = new AdsManager ();
		return shared;
	}

	void Record (string ad, bool show)
	{
		Engine.Log ("ad: " + (show ? "show " : "hide ") + ad);
	}

	public void ShowBanner () { Record ("banner", true); }
	public void HideBanner () { Record ("banner", false); }
	public void ShowAdmobInterstitial () { Record ("admob interstitial", true); }
	public void HideAdmobInterstitial () { Record ("admob interstitial", false); }
	public void ShowChartboostInterstitial () { Record ("chartboost interstitial", true); }
	public void HideChartboostInterstitial () { Record ("chartboost interstitial", false); }
	public void ShowHeyzapInterstitial () { Record ("heyzap interstitial", true); }
	public void HideHeyzapInterstitial () { Record ("heyzap interstitial", false); }
	public void ShowLeadboltInterstitial () { Record ("leadbolt interstitial", true); }
	public void HideLeadboltInterstitial () { Record ("leadbolt interstitial", false); }
	public void ShowUnityADS () { Record ("unity ads", true); }
}
