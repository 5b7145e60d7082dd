// The game's start here, doing Unity's part: builds the scene (GameScene), runs its frames and plays the commands
// read from standard input, one a line: tap [TAG] NAME, type TEXT, wait SECONDS, quit. After each it prints the
// texts that changed on screen. The save lives in the folder given as argument or in CASESIM_SAVE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        GameScene.Build(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("CASESIM_SAVE") ?? Path.Combine(home, ".casesimulator"));
        Engine.Frame();
        Dictionary<TextMesh, string> shown = Show(new Dictionary<TextMesh, string>());
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            string[] word = line.Trim().Split(' ', 2);
            string rest = word.Length > 1 ? word[1] : "";
            string[] tap = rest.Split(' ');
            switch (word[0])
            {
                case "tap":
                    Console.Write((tap.Length > 1 ? GameScene.Tap(tap[1], tap[0]) : GameScene.Tap(rest)) ? "" : "no active object " + rest + "\n");
                    break;
                case "type":
                    Console.Write(GameScene.Type(rest) ? "" : "no keyboard open\n");
                    break;
                case "wait":
                    Engine.Run(float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) ? seconds : 0f);
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: tap [TAG] NAME, type TEXT, wait SECONDS, quit");
                    break;
            }
            shown = Show(shown);
        }
    }

    // Prints each text on screen that is new or changed since the last time (shown), as "Parent/Object: text";
    // gives back the texts now on screen.
    static Dictionary<TextMesh, string> Show(Dictionary<TextMesh, string> shown)
    {
        var now = GameScene.Texts().ToDictionary(t => t, t => t.text ?? "");
        foreach (var t in now.Where(t => shown.TryGetValue(t.Key, out string was) ? was != t.Value : t.Value != ""))
        {
            Transform parent = t.Key.transform.parent;
            Console.WriteLine((parent ? parent.name + "/" : "") + t.Key.name + ": " + t.Value.Replace("\n", " / "));
        }
        return now;
    }
}
