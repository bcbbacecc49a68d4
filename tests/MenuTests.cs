/*
 * These tests drive GameScene through Play: Load resets the static world and sends console output
 * to Play.Log, and each command string then runs in order. The first "frames 1" comes before any
 * click, so the scene has run one frame first. Results are read from objects found by name, from
 * the Engine flags and from the text logged so far.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OptionsShowTheSettingsAndMusicAndSoundSwapTheirIcons()
    {
        Play.Load("GameScene");
        Play.Do("frames 1", "click Option");
        SoundController sound = SoundController.Ins;
        UnityEngine.UI.Image music = GameObject.Find("Music").GetComponent<UnityEngine.UI.Image>();
        UnityEngine.UI.Image effects = GameObject.Find("Sound").GetComponent<UnityEngine.UI.Image>();
        Assert.Equal("On", music.sprite.name);
        Play.Do("click Music");
        Assert.False(sound.BackgroundSound.isPlaying);
        Assert.Equal("Off", music.sprite.name);
        Play.Do("click Music");
        Assert.True(sound.BackgroundSound.isPlaying);
        Assert.Equal("On", music.sprite.name);
        Play.Do("click Sound");
        Assert.Equal("Off", effects.sprite.name);

        Play.Do("click OptionClose", "wait 0.5");
        Assert.Null(GameObject.Find("Options"));
        effects.sprite = sound.OnSprite;
        // The icon had been set back to On while Options was closed, so "Off" shows that reopening
        // sets the icon again from the sound state.
        Play.Do("click Option");
        Assert.Equal("Off", effects.sprite.name);
    }

    [Fact]
    public void ShareOpensTheFacebookSharerWithTheStoreLink()
    {
        Play.Load("GameScene");
        Play.Do("frames 1", "click Share");
        Assert.Contains("Application.OpenURL https://www.facebook.com/sharer/sharer.php?u=http://play.google.com/store/apps/details?id=com.example.fishgame\n", Play.Log.ToString());
    }

    [Fact]
    public void EscapeAtHomeAsksToQuitAndYesOpensMoreGamesWhereBackAndEscapeQuit()
    {
        // The static constructor already did this, but an earlier test may have moved http_proxy
        // to a live server, and the more-games page needs no answer here.
        Play.Proxy(1);
        Play.Load("GameScene");
        Play.Do("frames 1", "key Escape");
        Assert.NotNull(GameObject.Find("Popup"));
        Play.Do("click Yes", "frames 2");
        Assert.Equal("MoreGameScene", Engine.SceneName);
        Assert.False(Engine.Quit);
        Play.Do("click Back");
        Assert.True(Engine.Quit);

        // Quit stays true in the static world until reset, so without this the second escape would
        // prove nothing.
        Engine.Quit = false;
        Play.Do("key Escape");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void QuitAsksToQuitAndNoQuits()
    {
        Play.Load("GameScene");
        Play.Do("frames 1", "click Quit", "click No");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void OnIPhoneTheBannerAndFullScreenAdsReachTheIOSPlugin()
    {
        Play.Load("GameScene", RuntimePlatform.IPhonePlayer);
        Play.Do("frames 1");
        Assert.Contains("iOS ads: banner shown", Play.Log.ToString());
        Play.Do("click Score", "click More");
        // Splitting on a phrase gives one more piece than its count: two full-screen ads, one for
        // Score and one for More, give three pieces.
        Assert.Equal(2, Play.Log.ToString().Split("iOS ads: full-screen shown").Length - 1);
    }

    [Fact]
    public void OnAndroidBehindCheckOpenTheAdsGoToTheJavaBridgeWhichRefuses()
    {
        Play.Load("GameScene", RuntimePlatform.Android);
        Play.Do("frames 1", "click Score", "frames 1");
        // Two refusals are expected from the Java bridge, and the high-score board still opens
        // after them.
        Assert.Equal(2, Play.Log.ToString().Split("AndroidJavaClass com.unity3d.player.UnityPlayer: no Java VM").Length - 1);
        Assert.DoesNotContain("iOS ads", Play.Log.ToString());
        Assert.NotNull(GameObject.Find("HighScore"));
    }

    [Fact]
    public void OnOtherPlatformsNoAdIsAskedFor()
    {
        Play.Load("GameScene");
        Play.Do("frames 1", "click Score", "frames 1");
        Assert.DoesNotContain("iOS ads", Play.Log.ToString());
        Assert.DoesNotContain("AndroidJavaClass", Play.Log.ToString());
    }
}
