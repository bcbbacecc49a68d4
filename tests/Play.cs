using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the start does and plays commands through the start; the engine is one static world.</summary>
static class Play
{
    public static StringWriter Log;

    static Play()
    {
        Proxy(1);
    }

    public static void Load(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Application.platform = platform;
        UnityEngine.Random.seed = 1;
        Engine.Quit = false;
        MoreGameLoad.IsQuit = false;
        Log = new StringWriter();
        Console.SetOut(Log);
        Scenes.Register();
        Engine.Load(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>GameScene after Go: the state is Start, waiting for the first tap. A hovering fish neither falls nor flaps.</summary>
    public static ManagerController NewGame(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, bool hover = true)
    {
        Load("GameScene", platform);
        Do("frames 1", "click Go", "wait 0.5");
        if (hover)
        {
            PlayerController.Ins.gravity = Vector3.zero;
            PlayerController.Ins.flapVelocity = Vector3.zero;
        }
        return ManagerController.Ins;
    }

    /// <summary>Puts the active object of that name beside the player, for the next frame's triggers.</summary>
    public static GameObject Place(string name, float dx, float dy = 0)
    {
        GameObject found = GameObject.Find(name);
        found.transform.position = PlayerController.Ins.transform.position + new Vector3(dx, dy);
        return found;
    }

    /// <summary>The server stand-in on a loopback port, and http_proxy pointing at it.</summary>
    public static WebApplication Server(string gamesFile = null)
    {
        WebApplication server = ScoreServer.Start(0, gamesFile ?? Path.Combine(AppContext.BaseDirectory, "games.xml"));
        Proxy(new Uri(server.Urls.First()).Port);
        return server;
    }

    /// <summary>Points http_proxy at a loopback port; on port 1 nothing answers, as when the network is down.</summary>
    public static void Proxy(int port)
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static string Digits()
    {
        return string.Concat(ManagerController.Ins.ScoreView.ListSprites.Select(i => i.sprite.name));
    }
}
