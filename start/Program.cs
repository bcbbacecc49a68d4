/*
 * Runs the game headlessly from a script on standard input. An optional first argument sets the
 * platform, then the scenes are registered and Intro is loaded. Each input line is then run as one
 * command until the input ends or Engine.Quit is set. Commands either advance the frame loop,
 * queue mouse or key input for the frames that follow, or act directly on a named UI component
 * found in the current scene. The "show" command prints the screen as text.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part. Loads the Intro scene, then plays the commands read
/// from standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // args[0] must be the exact name of a RuntimePlatform member, such as "Android"; any
            // other name makes Enum.Parse throw before a scene is loaded.
            Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]);
        }
        Scenes.Register();
        Engine.Load("Intro");
        string line;
        // Quit is tested before reading, so no further line is consumed once the game has quit.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// frames N, wait SECONDS, tap, hold N, key Escape|Space, click BUTTON, type FIELD TEXT,
    /// scroll SCROLLBAR VALUE, show.
    /// </summary>
    public static void Command(string line)
    {
        // The split makes at most three parts, so the last part of "type FIELD TEXT" keeps its
        // spaces: "type Name Big Fish" gives words[2] = "Big Fish". A blank line gives words[0] =
        // "", which the empty case ignores.
        string[] words = line.Trim().Split(new[] { ' ' }, 3);
        switch (words[0])
        {
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "wait":
                // Seconds are turned into a frame count. With deltaTime 0.02, "wait 1.5" runs 75
                // frames. Math.Round rounds halves to even, so "wait 0.01" gives 0.5, which rounds
                // to 0 frames.
                Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime));
                break;
            case "tap":
                // Mouse(1) makes both GetMouseButtonDown and GetMouseButton true for exactly the
                // one frame run next; Input.EndFrame then clears them.
                Engine.Mouse(1);
                Frames(1);
                break;
            case "hold":
                // The button reads as down only in the first of the N frames, but as held in all
                // N.
                Engine.Mouse(int.Parse(words[1]));
                Frames(int.Parse(words[1]));
                break;
            case "key":
                // Only "Escape" and "Space" parse. The key is seen in the next frame only.
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Frames(1);
                break;
            case "click":
                // The click handler runs at once, between frames, without advancing time; its
                // effects show only in frames run later.
                Button button = Find<Button>(words[1]);
                if (button != null)
                {
                    button.onClick();
                }
                break;
            case "type":
                Text field = Find<Text>(words[1]);
                if (field != null)
                {
                    field.text = words.Length > 2 ? words[2] : string.Empty;
                }
                break;
            case "scroll":
                Scrollbar bar = Find<Scrollbar>(words[1]);
                if (bar != null)
                {
                    bar.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    // The value is set first, so the handler reads the new value.
                    bar.onValueChanged();
                }
                break;
            case "show":
                Console.Write(Engine.Screen());
                break;
            case "":
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Stops early once the game quits mid-count, so a long "frames" command cannot run past
    /// Application.Quit.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.Quit; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Returns null after printing a notice if no object has that name or it lacks a T. Each caller
    /// then skips its action instead of failing.
    /// </summary>
    static T Find<T>(string name) where T : Component
    {
        GameObject found = GameObject.Find(name);
        T component = found == null ? null : found.GetComponent<T>();
        if (component == null)
        {
            Console.WriteLine("No " + typeof(T).Name + " '" + name + "' on the screen");
        }
        return component;
    }
}
