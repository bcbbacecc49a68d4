using UnityEngine;
using UnityEngine.UI;

public class Ads : MonoBehaviour
{
    private void Start()
    {
        // Runs once, when this object first becomes active.
        AdsManager.createBanner();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
