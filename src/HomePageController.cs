/*
 * Home-screen button handlers that reach the game through ManagerController.Ins, opening panels,
 * ads or scenes; only the Go button checks GameState.
 */
using UnityEngine;
using System;

public class HomePageController : MonoBehaviour {
    public Animator Ani;

    public void ButtonGoClick()
    {
        // Acts only from the Home state, so further taps while the page hides are ignored once
        // CreateNewGame has moved the state to Start.
        if (ManagerController.Ins.GameState == GameStates.Home)
        {
            Ani.SetBool("IsShow", false);
            ManagerController.Ins.CreateNewGame();
        }
    }
    public void ButtonOptionClick()
    {
        ManagerController.Ins.Options.gameObject.SetActive(true);
        ManagerController.Ins.Options.Ani.SetBool("IsShow", true);
    }
    public void ButtonScoreClick()
    {
        AdsManager.showFull();
        ManagerController.Ins.HighScore.gameObject.SetActive(true);
        ManagerController.Ins.HighScore.Ani.SetBool("IsShow", true);
    }
    public void ButtonShareClick()
    {
        string gameShareOnFaceBook = "https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeUriString("http://play.google.com/store/apps/details?id=com.example.fishgame");
        Application.OpenURL(gameShareOnFaceBook);
    }
    public void ButtonMoreClick()
    {
        AdsManager.showFull();
        Application.LoadLevel("MoreGameScene");
    }

    public void ButtonQuitClick()
    {
        ManagerController.Ins.Popup.gameObject.SetActive(true);
    }


    /// <summary>
    /// Deactivates the page; ButtonGoClick only sets IsShow false, so the page stays active until
    /// this runs.
    /// </summary>
    public void EndHomeHide()
    {
        gameObject.SetActive(false);
    }
}
