// Stand-ins for the two ad SDKs, not the SDKs themselves: AppLift's AppBrain plug-in and the AdMob
// banner plug-in's AdBannerObserver. There is no ad service here and no network: each call prints what
// it was asked to do and shows nothing.
using System;

namespace AppLift
{
	public static class AppBrain
	{
		public static void Init() { Console.WriteLine("AppBrain init"); }

		public static Ads GetAds() { return new Ads(); }
	}

	public class Ads
	{
		public void ShowInterstitial(bool value) { Console.WriteLine("AppBrain interstitial"); }
	}
}

public static class AdBannerObserver
{
	public static void Initialize(string publisherId, string testDevice, float refreshRate)
	{
		Console.WriteLine("AdMob banner " + publisherId + " " + testDevice + " " + refreshRate);
	}
}
