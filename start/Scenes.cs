/*
 * Builds the three game scenes in code. Register maps each scene name to a builder, which
 * Engine.Load calls when that scene is loaded. Each builder makes a camera first, then creates
 * objects, attaches the scripts and fills their fields with the child objects, sprites, colliders
 * and numbers those scripts expect. UI buttons are bound to handlers on those scripts. Templates
 * to be cloned later are taken out of the live scene with Engine.Prefab. Panels that must start
 * hidden are deactivated only after all their children exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes the scripts name, built in code with the objects and field values the scripts
/// read, for a 5:3 view 10 units high. Sprites are blank placeholders named for what they show.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These keys are the only scene names Engine.Load and Application.LoadLevel accept;
        // MoreGameScene's back target "GameScene" must match one of them.
        Engine.Scenes["Intro"] = Intro;
        Engine.Scenes["GameScene"] = GameScene;
        Engine.Scenes["MoreGameScene"] = MoreGameScene;
    }

    static void Intro()
    {
        Camera();
        GameObject intro = Make("Intro");
        intro.AddComponent<SpriteRenderer>().sprite = Art("Logo");
        intro.AddComponent<IntroScript>();
        intro.AddComponent<CheckOpen>();
    }

    static void GameScene()
    {
        Camera();
        // Index i holds the sprite named for digit i, so digits[0] is the blank score digit and
        // digits[5] the starting lives picture.
        List<Sprite> digits = Enumerable.Range(0, 10).Select(i => Art(i.ToString())).ToList();
        ManagerController manager = Make("Manager").AddComponent<ManagerController>();
        SoundController sound = Make("Audio").AddComponent<SoundController>();
        sound.OnSprite = Art("On");
        sound.OffSprite = Art("Off");
        // The music source is a child of Audio and starts playing while the scene is built, before
        // any script runs.
        sound.BackgroundSound = Make("BackgroundMusic", sound.gameObject).AddComponent<AudioSource>();
        sound.BackgroundSound.Play();
        sound.EffectSound = Make("Effects", sound.gameObject).AddComponent<AudioSource>();
        GameObject ads = Make("Ads");
        ads.AddComponent<Ads>();
        ads.AddComponent<AdsPluginIOS>();
        // With a view 10 high at 5:3, the visible area spans y ±5 and x ±8.33. These markers sit
        // just outside it: 0.5 above and below, and about 1.67 beyond each side.
        manager.TopBound = Make("TopBound", null, 0, 5.5f).transform;
        manager.BottomBound = Make("BottomBound", null, 0, -5.5f).transform;
        manager.LeftBound = Make("LeftBound", null, -10, 0).transform;
        manager.RightBound = Make("RightBound", null, 10, 0).transform;
        manager.StoneSprites = new List<Sprite> { Art("Stone1"), Art("Stone2"), Art("Stone3") };

        BackgroundScript background = Make("Background").AddComponent<BackgroundScript>();
        background.Speed = 1;
        background.ListBg = new List<Transform>();
        // Two sea tiles of 1800x1000 are made, both at the Background's origin, and listed in the
        // order Sea1, Sea2.
        for (int i = 1; i <= 2; i++)
        {
            GameObject bg = Make("Sea" + i, background.gameObject);
            bg.AddComponent<SpriteRenderer>().sprite = Art("Sea", 1800, 1000);
            background.ListBg.Add(bg.transform);
        }

        GameObject bubbles = Make("Bubbles");
        for (int i = 0; i < 3; i++)
        {
            // The three bubbles are spread upward: i = 0, 1, 2 gives (-6, -5), (-1, -3) and (4,
            // -1).
            GameObject bubble = Make("Bubble", bubbles, -6 + 5 * i, -5 + 2 * i);
            bubble.AddComponent<SpriteRenderer>().sprite = Art("Bubble");
            bubble.AddComponent<BoubleScript>();
        }

        foreach (Vector2 at in new[] { new Vector2(4, 2), new Vector2(9, -2), new Vector2(14, 3) })
        {
            // Each fish gets its own Animator and a 0.4 collider. Engine.Triggers reports a touch
            // when the centre distance is below the sum of the radii, so a fish meets the 0.5
            // player at under 0.9 units.
            GameObject fish = Make("Fish", null, at.x, at.y, "fish");
            FishScript script = fish.AddComponent<FishScript>();
            script.FishAni = fish.AddComponent<Animator>();
            script.Colli = Circle(fish, 0.4f);
        }
        foreach (float x in new[] { 5f, 15f })
        {
            // The stones get an empty SpriteRenderer whose sprite is left unset. Their looks come
            // from manager.StoneSprites.
            GameObject stone = Make("Stone", null, x, 0, "Stone");
            stone.AddComponent<SpriteRenderer>();
            stone.AddComponent<StoneScript>().Speed = 2;
            Circle(stone, 0.6f);
        }
        // The magnet pickup starts inactive, while the health drop at (0, 5) starts active. Both
        // are handed to the manager as script references.
        GameObject magnet = Make("Magnet", null, 2, 5, "Manget");
        manager.MagetObj = magnet.AddComponent<MangetUp>();
        magnet.AddComponent<Animator>();
        Circle(magnet, 0.4f);
        magnet.SetActive(false);
        GameObject drop = Make("HealthDrop", null, 0, 5, "Blood");
        manager.BloodObj = drop.AddComponent<BloodMoveDown>();
        drop.AddComponent<Animator>();
        Circle(drop, 0.4f);

        GameObject effect = Make("BloodEffect");
        effect.AddComponent<SpriteRenderer>().sprite = Art("Blood");
        effect.AddComponent<BloodScript>();
        // The effect is built fully, with sprite and script, and then removed from the scene
        // objects. It is neither updated nor drawn and serves only as the manager's clone
        // template.
        Engine.Prefab(effect);
        manager.BloodPrefab = effect;

        GameObject hud = Make("HUD");
        manager.ScoreView = Make("ScoreView", hud, -7, 4.5f).AddComponent<ScoreManager>();
        manager.ScoreView.NumberSprites = digits;
        // Five digit images sit 0.4 apart from the ScoreView at (-7, 4.5): local x 0, 0.4, 0.8,
        // 1.2 and 1.6, which is world x -7 to -5.4, all showing 0.
        manager.ScoreView.ListSprites = Enumerable.Range(0, 5).Select(i => Picture(Make("Digit", manager.ScoreView.gameObject, i * 0.4f, 0), digits[0])).ToList();
        manager.HelthyView = Picture(Make("HealthBar", hud, -2, 4.5f), Art("Health"));
        manager.MangetView = Picture(Make("MagnetBar", hud, 2, 4.5f), Art("Magnet"));
        // The magnet bar starts empty.
        manager.MangetView.fillAmount = 0;

        GameObject player = Make("Player", null, -4, 0);
        PlayerController playerController = player.AddComponent<PlayerController>();
        // The player starts at (-4, 0) with a 0.5 collider. The gravity and flap values are read
        // by PlayerController.
        playerController.gravity = new Vector3(0, -15);
        playerController.flapVelocity = new Vector3(0, 5);
        player.AddComponent<Animator>();
        Circle(player, 0.5f);
        // The magnet area is a child of the player, with a 2.5 collider, and starts inactive.
        // Engine.Triggers skips pairs where one collider's object is an ancestor of the other, so
        // the area never reports the player itself.
        playerController.Manget = Make("MagnetArea", player);
        playerController.Manget.AddComponent<MangetBound>();
        Circle(playerController.Manget, 2.5f);
        playerController.Manget.SetActive(false);
        playerController.EternityObj = Make("Eternity", player);
        playerController.EternityObj.AddComponent<SpriteRenderer>().sprite = Art("Shield");
        playerController.EternityObj.SetActive(false);
        playerController.Bouble = bubbles;
        // Lives start out showing digit 5.
        playerController.LiveView = Picture(Make("Lives", hud, 6, 4.5f), digits[5]);
        playerController.SpritesNumber = digits;
        Button("Pause", hud, manager.PauseGame);

        GameObject tap = Make("TapToPlay");
        tap.AddComponent<SpriteRenderer>().sprite = Art("TapToPlay");
        // Every hidden panel gets its Animator through Animation, each with its own hide event
        // name.
        tap.AddComponent<TapToPlayScript>().Ani = Animation(tap, "EndAnimation");
        tap.SetActive(false);
        manager.TapToPlay = tap;

        GameObject home = Make("HomePage");
        manager.HomePage = home.AddComponent<HomePageController>();
        manager.HomePage.Ani = Animation(home, "EndHomeHide");
        // Of the panels, only the home page is left active, and its animator starts in the shown
        // state.
        manager.HomePage.Ani.SetBool("IsShow", true);
        Button("Go", home, manager.HomePage.ButtonGoClick);
        Button("Option", home, manager.HomePage.ButtonOptionClick);
        Button("Score", home, manager.HomePage.ButtonScoreClick);
        Button("Share", home, manager.HomePage.ButtonShareClick);
        Button("More", home, manager.HomePage.ButtonMoreClick);
        Button("Quit", home, manager.HomePage.ButtonQuitClick);

        GameObject options = Make("Options");
        manager.Options = options.AddComponent<OptionController>();
        manager.Options.Ani = Animation(options, "EndHideOption");
        // The button is made with no handler. The Image is added next, and the handler is set
        // afterwards so the lambda can capture that Image and pass it to SoundController.
        Image music = Button("Music", options, null).gameObject.AddComponent<Image>();
        music.GetComponent<Button>().onClick = () => sound.ButtonMusicClick(music);
        music.gameObject.AddComponent<ButtonMusicClick>();
        Image effects = Button("Sound", options, null).gameObject.AddComponent<Image>();
        effects.GetComponent<Button>().onClick = () => sound.ButtonSoundClick(effects);
        effects.gameObject.AddComponent<ButtonMusicClick>();
        Button("OptionClose", options, manager.ButtonOptionQuit);
        options.SetActive(false);

        GameObject highScore = Make("HighScore");
        HighScoreController scores = manager.HighScore = highScore.AddComponent<HighScoreController>();
        highScore.AddComponent<ScrollRect>();
        scores.Ani = Animation(highScore, "HighScoreEndHide");
        scores.Infor = Make("Infor", highScore).AddComponent<Text>();
        // Content is made at the root and reparented under HighScore after its RectTransform is
        // added, so its local position stays (0, 0).
        GameObject content = Make("Content");
        scores.RectContain = content.AddComponent<RectTransform>();
        content.transform.SetParent(highScore.transform);
        // Each score row is built once as a template: rank, name and score texts at local x 0, 1
        // and 4. Prefab then removes the row and all its children from the scene.
        GameObject row = Make("Row");
        PlayerScoreScript rowScript = row.AddComponent<PlayerScoreScript>();
        rowScript.Index = Make("Rank", row).AddComponent<Text>();
        rowScript.PlayerName = Make("PlayerName", row, 1, 0).AddComponent<Text>();
        rowScript.PlayerScore = Make("PlayerScore", row, 4, 0).AddComponent<Text>();
        Engine.Prefab(row);
        scores.PlayerPrefab = row;
        Scrollbar scrollbar = Make("Scrollbar", highScore, 5, 0).AddComponent<Scrollbar>();
        // The handler passes the scrollbar itself, so OnValueChanging reads its current value.
        scrollbar.onValueChanged = () => scores.OnValueChanging(scrollbar);
        Button("ScoreClose", highScore, manager.ButtonHighScoreQuit);
        highScore.SetActive(false);

        manager.Popup = Make("Popup");
        // Yes and No go straight to the manager. The popup starts hidden.
        Button("Yes", manager.Popup, manager.ButtonYesclick);
        Button("No", manager.Popup, manager.ButtonNoClick);
        manager.Popup.SetActive(false);

        GameObject board = Make("Board");
        BoardPauseScript boardPause = manager.BoardPause = board.AddComponent<BoardPauseScript>();
        boardPause.Ani = Animation(board, "EndHide");
        GameObject gameOver = Make("GameOver", board);
        GameOverController gameOverController = boardPause.Gameover = gameOver.AddComponent<GameOverController>();
        gameOverController.TextField = Make("Name", gameOver);
        gameOverController.PlayerScore = gameOverController.TextField.AddComponent<Text>();
        gameOverController.ButtonSave = Button("Save", gameOver, manager.ButtonSaveClick).gameObject;
        gameOverController.Infor = Make("Infor", gameOver).AddComponent<Text>();
        // GameOver and PauseBoard each have buttons named Home and Replay. Each Home handler also
        // hides its own sub-panel after ButtonHomeClick.
        Button("Home", gameOver, () => { manager.ButtonHomeClick(); boardPause.HideGameOver(); });
        Button("Replay", gameOver, manager.ButtonReplayClick);
        boardPause.PauseObject = Make("PauseBoard", board);
        Button("Continue", boardPause.PauseObject, manager.ButtonContinusClick);
        Button("Home", boardPause.PauseObject, () => { manager.ButtonHomeClick(); boardPause.HidePause(); });
        Button("Replay", boardPause.PauseObject, manager.ButtonReplayClick);
        // The board is deactivated last. Engine.Load activates only active root objects, so
        // nothing under the board is awakened or enabled at load.
        board.SetActive(false);
    }

    static void MoreGameScene()
    {
        Camera();
        MoreGameLoad load = Make("MoreGame").AddComponent<MoreGameLoad>();
        load.BackSceneName = "GameScene";
        load.MoregameBoard = Make("MoreGameBoard").transform;
        load.GameInfors = new List<GameInfor>();
        for (int i = 1; i <= 4; i++)
        {
            // The four tiles are 3 apart and centred: i = 1..4 gives x -4.5, -1.5, 1.5 and 4.5.
            // Each starts hidden with its Button bound to its own GameInfor.
            GameObject game = Make("Game" + i, load.MoregameBoard.gameObject, i * 3 - 7.5f, 0);
            game.AddComponent<Image>();
            GameInfor infor = game.AddComponent<GameInfor>();
            game.AddComponent<Button>().onClick = infor.OnClick;
            game.SetActive(false);
            load.GameInfors.Add(infor);
        }
        load.Loading = Make("Loading").transform;
        load.Loading.gameObject.AddComponent<Text>();
        // Back and Reload are root objects whose handlers are the loader's own methods.
        load.ButtonBack = Button("Back", null, load.BackHomeScene).gameObject;
        load.ButtonReload = Button("Reload", null, load.LoadData).gameObject;
    }

    static void Camera()
    {
        // The camera sits at the origin with tag MainCamera.
        Make("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();
    }

    /// <summary>
    /// The parent is set before the position, so x and y are local to the parent; with no parent
    /// they are world coordinates. The tag defaults to "Untagged".
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    static Sprite Art(string name, int width = 100, int height = 100)
    {
        // Each sprite is a new blank texture of the given size with a centred pivot. Only its name
        // tells sprites apart; the default size is 100x100.
        Sprite sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    static Image Picture(GameObject at, Sprite sprite)
    {
        Image image = at.AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static CircleCollider2D Circle(GameObject at, float radius)
    {
        CircleCollider2D circle = at.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        return circle;
    }

    static Animator Animation(GameObject at, string hideEvent)
    {
        Animator animator = at.AddComponent<Animator>();
        // The event name is stored on the animator for the panel's script to use.
        animator.HideEvent = hideEvent;
        return animator;
    }

    static Button Button(string name, GameObject parent, Action onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // onClick may be null here; the Music and Sound buttons get their handlers only after
        // creation.
        button.onClick = onClick;
        return button;
    }
}
