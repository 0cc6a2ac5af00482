using System;
using System.Collections.Generic;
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
    /// Builds each scene in turn and runs its first frame (Start); the menu first brings the ads in.
    /// </summary>
    public static void Load(params string[] scenes)
    {
        Layouts.Install();
        Engine.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(AdsHandler).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        foreach (string scene in scenes)
        {
            Application.LoadLevel(scene);
            Engine.Frame();
            Engine.Frame();
        }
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

    /// <summary>
    /// The tweens still waiting or running on the object.
    /// </summary>
    public static int Tweens(string name)
    {
        List<iTween> tweens = (List<iTween>)typeof(iTween).GetField("tweens", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        FieldInfo target = typeof(iTween).GetField("transform", BindingFlags.NonPublic | BindingFlags.Instance);
        Transform transform = GameObject.Find(name).transform;
        return tweens.FindAll(tween => target.GetValue(tween) == transform).Count;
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
