using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A game started as the host starts it (GameScene), on a save folder of its own and a fixed random seed, and played
// as a player plays it: taps by name, typing, waiting. Tests of every job reuse it.
public class Play
{
    public readonly string SaveFolder;
    public readonly touchHandler Handler;
    readonly int seed;

    public Play(int seed = 1, string saveFolder = null)
    {
        this.seed = seed;
        // Without a folder given, each game gets a fresh temp folder, so no test reads another's
        // save; Restart passes the same folder back in.
        SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "casesim-" + Path.GetRandomFileName());
        // The seed is set before the scene is built, so every draw the game makes after it repeats
        // for the same seed; tests that expect a given drop, such as seed 13's StatTrak skin, rely
        // on this.
        Random.InitState(seed);
        Handler = GameScene.Build(SaveFolder).GetComponent<touchHandler>();
        Wait(2f); // past the opening fade and zoom
    }

    public saveData Save => Handler.saveScript.GetComponent<saveData>();
    public List<Weapon> Weapons => Handler.itemdata.GetComponent<itemsDatabase2>().WeaponsDatabase;

    // The game stopped and started again on the same save.
    public Play Restart() => new Play(seed, SaveFolder);

    // A skin the player owns, as a save holding it would have it (next unique id, the rarity of its kind).
    public saveInfo Give(int id, int worn, bool stattrak = false)
    {
        // openedCases is raised first, so the new skin's unique id is one past the last and the
        // counter stays in step with the inventory.
        var skin = new saveInfo(++Save.openedCases, id, Weapons[id].quality, worn, stattrak);
        Save.gameSave.Add(skin);
        return skin;
    }

    /// <summary>
    /// A tap that finds no active object fails here, where it went wrong, rather than leaving later
    /// asserts to fail on the wrong screen.
    /// </summary>
    public void Tap(string name) => Assert.True(GameScene.Tap(name), "no active object " + name);
    public void Tap(string tag, string name) => Assert.True(GameScene.Tap(name, tag), "no active object " + tag + " " + name);
    public void Type(string text) => Assert.True(GameScene.Type(text), "no keyboard open");
    public void Wait(float seconds) => Engine.Run(seconds);

    // Opens the case screen and picks that case.
    public void PickCase(string name = "case1")
    {
        Tap("selectCaseCaseIcon");
        Wait(0.5f);
        Tap(name);
        Wait(0.5f);
    }

    // Picks the case and opens it: the strip stops on the win after 10 s; confirm closes the win screen.
    public void OpenCase(string name = "case1", bool confirm = true)
    {
        PickCase(name);
        Tap("startButton");
        Wait(10f);
        if (confirm)
        {
            Tap("startButton");
        }
    }

    // On the profile page: a new nickname typed and confirmed.
    public void Rename(string name)
    {
        Tap("NameChangeStripe");
        Type(name);
        Tap("NamechangeConfirm");
    }

    // The text on screen of the active object of that name (under that parent).
    public string Text(string name, string parent = null) =>
        GameScene.Texts().First(t => t.name == name && (parent == null || t.transform.parent && t.transform.parent.name == parent)).text;
}
