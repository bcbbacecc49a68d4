/*
 * Sends each ad request to a platform bridge chosen by Application.platform at call time: iOS goes
 * to AdsPluginIOS, Android to CallAdsAndroid, and other platforms do nothing. All entry points are
 * static, so callers need no instance. getInstance creates a GameObject named AdsManager on the
 * first call and returns that cached component afterwards.
 */
using UnityEngine;




public class AdsManager : MonoBehaviour {
	
	public static AdsManager _adsManager = null;

	public static AdsManager getInstance()
	{
				if (_adsManager == null)
						_adsManager = new GameObject ("AdsManager").AddComponent<AdsManager> ();
			return _adsManager;
	}	
	void Start () {
		
	}
	public static void createBanner()
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
			AdsPluginIOS.addBannerAds();
        else if (Application.platform == RuntimePlatform.Android)
            CallAdsAndroid.ShowBannerAndroid(true);
	}
	
	/// <summary>
	/// Only iOS is handled here; on every other platform this call does nothing.
	/// </summary>
	public static void showBanner()
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
			AdsPluginIOS.addBannerAds();
	}
	
	public static void hideBanner()
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
			AdsPluginIOS.hideBannerAds();
	}    

	public static void showFull()
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
			AdsPluginIOS.addFullAds();
        else if (Application.platform == RuntimePlatform.Android)
            CallAdsAndroid.ShowFull();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
