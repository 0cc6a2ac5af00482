using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene from the host's layouts as a fresh start of the app does, and plays it as a
/// player would.
/// </summary>
static class Game
{
    /// <summary>
    /// Builds the scene and runs its first frame (Start).
    /// </summary>
    public static void Load(string scene)
    {
        Layouts.Install();
        Engine.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(AdsHandler).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.LoadLevel(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Press the object, move it to the point, keep the mouse down, release.
    /// </summary>
    public static void Drop(string name, float x, float y, float hold = 0)
    {
        Engine.Press(GameObject.Find(name));
        Engine.MoveMouse(x, y);
        Engine.Wait(hold);
        Engine.Release();
    }

    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static void AssertAt(string name, float x, float y)
    {
        Vector3 position = GameObject.Find(name).transform.position;
        Assert.Equal(x, position.x, 0.01);
        Assert.Equal(y, position.y, 0.01);
    }

    public static void AssertScale(string name, float scale)
    {
        Assert.Equal(scale, GameObject.Find(name).transform.localScale.x, 0.01);
    }
}
