// Stand-ins for the ad plug-ins: LunarAdmob (banner and full-screen ads) and iADTest (the iAd
// banner on the main menu's object). No ad is shown; each remembers and prints what it was asked.
using System;
using UnityEngine;

public class LunarAdmob
{
	public static LunarAdmob cur = new LunarAdmob();
	public bool bannerShown;
	public int fullScreenCount;

	// The banner is asked for on every frame of some screens, so only a change is printed.
	public void ShowBanner() { if (!bannerShown) Console.WriteLine("Ad banner shown"); bannerShown = true; }
	public void HideBanner() { if (bannerShown) Console.WriteLine("Ad banner hidden"); bannerShown = false; }
	public void ShowFullScreen() { fullScreenCount++; Console.WriteLine("Full-screen ad"); }
}

public class iADTest : MonoBehaviour
{
	public static bool bannerEnabled;

	void EnableAds() { bannerEnabled = true; Console.WriteLine("iAd banner enabled"); }
	void DisableAds() { bannerEnabled = false; Console.WriteLine("iAd banner disabled"); }
	public static void CloseBanner() { bannerEnabled = false; Console.WriteLine("iAd banner closed"); }
}
