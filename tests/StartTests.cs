/*
 * Runs the Intro scene on simulated time and frames, expecting a switch to GameScene at Home, or,
 * on Android, a quit without switching.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroLoadsGameSceneAfterOneAndAHalfSecondsAndShowsHome()
    {
        Play.Load("Intro");
        // At 1.48 seconds Intro must remain; two more frames must reach GameScene.
        Play.Do("wait 1.48");
        Assert.Equal("Intro", Engine.SceneName);
        Play.Do("frames 2");
        Assert.Equal("GameScene", Engine.SceneName);
        Play.Do("frames 1");
        Assert.Equal(GameStates.Home, ManagerController.Ins.GameState);
        Assert.Contains("HomePage", Engine.Screen());
    }

    [Fact]
    public void OnAndroidWithoutItsJavaWrapperCheckOpenQuits()
    {
        Play.Load("Intro", RuntimePlatform.Android);
        Play.Do("wait 2");
        Assert.True(Engine.Quit);
        Assert.Equal("Intro", Engine.SceneName);
    }
}
