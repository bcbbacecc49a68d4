/*
 * Hides its GameObject half a second after each activation, so enabling it again repeats the
 * cycle.
 */
using UnityEngine;

public class BloodScript : MonoBehaviour
{
    private void OnEnable()
    {
        Invoke("SetActiveFalse",0.5f);
    }

    private void SetActiveFalse()
    {
        gameObject.SetActive(false);
    }
}
