/*
 * Forwards every 2D trigger entry upward as a ColliderEnter message.
 */
using UnityEngine;

public class MangetBound : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        SendMessageUpwards("ColliderEnter",other);
    }
}
