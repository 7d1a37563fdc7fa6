// Stand-ins for the ad plug-ins: LunarAdmob (banner and full-screen ads) and iADTest (the iAd
// banner on the main menu's object). No ad is shown; each remembers what it was asked.
using UnityEngine;

public class LunarAdmob
{
	public static LunarAdmob cur = new LunarAdmob();
	public bool bannerShown;
	public int fullScreenCount;

	public void ShowBanner() { bannerShown = true; }
	public void HideBanner() { bannerShown = false; }
	public void ShowFullScreen() { fullScreenCount++; }
}

public class iADTest : MonoBehaviour
{
	public static bool bannerEnabled;

	void EnableAds() { bannerEnabled = true; }
	void DisableAds() { bannerEnabled = false; }
	public static void CloseBanner() { bannerEnabled = false; }
}
