/*
 * Plays the first cooking scene by scripted mouse input: crushing four cake pieces in the bowl,
 * pouring the cream, blending, and going on to level 2. CrushTheCake and PlayUpToTheBlender replay
 * the earlier steps, so later tests start at the cream bowl or the blender. Positions, scales,
 * sprite names, sounds and particles are checked at fixed times after each action.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

public class SceneOneTests
{
    /// <summary>
    /// Crushes the four pieces, up to the cream bowl coming in.
    /// </summary>
    static void CrushTheCake()
    {
        // Starting from the menu brings the ads in first, as the app does. The 2 s wait lets the
        // cake reach its place before the pieces are dragged.
        Game.Load("MainMenu", "Scene1");
        Engine.Wait(2);
        for (int piece = 1; piece <= 4; piece++)
        {
            // Each piece is dropped at the origin and held 6 s, long enough to be crushed away.
            // The main test shows the same 1 s plus 5 s.
            Game.Drop("Cake_P" + piece, 0, 0, 6);
        }
        Engine.Wait(3);
    }

    static void PlayUpToTheBlender()
    {
        CrushTheCake();
        Game.Drop("Bowl", 0, 0);
        Engine.Wait(6);
    }

    [Fact]
    public void EachPieceHeldInTheBowlIsCrushedThenTheCreamBowlComesIn()
    {
        Game.Load("Scene1");
        Engine.Wait(2);
        Game.AssertAt("Cake", -0.08f, 2.44f);
        Assert.True(Game.Get<DOTweenPath>("Indicator").isPlaying);

        for (int piece = 1; piece <= 4; piece++)
        {
            Assert.NotNull(Game.Get<Drag>("Cake_P" + piece));
            Engine.Press(GameObject.Find("Cake_P" + piece));
            Engine.MoveMouse(0, 0);
            Engine.Wait(1);
            Assert.True(Game.Get<AudioSource>("crush_S").isPlaying);
            Assert.True(Game.Get<ParticleSystem>("Cake_Particle").isPlaying);
            // The cake's sprite changes with each crushed piece: cut 1 to cut 3, then plate after
            // the fourth.
            Assert.Equal(piece == 4 ? "plate" : "cut " + piece, Game.Get<tk2dSprite>("Cake").spriteName);
            // After 1 s held in the bowl, the expected scale is 61 steps of 0.002 below 1, which
            // is 0.878.
            Game.AssertScale("Cake_P" + piece, 1 - 0.002f * 61);
            Engine.Wait(5);
            Assert.Null(GameObject.Find("Cake_P" + piece));
            Engine.Release();
        }
        Engine.Wait(3);

        Game.AssertScale("Cake_Mixture", 1);
        Assert.Null(GameObject.Find("Cake"));
        Game.AssertAt("Crusher", -5.58f, 2.56f);
        Game.AssertAt("Bowl", -0.005f, 2.56f);
        Assert.NotNull(Game.Get<Drag>("Bowl"));
    }

    [Fact]
    public void ACakePieceOnlyCrushesInsideTheBowlAndGoesBackOnRelease()
    {
        Game.Load("Scene1");
        Engine.Wait(2);
        int down = 0, moves = 0, up = 0;
        Drag drag = Game.Get<Drag>("Cake_P1");
        drag.ActionDownEvent += () => down++;
        drag.ActionMoveEvent += () => moves++;
        drag.ActionUpEvent += () => up++;
        Vector3 start = GameObject.Find("Cake_P1").transform.position;

        Engine.Press(GameObject.Find("Cake_P1"));
        // At x 0.97 the piece is just outside the bowl area, so nothing crushes and the scale
        // stays 1. At 0.95 it is inside and the crush sound starts.
        Engine.MoveMouse(0.97f, 0);
        Engine.Wait(0.5f);
        Assert.False(Game.Get<AudioSource>("crush_S").isPlaying);
        Game.AssertScale("Cake_P1", 1);
        Engine.MoveMouse(0.95f, 0);
        Assert.True(Game.Get<AudioSource>("crush_S").isPlaying);
        // Moving up to y 0.66 leaves the area, which stops the particles even though the piece is
        // still held.
        Engine.MoveMouse(0.95f, 0.66f);
        Assert.False(Game.Get<ParticleSystem>("Cake_Particle").isPlaying);
        Engine.MoveMouse(0.95f, 0);
        Engine.Release();
        // The scale is read at release. Half a second later it must be unchanged and the piece
        // back at its start, so shrinking stops as soon as the piece is let go.
        float scale = GameObject.Find("Cake_P1").transform.localScale.x;
        Engine.Wait(0.5f);

        Game.AssertAt("Cake_P1", start.x, start.y);
        Game.AssertScale("Cake_P1", scale);
        Assert.False(Game.Get<AudioSource>("crush_S").isPlaying);
        Assert.False(GameManager.Instance.Scale_Cake1);
        Assert.Equal(new[] { 1, 34, 1 }, new[] { down, moves, up });
    }

    [Fact]
    public void TheCreamBowlDroppedInPlaceTiltsPoursAndMakesWayForTheBlender()
    {
        CrushTheCake();

        Game.Drop("Bowl", 0, 0);
        // Wherever it is released, the dropped bowl snaps to its pouring spot and the cursor is
        // visible.
        Game.AssertAt("Bowl", 0.711f, -0.379f);
        Assert.True(Cursor.visible);
        Engine.Wait(1);
        // One second later the bowl has tilted to 50 degrees and the cream is pouring.
        Assert.Equal(50, GameObject.Find("Bowl").transform.eulerAngles.z, 0.01);
        Assert.True(Game.Get<ParticleSystem>("Cream_Particle").isPlaying);
        Engine.Wait(5);

        Game.AssertScale("Bowl_Cream", 0);
        Game.AssertScale("Cream_Mixture", 1);
        // Once the cream has poured, the bowl has gone off to the left and the blender has come
        // in, now draggable.
        Game.AssertAt("Bowl", -6, 2.56f);
        Game.AssertAt("Blender", 0.36f, 2.09f);
        Assert.NotNull(Game.Get<Drag>("Blender"));
    }

    [Fact]
    public void TheBlenderHeldInPlaceBlendsUntilTheClipEndsThenNextLoadsSceneTwo()
    {
        PlayUpToTheBlender();

        Engine.Press(GameObject.Find("Blender"));
        // y −2 is inside the blender area. Holding there for 3.1 s (1 + 2.1) lets the clip end and
        // the blender go.
        Engine.MoveMouse(0, -2);
        Engine.Wait(1);
        Assert.True(Game.Get<tk2dSpriteAnimator>("Mixture_Layer").Playing);
        Assert.True(Game.Get<AudioSource>("Blender_S").isPlaying);
        // The mixture sprite fades while blending, so its alpha is below 1 after a second.
        Assert.True(Game.Get<tk2dSprite>("Cake_Mixture").color.a < 1);
        Engine.Wait(2.1f);
        Assert.Null(GameObject.Find("Blender"));
        Engine.Release();
        Engine.Wait(1);

        Assert.True(Game.Get<ParticleSystem>("Done_Particle").isPlaying);
        Game.AssertAt("NextBtn", 0, -4.4f);
        GameObject.Find("Scene_1").SendMessage("NextButton");
        Engine.Wait(0.5f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void BlendingPausesOutsideTheBlenderAreaAndResumesWhereItStopped()
    {
        PlayUpToTheBlender();

        Engine.Press(GameObject.Find("Blender"));
        Engine.MoveMouse(0, -2);
        Engine.Wait(2);
        // y −1.3 is outside the area: the animator pauses and the sound stops, and the 2 s spent
        // there do not count toward the clip.
        Engine.MoveMouse(0, -1.3f);
        Engine.Wait(2);
        Assert.True(Game.Get<tk2dSpriteAnimator>("Mixture_Layer").Paused);
        Assert.False(Game.Get<AudioSource>("Blender_S").isPlaying);
        Engine.MoveMouse(0, -2);
        // Together with the 2 s blended before the pause, 0.5 s more (2.5 s in all) still leaves
        // the blender. After 0.6 s more, 3.1 s in all as in the full run, it is gone.
        Engine.Wait(0.5f);
        Assert.NotNull(GameObject.Find("Blender"));
        Engine.Wait(0.6f);

        Assert.Null(GameObject.Find("Blender"));
    }
}
