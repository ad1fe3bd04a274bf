// The start: loads the game's scene in the engine stand-in and plays it from typed commands, one a
// line (see README.md). Application.Quit ends it.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // This usage text is printed for unknown commands and for a wait argument that does not
        // parse.
        const string commands = "commands: click NAME, tap, key space, key escape, focus, wait SECONDS, show, export, quit";
        int width = 1080;
        SystemLanguage language = SystemLanguage.English;
        // Arguments are read in pairs, and unknown flags are skipped. A trailing flag with no
        // value is ignored, while a value that does not parse throws before the scene loads.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--width")
                width = int.Parse(args[i + 1]);
            else if (args[i] == "--language")
                language = Enum.Parse<SystemLanguage>(args[i + 1]);
        }

        ExampleScene scene = ExampleScene.Load(width, language);
        // One frame runs before the first Show, so the starting screen is shown after it has had a
        // frame.
        Engine.Frame();
        Console.Write(scene.Show());

        string line;
        // The loop ends when Application.Quit is requested or when input runs out.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // The line is split into at most two words. "click 2.BtnSounds" gives the command
            // "click" and the argument "2.BtnSounds"; anything after the first space stays whole
            // in the argument.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            string argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "click":
                    // The button is looked up here first, so that Click is only called for a name
                    // that is found and has a tk2dUIItem.
                    GameObject target = GameObject.Find(argument);
                    if (target == null || target.GetComponent<tk2dUIItem>() == null)
                        Console.WriteLine("no active button " + argument);
                    else
                        scene.Click(argument);
                    break;
                case "tap":
                    scene.Tap();
                    break;
                case "key":
                    if (argument == "space")
                        scene.Key(KeyCode.Space);
                    else if (argument == "escape")
                        scene.Key(KeyCode.Escape);
                    else
                        Console.WriteLine("keys: space, escape");
                    break;
                case "focus":
                    scene.Focus();
                    break;
                case "wait":
                    // The invariant culture means "0.5" parses the same on any system locale.
                    if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                        scene.Wait(seconds);
                    else
                        Console.WriteLine(commands);
                    break;
                case "show":
                    // Show runs a frame first, so what it prints reflects the state after one more
                    // update.
                    Engine.Frame();
                    Console.Write(scene.Show());
                    break;
                case "export":
                    scene.ExportLevels();
                    break;
                case "quit":
                    return 0;
                default:
                    Console.WriteLine(commands);
                    break;
            }
        }
        return 0;
    }
}
