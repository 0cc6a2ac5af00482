/*
 * Plays cooking scenes two to nine one at a time through mouse drops, presses and button messages.
 * Each test checks the state its scene leaves behind, then that its Next button loads the
 * following level. Next sends NextButton to a scene's controller, waits half a second and checks
 * the loaded level index. Most tests load one scene alone; a few load MainMenu first so that the
 * ads are in place. EscapeGoesBackOneScene covers the first five levels, taking their scene names
 * from the host's layout list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests
{
    static void Next(string controller, int level)
    {
        GameObject.Find(controller).SendMessage("NextButton");
        Engine.Wait(0.5f);
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void SceneTwoFillsTheSevenSlotsThenClosesTheShaper()
    {
        Game.Load("Scene2");
        Engine.Wait(4.5f);

        for (int slot = 1; slot <= 7; slot++)
        {
            // Each drop at y −1.5 fills the next slot, and 4.5 s lets its fill grow to full size.
            // The counter starts at 1, so it ends one past the slot just filled, e.g. 2 after slot
            // 1.
            Game.Drop("Spoon", 0, -1.5f);
            Engine.Wait(4.5f);
            Game.AssertScale("fill" + slot, 1);
            Assert.Equal(slot + 1, GameManager.Instance.choclates_FillUp);
        }

        Assert.Null(GameObject.Find("Spoon"));
        // After the seventh slot the shaper shows its closed sprite and is drawn at sorting order
        // 16.
        Assert.Equal("shaper_Close", Game.Get<tk2dSprite>("Plate_Shaper").spriteName);
        Assert.Equal(16, Game.Get<tk2dSprite>("Plate_Shaper").SortingOrder);
        Game.AssertAt("NextBtn", 0, -4.4f);
        Next("Scene_2", 3);
    }

    [Fact]
    public void SceneThreeCarriesThePiecesToThePlateInItsOrder()
    {
        Game.Load("MainMenu", "Scene3");
        Engine.Wait(1.2f);
        List<string> carried = new List<string>();

        for (int i = 0; i < 7; i++)
        {
            // The piece on the spoon is read before each drop, so the list records the order the
            // spoon brings them in: fill7 comes before fill5 and fill6.
            carried.Add(GameObject.Find("Spoon").transform.GetChild(0).name);
            Game.Drop("Spoon", 1.5f, -3.3f);
            Engine.Wait(2.2f);
        }
        Engine.Wait(2);

        Assert.Equal(new[] { "fill1", "fill2", "fill3", "fill4", "fill7", "fill5", "fill6" }, carried);
        Assert.Null(GameObject.Find("Spoon"));
        for (int i = 1; i <= 7; i++)
        {
            // Every fill ends as a child of the plate, at scale 0.6.
            Assert.Same(GameObject.Find("Plate").transform, GameObject.Find("fill" + i).transform.parent);
            Game.AssertScale("fill" + i, 0.6f);
        }
        Game.AssertAt("Plate", -0.24f, -1.77f);
        Game.AssertScale("Plate", 1.5f);
        Game.AssertAt("NextBtn", 0, -4.4f);
        // Going on from this scene shows a Chartboost interstitial, which is why the scene is
        // loaded after MainMenu.
        Assert.Contains("Chartboost: interstitial shown at Default", Game.Log(() => Next("Scene_3", 4)));
    }

    [Fact]
    public void SceneFourPutsEachBallOnItsStick()
    {
        Game.Load("Scene4");
        Engine.Wait(1.2f);

        for (int ball = 1; ball <= 7; ball++)
        {
            // Dropping ball N at y −3 removes that ball at once and shows Stick N at full scale,
            // before any wait.
            Game.Drop("ball_stick" + ball, 0, -3);
            Assert.Null(GameObject.Find("ball_stick" + ball));
            Game.AssertScale("Stick" + ball, 1);
            Engine.Wait(2);
        }
        Engine.Wait(5);

        Assert.True(Game.Get<ParticleSystem>("Done_Particle").isPlaying);
        Game.AssertAt("NextBtn", 0, -4.4f);
        // No tween is left on NextBtn once it is in place.
        Assert.Equal(0, Game.Tweens("NextBtn"));
        Next("Scene_4", 5);
    }

    [Fact]
    public void SceneFiveFreezesThePlateForTenSeconds()
    {
        Game.Load("MainMenu", "Scene5");
        Engine.Wait(1.5f);

        Game.Drop("Plate", 0, -0.5f);
        Assert.True(GameManager.Instance.ChocFreezerIn);
        // It starts with an empty entry, so the blank text before the timer appears is not
        // recorded. After that, each change of the text is added once.
        List<string> shown = new List<string> { "" };
        // Stepping 16 × 60 frames one at a time catches every change of the timer text: ten down
        // to 0, then blank again.
        for (int frame = 0; frame < 16 * 60; frame++)
        {
            Engine.Frame();
            string text = Game.Get<tk2dTextMesh>("TimeText").text;
            if (shown[shown.Count - 1] != text)
            {
                shown.Add(text);
            }
        }
        // It starts at 0 and keeps the lowest y the indicator reaches in the next 60 frames, which
        // must be −3.62.
        float lowest = 0;
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            lowest = Math.Min(lowest, GameObject.Find("Indicator").transform.position.y);
        }

        Assert.Equal(new[] { "", "Time : 10", "Time : 9", "Time : 8", "Time : 7", "Time : 6", "Time : 5", "Time : 4", "Time : 3", "Time : 2", "Time : 1", "Time : 0", "" }, shown);
        Game.AssertAt("FreezerDoor", 0, 3.16f);
        Assert.Equal(-3.62f, lowest, 0.01);
        // Dragging down to y −3.3 takes the plate out below. The next test shows that this only
        // works after the freezing.
        Game.Drop("Plate", 0, -3.3f);
        Engine.Wait(1.1f);
        Assert.True(Game.Get<ParticleSystem>("Done_Particle").isPlaying);
        Game.AssertAt("NextBtn", 0, -4.4f);
        Next("Scene_5", 6);
    }

    [Fact]
    public void SceneFivesPlateOnlyComesOutBelowOnceItWasInTheFreezer()
    {
        Game.Load("Scene5");
        Engine.Wait(1.5f);
        Vector3 start = GameObject.Find("Plate").transform.position;

        // The same drop without the freezer first sends the plate back, and nothing is done.
        Game.Drop("Plate", 0, -3.3f);

        Game.AssertAt("Plate", start.x, start.y);
        Assert.False(GameManager.Instance.ChocFreezerIn);
        Assert.False(Game.Get<ParticleSystem>("Done_Particle").isPlaying);
    }

    [Fact]
    public void SceneSixPoursTheChocolateAndStirsIt()
    {
        Game.Load("Scene6");
        Engine.Wait(1);

        // Dropping at y −1.8 tilts the plate to 20 degrees. After 3.5 s the chocolate has moved
        // from the plate to the bowl, and a second later the plate has gone aside and the spoon is
        // draggable.
        Game.Drop("Plate", 0, -1.8f);
        Engine.Wait(1);
        Assert.Equal(20, GameObject.Find("Plate").transform.eulerAngles.z, 0.01);
        Engine.Wait(2.5f);
        Game.AssertScale("choclate_inPlate", 0);
        Game.AssertScale("choclateInBowl", 1);
        Engine.Wait(1);
        Game.AssertAt("Plate", -6.16f, -0.79f);
        Assert.NotNull(Game.Get<Drag>("spoon"));
        tk2dSpriteAnimator stirring = Game.Get<tk2dSpriteAnimator>("choclateInBowl");
        Engine.Press(GameObject.Find("spoon"));
        Engine.MoveMouse(0, -1.5f);
        Engine.Wait(1);
        Assert.True(stirring.Playing && !stirring.Paused);
        Assert.True(Game.Get<AudioSource>("Mixing_S").isPlaying);
        // Moving to the origin leaves the stirring area, which pauses the clip and stops the sound
        // at once, with no wait.
        Engine.MoveMouse(0, 0);
        Assert.True(stirring.Paused);
        Assert.False(Game.Get<AudioSource>("Mixing_S").isPlaying);
        Engine.MoveMouse(0, -1.5f);
        // Back in the area, 2.1 s more ends the stirring: the spoon and indicator are gone while
        // the mouse is still down.
        Engine.Wait(2.1f);

        Assert.Null(GameObject.Find("spoon"));
        Assert.Null(GameObject.Find("Indicator"));
        Engine.Release();
        Engine.Wait(1.1f);
        Game.AssertAt("NextBtn", 0, -4.4f);
        Next("Scene_6", 7);
    }

    [Fact]
    public void SceneSevenDipsThePop()
    {
        Game.Load("MainMenu", "Scene7");
        Engine.Wait(1);

        Game.Drop("ChoclatePop", 0, -2);
        // After 4.5 s the dip is done: the pop shows its dipped sprite and is back upright at 0
        // degrees.
        Engine.Wait(4.5f);

        Assert.Equal("after dip", Game.Get<tk2dSprite>("ChoclatePop").spriteName);
        Game.AssertAt("ChoclatePop", -0.35f, -3.21f);
        Assert.Equal(0, GameObject.Find("ChoclatePop").transform.eulerAngles.z, 0.01);
        Game.AssertAt("NextBtn", 0, -4.4f);
        Next("Scene_7", 8);
    }

    [Fact]
    public void SceneEightsToppingsFollowTheMouseInsideThePop()
    {
        Game.Load("Scene8");
        int down = 0, moves = 0, up = 0;
        Drag1 drag = Game.Get<Drag1>("Sprinkle1");
        drag.ActionDownEvent += () => down++;
        drag.ActionMoveEvent += () => moves++;
        drag.ActionUpEvent += () => up++;

        Engine.Press(GameObject.Find("Sprinkle1"));
        // The topping is kept within the pop: moving to (3, 4) leaves it at (0.63, 2.26) and
        // moving to (−2, 0) leaves it at (−0.7, 0.9). The point (0.1, 1.5), which is inside, is
        // followed exactly and kept after release.
        Engine.MoveMouse(3, 4);
        Game.AssertAt("Sprinkle1", 0.63f, 2.26f);
        Engine.MoveMouse(-2, 0);
        Game.AssertAt("Sprinkle1", -0.7f, 0.9f);
        Engine.MoveMouse(0.1f, 1.5f);
        Engine.Release();
        Engine.Wait(0.5f);

        Game.AssertAt("Sprinkle1", 0.1f, 1.5f);
        // Three move events for three MoveMouse calls, as no frames pass while the topping is
        // held.
        Assert.Equal(new[] { 1, 3, 1 }, new[] { down, moves, up });
    }

    [Fact]
    public void SceneNineIsEatenInFiveBites()
    {
        Game.Load("Scene9");
        Engine.Wait(0.1f);
        // In the last scene the toppings have no Drag1 and no collider, so a drag leaves them
        // where they are.
        foreach (string topping in new[] { "Sprinkle1", "Sprinkle2", "Candy1", "Candy2" })
        {
            Assert.Null(Game.Get<Drag1>(topping));
            Assert.Null(Game.Get<BoxCollider>(topping));
        }
        Vector3 locked = GameObject.Find("Candy2").transform.position;
        Game.Drop("Candy2", 3, 4);
        Game.AssertAt("Candy2", locked.x, locked.y);
        Assert.NotNull(Game.Get<FinalScene>("Scene_9"));

        for (int bite = 1; bite <= 4; bite++)
        {
            // Each press and release on the background is one bite. After four bites the buttons
            // are still hidden at y −8; the fifth brings them up to y −3.88.
            Engine.Press(GameObject.Find("Bg"));
            Engine.Release();
        }
        Engine.Wait(2);
        Game.AssertAt("Buttons", 0.07f, -8);
        Engine.Press(GameObject.Find("Bg"));
        Engine.Release();
        Engine.Wait(10);

        Assert.Equal(5, GameManager.Instance.EatCount);
        Game.AssertAt("Buttons", 0.07f, -3.88f);
        // Nothing tweens the buttons any more once they have arrived.
        Assert.Equal(0, Game.Tweens("Buttons"));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", Game.Log(() =>
        {
            GameObject.Find("Scene_9").SendMessage("Rate_Button");
            Engine.Wait(0.5f);
        }));
        GameObject.Find("Scene_9").SendMessage("Replay_Button");
        Engine.Wait(0.5f);
        // Replay goes back to level 1, the first cooking scene.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SceneNinesOtherButtonsLeadHomeAndBackToDipping()
    {
        Game.Load("Scene9");
        GameObject.Find("Scene_9").SendMessage("Home_Btn");
        Engine.Wait(0.5f);
        Assert.NotNull(GameObject.Find("MainMenu"));

        // Scene9 is loaded again so the second button starts from a fresh scene.
        Game.Load("Scene9");
        GameObject.Find("Scene_9").SendMessage("Eat_Button");
        Engine.Wait(0.5f);
        Assert.NotNull(GameObject.Find("Scene_7"));
    }

    [Theory]
    [InlineData(1, "MainMenu")]
    [InlineData(2, "Scene_1")]
    [InlineData(3, "Scene_2")]
    [InlineData(4, "Scene_3")]
    [InlineData(5, "Scene_4")]
    public void EscapeGoesBackOneScene(int level, string previous)
    {
        // Layouts.Scenes is indexed by level, so this loads level N. Escape must then land on
        // level N − 1, whose root object is named in the data.
        Game.Load(Layouts.Scenes[level]);

        Engine.HoldKey(KeyCode.Escape);

        Assert.Equal(level - 1, Application.loadedLevel);
        Assert.NotNull(GameObject.Find(previous));
    }
}
