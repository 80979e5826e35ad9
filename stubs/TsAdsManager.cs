// Stand-in for the game's ad manager: no store and no ad network; each call prints what was asked,
// as "ads: RateUs" and so on.
using System;

public static class TsAdsManager
{
	public static void RateUs() { Console.WriteLine("ads: RateUs"); }
	public static void ShowChartboost() { Console.WriteLine("ads: ShowChartboost"); }
	public static void ShowUnityAd() { Console.WriteLine("ads: ShowUnityAd"); }
}
