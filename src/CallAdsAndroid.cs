/*
 * Static bridge to Java-side ad and share calls on Android through AndroidJavaClass. Each method
 * rebuilds the UnityPlayer class handle, the current activity and the game class into the shared
 * static fields, then calls one static Java method. On other platforms nothing happens. Any
 * exception thrown by the bridge is caught and discarded.
 */
using System;
using UnityEngine;

public class CallAdsAndroid : MonoBehaviour
{
    public static AndroidJavaClass ac;

    public static AndroidJavaObject jo;

    public static AndroidJavaClass jc;

    // Use this for initialization
    void Start () {
	}

    public static void AdsClick()
    {
    }

    public static void ShowBannerAndroid(bool isShow,string name="")
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");

                jc = new AndroidJavaClass("com.fishhunter.fishing.gofishing.banca.anxu.feedingfish.GamePlay");

                // setName is sent before setAds, so the name (empty by default) reaches the Java
                // side before the show or hide flag.
                jc.CallStatic("setName", name);

                jc.CallStatic("setAds", isShow);
            }
            catch (Exception)
            {

            }
        }
    }

    public static void ShowFull()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");

                jc = new AndroidJavaClass("com.fishhunter.fishing.gofishing.banca.anxu.feedingfish.GamePlay");

                // Passes the current activity, which the banner call does not do.
                jc.CallStatic("startShowFull", jo);
            }
            catch (Exception)
            {

            }
        }
    }

    public static void ShareGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");

                jc = new AndroidJavaClass("com.fishhunter.fishing.gofishing.banca.anxu.feedingfish.GamePlay");

                // The share call receives the activity plus a package-style identifier string.
                jc.CallStatic("startShareGame", jo, "com.fishhunter.fishing.gofishing.banca.anxu.feedingfish");
            }
            catch (Exception)
            {

            }
        }
    }
}
