/*
 * Each time the object is enabled, passes its Image to SoundController: as the music toggle if the
 * GameObject is named Music, otherwise as the sound toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMusicClick : MonoBehaviour
{
    private Image _img;

    private void Awake()
    {
        _img = GetComponent<Image>();
    }

    private void OnEnable()
    {
        if (name == "Music")
        { SoundController.Ins.MusicEnable(_img); }
        else { SoundController.Ins.SoundEnable(_img); }
    }
}
