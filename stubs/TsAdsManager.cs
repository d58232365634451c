// A plain stand-in for the ad and store service: it says what it would have shown or opened.
using System;

public static class TsAdsManager
{
    public static void ShowAdmobInterstitial() => Console.WriteLine("TsAdsManager: an interstitial ad would show here");

    public static void RateUs() => Console.WriteLine("TsAdsManager: the store's rating page would open here");
}
