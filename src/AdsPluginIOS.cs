/*
 * Exposes three static methods that each pass straight through to a matching IOSAdsNative call, so
 * callers need no component instance.
 */
using UnityEngine;

public class AdsPluginIOS : MonoBehaviour
{
    private void Start()
    {
    }

    public static void addBannerAds()
    {
        IOSAdsNative._addBannerAds();
    }

    public static void hideBannerAds()
    {
        IOSAdsNative._hideBannerAds();
    }

    public static void addFullAds()
    {
        IOSAdsNative._addFullAds();
    }
}
