/*
 * Turns a text description of each scene into live GameObjects. Install hands the scene list and
 * Build to Engine, which calls Build with a scene's name at the end of the frame in which a load
 * was asked for. Build makes one object per line and reads its words left to right: Point parses
 * coordinate pairs, and Set writes a value into a public field of the last added component,
 * walking dotted paths by reflection. Parents and component-valued fields are looked up by name as
 * they are read, so any object a line refers to must be made on an earlier line, which is why
 * TimeText precedes Scene_5.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes of the build, index 0 first, and what each one holds, as the editor would save it. One
/// line an object, in the order they are made: its name, then any of x,y (position, local to the
/// parent), *x,y (scale), &lt;Parent, #Tag, component types, and field=value for a public field of
/// the component before it (value: text, number, true/false, or the name of an object whose
/// component of the field's type it takes).
/// </summary>
public static class Layouts
{
    /// <summary>
    /// Order fixes the build index, so LoadLevel(0) builds MainMenu. Every name here must also be a
    /// key of layouts, or Build throws KeyNotFoundException when that scene loads; Program's load
    /// command accepts only these names.
    /// </summary>
    public static readonly string[] Scenes = { "MainMenu", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Scene7", "Scene8", "Scene9" };

    /// <summary>
    /// Each raw literal loses the indentation of its closing quotes, so every line starts with the
    /// object's name and the text has no trailing newline. A blank line inside would leave Build
    /// with no words and fail at words[0].
    /// </summary>
    static readonly Dictionary<string, string> layouts = new Dictionary<string, string>
    {
        ["MainMenu"] = """
            MainMenu MainMenu
            Bg_Sound1 AudioSource BgSoundScript
            Bg_Sound2 AudioSource BgSoundScript
            Click_S AudioSource
            AdsHandler AdsHandler BannerID=sample-banner-id IntestitialID=sample-interstitial-id ChartBoostAppIdAndroid=sample-chartboost-app-id ChartBoostSignIdAndroid=sample-chartboost-signature UnityAndroid=1234567 bannerPositionTop=true TestMode=true
            GamePlay GamePlay
            """,
        ["Scene1"] = """
            Scene_1 SceneOne
            Click_S AudioSource
            Cake 6,2.44 tk2dSprite
            Cake_P1 -0.4,0.25 <Cake tk2dSprite
            Cake_P2 0.4,0.25 <Cake tk2dSprite
            Cake_P3 -0.4,-0.25 <Cake tk2dSprite
            Cake_P4 0.4,-0.25 <Cake tk2dSprite
            Cake_Mixture 0,-2.5 *0,0 tk2dSprite
            Cake_Particle ParticleSystem
            crush_S AudioSource
            Bowl_Front 0,-7
            Crusher -6,-0.89
            Indicator *0,0 DOTweenPath
            Bowl -6,2.56
            Bowl_Cream <Bowl
            Particle ParticleSystem
            Indicator2 0.59,-2.5 *0,0
            Cream_Particle ParticleSystem
            pouring_S AudioSource
            Cream_Mixture 0,-2.5 *0,0 tk2dSprite
            Blender 6,2.09 tk2dSpriteAnimator
            Blender_Shadow 0.36,-2
            BlenderParticle ParticleSystem
            Blender_S AudioSource
            Mixture_Layer 0,-2.5 tk2dSpriteAnimator DefaultClip.length=3
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene2"] = """
            Scene_2 SceneTwo
            Click_S AudioSource
            Plate_Shaper -6,-0.71 tk2dSprite
            fill1 -0.41,-1.66 *0,0 <Plate_Shaper
            fill2 0.63,-1.79 *0,0 <Plate_Shaper
            fill3 1.18,-1.16 *0,0 <Plate_Shaper
            fill4 0.65,-0.61 *0,0 <Plate_Shaper
            fill5 -0.53,-0.66 *0,0 <Plate_Shaper
            fill6 -1.03,-1.34 *0,0 <Plate_Shaper
            fill7 0,-1.29 *0,0 <Plate_Shaper
            Plate_Back 6,-3.73
            Spoon 6,-3.65 #Scene2_Item
            Spoon_Fill <Spoon *0,0
            Mixture 2.3,-4
            Indicator *0,0 DOTweenPath
            Flour_S AudioSource
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene3"] = """
            Scene_3 SceneThree
            Click_S AudioSource
            Indicator *0,0 DOTweenPath
            pickUp_S AudioSource
            Plate_Shaper tk2dSprite
            fill1 -0.57,-1.28 <Plate_Shaper tk2dSprite
            fill2 0.4,-1.33 <Plate_Shaper tk2dSprite
            fill3 0.9,0.65 <Plate_Shaper tk2dSprite
            fill4 0.41,-0.42 <Plate_Shaper tk2dSprite
            fill5 -0.53,-0.14 <Plate_Shaper tk2dSprite
            fill6 -1.14,-0.72 <Plate_Shaper tk2dSprite
            fill7 -0.11,-0.76 <Plate_Shaper tk2dSprite
            Spoon 2,-1.6 #Scene3_Item tk2dSprite
            Plate 2.3,-3.3
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene4"] = """
            Scene_4 SceneFour
            Click_S AudioSource
            Indicator *0,0 DOTweenPath
            ball_stick1 -4,4.07 #Scene4_Item tk2dSprite
            ball_stick2 -4,4.07 #Scene4_Item tk2dSprite
            ball_stick3 -4,4.07 #Scene4_Item tk2dSprite
            ball_stick4 -4,4.07 #Scene4_Item tk2dSprite
            ball_stick5 -4,4.07 #Scene4_Item tk2dSprite
            ball_stick6 -4,4.07 #Scene4_Item tk2dSprite
            ball_stick7 -4,4.07 #Scene4_Item tk2dSprite
            Stick1 -0.11,-2.04 *0,0
            Stick2 -0.4,-2.3 *0,0
            Stick3 0.25,-2.24 *0,0
            Stick4 0.58,-1.95 *0,0
            Stick5 0.11,-1.65 *0,0
            Stick6 -0.51,-1.67 *0,0
            Stick7 -0.83,-2.03 *0,0
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene5"] = """
            TimeText 0,1.5 tk2dTextMesh
            Scene_5 SceneFive timetext=TimeText
            Click_S AudioSource
            FreezerDoor 0,0.01 tk2dSprite
            Indicator *0,0
            Plate -3.2,-0.5 #Scene5_Item
            Feezertimer_S AudioSource
            FreezerParticle ParticleSystem
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene6"] = """
            Scene_6 SceneSix
            Click_S AudioSource
            Indicator *0,0
            Plate -3.5,-0.79 #Scene6_Item Drag
            choclate_inPlate <Plate
            choclateParticle ParticleSystem
            DropObject_S AudioSource
            choclateInBowl 0,-1.8 *0,0 tk2dSpriteAnimator DefaultClip.length=3
            spoon 6,1.02
            Mixing_S AudioSource
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene7"] = """
            Scene_7 SceneSeven
            Click_S AudioSource
            ChoclatePop 0,1.5 tk2dSprite
            Indicator *0,0
            Dip_S AudioSource
            Done_Particle ParticleSystem
            Particle_S AudioSource
            NextBtn 0,-7
            """,
        ["Scene8"] = """
            ChoclatePop 0,1.5
            Sprinkle <ChoclatePop
            Sprinkle1 1.5,-2 <Sprinkle #Topping Drag1
            Sprinkle2 1.8,-2.5 <Sprinkle #Topping Drag1
            Candy <ChoclatePop
            Candy1 -1.5,-2 <Candy #Topping Drag1
            Candy2 -1.8,-2.5 <Candy #Topping Drag1
            """,
        ["Scene9"] = """
            Scene_9 SceneNine
            Click_S AudioSource
            Bg BoxCollider
            ChoclatePop 0,1.5
            Sprinkle <ChoclatePop
            Sprinkle1 0.2,0.3 <Sprinkle #Topping Drag1
            Sprinkle2 -0.3,0.5 <Sprinkle #Topping Drag1
            Candy <ChoclatePop
            Candy1 0.4,-0.2 <Candy #Topping Drag1
            Candy2 -0.2,-0.4 <Candy #Topping Drag1
            Buttons 0.07,-8
            """,
    };

    /// <summary>
    /// Keys are simple type names, so a word such as tk2dSprite finds its type without a namespace.
    /// Only Component subclasses from the assembly that defines Component are here, and an unknown
    /// word throws KeyNotFoundException in Build.
    /// </summary>
    static readonly Dictionary<string, Type> componentTypes = typeof(Component).Assembly.GetTypes()
        .Where(t => typeof(Component).IsAssignableFrom(t)).ToDictionary(t => t.Name);

    /// <summary>
    /// Hands the build list and this loader to the engine.
    /// </summary>
    public static void Install()
    {
        // Must run before the first Frame that carries out a load, since Frame calls BuildScene
        // then; Program calls it ahead of LoadLevel(0).
        Engine.BuildList = Scenes;
        Engine.BuildScene = Build;
    }

    /// <summary>
    /// Each new GameObject joins the engine's object list in its constructor, so later lines of the
    /// same layout can already find it by name.
    /// </summary>
    public static void Build(string scene)
    {
        foreach (string line in layouts[scene].Split('\n'))
        {
            // RemoveEmptyEntries drops runs of spaces, so every word has at least one character
            // and word[0] below cannot fail.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject obj = new GameObject(words[0]);
            Vector3 position = Vector3.zero;
            // The component that field=value words apply to; a field word before any component
            // reaches Set with null and throws.
            Component last = null;
            foreach (string word in words.Skip(1))
            {
                // The parent must exist already, or Find returns null and this throws; Find takes
                // the first live object of that name, which may be one kept from an earlier scene.
                if (word[0] == '<')
                {
                    obj.transform.parent = GameObject.Find(word.Substring(1)).transform;
                }
                else if (word[0] == '#')
                {
                    obj.tag = word.Substring(1);
                }
                else if (word[0] == '*')
                {
                    // Only x and y come from the word and z is fixed at 1, so *0,0 gives a scale
                    // of (0, 0, 1).
                    Vector3 scale = Point(word.Substring(1));
                    obj.transform.localScale = new Vector3(scale.x, scale.y, 1);
                }
                else if (word[0] == '-' || char.IsDigit(word[0]))
                {
                    // Kept aside and applied after all words, so a later position word replaces an
                    // earlier one; -0.4,0.25 gives (-0.4, 0.25, 0).
                    position = Point(word);
                }
                else if (word.Contains('='))
                {
                    // Reached only when no earlier case matched; DefaultClip.length=3 splits into
                    // the path DefaultClip, length and the text 3.
                    Set(last, word.Substring(0, word.IndexOf('=')).Split('.'), word.Substring(word.IndexOf('=') + 1));
                }
                else
                {
                    // Anything left is a component type name; AddComponent may first add the types
                    // it requires, but last holds the named one.
                    last = obj.AddComponent(componentTypes[word]);
                }
            }
            // Applied only after any parent is set, because the parent setter keeps the world
            // position and would shift a position set earlier. Cake_P1 at -0.4,0.25 under Cake at
            // 6,2.44 thus ends at world (5.6, 2.69, 0).
            obj.transform.localPosition = position;
        }
    }

    /// <summary>
    /// Parses an x,y pair in the invariant culture, so the decimal mark is a dot on any machine; z
    /// is always 0, and text without a comma throws IndexOutOfRangeException.
    /// </summary>
    static Vector3 Point(string text)
    {
        string[] parts = text.Split(',');
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), 0);
    }

    /// <summary>
    /// Each path segment but the last is read with GetValue to step into the nested object. Only
    /// public fields are found, and a missing name makes GetField return null, so the next step
    /// throws.
    /// </summary>
    static void Set(object target, string[] path, string value)
    {
        for (int i = 0; i < path.Length - 1; i++)
        {
            target = target.GetType().GetField(path[i]).GetValue(target);
        }
        FieldInfo field = target.GetType().GetField(path[path.Length - 1]);
        // A Component-typed field takes the component of that type from the object named by the
        // value, so timetext=TimeText reads the object built on the line before. Any other field
        // gets the text through Convert.ChangeType, so true fills a bool field and 3 a numeric
        // one.
        field.SetValue(target, typeof(Component).IsAssignableFrom(field.FieldType)
            ? GameObject.Find(value).GetComponent(field.FieldType)
            : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }
}
