// Stands in for the game's own servers, which are not reachable here: the score server
// (score.example:8089/sc) and the ads server that lists more games (ads.example and
// 203.0.113.10, port 8088, /tvs). The game reaches it through http_proxy: it answers the requests
// that a proxy is sent, whatever host they name. Scores are kept in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class ScoreServer
{
    /// <summary>ScoreServer PORT: serves on 127.0.0.1:PORT until stopped.</summary>
    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]), Path.Combine(System.AppContext.BaseDirectory, "games.xml")).WaitForShutdown();
    }

    public static WebApplication Start(int port, string gamesFile)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        WebApplication app = builder.Build();
        app.Urls.Add("http://127.0.0.1:" + port);
        Dictionary<string, List<KeyValuePair<string, int>>> scores = new Dictionary<string, List<KeyValuePair<string, int>>>();
        XElement games = XElement.Load(gamesFile);
        byte[] blank = File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "blank.png"));

        app.MapPost("/sc/score.jsp", (string game_id, int score, string name) =>
        {
            lock (scores)
            {
                if (!scores.ContainsKey(game_id)) scores[game_id] = new List<KeyValuePair<string, int>>();
                scores[game_id].Add(new KeyValuePair<string, int>(name, score));
            }
            return "OK";
        });

        // Ten a page, best first: <scores><row><rank/><name/><score/></row>...</scores>.
        app.MapGet("/sc/GetDC", (string game_id, int page) =>
        {
            List<KeyValuePair<string, int>> best;
            lock (scores)
            {
                best = scores.TryGetValue(game_id, out var list) ? list.OrderByDescending(s => s.Value).ToList() : new List<KeyValuePair<string, int>>();
            }
            XElement rows = new XElement("scores", best.Select((s, i) => new XElement("row",
                new XElement("rank", i + 1), new XElement("name", s.Key), new XElement("score", s.Value))).Skip((page - 1) * 10).Take(10));
            return Results.Content(rows.ToString(), "text/xml");
        });

        // The games of the data file, with the link for the platform: <games><game><name/><image/><link/></game>...</games>.
        app.MapGet("/tvs/ads", (string prf) => Results.Content(new XElement("games", games.Elements("game").Select(g => new XElement("game",
            new XElement("name", (string)g.Attribute("name")), new XElement("image", (string)g.Attribute("image")),
            new XElement("link", (string)g.Attribute(prf))))).ToString(), "text/xml"));

        app.MapGet("/img/{file}", (string file) =>
            games.Elements("game").Any(g => ((string)g.Attribute("image")).EndsWith("/img/" + file))
                ? Results.File(blank, "image/png") : Results.NotFound());

        app.Start();
        return app;
    }
}
