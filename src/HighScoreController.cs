/*
 * Shows a paged leaderboard. Each LoadData coroutine fetches one page of XML from the score server
 * and adds one row per entry under RectContain, numbering rows with an index that keeps counting
 * across pages. Scrolling the bar to 0 requests the next page, and isLoading allows only one
 * request at a time. A failed request steps page back, so the next scroll retries the same page.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class HighScoreController:MonoBehaviour
{
    public GameObject PlayerPrefab;

    private bool isLoading;

    public UnityEngine.UI.ScrollRect _scrollRect;

    public RectTransform RectContain;

    private int page = 1;

    private int index;

    public Vector2 _scale=new Vector2(1,1);

    public Text Infor;

    public Animator Ani;

    public string GameID="YOUR_GAME_ID";

    void Start()
    {
        _scrollRect = GetComponent<UnityEngine.UI.ScrollRect>();
        isLoading = true;
        page = 1;
        Camera.main.aspect = 1.6666666f;
        StartCoroutine(LoadData());
    }

    public void OnValueChanging(UnityEngine.UI.Scrollbar scrollBar)
    {
        if (scrollBar.value == 0)
        {
            // isLoading starts true in Start and is cleared when LoadData finishes, so scroll
            // events before the first page arrives are ignored.
            if (!isLoading)
            {
                isLoading = true;
                page++;
                Infor.text = "Loading...";
                StartCoroutine(LoadData());
            }
            print("Load more data! Page = "+page);
        }
    }

    private IEnumerator LoadData()
    {
        string url = "http://score.example:8089/sc/GetDC?game_id=" + GameID + "&page=" + page;

        WWW www = new WWW(url);

        yield return www;

        if (www.error == null)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(www.text);
            // Entries are the children of the document's last node. Within each entry, child 1 is
            // read as the name and child 2 as the score.
            XmlNodeList diems = xml.LastChild.ChildNodes;

            if (diems.Count > 0)
            {
                for (int i = 0; i < diems.Count; i++)
                {
                    XmlNode DataNode = diems[i];
                    PlayerScoreScript player = (Instantiate(PlayerPrefab) as GameObject).GetComponent<PlayerScoreScript>();
                    index++;
                    player.Index.text = index.ToString();
                    player.PlayerName.text =DataNode.ChildNodes[1].InnerText;
                    player.PlayerScore.text = DataNode.ChildNodes[2].InnerText;
                    player.transform.SetParent(RectContain);
                    player.transform.localScale = _scale;
                }
                Infor.text = string.Empty;
            }
            else
            {
                // An empty page counts as an error only when nothing has loaded yet; after earlier
                // pages it just means the list has ended.
                if (index == 0)
                    Infor.text = "Error load data, please try again";
                else
                    Infor.text = string.Empty;
            }
        }
        else
        {
            Infor.text = "Error. Check connect internet";
            page--;
        }
        isLoading = false;
    }

    public void BackHomeMenu()
    {
        Application.LoadLevel("OptionScene");
    }

    public void HighScoreEndHide()
    {
        this.gameObject.SetActive(false);
    }
}
