using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The rules the game's save and case screen rest on: where a skin's collection flag lies, the save read back whole,
// the drops a case shows.
public class SaveAndCaseRulesTests
{
    [Fact]
    public void ASkinGotByPlayIsFlaggedAtIdTimes15PlusStatTrak5Plus4LessWornWhereTheShopChecksIt()
    {
        // Seed 13 makes the first opening a StatTrak skin; anything that changes the draws before
        // it breaks this test.
        var game = new Play(13);
        game.OpenCase("case1", false); // seed 13: a StatTrak skin
        saveInfo won = game.Save.gameSave.Single();
        Assert.True(won.stattrak);
        game.Save.p_currentGem = 1000;
        game.Tap("ShopButton");
        game.Tap("shopcase1");
        game.Tap("shopTile", won.id.ToString());
        // Bought plain at Minimal Wear while the won skin is StatTrak, so the two flags fall in
        // different halves.
        game.Tap("quality1"); // Minimal Wear, not StatTrak
        game.Tap("BuyConfirmYes");
        saveInfo bought = game.Save.gameSave.Last();
        Assert.False(bought.stattrak);
        Assert.Equal(1, bought.worn);

        int[] flagged = Enumerable.Range(0, game.Save.p_collectionItemsz.Length).Where(i => game.Save.p_collectionItemsz[i]).ToArray();
        // For id 10 won at worn 2: the bought flag is 150 + 4 - 1 = 153 and the won one 150 + 5 +
        // 4 - 2 = 157.
        Assert.Equal(new[] { won.id * 15 + 4 - 1, won.id * 15 + 5 + 4 - won.worn }, flagged);

        game.Tap("shopcase1");
        game.Tap("shopTile", won.id.ToString());
        // quality0..4: Factory New..Battle-Scarred, quality5..9: the same StatTrak
        Assert.Equal(new[] { 1, 5 + won.worn }, Enumerable.Range(0, 10).Where(i => game.Handler.ShopBuyQualityCheckmark[i].activeSelf).ToArray());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EveryFieldOfTheSaveIsReadBackAfterARestart()
    {
        var game = new Play(13);
        game.OpenCase("case1", false); // seed 13: a StatTrak skin
        Assert.True(game.Save.gameSave.Single().stattrak);
        Assert.Equal(1, game.Save.s_totalOpened[0]);
        // Every number and flag a value of its own (the dollar counters with cents), the opening's skin kept.
        int n = 0;
        foreach (FieldInfo f in Fields)
        {
            if (f.FieldType == typeof(int))
            {
                // Ints get 1, 2, 3 and so on, doubles n + 0.25 so cents must survive, and bools
                // are flipped, so a field not read back shows its default.
                f.SetValue(game.Save, ++n);
            }
            else if (f.FieldType == typeof(double))
            {
                f.SetValue(game.Save, ++n + 0.25);
            }
            else if (f.FieldType == typeof(bool))
            {
                f.SetValue(game.Save, !(bool)f.GetValue(game.Save));
            }
        }
        // The rename saves, writing every field changed above.
        game.Tap("ProfileButton"); // a new nickname saves
        game.Rename("Tester");
        Assert.Equal("Tester", game.Save.p_nickname);
        string[] saved = Snapshot(game.Save);
        Assert.Empty(Engine.Errors);

        // Compared field by field as JSON, so the arrays and the inventory's skins must match in
        // full.
        Assert.Equal(saved, Snapshot(game.Restart().Save));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AKnifeCaseShowsItsRareItemFirstAndASouvenirPackageNone()
    {
        var game = new Play();
        game.PickCase("case9"); // Huntsman Case: crate 9 and the Huntsman Knife
        Weapon[] crate = game.Weapons.Where(w => w.crate == 9).ToArray();
        Assert.Equal(9, game.Handler.currentCase);
        // The list is the crate's skins plus one more, the rare tile with id 458.
        Assert.Equal(new[] { 458 }.Concat(crate.Select(w => w.id)).OrderBy(i => i), game.Handler.list.Select(w => w.id).OrderBy(i => i));
        Assert.Equal(crate.Length + 1, game.Handler.itemsamount);
        Assert.Equal(crate.Length + 1, Drops(game).Length);
        Assert.Equal("Rare", game.Text("itemName", "possibledrops0"));
        Assert.Equal("Huntsman Knife", game.Text("itemSkin", "possibledrops0"));

        game.PickCase("souvenir1"); // Dust 2: crate 15 only
        crate = game.Weapons.Where(w => w.crate == 15).ToArray();
        Assert.Equal(15, game.Handler.currentCase);
        Assert.Equal(crate.Select(w => w.id).OrderBy(i => i), game.Handler.list.Select(w => w.id).OrderBy(i => i));
        Assert.Equal(crate.Length, Drops(game).Length);
        Assert.DoesNotContain("Rare", Drops(game).Select(d => game.Text("itemName", d)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheChromaKnifeTileGivesOnlyTheChromaCasesOwnKnivesInAChromaFinish()
    {
        var game = new Play();
        game.PickCase("case19"); // crate 32 and its special tile, the chroma knife
        Assert.Contains(game.Handler.list, w => w.id == 592);
        // Every tile of the strip drawn from the rare grade, so each spin stops on the special tile.
        var chances = (int[])typeof(touchHandler).GetField("chances", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.Handler);
        // Only the first seven entries are overwritten, giving all the weight to grade 6.
        new[] { 0, 0, 0, 0, 0, 0, 100000 }.CopyTo(chances, 0);
        for (int i = 0; i < 8; i++)
        {
            game.Tap("startButton");
            game.Wait(10f);
            game.Tap("startButton");
        }

        string[] finishes = { "Damascus Steel", "Doppler", "Marble Fade", "Tiger Tooth", "Rust Coat", "Ultraviolet" };
        Weapon[] won = game.Save.gameSave.Select(s => game.Weapons[s.id]).ToArray();
        Assert.Equal(8, won.Length);
        // Quality 6 and collection 41 for every win.
        Assert.All(won, w => Assert.Equal((6, 41), (w.quality, w.collection))); // Bayonet, Flip, Gut, Karambit, M9
        Assert.All(won, w => Assert.Contains(w.name.Split(" | ")[1], finishes));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// DeclaredOnly keeps to saveData's own fields, none from its component base.
    /// </summary>
    static readonly FieldInfo[] Fields = typeof(saveData).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    // Each field of the save as name=value, the inventory's skins and the arrays in full.
    static string[] Snapshot(saveData save) =>
        Fields.Select(f => f.Name + "=" + JsonSerializer.Serialize(f.GetValue(save), new JsonSerializerOptions { IncludeFields = true })).ToArray();

    static string[] Drops(Play game) =>
        game.Handler.possibledrops.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

}
