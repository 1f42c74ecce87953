using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example as a player would: a cleared world, launched at splash,
/// then the same clicks, taps and time.
/// </summary>
static class Game
{
    static StringWriter output;

    /// <summary>
    /// Launches the game afresh and plays the commands; returns all that was printed.
    /// </summary>
    public static string Launch(params string[] commands)
    {
        return Start(false, commands);
    }

    /// <summary>
    /// Quits and launches the game again: what it stored stays, as on a phone.
    /// </summary>
    public static string Relaunch(params string[] commands)
    {
        return Start(true, commands);
    }

    static string Start(bool keepSettings, string[] commands)
    {
        Engine.Reset(keepSettings);
        output = new StringWriter();
        Console.SetOut(output);
        Program.Start();
        Then(commands);
        return output.ToString();
    }

    /// <summary>
    /// Launches the game and starts a round in a mode; modes 2 to 4 open as after a round of 50
    /// crossings. Returns what was printed from the level menu on.
    /// </summary>
    public static string Round(int mode, params string[] commands)
    {
        Launch();
        if (mode > 1)
            PlayerPrefs.SetInt("cc", 50);
        return Then(new[] { "click play", "click mode" + mode, "wait 0.05" }.Concat(commands).ToArray());
    }

    /// <summary>
    /// Plays on in the same world; returns what these commands printed.
    /// </summary>
    public static string Then(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            Program.Run(command);
        return output.ToString().Substring(from);
    }

    /// <summary>
    /// Taps where the first object with the tag shows, with a second finger while the first rests
    /// on the screen's corner.
    /// </summary>
    public static void SecondFingerTap(string tag)
    {
        Vector3 point = Camera.main.WorldToScreenPoint(GameObject.FindWithTag(tag).transform.position);
        Engine.Touch(new Vector2(point.x, point.y), new Vector2(0, 0));
        Engine.Frame();
    }

    public static string Screen
    {
        get { return Program.Screen(); }
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static T Tagged<T>(string tag) where T : Component
    {
        return GameObject.FindWithTag(tag).GetComponent<T>();
    }

    public static Vector3 Position(string tag)
    {
        return GameObject.FindWithTag(tag).transform.position;
    }

    public static float Speed(string tag)
    {
        return Tagged<Rigidbody>(tag).velocity.magnitude;
    }

    public static string[] Lines(string printed, string start)
    {
        return printed.Split('\n').Where(line => line.StartsWith(start)).ToArray();
    }
}
