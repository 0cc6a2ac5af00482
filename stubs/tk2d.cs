// Stand-in for 2D Toolkit (tk2d): sprites, text meshes and sprite animators, with only the members
// that the scripts call. Drawing is the renderer's and is not rebuilt; the values are kept so that
// the host can show them.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string spriteName = "";
    public int SortingOrder;
    public Color color = new Color(1, 1, 1, 1);

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

/// <summary>
/// The clip's length in seconds is set by the scene.
/// </summary>
public class tk2dSpriteAnimationClip
{
    public float length = 1;
}

/// <summary>
/// Advances only while playing and not paused; at the end of its clip it stops and calls
/// AnimationCompleted.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimationClip DefaultClip = new tk2dSpriteAnimationClip();
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    double clipTime;

    public bool Playing { get; private set; }

    public bool Paused { get; private set; }

    /// <summary>
    /// Changes nothing while the clip plays.
    /// </summary>
    public void Play()
    {
        if (!Playing)
        {
            Playing = true;
            Paused = false;
            clipTime = 0;
        }
    }

    public void Pause()
    {
        Paused = true;
    }

    public void Resume()
    {
        Paused = false;
    }

    internal void Advance()
    {
        if (!Playing || Paused)
        {
            return;
        }
        clipTime += Engine.FrameTime;
        if (clipTime >= DefaultClip.length - 1e-6)
        {
            Playing = false;
            if (AnimationCompleted != null)
            {
                AnimationCompleted(this, DefaultClip);
            }
        }
    }
}
