// Stands in for the native iOS ads plugin that the iOS build links in: it prints which ad was asked for.
using System;

public static class IOSAdsNative
{
    public static void _addBannerAds() { Console.WriteLine("iOS ads: banner shown"); }

    public static void _hideBannerAds() { Console.WriteLine("iOS ads: banner hidden"); }

    public static void _addFullAds() { Console.WriteLine("iOS ads: full-screen shown"); }
}
