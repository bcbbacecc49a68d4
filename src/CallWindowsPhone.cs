/*
 * Holds static delegate slots that other code can assign (ShowAds, CallShowFull, CallShowVSer and
 * CallShare), plus Android bridge calls built like CallAdsAndroid's but aimed at a different Java
 * class. The Android methods rebuild the static handles on every call and swallow any exception.
 * Within this class, ShareGame is the only method that invokes a delegate, CallShare, after its
 * Android attempt.
 */
using System;
using UnityEngine;

public class CallWindowsPhone : MonoBehaviour
{
    /// <summary>
    /// Signature for ShowAds: a show or hide flag and an optional position that defaults to 0.
    /// </summary>
    public delegate void CallWindowsPhoneFunction(bool check,int pos=0);

    public static CallWindowsPhoneFunction ShowAds;

    /// <summary>
    /// Parameterless signature shared by CallShowFull, CallShowVSer and CallShare.
    /// </summary>
    public delegate void CallWindowsPhoneFunction2();

    public static CallWindowsPhoneFunction2 CallShowFull;

    public static CallWindowsPhoneFunction2 CallShowVSer;

    public static CallWindowsPhoneFunction2 CallShare;

    public static AndroidJavaClass ac;

    public static AndroidJavaObject jo;

    public static AndroidJavaClass jc;

    // Use this for initialization
    void Start()
    {
    }

    public static void AdsClick()
    {
    }

    public static void AdsClick(string t)
    {
    }

    public static void ShowBannerAndroid(bool isShow, string name = "")
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");

                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");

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

                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");

                jc.CallStatic("startShowFull", jo);
            }
            catch (Exception)
            {

            }
        }
    }

    /// <summary>
    /// Sends the name first, then starts the Java exit flow with the current activity. It does
    /// nothing outside Android.
    /// </summary>
    public static void Exit(string name)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");

                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");

                jc.CallStatic("setName", name);

                jc.CallStatic("startExit", jo);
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

                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");

                jc.CallStatic("startShareGame", jo, "com.garvedex.dev.game.farming");
            }
            catch (Exception)
            {

            }
        }

        // Runs after the Android branch on every platform, so an assigned CallShare fires even
        // where the Java call has already run. The null check skips unassigned slots.
        if(CallShare!=null)
        { CallShare(); }
    }
}
