// Stand-in for the iTween tweening library: a small working replacement written from its callers.
// After its delay a tween takes the value it finds and moves it linearly to the target over its time
// (every ease type is linear here); a loop tween starts over from its start value; a finished tween
// sends its oncomplete message to its target. Tweens end with their object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear,
        spring,
        easeOutBounce,
        easeInBack,
        easeOutBack
    }

    public enum LoopType
    {
        loop
    }

    static readonly List<iTween> tweens = new List<iTween>();

    readonly string type;
    readonly Transform transform;
    readonly Hashtable args;
    double start;
    readonly double duration;
    bool begun;
    Vector3 from;
    Vector3 to;

    iTween(string type, GameObject target, Hashtable args)
    {
        this.type = type;
        transform = target.transform;
        this.args = args;
        start = Engine.time + Number("delay", 0);
        duration = Number("time", 1);
    }

    /// <summary>
    /// Keys in any case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd number of arguments drops the last, unpaired one here, whereas iTween.Hash logs
        // an error and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        tweens.Add(new iTween("MoveTo", target, args));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        tweens.Add(new iTween("ScaleTo", target, args));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        tweens.Add(new iTween("RotateTo", target, args));
    }

    public static void Stop(GameObject target, string type)
    {
        tweens.RemoveAll(t => t.transform.gameObject == target && t.type == type);
    }

    /// <summary>
    /// Called by the engine once a frame.
    /// </summary>
    internal static void Advance()
    {
        foreach (iTween tween in tweens.ToArray())
        {
            if (tween.transform.gameObject.destroyed)
            {
                tweens.Remove(tween);
            }
            else if (Engine.time >= tween.start - 1e-6 && tweens.Contains(tween))
            {
                tween.Step();
            }
        }
    }

    void Step()
    {
        if (!begun)
        {
            begun = true;
            from = Value;
            // Only the scale key and the separate x, y and z keys set the target here. Unlike
            // iTween, a position or rotation vector and a speed are ignored, so such a tween
            // leaves the value where it is.
            to = args["scale"] is Vector3 scale ? scale : from;
            to.x = Number("x", to.x);
            to.y = Number("y", to.y);
            to.z = Number("z", to.z);
        }
        float progress = duration <= 0 || Engine.time - start > duration - 1e-6 ? 1 : (float)((Engine.time - start) / duration);
        Value = new Vector3(from.x + (to.x - from.x) * progress, from.y + (to.y - from.y) * progress, from.z + (to.z - from.z) * progress);
        if (progress < 1)
        {
            return;
        }
        if (args["looptype"] is LoopType && duration > 0)
        {
            start = Engine.time;
            return;
        }
        tweens.Remove(this);
        // Any oncompleteparams value is not passed along with the message here, unlike iTween.
        if (args["oncomplete"] is string message)
        {
            (args["oncompletetarget"] as GameObject ?? transform.gameObject).SendMessage(message);
        }
    }

    Vector3 Value
    {
        get
        {
            switch (type)
            {
                case "MoveTo":
                    return true.Equals(args["islocal"]) ? transform.localPosition : transform.position;
                case "ScaleTo":
                    return transform.localScale;
                default:
                    return transform.eulerAngles;
            }
        }
        set
        {
            switch (type)
            {
                case "MoveTo":
                    if (true.Equals(args["islocal"]))
                    {
                        transform.localPosition = value;
                    }
                    else
                    {
                        transform.position = value;
                    }
                    break;
                case "ScaleTo":
                    transform.localScale = value;
                    break;
                default:
                    transform.eulerAngles = value;
                    break;
            }
        }
    }

    float Number(string key, float fallback)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
    }
}
