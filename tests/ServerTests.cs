/*
 * These tests exercise the score board and the more-games page against ScoreServer, which
 * Play.Server starts on a loopback port with http_proxy pointing at it. A proxy on port 1 stands
 * for a network that is down. Scores are seeded, and the board is read back, through a client that
 * bypasses the proxy. Each test reaches its screen by commands, then checks the Infor or Loading
 * text, the rows on screen or the link that was opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

public class ServerTests
{
    /// <summary>
    /// With the fish falling and one life left, the tap and two seconds end in GameOver.
    /// </summary>
    static ManagerController GameOver()
    {
        ManagerController manager = Play.NewGame(hover: false);
        PlayerController.Ins.Live = 1;
        Play.Do("tap", "wait 2");
        return manager;
    }

    /// <summary>
    /// .NET's HttpClient reads http_proxy from the environment, so this client turns proxies off to
    /// reach the server's own URL directly.
    /// </summary>
    static HttpClient Direct = new HttpClient(new HttpClientHandler { UseProxy = false });

    static int Rows()
    {
        // Each board entry is a copy of the Row object, so the Row clones in the screen dump count
        // the entries.
        return Regex.Matches(Engine.Screen(), "Row\\(Clone\\)").Count;
    }

    [Fact]
    public async Task SaveAsksForANameThenSendsTheScoreToTheServer()
    {
        using (WebApplication server = Play.Server())
        {
            ManagerController manager = GameOver();
            manager.Score = 42;
            Play.Do("click Save");
            // Saving with an empty name only asks for a name.
            Assert.Equal("Please enter your name!", Play.Text("Infor"));
            Play.Do("type Name Ann Lee", "click Save");
            Assert.Equal("Saving...", Play.Text("Infor"));
            Play.Do("frames 1");
            Assert.Equal("Save completed", Play.Text("Infor"));
            Assert.Null(GameObject.Find("Name"));
            Assert.Null(GameObject.Find("Save"));
            // The stored board is read straight from the server, so it checks what was saved and
            // not what the screen shows.
            string board = await Direct.GetStringAsync(server.Urls.First() + "/sc/GetDC?game_id=YOUR_GAME_ID&page=1");
            Assert.Contains("<name>Ann Lee</name>", board);
            Assert.Contains("<score>42</score>", board);
        }
    }

    [Fact]
    public void SaveWithTheServerDownShowsTheErrorAndCanBeTriedAgain()
    {
        Play.Proxy(1);
        GameOver();
        Play.Do("type Name Ann", "click Save", "frames 1");
        Assert.Equal("Error!!! check conect internet and try again please", Play.Text("Infor"));
        Play.Do("click Save");
        Assert.Equal("Saving...", Play.Text("Infor"));
    }

    [Fact]
    public async Task HighScoresListTheFirstPageAndLoadTheNextAtTheBottom()
    {
        using (WebApplication server = Play.Server())
        {
            for (int i = 1; i <= 12; i++)
            {
                // Twelve players P1 to P12 are stored, each scoring its own number, so P12 ranks
                // first.
                await Direct.PostAsync(server.Urls.First() + "/sc/score.jsp?game_id=YOUR_GAME_ID&score=" + i + "&name=P" + i, null);
            }
            Play.Load("GameScene");
            Play.Do("frames 1", "click Score", "frames 2");
            // The first page holds ten rows, and scrolling the bar to 0 loads the last two.
            Assert.Equal(10, Rows());
            Assert.Contains("Rank (0.00, 0.00) \"1\"\n      PlayerName (1.00, 0.00) \"P12\"\n      PlayerScore (4.00, 0.00) \"12\"", Engine.Screen());
            Play.Do("scroll Scrollbar 0", "frames 1");
            Assert.Equal(12, Rows());
            Assert.Contains("\"P1\"", Engine.Screen());
            Play.Do("click ScoreClose", "wait 0.5");
            Assert.Null(GameObject.Find("HighScore"));
        }
    }

    [Fact]
    public void HighScoresShowAnEmptyBoardAndANetworkErrorInTheirText()
    {
        using (Play.Server())
        {
            Play.Load("GameScene");
            Play.Do("frames 1", "click Score", "frames 2");
            // With the server up, the expected text is the load error; with the proxy on port 1
            // the connection error shows instead.
            Assert.Equal("Error load data, please try again", Play.Text("Infor"));
        }
        Play.Proxy(1);
        Play.Load("GameScene");
        Play.Do("frames 1", "click Score", "frames 2");
        Assert.Equal("Error. Check connect internet", Play.Text("Infor"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, false, "https://play.google.com/store/apps/details?id=com.example.crabjump")]
    [InlineData(RuntimePlatform.WP8Player, false, "http://www.windowsphone.com/s?appid=1002")]
    [InlineData(RuntimePlatform.LinuxPlayer, true, "https://apps.example/app/id1002")]
    [InlineData(RuntimePlatform.LinuxPlayer, false, "https://play.google.com/store/apps/details?id=com.example.crabjump")]
    public void MoreGamesShowsFourGamesWithThePlatformsLinks(RuntimePlatform platform, bool chooseIPhone, string link)
    {
        using (Play.Server())
        {
            Play.Load("GameScene", platform);
            Play.Do("frames 1", "click More", "frames 1");
            MoreGameLoad load = GameObject.Find("MoreGame").GetComponent<MoreGameLoad>();
            // These fields are set after the first frame and before the page's later frames, which
            // are expected to read them.
            load.CanChooseType = chooseIPhone;
            load.DefaultType = RuntimePlatform.IPhonePlayer;
            Play.Do("frames 3");
            Assert.Equal(new[] { "Sea Race", "Crab Jump", "Reef Builder", "Pearl Diver" }, load.GameInfors.Select(g => g.NameGame));
            Assert.Equal(64, load.GameInfors[3].ImageView.sprite.texture.width);
            Play.Do("click Game2");
            Assert.Contains("Application.OpenURL " + link + "\n", Play.Log.ToString());
            Play.Do("key Escape", "frames 1");
            Assert.Equal("GameScene", Engine.SceneName);
        }
    }

    [Fact]
    public void MoreGamesWithoutNetworkOrGamesOffersBackAndReload()
    {
        Play.Proxy(1);
        Play.Load("MoreGameScene");
        Play.Do("frames 2");
        Assert.Equal("No network. Please check your network!", Play.Text("Loading"));
        string empty = Path.GetTempFileName();
        // A games file with no entries makes the reload answer "No moregame!".
        File.WriteAllText(empty, "<games/>");
        using (Play.Server(empty))
        {
            // Reload asks again once the server is up, and Back still returns to GameScene.
            Play.Do("click Reload", "frames 1");
            Assert.Equal("No moregame!", Play.Text("Loading"));
            Assert.NotNull(GameObject.Find("Reload"));
            Play.Do("click Back", "frames 1");
            Assert.Equal("GameScene", Engine.SceneName);
        }
    }
}
