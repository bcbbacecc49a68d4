/*
 * Central game-state holder, reached through the static Ins set in Awake. Update reads Escape and
 * taps to move between Home, Start, Playing and pause. While Playing it counts frames to respawn
 * the Blood and Manget pickups and drains the Helthy and NumManget bars, calling
 * PlayerController.SetPlayerDie when Helthy runs out. CreateNewGame resets these values and hands
 * off to PlayerController.PlayerSetNewGame, which puts the state into Start; a tap then calls
 * SetNewLive to begin Playing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public enum GameStates
{
    Home, GameOver, GamePause, Start, Playing, Die
}

public class ManagerController : MonoBehaviour
{
    public static ManagerController Ins;
    public OptionController Options;
    public Transform TopBound;
    public Transform BottomBound;
    public Transform LeftBound;
    public Transform RightBound;
    public GameObject BloodPrefab;
    public List<Sprite> StoneSprites;
    public GameStates GameState;
    public GameObject TapToPlay;
    public int Score;
    public ScoreManager ScoreView;
    public GameObject ScoreUpPrefab;
    public float NumManget;
    public Image MangetView;
    public Image HelthyView;
    public float Helthy = 1f;
    public int MaxTimeHelthy;
    public int MaxTimeManget;
    /// <summary>
    /// Frame counters compared with MaxTimeHelthy and MaxTimeManget; they grow by 0.4 and 0.1 per
    /// Playing frame, so a limit of 150 spawns blood after 375 frames and the Manget pickup after
    /// 1500.
    /// </summary>
    public float _coutCreateHelthy;
    public float _coutCreateManget;
    public MangetUp MagetObj;
    public BloodMoveDown BloodObj;
    public HomePageController HomePage;
    public HighScoreController HighScore;
    public GameObject Popup;
    public BoardPauseScript BoardPause;
    /// <summary>
    /// Pool of spawned blood effects, reused by EatEffect.
    /// </summary>
    List<Transform> Bloods = new List<Transform>();
    void Awake()
    {
        Ins = this;
    }

    // Use this for initialization
    void Start()
    {
        GameState = GameStates.Home;
        if (WindowsPhonePlugin.CallShowFull != null)
        {
            WindowsPhonePlugin.CallShowFull();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape in Start abandons the run and returns to the home page; in Home it opens the
            // quit popup. Pausing from Playing is handled further down.
            if (GameState == GameStates.Start)
            {
                PlayerController.Ins.gameObject.SetActive(false);
                HomePage.gameObject.SetActive(true);
                HomePage.Ani.Play("HomePageShow");
                HomePage.Ani.SetBool("IsShow", true);
                GameState = GameStates.Home;
            }
            else if(GameState == GameStates.Home)
            {
                Popup.gameObject.SetActive(true);
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (GameState == GameStates.Start)
            {
                PlayerController.Ins.SetNewLive();
                TapToPlay.GetComponent<Animator>().SetBool("IsShow", false);
            }
        }
        if (GameState == GameStates.Playing)
        {
            _coutCreateHelthy += 0.4f;
            _coutCreateManget += 0.1f;
            if(_coutCreateHelthy >= MaxTimeHelthy)
            {
                _coutCreateHelthy = 0;
                BloodObj.SetNew();
                // The int overload of Random.Range excludes the upper bound, so the next limit is
                // 100 to 199.
                MaxTimeHelthy = Random.Range(100, 200);
            }
            if (_coutCreateManget >= MaxTimeManget)
            {
                _coutCreateManget = 0;
                MagetObj.SetNew();
                MaxTimeManget = Random.Range(100, 200);
            }
            // Both bars drain 0.001 per frame, so a full bar of 1 empties after about 1000 Playing
            // frames.
            if (NumManget > 0)
            {
                NumManget -= 0.001f;
                MangetView.fillAmount = NumManget;
            }
            else
            {
                PlayerController.Ins.Manget.SetActive(false);
            }

            if (Helthy > 0)
            {
                Helthy -= 0.001f;
                HelthyView.fillAmount = Helthy;
            }
            else
            {
                // Once SetPlayerDie moves the state to Die, this branch stops running.
                PlayerController.Ins.SetPlayerDie();
            }
           
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (GameState == GameStates.Playing)
                {
                    PauseGame();
                }
            }
        }
    }

    public void PauseGame()
    {
        // Pausing is refused in GameOver, Start and Die; Home, Playing or an existing pause pass
        // the check.
        if (GameState != GameStates.GameOver && GameState != GameStates.Start && GameState != GameStates.Die)
        {
            BoardPause.SetPause();
            GameState = GameStates.GamePause;
            
        }
    }

    public void EatEffect(Vector3 pos)
    {
        // Reuses the first inactive effect; a new one is instantiated and added to the pool only
        // when every pooled effect is still active.
        for (int i = 0; i < Bloods.Count; i++)
        {
            if (!Bloods[i].gameObject.activeInHierarchy)
            {
                Bloods[i].gameObject.SetActive(true);
                Bloods[i].position = pos;
                return;
            }
        }
        GameObject eff = Instantiate(BloodPrefab, pos, Quaternion.identity) as GameObject;
        Bloods.Add(eff.transform);
    }


    public Sprite GetStoneSprite()
    {
        // The int overload excludes the upper bound, so any index from 0 to Count-1 can be picked;
        // an empty list makes the indexer throw.
        return StoneSprites[Random.Range(0, StoneSprites.Count)];
    }


    public void AddScore(int score)
    {
        Score += score;
        ScoreView.SetNumber(Score);
    }

    public void EatManget()
    {
        NumManget = 1;
    }

    public void AddBlood()
    {
        Helthy += 0.5f;
        // Clamps to a full bar: 0.7 becomes 1.2 and then 1.
        Helthy = Helthy > 1 ? 1 : Helthy;
        HelthyView.fillAmount = Helthy;
    }

    public void CreateNewGame()
    {
        // Lets the pause board run its own HidePause step before it is deactivated.
        if (BoardPause.gameObject.activeInHierarchy)
        {
            BoardPause.HidePause();
        }
        
        BoardPause.gameObject.SetActive(false);
        MaxTimeHelthy = Random.Range(100, 200);
        MaxTimeManget = Random.Range(100, 200);
        Helthy = 1f; 
        Score = 0;
        ScoreView.SetNumber(Score);
        NumManget = 0;
        // Sets GameState to Start, so play waits for the tap handled in Update.
        PlayerController.Ins.PlayerSetNewGame();
    }

    public void ButtonContinusClick()
    {
        if (GameState == GameStates.GamePause)
        {
            BoardPause.HidePause();
            // Resumn runs 0.1 seconds later and checks GamePause again, so a state change in that
            // gap is not overwritten.
            Invoke("Resumn",0.1f);
        }
    }

    public void Resumn()
    {
        if (GameState == GameStates.GamePause)
        {
            GameState = GameStates.Playing;
        }
    }

    public void ButtonHomeClick()
    {
        HomePage.gameObject.SetActive(true);
        PlayerController.Ins.gameObject.SetActive(false);
        HomePage.Ani.Play("HomePageShow");
        HomePage.Ani.SetBool("IsShow", true);
        GameState = GameStates.Home;
    }

    public void ButtonSaveClick()
    {
        BoardPause.Gameover.ButtonSaveClick();
    }

    public void ButtonReplayClick()
    {
        CreateNewGame();
    }

    public void ButtonHighScoreQuit()
    {
        HighScore.Ani.SetBool("IsShow", false);
    }

    public void ButtonOptionQuit()
    {
        Options.Ani.SetBool("IsShow", false);
    }

    public void ButtonYesclick()
    {
        Application.LoadLevel("MoreGameScene");
        // Sets the static MoreGameLoad.IsQuit flag alongside the scene load.
        MoreGameLoad.IsQuit = true;
    }

    public void ButtonNoClick()
    {
        Application.Quit();
    }
}
