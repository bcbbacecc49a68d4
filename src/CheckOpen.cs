/*
 * On Start, probes the Java game class on Android by calling its static getid. If building the
 * class handle or making the call throws, the app quits. Other platforms skip the check.
 */
using System;
using UnityEngine;

public class CheckOpen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        CheckOpenklasdjfk();
    }
    
    public void CheckOpenklasdjfk()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.fishhunter.fishing.gofishing.banca.anxu.feedingfish.GamePlay");

                jc.CallStatic("getid");
            }
            catch (Exception)
            {
                Application.Quit();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
