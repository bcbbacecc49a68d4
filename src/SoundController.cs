/*
 * Music and sound toggles stored in two flags on the Ins instance; each button flips its flag and
 * sets the passed Image to OnSprite or OffSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {
    public static SoundController Ins;
    public Sprite OnSprite;
    public Sprite OffSprite;
    public AudioSource BackgroundSound;
    public AudioSource EffectSound;
    public bool OnSound = true;
    public bool OnMusic = true;
    void Awake()
    {
        Ins = this;
    }

    public void ButtonMusicClick(Image sprite)
    {
        // Only the music toggle drives audio here, starting or stopping BackgroundSound.
        OnMusic = !OnMusic;
        if (OnMusic)
        {
            BackgroundSound.Play();
            sprite.sprite = OnSprite;
        }
        else
        {
            BackgroundSound.Stop();
            sprite.sprite = OffSprite;
        }
    }

    public void ButtonSoundClick(Image sprite)
    {
        OnSound = !OnSound;
        sprite.sprite = OnSound ? OnSprite : OffSprite;
    }

    /// <summary>
    /// Refreshes an icon from the current flag without toggling it.
    /// </summary>
    public void MusicEnable(Image sprite)
    {
        sprite.sprite = OnMusic ? OnSprite : OffSprite;
    }
    
    public void SoundEnable(Image sprite)
    {
        sprite.sprite = OnSound ? OnSprite : OffSprite;
    }

    public void PlaySoundEffect()
    {
        
    }
}
