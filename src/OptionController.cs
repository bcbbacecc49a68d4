/*
 * Options panel; EndHideOption deactivates it once hiding is done.
 */
using UnityEngine;

public class OptionController : MonoBehaviour {
    public Animator Ani;

    public void EndHideOption()
    {
        gameObject.SetActive(false);
    }
}
