/*
 * Deactivates the prompt when an animation ends with IsShow off.
 */
using UnityEngine;

public class TapToPlayScript : MonoBehaviour {
    public Animator Ani;

    public void EndAnimation()
    {
        if (!Ani.GetBool("IsShow"))
        {
            gameObject.SetActive(false);
        }
    }
}
