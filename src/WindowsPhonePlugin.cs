/*
 * Static delegate hooks; ManagerController.Start invokes CallShowFull only when it is set.
 */
using UnityEngine;

public class WindowsPhonePlugin : MonoBehaviour
{
    public static CallWindowsPhone CallShowFull = null;
    public static bool IsShowVser;
    public delegate void CallWindowsPhone();
    public static CallWindowsPhone ShowVser;
    public static CallWindowsPhone ShareGame;
}
