/*
 * Drives the game from standard input. Main installs the scene layouts, asks for scene 0 and runs
 * frames until it is built and started, then passes each non-empty line to Run until input ends.
 * Run checks the command word and its value count, and finds the named object when the command
 * needs one. It then makes a single engine call that runs one or more frames; show prints
 * Describe's summary instead and runs none.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of running the game. It loads scene 0, then reads commands
/// from standard input, one a line; what the game logs appears as it happens.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Layouts.Install();
        Application.LoadLevel(0);
        // The first frame ends by carrying out the pending load, which builds MainMenu; the second
        // gives the new behaviours their Start and first Update.
        Engine.Frame();
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                Run(words);
            }
        }
    }

    /// <summary>
    /// How many words must follow the command. Extra words are ignored, so release 5 still
    /// releases, while move 3 is rejected below because two words are not more than two.
    /// </summary>
    static readonly Dictionary<string, int> valuesNeeded = new Dictionary<string, int>
    {
        ["press"] = 1, ["move"] = 2, ["release"] = 0, ["click"] = 2, ["key"] = 1, ["wait"] = 1, ["load"] = 1, ["show"] = 1,
    };

    static void Run(string[] words)
    {
        int needed;
        if (!valuesNeeded.TryGetValue(words[0], out needed))
        {
            Console.WriteLine("unknown command: " + words[0]);
            return;
        }
        if (words.Length <= needed)
        {
            Console.WriteLine("missing a value: " + string.Join(" ", words));
            return;
        }
        // These three take an object name first; Find takes the first live object with exactly
        // that name.
        bool named = words[0] == "press" || words[0] == "click" || words[0] == "show";
        GameObject target = named ? GameObject.Find(words[1]) : null;
        if (named && target == null)
        {
            Console.WriteLine("not found: " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "press":
                // One frame of OnMouseDown; every later frame, until release, sends OnMouseDrag to
                // the same object.
                Engine.Press(target);
                break;
            case "click":
                // Calls the named method on each behaviour of the object directly, with no
                // collider needed, then runs one frame so its destroys, loads and due coroutines
                // take effect.
                target.SendMessage(words[2]);
                Engine.Frame();
                break;
            case "show":
                Console.WriteLine(Describe(target));
                break;
            case "move":
                // Unreadable numbers become 0 rather than an error, so move a b puts the mouse at
                // (0, 0).
                Engine.MoveMouse(Number(words[1]), Number(words[2]));
                break;
            case "release":
                Engine.Release();
                break;
            case "key":
                KeyCode key;
                if (Enum.TryParse(words[1], out key))
                {
                    Engine.HoldKey(key);
                }
                else
                {
                    Console.WriteLine("unknown key: " + words[1]);
                }
                break;
            case "wait":
                // Rounded to whole frames at 60 a second: wait 0.5 runs 30 frames, and wait 0.001
                // runs none.
                Engine.Wait(Number(words[1]));
                break;
            case "load":
                // Checked here because LoadLevel(string) takes the index from IndexOf. The frame
                // after it carries out the load and builds the scene, whose Start runs on the next
                // frame run.
                if (Array.IndexOf(Layouts.Scenes, words[1]) < 0)
                {
                    Console.WriteLine("unknown scene: " + words[1]);
                }
                else
                {
                    Application.LoadLevel(words[1]);
                    Engine.Frame();
                }
                break;
        }
    }

    static float Number(string text)
    {
        float value;
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    /// <summary>
    /// What a player would see of the object.
    /// </summary>
    static string Describe(GameObject target)
    {
        Transform t = target.transform;
        // World position, local scale, and z rotation with at most two decimals.
        List<string> parts = new List<string> { "position " + t.position, "scale " + t.localScale, "rotation " + t.eulerAngles.z.ToString("0.##") };
        tk2dSprite sprite = target.GetComponent<tk2dSprite>();
        if (sprite != null)
        {
            parts.Add("sprite \"" + sprite.spriteName + "\", order " + sprite.SortingOrder + ", alpha " + sprite.color.a.ToString("0.##"));
        }
        tk2dTextMesh text = target.GetComponent<tk2dTextMesh>();
        if (text != null)
        {
            parts.Add("text \"" + text.text + "\"");
        }
        List<string> playing = new List<string>();
        AudioSource sound = target.GetComponent<AudioSource>();
        ParticleSystem particles = target.GetComponent<ParticleSystem>();
        DOTweenPath path = target.GetComponent<DOTweenPath>();
        tk2dSpriteAnimator animator = target.GetComponent<tk2dSpriteAnimator>();
        if (sound != null && sound.isPlaying)
        {
            playing.Add("sound");
        }
        if (particles != null && particles.isPlaying)
        {
            playing.Add("particles");
        }
        if (path != null && path.isPlaying)
        {
            playing.Add("path");
        }
        if (animator != null && animator.Playing)
        {
            playing.Add(animator.Paused ? "animation (paused)" : "animation");
        }
        // Right after Build, show Bowl prints: Bowl: position (-6, 2.56, 0); scale (1, 1, 1);
        // rotation 0; plays: nothing.
        parts.Add("plays: " + (playing.Count == 0 ? "nothing" : string.Join(", ", playing)));
        return target.name + ": " + string.Join("; ", parts);
    }
}
