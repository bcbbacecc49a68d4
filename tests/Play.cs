using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the start does and plays commands through the start; the engine is one static world.</summary>
static class Play
{
    public static StringWriter Log;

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

    public static string Screen()
    {
        return Engine.Screen();
    }
}
