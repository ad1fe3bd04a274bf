using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

// Drives the example's scene the way its commands do, and reads what it shows.
public static class Play
{
    public static readonly eColor[] Order = { eColor._eRed, eColor._eYellow, eColor._eBlue, eColor._eGreen };

    // A fresh scene on fresh progress (prefs may save settings first) and fixed rolls, past the menu's input block.
    public static ExampleScene Load(int width = 1080, Action prefs = null, SystemLanguage language = SystemLanguage.English)
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        if (prefs != null)
            prefs();
        ExampleScene scene = ExampleScene.Load(width, language);
        scene.Wait(1f);
        return scene;
    }

    public static ExampleScene Level1(Action prefs = null)
    {
        ExampleScene scene = Load(1080, prefs);
        Go(scene, "BtnLevels");
        Go(scene, "1.Level1");
        return scene;
    }

    // Clicks a navigation button and waits for the transition to end.
    public static void Go(ExampleScene scene, string button)
    {
        scene.Click(button);
        scene.Wait(1.5f);
    }

    // The screens (scene roots) that are active.
    public static string Shown(ExampleScene scene)
    {
        Scenes s = scene.App._gameScenes;
        GameObject[] all = { s._goSceneMenu, s._goSceneSelectLevel, s._goSceneGame, s._goSceneGamePause, s._goSceneGameOver, s._goSceneShop, s._goSceneInstructions };
        return string.Join(",", all.Where(g => g.activeSelf).Select(g => g.name));
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<EasyFontTextMesh>().Text;
    }

    public static MessageComponents Message(string box)
    {
        return GameObject.Find(box).GetComponent<MessageController>()._components;
    }

    public static tk2dSprite DotSprite(ExampleScene scene)
    {
        return scene.Player.GetComponent<DotController>()._components._goSprite.GetComponent<tk2dSprite>();
    }

    // Puts the dot there and runs a frame.
    public static void Place(ExampleScene scene, Vector3 at)
    {
        scene.Player.transform.position = at;
        Engine.Frame();
    }

    public static Element[] Parts(ExampleScene scene)
    {
        return scene.Game._components._goGameContainer.GetComponentsInChildren<Element>(false);
    }

    public static string[] Children(ExampleScene scene)
    {
        Transform container = scene.Game._components._goGameContainer.transform;
        return Enumerable.Range(0, container.childCount).Select(i => container.GetChild(i).name).ToArray();
    }

    public static int[] LevelFile(int level)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Resources", ((level - 1) / 20 + 1).ToString("00"), "levels" + level + ".json");
        return JsonSerializer.Deserialize<int[]>(File.ReadAllText(path));
    }

    // What the game container should hold for a level: each obstacle, a switcher after all but the last, the finish.
    public static string[] LevelObjects(int level)
    {
        int[] kinds = LevelFile(level);
        List<string> names = new List<string>();
        for (int i = 0; i < kinds.Length; i++)
        {
            names.Add(((eElementEditor)kinds[i]).ToString().Substring(2) + "/obstacle/" + i);
            if (i < kinds.Length - 1)
                names.Add("swicher/" + i);
        }
        names.Add("Finish");
        return names.ToArray();
    }
}
