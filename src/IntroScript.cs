using UnityEngine;

public class IntroScript : MonoBehaviour
{
	// Use this for initialization
    private void Start()
    {
        // The splash stays for 1.5 s before the game scene loads.
        Invoke("LoadGame",1.5f);
	}

    private void LoadGame()
    {
        Application.LoadLevel("GameScene");
    }
}
