// Stand-in for the AdMob plug-in, an ad service: no network and no ads, it logs what it would do.
using UnityEngine;

public class AdmobAd
{
	private static AdmobAd instance = new AdmobAd ();
	private bool interstitialLoaded;

	public static AdmobAd Instance () => instance;

	public void LoadInterstitialAd (bool hidden)
	{
		interstitialLoaded = true;
		Debug.Log ("Interstitial ad loaded");
	}

	public void ShowInterstitialAd ()
	{
		if (interstitialLoaded)
			Debug.Log ("Showing an interstitial ad");
		interstitialLoaded = false;
	}
}
