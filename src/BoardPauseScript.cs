/*
 * Shows one shared board in either pause or game-over mode by switching which child panel is
 * active and setting the animator's IsShow flag. The hide methods only clear IsShow; the board
 * stays active until EndHide is called.
 */
using UnityEngine;

public class BoardPauseScript : MonoBehaviour
{
    public GameOverController Gameover;

    public GameObject PauseObject;

    public Animator Ani;

	public void SetPause()
	{		
        Gameover.gameObject.SetActive(false);
        PauseObject.gameObject.SetActive(true);
        gameObject.SetActive(true);
        Ani.SetBool("IsShow", true);
	}

	public void HidePause()
	{
        Ani.SetBool("IsShow", false);
	}

	public void SetGameOver()
	{
        // Clears any status text left over from an earlier save attempt.
        Gameover.Infor.text = string.Empty;
		ManagerController.Ins.GameState = GameStates.GameOver;
        Gameover.gameObject.SetActive(true);
        PauseObject.gameObject.SetActive(false);
        gameObject.SetActive(true);
        Ani.SetBool("IsShow", true);
	}

	public void HideGameOver()
	{
        Ani.SetBool("IsShow", false);
	}

	public void EndHide()
	{
        gameObject.SetActive(false);
	}
}
