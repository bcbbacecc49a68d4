/*
 * Runs the game-over save form: the typed name and the current score are sent to a score server as
 * query parameters, and Infor reports progress. isSaved blocks repeat submissions while a request
 * is pending or after a success. It is cleared again on failure so the player can retry. OnEnable
 * resets the form each time the panel appears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverController: MonoBehaviour {

    public GameObject TextField;
    public Text PlayerScore;
    public GameObject ButtonSave;
    public Text Infor;

    private bool isSaved = false;

    private float _countTime = 0;

    void OnEnable()
    {
        TextField.SetActive(true);
        isSaved = false;
        ButtonSave.SetActive(true);
    }

    public void ButtonSaveClick()
    {
        if (isSaved)
            return;
        if (PlayerScore.text == string.Empty)
        {
            Infor.text = "Please enter your name!";
        }
        else
        {
            isSaved =true;
            Infor.text = "Saving...";
            SaveHighScore(PlayerScore.text, ManagerController.Ins.Score.ToString());
        }
    }

    void CountTime()
    {
        _countTime += Time.deltaTime;
        print(_countTime.ToString("00"));
        print(TimeSpan.FromSeconds(_countTime).Seconds);
    }

    void SaveHighScore(string name, string score)
    {
        // URL-escapes the name so spaces or symbols don't break the query string.
        name = WWW.EscapeURL(name);
        print("Name is " + name);

        string gameID = "YOUR_GAME_ID";

        // Joins date and time fields with no separators and appends a random 0 to 999, giving a
        // value that differs on each request.
        string mark = DateTime.Now.Day.ToString() + DateTime.Now.Month + DateTime.Now.Year + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond + UnityEngine.Random.Range(0,1000);

        string url = "http://score.example:8089/sc/score.jsp?partner_id=2&game_id=" + gameID + "&score=" + score + "&name=" + name +"&mark="+mark;

        WWWForm form = new WWWForm();
        // The form holds only an empty field. Passing it makes WWW send a POST instead of a GET,
        // while the data still travels in the URL.
        form.AddField(string.Empty, string.Empty);

        WWW www = new WWW(url, form);
        print("Request Save score");
        StartCoroutine(WaitForRequest(www));
    }

    private IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        if (www.error == null)
        {
            Infor.text = "Save completed";
            ButtonSave.SetActive(false);
            TextField.SetActive(false);
        }
        else
        {
            Infor.text = "Error!!! check conect internet and try again please"; 
            isSaved = false;
        }
    }
}
