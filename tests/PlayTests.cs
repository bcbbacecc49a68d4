/*
 * These tests play GameScene from Play.NewGame, in which the fish hovers unless hover is false.
 * Commands move time by frames or seconds, and "tap" and "hold" press the screen. Play.Place moves
 * a named object next to the player so that it is touched on the next frame. Some tests set fields
 * of ManagerController or PlayerController directly to reach a state quickly, then check
 * GameState, lives, score digits and which objects are active.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void GoStartsANewGameAndTheFirstTapPlaysWithThreeSecondsOfEternity()
    {
        ManagerController manager = Play.NewGame();
        Assert.Equal(GameStates.Start, manager.GameState);
        Assert.False(manager.HomePage.gameObject.activeSelf);
        Assert.True(manager.TapToPlay.activeSelf);
        // Play.Digits joins the sprite names of the five score digits.
        Assert.Equal("00000", Play.Digits());
        Assert.Equal("5", PlayerController.Ins.LiveView.sprite.name);

        Play.Do("tap", "wait 0.5");
        Assert.Equal(GameStates.Playing, manager.GameState);
        Assert.False(manager.TapToPlay.activeSelf);
        Assert.True(PlayerController.Ins.IsEternity);
        // The eternity window is about three seconds from the tap: 0.5 + 2.4 = 2.9 s is still
        // inside it, and 2.9 + 0.2 = 3.1 s is past it.
        Play.Do("wait 2.4");
        Assert.True(PlayerController.Ins.IsEternity);
        Play.Do("wait 0.2");
        Assert.False(PlayerController.Ins.IsEternity);
    }

    [Fact]
    public void TheFishFallsTiltsAndRisesWhileTheSeaAndBubblesMoveOnlyInPlay()
    {
        Play.Load("GameScene");
        // Load with a Go click is used instead of NewGame, so the fish keeps its gravity and flap
        // and can fall, tilt and rise.
        Play.Do("frames 1", "click Go");
        Transform player = PlayerController.Ins.transform;
        Transform sea = GameObject.Find("Sea1").transform;
        Transform bubble = Play.Place("Bubble", 0, 5.45f).transform;
        Play.Do("wait 0.5");
        // Before the first tap the sea stays at x = 0.
        Assert.Equal(0, sea.position.x);

        Play.Do("tap", "frames 10");
        Assert.True(sea.position.x < 0);
        Assert.True(bubble.position.y < -4.5f);
        Play.Do("frames 30");
        Assert.True(player.position.y < 0);
        Assert.True(player.rotation.eulerAngles.z < 0);
        float low = player.position.y;
        // "hold 10" keeps the screen pressed for ten frames, so the fish should end higher than
        // its lowest point.
        Play.Do("hold 10");
        Assert.True(player.position.y > low);

        Play.Do("wait 2");
        // Left to fall, the fish is expected to die within two more seconds and lose one of its
        // five lives.
        Assert.Equal(GameStates.Die, ManagerController.Ins.GameState);
        Assert.Equal(4, PlayerController.Ins.Live);
    }

    [Fact]
    public void ATouchedFishFliesInScoresOneAndShowsThePooledBloodEffect()
    {
        Play.NewGame();
        Play.Do("tap");
        Play.Place("Fish", 0.5f);
        Play.Do("frames 5");
        Assert.Equal(1, ManagerController.Ins.Score);
        Assert.Equal("00001", Play.Digits());
        // Instantiate adds "(Clone)" to the name, so this finds the copy of the effect.
        GameObject effect = GameObject.Find("BloodEffect(Clone)");
        Assert.NotNull(effect);
        Play.Do("wait 0.5");
        Assert.False(effect.activeSelf);

        Play.Place("Fish", 0.5f);
        Play.Do("frames 5");
        Assert.Equal("00002", Play.Digits());
        // The second hit must reuse the same inactive effect object and not make a new one.
        Assert.Same(effect, GameObject.Find("BloodEffect(Clone)"));
    }

    [Fact]
    public void AStoneCostsALifeOnlyAfterEternityAndTheFishRespawnsAfterTwoSeconds()
    {
        ManagerController manager = Play.NewGame();
        PlayerController player = PlayerController.Ins;
        Play.Do("tap", "frames 1");
        Play.Place("Stone", 0.5f);
        // Eternity is still on two frames after the tap, so the stone takes no life.
        Play.Do("frames 2");
        Assert.Equal(5, player.Live);

        // Three seconds take play past eternity, so the next stone counts.
        Play.Do("wait 3");
        Play.Place("Stone", 0.5f);
        Play.Do("frames 1");
        Assert.Equal(GameStates.Die, manager.GameState);
        Assert.Equal(4, player.Live);
        Assert.Equal("4", player.LiveView.sprite.name);

        Play.Do("wait 2");
        Assert.Equal(GameStates.Start, manager.GameState);
        Assert.True(manager.TapToPlay.activeSelf);
        Assert.True(player.IsEternity);
        // The fish respawns at (-4, 0), as at the start.
        Assert.Equal(new Vector3(-4, 0), player.transform.position);
    }

    [Fact]
    public void HealthDrainsKillsAtZeroAndATouchedDropAddsHalfABarCappedAtOne()
    {
        ManagerController manager = Play.NewGame();
        Play.Do("tap", "wait 1");
        Assert.True(manager.HelthyView.fillAmount < 0.96f);

        manager.Helthy = 0.3f;
        Play.Place("HealthDrop", 0.5f);
        Play.Do("frames 5");
        Assert.False(manager.BloodObj.gameObject.activeSelf);
        // A drop adds half a bar: 0.3 + 0.5 = 0.8, less the small drain over five frames, hence
        // the range from 0.79 to 0.8.
        Assert.InRange(manager.Helthy, 0.79f, 0.8f);
        manager.Helthy = 0.8f;
        // 0.8 + 0.5 would be 1.3, so AddBlood is expected to cap the bar at exactly 1.
        manager.AddBlood();
        Assert.Equal(1, manager.Helthy);

        // When the counter reaches MaxTimeHelthy, a health drop is expected to appear on the next
        // frame.
        manager._coutCreateHelthy = manager.MaxTimeHelthy;
        Play.Do("frames 1");
        Assert.True(manager.BloodObj.gameObject.activeSelf);

        // 0.0005 is small enough to drain to zero within two frames and end the life.
        manager.Helthy = 0.0005f;
        Play.Do("frames 2");
        Assert.Equal(GameStates.Die, manager.GameState);
        Assert.Equal(4, PlayerController.Ins.Live);
    }

    [Fact]
    public void TheMagnetPullsFishAndHealthFromFurtherAwayButNotStonesUntilItDrains()
    {
        ManagerController manager = Play.NewGame();
        PlayerController player = PlayerController.Ins;
        Play.Do("tap", "wait 3.1");
        Play.Place("Fish", 2);
        Play.Do("frames 1");
        // Without the magnet, a fish two units away is not collected.
        Assert.Equal(0, manager.Score);

        Play.Place("Magnet", 0.5f);
        Play.Do("frames 1");
        Assert.True(player.Manget.activeSelf);
        // The magnet bar is expected to be full, at 1 to two decimal places.
        Assert.Equal(1, manager.NumManget, 2);
        Play.Place("Fish", 2);
        Play.Place("Stone", 0, 2);
        Play.Do("frames 1");
        Assert.Equal(1, manager.Score);
        // The stone two units above is not pulled by the magnet, so all five lives remain.
        Assert.Equal(5, player.Live);
        manager.BloodObj.SetNew();
        Play.Place("HealthDrop", -2);
        Play.Do("frames 1");
        // A health drop behind the player is pulled in, and its Player field now points at the
        // player.
        Assert.Same(player.transform, manager.BloodObj.Player);

        // The magnet bar is set almost empty so that the magnet turns off within two frames.
        manager.NumManget = 0.0005f;
        Play.Do("frames 2");
        Assert.False(player.Manget.activeSelf);
    }

    [Fact]
    public void TheFifthLostLifeShowsGameOverAndAsksForAFullScreenAd()
    {
        // Here the fish does not hover and has one life left, so its fall ends the game.
        ManagerController manager = Play.NewGame(RuntimePlatform.IPhonePlayer, false);
        PlayerController.Ins.Live = 1;
        Play.Do("tap", "wait 2");
        Assert.Equal(GameStates.GameOver, manager.GameState);
        Assert.True(manager.BoardPause.Gameover.gameObject.activeInHierarchy);
        Assert.False(manager.BoardPause.PauseObject.activeSelf);
        Assert.Contains("iOS ads: full-screen shown", Play.Log.ToString());
        Play.Do("wait 3");
        // Three more seconds bring no respawn, and the tap prompt stays hidden.
        Assert.Equal(GameStates.GameOver, manager.GameState);
        Assert.False(manager.TapToPlay.activeSelf);
    }

    [Fact]
    public void PauseStopsPlayContinueResumesAfterATenthHomeGoesHomeReplayStartsAgain()
    {
        ManagerController manager = Play.NewGame();
        Transform fish = GameObject.Find("Fish").transform;
        Play.Do("tap", "key Escape");
        Assert.Equal(GameStates.GamePause, manager.GameState);
        Assert.True(manager.BoardPause.PauseObject.activeInHierarchy);
        Vector3 at = fish.position;
        Play.Do("wait 1");
        // The fish does not move while paused.
        Assert.Equal(at, fish.position);

        Play.Do("click Continue", "frames 4");
        // Continue keeps the game paused for four frames, and play resumes on the fifth.
        Assert.Equal(GameStates.GamePause, manager.GameState);
        Play.Do("frames 1");
        Assert.Equal(GameStates.Playing, manager.GameState);
        Play.Do("wait 0.3");
        Assert.False(manager.BoardPause.gameObject.activeSelf);

        Play.Do("click Pause", "click Home", "wait 0.5");
        Assert.Equal(GameStates.Home, manager.GameState);
        Assert.True(manager.HomePage.gameObject.activeSelf);
        Assert.False(manager.BoardPause.gameObject.activeSelf);

        // Pausing from Home shows the board, which has Replay. Replay must reset the score to 0.
        manager.PauseGame();
        manager.Score = 3;
        Play.Do("click Replay");
        Assert.Equal(GameStates.Start, manager.GameState);
        Assert.Equal(0, manager.Score);
        Assert.False(manager.BoardPause.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeWhileWaitingToTapGoesHome()
    {
        ManagerController manager = Play.NewGame();
        Play.Do("key Escape");
        Assert.Equal(GameStates.Home, manager.GameState);
        Assert.True(manager.HomePage.gameObject.activeSelf);
        Assert.False(PlayerController.Ins.gameObject.activeSelf);
    }

    [Fact]
    public void StonesTakeEveryStoneSprite()
    {
        Play.Load("GameScene");
        var names = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 30; i++)
        {
            // Load sets Random.seed to 1, so these 30 draws are the same on every run, and they
            // are expected to reach all three stone sprites.
            names.Add(ManagerController.Ins.GetStoneSprite().name);
        }
        Assert.Equal(3, names.Count);
    }
}
