// Stand-in for the AdunionIns ad SDK: an ad service is not rebuilt here. It shows nothing and
// logs each request (which ad, which place) on standard output.
using UnityEngine;

public class AdunionIns
{
	static AdunionIns instance;
	public static AdunionIns Instance { get { return instance ?? (instance = new AdunionIns()); } }

	public void InitAdunionInsCs() { Debug.Log("Ads: initialised"); }
	public void ShowFullScreenAdCs(string place) { Debug.Log("Ads: full-screen ad at " + place); }
	public void ShowBannerAdCs(int position) { Debug.Log("Ads: banner ad at position " + position); }
	public void DestroyAdsCs() { Debug.Log("Ads: destroyed"); }
}
