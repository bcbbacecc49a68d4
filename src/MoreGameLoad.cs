/*
 * Fills a more-games board from an ad server. LoadData picks a URL by platform, or by DefaultType
 * when CanChooseType is set. RequestMoreGame downloads XML, fills up to four GameInfor slots and
 * starts each slot's image download. On a network error, an empty list or any exception while
 * filling slots, Back and Reload buttons appear with a message. Leaving loads BackSceneName; when
 * the static IsQuit is set, it runs the WindowsPhonePlugin.ShowVser hook if assigned, or quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class MoreGameLoad:MonoBehaviour
{
    /// <summary>
    /// Slots are indexed directly from 0 up to the number of entries shown (at most four), so the
    /// list needs that many items.
    /// </summary>
    public List<GameInfor> GameInfors;

    public RuntimePlatform DefaultType;

    /// <summary>
    /// When true, DefaultType replaces the real platform both when choosing the URL and when
    /// building links, so a build can act as another platform.
    /// </summary>
    public bool CanChooseType;

    public Transform MoregameBoard;

    public Transform Loading;

    public GameObject ButtonBack;

    public GameObject ButtonReload;

    public string BackSceneName = "Home";

    /// <summary>
    /// Static, so its value carries across scene loads. While true, Back and Escape quit instead of
    /// loading BackSceneName.
    /// </summary>
    public static bool IsQuit = false;

    public string IdAppWp = "YOUR_WP_APP_ID";

    public string IdAppAndroid = "YOUR_ANDROID_APP_ID";

    public string IdAppIos = "YOUR_IOS_APP_ID";

    private void Start()
    {
        Camera.main.aspect = 1.6666666f;
        MoregameBoard.gameObject.SetActive(false);

        LoadData();
    }

    /// <summary>
    /// Can be called again to retry; it resets the message and hides both buttons before starting a
    /// new request.
    /// </summary>
    public void LoadData()
    {
        Loading.GetComponent<Text>().text = "Loading...";
        ButtonBack.SetActive(false);
        ButtonReload.SetActive(false);
        string url = string.Empty;
        RuntimePlatform platform =  Application.platform;

        if (CanChooseType)
        { platform = DefaultType; }

        switch (platform)
        {
            case RuntimePlatform.WP8Player:
                url = "http://203.0.113.10:8088/tvs/ads?w=480&h=800&prf=window&pid=" + IdAppWp + "&l=1";
                break;
            case RuntimePlatform.Android:
                url = "http://ads.example:8088/tvs/ads?w=480&h=800&prf=android&pid=" + IdAppAndroid + "&l=1";
                break;
            case RuntimePlatform.IPhonePlayer:
                url = "http://203.0.113.10:8088/tvs/ads?prf=iphone&pid=" + IdAppIos + "&l=1";
                break;
            // Platforms not listed, such as the editor, use the Android URL.
            default:
                url = "http://ads.example:8088/tvs/ads?w=480&h=800&prf=android&pid=" + IdAppAndroid + "&l=1";
                break;
        }

        print("Link request : " + url);

        StartCoroutine(RequestMoreGame(url));
    }

    private IEnumerator RequestMoreGame(string link)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("User-Agent", "Roblox/WinInet");

        WWW www = new WWW(link, null, headers);

        yield return www;

        // The yield stays outside this block because C# forbids yield return inside a try that has
        // a catch. The try covers parsing and slot filling, so malformed XML, missing child nodes
        // or too few GameInfors all end in the catch branch.
        try
        {
            if (www.error != null)
            {
                ButtonBack.SetActive(true);
                ButtonReload.SetActive(true);
                Loading.GetComponent<Text>().text = "No network. Please check your network!";
            }
            else
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(www.text);

                XmlNodeList games = xml.LastChild.ChildNodes;

                if (games.Count == 0)
                {
                    ButtonBack.SetActive(true);
                    ButtonReload.SetActive(true);
                    Loading.GetComponent<Text>().text = "No moregame!";
                }
                else
                {
                    ButtonBack.SetActive(false);
                    ButtonReload.SetActive(false);
                    MoregameBoard.gameObject.SetActive(true);
                    // Caps the list at four. For example, 7 entries fill slots 0 to 3, and 2
                    // entries fill only slots 0 and 1; unused slots keep their previous active
                    // state.
                    int maxIndex = games.Count > 4 ? 4 : games.Count;
                    // Derives the platform the same way LoadData does, so the links match the URL
                    // that was requested.
                    RuntimePlatform platform = Application.platform;

                    if (CanChooseType)
                    { platform = DefaultType; }


                    print("Load thanh cong " + maxIndex);
                    switch (platform)
                    {
                        case RuntimePlatform.Android:
                            for (int i = 0; i < maxIndex; i++)
                            {
                                XmlNode DataNode = games[i];
                                GameInfors[i].gameObject.SetActive(true);
                                // Child 0 is the name, child 1 the image URL and child 2 the store
                                // identifier.
                                GameInfors[i].NameGame = DataNode.ChildNodes[0].InnerText;
                                GameInfors[i].ImageLink = DataNode.ChildNodes[1].InnerText;
                                GameInfors[i].LinkGame = "https://play.google.com/store/apps" + DataNode.ChildNodes[2].InnerText.Replace("market:/", string.Empty);
                                print("Url " + GameInfors[i].ImageLink);

                                StartCoroutine(GameInfors[i].SetImage());
                            }
                            break;
                        case RuntimePlatform.WP8Player:
                            for (int i = 0; i < maxIndex; i++)
                            {
                                XmlNode DataNode = games[i];
                                GameInfors[i].gameObject.SetActive(true);
                                GameInfors[i].NameGame = DataNode.ChildNodes[0].InnerText;
                                GameInfors[i].ImageLink = DataNode.ChildNodes[1].InnerText;
                                // Removes "mid:" so the remaining text becomes the appid value.
                                GameInfors[i].LinkGame = "http://www.windowsphone.com/s?appid=" + DataNode.ChildNodes[2].InnerText.Replace("mid:", string.Empty);
                                print("Url " + GameInfors[i].ImageLink);
                                StartCoroutine(GameInfors[i].SetImage());
                            }
                            break;
                        case RuntimePlatform.IPhonePlayer:
                            for (int i = 0; i < maxIndex; i++)
                            {
                                XmlNode DataNode = games[i];
                                GameInfors[i].gameObject.SetActive(true);
                                GameInfors[i].NameGame = DataNode.ChildNodes[0].InnerText;
                                GameInfors[i].ImageLink = DataNode.ChildNodes[1].InnerText;
                                GameInfors[i].LinkGame = DataNode.ChildNodes[2].InnerText;
                                print("Url " + GameInfors[i].ImageLink);
                                StartCoroutine(GameInfors[i].SetImage());
                            }
                            break;
                        default:
                            for (int i = 0; i < maxIndex; i++)
                            {
                                XmlNode DataNode = games[i];
                                GameInfors[i].gameObject.SetActive(true);
                                GameInfors[i].NameGame = DataNode.ChildNodes[0].InnerText;
                                GameInfors[i].ImageLink = DataNode.ChildNodes[1].InnerText;
                                GameInfors[i].LinkGame = "https://play.google.com/store/apps" + DataNode.ChildNodes[2].InnerText.Replace("market:/", string.Empty);
                                print("Url " + GameInfors[i].ImageLink);
                                StartCoroutine(GameInfors[i].SetImage());
                            }
                            break;
                    }
                    // The loading text is hidden only on success; the error paths keep it visible
                    // to show their message.
                    Loading.gameObject.SetActive(false);
                }
            }
        }
        catch (Exception)
        {
            // Also hides the board, because the exception may come after the board was activated.
            MoregameBoard.gameObject.SetActive(false);
            ButtonBack.SetActive(true);
            ButtonReload.SetActive(true);
            Loading.GetComponent<Text>().text = "No network. Please check your network!";
        }
    }

    /// <summary>
    /// With IsQuit set, runs the ShowVser hook if one is assigned and marks IsShowVser, otherwise
    /// quits. Without IsQuit it loads BackSceneName.
    /// </summary>
    public void BackHomeScene()
    {
        if (IsQuit)
        {
            if (WindowsPhonePlugin.ShowVser != null)
            {
                WindowsPhonePlugin.IsShowVser = true;
                WindowsPhonePlugin.ShowVser();
            }
            else
            {
                Application.Quit();
            }
        }
        else
        {
            Application.LoadLevel(BackSceneName);
        }
    }
	// Update is called once per frame
	void Update ()
    {
	    // Escape follows BackHomeScene but takes two steps when ShowVser is assigned: the first
	    // press shows it and sets IsShowVser, and a later press quits while IsShowVser is still
	    // true.
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(!IsQuit)
                Application.LoadLevel(BackSceneName);
            else
            {
                if (WindowsPhonePlugin.ShowVser != null)
                {
                    if (!WindowsPhonePlugin.IsShowVser)
                    {
                        WindowsPhonePlugin.IsShowVser = true;
                        WindowsPhonePlugin.ShowVser();
                    }
                    else
                    {
                        Application.Quit();
                    }
                }
                else
                {
                    Application.Quit();
                }
            }
        }
	}
}
