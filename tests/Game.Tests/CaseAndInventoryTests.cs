/*
 * Drives the game's scene through a Play object: it taps scene objects by name, waits simulated
 * seconds and then checks the save data, the TextMesh texts the player would read and the
 * exceptions collected in Engine.Errors. Every test builds its own Play. Several tests end with
 * Restart and check that gems, XP and skins come back from the save alone. Expected prices are
 * read from the same price list the game holds on its pricedata object, through the Prices helper.
 * The inventory page's tiles are named by unique id, so Shown can list what a page displays.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Opening cases, and the inventory: its pages, filters, details and selling, played through the host's scene.
public class CaseAndInventoryTests
{
    /// <summary>
    /// Indexed by saveInfo.worn, from 0 (Factory New) to 4 (Battle-Scarred), to build the wear
    /// label expected on the win screen.
    /// </summary>
    static readonly string[] Wears = { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" };

    [Fact]
    public void AnOpenedCaseGivesTheSkinUnderThePointerToTheInventoryAndTheSaveWithItsXPAndLevelReward()
    {
        var game = new Play();
        game.Save.p_currentXP = 49; // one skin short of the first level
        game.Tap("startButton");
        game.Wait(10f);
        Assert.Empty(game.Save.gameSave); // no case picked: the gray start button takes the tap

        game.PickCase("case1");
        Assert.Equal("Rare", game.Text("itemName", "possibledrops0"));
        game.Tap("startButton");
        Assert.Equal("Confirm", game.Text("startButtonText"));
        game.Wait(10f);

        saveInfo skin = Assert.Single(game.Save.gameSave);
        Weapon won = game.Weapons[skin.id];
        // The price slot reverses the wear and puts StatTrak five slots on. A StatTrak Minimal
        // Wear skin (worn 1) reads slot 5 + 4 - 1 = 8. A plain Factory New one (worn 0) reads slot
        // 4, as the inventory tests do.
        double price = Prices(game)[skin.id].p_price[(skin.stattrak ? 5 : 0) + 4 - skin.worn];
        // The point stands where the strip stops under the pointer. Tiles are named by weapon id,
        // so the tile hit there must be the skin that was saved.
        Assert.Equal(skin.id.ToString(), Physics2D.Raycast(new Vector2(0.023f, 3f), Vector2.zero).transform.name);
        Assert.Equal((skin.stattrak ? "StatTrak™ " : "") + won.name, game.Text("winFooter"));
        Assert.Equal(Wears[skin.worn] + " - $" + price.ToString("F"), game.Text("winWorn"));
        Assert.Equal(1, game.Save.s_totalOpened[0]);
        Assert.Equal(1, game.Save.s_totalSkins);
        // These counters follow the rarity index 0 to 6. Exactly one of them, the won skin's own,
        // may be 1.
        int[] colours = { game.Save.s_totalWhite, game.Save.s_totalLightb, game.Save.s_totalBlue, game.Save.s_totalViolet, game.Save.s_totalPink, game.Save.s_totalRed, game.Save.s_totalRare };
        Assert.Equal(1, colours[won.quality]);
        Assert.Equal(1, colours.Sum());
        Assert.Equal(1, game.Save.p_currentLevel);
        Assert.True(game.Handler.Notification.activeSelf);
        Assert.Equal("Silver 2", game.Text("RankupText"));
        Assert.InRange(game.Save.p_currentGem, 100, 350);
        Assert.Equal("+" + game.Save.p_currentGem, game.Text("RewardNumber"));

        game.Tap("startButton");
        Assert.Equal("Open Case", game.Text("startButtonText"));
        Assert.False(game.Handler.winScreen.activeSelf);
        game.Tap("InventoryText");
        Assert.Equal("1 items", game.Text("ItemsText"));
        Assert.Equal(won.name.Split(" | ")[1], game.Text("itemSkin", skin.uniqueid.ToString()));
        Assert.Empty(Engine.Errors);

        // Quit at once: the XP, the level's gems and the counters were saved with the skin.
        var shown = (game.Save.p_currentXP, 1, game.Save.p_currentGem, 1);
        // The expected values are taken before Restart. Level 1 and one skin are fixed, because a
        // single opening from 49 XP must reach the first level.
        saveData saved = game.Restart().Save;
        Assert.Equal(skin.id, Assert.Single(saved.gameSave).id);
        Assert.Equal(shown, (saved.p_currentXP, saved.p_currentLevel, saved.p_currentGem, saved.s_totalSkins));
    }

    [Fact]
    public void ASoldSkinLeavesTheInventoryForItsPriceTimesTenInGemsAndAThrownAwayOneForNothing()
    {
        var game = new Play();
        // Unique ids follow the order of Give, so the StatTrak AK-47 is 1 and the AUG is 2.
        game.Give(89, 1, true);
        game.Give(94, 0);
        game.Tap("InventoryText");
        game.Tap("invTile", "1");
        Assert.Equal("AK-47 | Case Hardened", game.Text("ItemName"));
        Assert.Equal("Minimal-Wear (Stattrak)", game.Text("QualityText"));
        Assert.Equal("Rifle", game.Text("TypeText"));
        Assert.Equal("$112.55", game.Text("PriceText"));
        // The sale pays ten gems a dollar with the fraction dropped: $112.55 gives 1125.5 and
        // shows as 1,125.
        Assert.Equal("1,125", game.Text("InvSellNumber"));

        game.Tap("InvSellButton");
        Assert.Equal(1125, game.Save.p_currentGem);
        // Only unique id 2 is left after the sale; the remaining skins are not renumbered.
        Assert.Equal(2, Assert.Single(game.Save.gameSave).uniqueid);
        Assert.False(game.Handler.InventoryDetails.activeSelf);
        Assert.Equal("1,125", game.Text("InvBalanceText"));
        Assert.Equal("1 items", game.Text("ItemsText"));

        game.Tap("invTile", "2");
        // Removing pays nothing, so the balance stays at the 1125 gems from the sale.
        game.Tap("InvRemoveButton");
        Assert.Empty(game.Save.gameSave);
        Assert.Equal(1125, game.Save.p_currentGem);
        Assert.Empty(Engine.Errors);

        var again = game.Restart();
        Assert.Equal(1125, again.Save.p_currentGem);
        Assert.Empty(again.Save.gameSave);
    }

    [Fact]
    public void StatTrakShowsOnTheStripAndDropsOnlyFromCasesThatAllowIt()
    {
        var game = new Play();
        foreach (string name in new[] { "case1", "case22", "spec2", "souvenir1", "souvenir8", "spec1", "spec3", "spec4" })
        {
            bool allowed = name.StartsWith("case") || name == "spec2";
            int shown = 0;
            game.PickCase(name);
            for (int i = 0; i < 3; i++)
            {
                game.Tap("startButton");
                game.Wait(10f);
                // Counts StatTrak names on every strip tile, inactive ones included. Over the
                // three openings of a case, the allowed cases must show at least one.
                shown += game.Handler.dropStrip.GetComponentsInChildren<TextMesh>(true).Count(t => t.name == "itemName" && t.text.StartsWith("StatTrak™ "));
                Assert.Equal(game.Save.gameSave.Last().stattrak, game.Text("winFooter").StartsWith("StatTrak™ "));
                game.Tap("startButton");
            }
            Assert.True(allowed ? shown > 0 : shown == 0, name + ": " + shown + " StatTrak on its strips");
            // TakeLast(3) picks the three skins won from this case, since each opening adds one.
            Assert.True(allowed || game.Save.gameSave.TakeLast(3).All(s => !s.stattrak), name);
        }
    }

    [Fact]
    public void TheRareSpecialItemOfEachCaseResolvesToARealKnifeOrGlove()
    {
        var game = new Play();
        // Maps each case to the weapon id its rare slot must resolve to. The expected type is 8
        // for 740 and 7 for the rest.
        var cases = new Dictionary<string, int> { { "case1", 455 }, { "case10", 456 }, { "case15", 457 }, { "case9", 458 }, { "case16", 490 }, { "case18", 572 }, { "case19", 592 }, { "case20", 642 }, { "case22", 740 }, { "case23", 790 } };
        // The field is private, so it is reached by reflection. Renaming it in touchHandler breaks
        // this lookup, and GetField then gives null.
        FieldInfo chances = typeof(touchHandler).GetField("chances", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var c in cases)
        {
            game.PickCase(c.Key);
            chances.SetValue(game.Handler, new[] { 0, 0, 0, 0, 0, 0, 100000 }); // only the rare drops: 1 in 200 when played
            game.Tap("startButton");
            game.Wait(10f);

            Assert.Equal(c.Value.ToString(), Physics2D.Raycast(new Vector2(0.023f, 3f), Vector2.zero).transform.name);
            saveInfo skin = game.Save.gameSave.Last();
            Weapon won = game.Weapons[skin.id];
            // The drop list shows a "Rare" entry for this slot, but the saved weapon must be a
            // named item, not that entry.
            Assert.DoesNotContain("Rare", won.name);
            Assert.Contains(won.type, c.Value == 740 ? new[] { 8 } : new[] { 7 });
            Assert.Equal(won.name, game.Text("winFooter").Replace("StatTrak™ ", ""));
            game.Tap("startButton");
        }
        // One skin for each of the ten cases, since none was sold.
        Assert.Equal(10, game.Save.gameSave.Count);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASkinWorthLessThanTenCentsOrWithNoPriceCannotBeSoldAndStays()
    {
        var game = new Play();
        // P90 | Storm Battle-Scarred $0.04, StatTrak (no price: n/a); SG 553 | Fallout Warning Battle-Scarred $0.10.
        game.Give(23, 4);
        game.Give(23, 4, true);
        game.Give(12, 4);
        game.Tap("InventoryText");
        // Tiles 1 and 2 are the $0.04 P90 and the unpriced StatTrak one. The sell button must
        // leave all three skins and no gems. invX closes the details before the next tile.
        foreach (string unsellable in new[] { "1", "2" })
        {
            game.Tap("invTile", unsellable);
            Assert.True(game.Handler.InvSellCantSell.activeSelf);
            game.Tap("InvSellButton");
            Assert.Equal(3, game.Save.gameSave.Count);
            Assert.Equal(0, game.Save.p_currentGem);
            game.Tap("invX");
        }
        // PriceText still holds the last details shown, those of the StatTrak P90, which has no
        // price.
        Assert.Equal("n/a", game.Text("PriceText"));

        game.Tap("invTile", "3");
        Assert.False(game.Handler.InvSellCantSell.activeSelf);
        game.Tap("InvSellButton");
        // $0.10 times ten is exactly one gem. $0.04 would come to 0.4 and pay nothing, which is
        // why it is refused.
        Assert.Equal(1, game.Save.p_currentGem);
        Assert.Equal(2, game.Save.gameSave.Count);
    }

    [Fact]
    public void TheInventoryShowsTwelveSkinsAPageBestFirstAndTurnsItsPages()
    {
        var game = new Play();
        game.Save.p_currentGem = 1234;
        // Twenty-five Factory New skins at twelve a page make pages of 12, 12 and 1.
        for (int id = 0; id < 25; id++)
        {
            game.Give(id, 0);
        }
        game.Tap("InventoryText");
        Assert.Equal("25 items", game.Text("ItemsText"));
        Assert.Equal("1,234", game.Text("InvBalanceText"));
        // Sums the plain Factory New price (slot 4) of every skin, each cast to float. The result
        // is formatted with two decimals inside the colour tag.
        double value = game.Save.gameSave.Sum(s => (float)Prices(game)[s.id].p_price[4]);
        Assert.Equal("<color=#FADB47>$" + value.ToString("F") + "</color>", game.Text("InvValue"));
        Assert.False(game.Handler.FadeLeft.activeSelf);

        var seen = new List<int>();
        foreach (var page in new[] { ("Page 1/3", 12), ("Page 2/3", 12), ("Page 3/3", 1) })
        {
            Assert.Equal(page.Item1, game.Text("PageText"));
            List<int> shown = Shown(game);
            Assert.Equal(page.Item2, shown.Count);
            seen.AddRange(shown);
            if (page.Item1 != "Page 3/3")
            {
                game.Tap("FadeRight");
            }
        }
        Assert.False(game.Handler.FadeRight.activeSelf);
        // Unique ids 1 to 25 must each appear once over the three pages.
        Assert.Equal(Enumerable.Range(1, 25), seen.OrderBy(u => u));
        var best = seen.Select(u => game.Save.gameSave.Single(s => s.uniqueid == u)).Select(s => (s.quality, Prices(game)[s.id].p_price[4])).ToList();
        // Tiles must be ordered by rarity, highest first, then by Factory New price, highest
        // first.
        Assert.Equal(best.OrderByDescending(b => b.quality).ThenByDescending(b => b.Item2), best);

        game.Tap("FadeLeft");
        Assert.Equal("Page 2/3", game.Text("PageText"));
        // Going back must show the same twelve tiles as the first visit to page 2, which are
        // entries 13 to 24 of seen.
        Assert.Equal(seen.Skip(12).Take(12), Shown(game));
    }

    [Fact]
    public void EachFilterKindNarrowsTheInventoryAloneAndTogether()
    {
        var game = new Play();
        // AK-47 StatTrak and not (red, rifle), Bayonet Doppler and StatTrak Damascus Steel (gold, knives),
        // AUG | Wings (blue, rifle), Glock-18 | Dragon Tattoo (purple, pistol).
        game.Give(89, 0, true);
        // Unique ids run 1 to 6 in this order, and these are the numbers the Filter calls expect.
        game.Give(89, 0);
        game.Give(322, 0);
        game.Give(321, 0, true);
        game.Give(94, 0);
        game.Give(91, 0);
        game.Tap("InventoryText");

        Filter(game, "FilterQualityMain", "FilterQuality2", "FilterQualityText", "Stattraks", 1, 4);
        Filter(game, "FilterQualityMain", "FilterQuality3", "FilterQualityText", "Non-Stattraks", 2, 3, 5, 6);
        // The first entry of a list resets that kind to all. Its label then shows the kind's own
        // name, here "Special" and, for types, "Type".
        Filter(game, "FilterQualityMain", "FilterQuality1", "FilterQualityText", "Special", 1, 2, 3, 4, 5, 6);
        Filter(game, "FilterQualityMain1", "FilterQuality3", "FilterQualityText1", "Rifles", 1, 2, 5);
        Filter(game, "FilterQualityMain1", "FilterQuality8", "FilterQualityText1", "Knives", 3, 4);
        Filter(game, "FilterQualityMain1", "FilterQuality1", "FilterQualityText1", "Type", 1, 2, 3, 4, 5, 6);
        Filter(game, "FilterQualityMain2", "FilterQuality4", "FilterQualityText2", "Blue", 5);
        Filter(game, "FilterQualityMain2", "FilterQuality8", "FilterQualityText2", "Gold", 3, 4);
        // A choice keeps the other kinds' current choices. With Gold set, Stattraks leaves only 4,
        // the StatTrak Damascus Steel.
        Filter(game, "FilterQualityMain", "FilterQuality2", "FilterQualityText", "Stattraks", 4);
        Filter(game, "FilterQualityMain1", "FilterQuality8", "FilterQualityText1", "Knives", 4);
        Filter(game, "FilterQualityMain", "FilterQuality3", "FilterQualityText", "Non-Stattraks", 3);
        // Pink together with Knives and Non-Stattraks matches nothing. The page then shows the
        // info text and reads "0 items".
        Filter(game, "FilterQualityMain2", "FilterQuality6", "FilterQualityText2", "Pink");
        Assert.True(game.Handler.InventoryInfoText.activeSelf);
        Assert.Equal("0 items", game.Text("ItemsText"));
    }

    // Opens the filter list, chooses, and checks its label and the skins left.
    static void Filter(Play game, string list, string choice, string label, string text, params int[] left)
    {
        game.Tap(list);
        game.Tap(choice);
        Assert.Equal(text, game.Text(label));
        // With no ids in left, the page must show no active tile.
        Assert.Equal(left, Shown(game).OrderBy(u => u));
    }

    // The unique ids of the skins on the inventory page, in the tiles' order.
    static List<int> Shown(Play game) =>
        game.Handler.InventoryTiles.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => int.Parse(t.name)).ToList();

    /// <summary>
    /// The list is indexed by weapon id, as every caller does with Prices(game)[id].
    /// </summary>
    static List<Price> Prices(Play game) => game.Handler.pricedata.GetComponent<prices>().PricesDatabase;
}
