/*
 * Loads the scene named MoreGameScene when this object's collider is clicked.
 */
using UnityEngine;

public class ButtonYes : MonoBehaviour
{
    private void OnMouseDown()
    {
        Application.LoadLevel("MoreGameScene");
    }
}
