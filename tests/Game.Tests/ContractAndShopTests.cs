using System.Linq;
using UnityEngine;
using Xunit;

// Contracts (ten skins of one rarity traded up for one of the next) and the shop (gems for a chosen skin and wear),
// played by taps through the host's scene.
public class ContractAndShopTests
{
    // Weapon Case 1 (collection 23): Mil-Spec AUG | Wings 94, MP7 | Skulls 96; collection 18: Mil-Spec SSG 08 | Detour 78.
    const int Wings = 94, Skulls = 96, Detour = 78;

    [Fact]
    public void ASignedContractTurnsTheTenChosenSkinsIntoOneOfTheNextRarityFromOneOfTheirCollections()
    {
        var game = new Play();
        // Ten Mil-Spec skins from two collections, so the result may come from either collection.
        Give(game, Skulls, Skulls, Skulls, Skulls, Skulls, Detour, Detour, Detour, Detour, Detour);
        game.Give(Wings, 2, true); // a StatTrak skin is not listed for a plain contract and stays

        game.Tap("ContractsText");
        game.Tap("menu2");
        for (int i = 0; i < 10; i++)
        {
            // Each chosen skin leaves the list, so tile "0" is a new skin each time.
            game.Tap("conTile", "0");
        }
        game.Tap("cButtonRight");

        Assert.Equal(2, game.Save.gameSave.Count);
        // The skins left keep their place, and the contract's skin is added after them.
        Assert.Equal(Wings, game.Save.gameSave[0].id);
        saveInfo won = game.Save.gameSave[1];
        Weapon weapon = game.Weapons[won.id];
        Assert.Equal(3, won.quality);
        Assert.Equal(3, weapon.quality);
        Assert.Contains(weapon.collection, new[] { 18, 23 });
        Assert.False(won.stattrak);
        Assert.Equal(weapon.name, game.Text("cwinFooter"));
        Assert.Equal(1, game.Save.s_totalContract);
        // The save started at 0 XP, so a signed contract gives 7 XP.
        Assert.Equal(7, game.Save.p_currentXP);

        game.Tap("ContractMiddle");
        Assert.False(game.Handler.cWinScreen.activeSelf);
        Assert.True(game.Handler.ContractMenu.activeSelf);
        Assert.Empty(Engine.Errors);
        Assert.Equal(new[] { Wings, won.id }, game.Restart().Save.gameSave.Select(s => s.id));
    }

    [Fact]
    public void APurchaseTurnsGemsIntoTheSkinAtSixteenGemsTheDollar()
    {
        var game = new Play();
        game.Save.p_currentGem = 1000;

        OpenBuyPage(game, "shopcase1", Skulls);
        Assert.Equal("1,000", game.Text("ShopBuySkinBalanceNumber"));
        // 16 gems a dollar: $4.55 gives 72.8, with the fraction dropped to 72.
        Assert.Equal("50", game.Text("ShopBuyQualityList0")); // $1.88 Factory New: at least 50
        Assert.Equal("72", game.Text("ShopBuyQualityList5")); // $4.55 StatTrak Factory New
        // quality5 is StatTrak Factory New; quality0 to quality4 are the plain wears.
        game.Tap("quality5");
        Assert.Equal("Are you sure you want to buy:\nStattrak™ MP7 | Skulls (FN)\nfor 72", game.Text("BuyConfirmText"));
        Assert.Equal("928", game.Text("BuyConfirmNewBalanceNumber"));
        game.Tap("BuyConfirmYes");

        Assert.Equal(928, game.Save.p_currentGem);
        saveInfo bought = Assert.Single(game.Save.gameSave);
        // Bought skins keep the weapon's rarity (Mil-Spec is 2) and the chosen wear and StatTrak.
        Assert.Equal((Skulls, 2, 0, true), (bought.id, bought.quality, bought.worn, bought.stattrak));
        Assert.True(game.Handler.ShopMenu.activeSelf);
        Assert.Empty(Engine.Errors);
        var again = game.Restart();
        Assert.Equal(928, again.Save.p_currentGem);
        Assert.Single(again.Save.gameSave);
    }

    [Fact]
    public void FewerThanTenSkinsCannotBeSigned()
    {
        var game = new Play();
        Give(game, Skulls, Skulls, Skulls, Skulls, Skulls, Wings, Wings, Wings, Wings, Wings);
        game.Tap("ContractsText");
        game.Tap("menu2");

        // nine in
        for (int i = 0; i < 9; i++)
        {
            game.Tap("conTile", "0");
        }
        game.Tap("cButtonRight");
        AssertNotSigned(game, 9);

        // ten in, one taken back
        game.Tap("conTile", "0");
        game.Tap("con2Tile", "0");
        // The sign tap comes half a second after the skin is taken back.
        game.Wait(0.5f);
        game.Tap("cButtonRight");
        AssertNotSigned(game, 9);
    }

    [Fact]
    public void TooFewGemsBuyNothing()
    {
        var game = new Play();
        game.Save.p_currentGem = 71;
        OpenBuyPage(game, "shopcase1", Skulls);

        game.Tap("quality5");
        Assert.False(game.Handler.BuyConfirm.activeSelf);
        // Too few gems turn the balance red; by 0.6 s it is white again.
        Assert.Equal((Color)new Color32(255, 0, 0, 255), game.Handler.ShopBuySkinBalanceNumber.color);
        game.Wait(0.6f);
        Assert.Equal((Color)new Color32(255, 255, 255, 255), game.Handler.ShopBuySkinBalanceNumber.color);

        // with just enough the confirmation opens; "no" goes back without buying
        game.Save.p_currentGem = 72;
        game.Tap("quality5");
        Assert.True(game.Handler.BuyConfirm.activeSelf);
        game.Tap("BuyConfirmNo");
        Assert.False(game.Handler.BuyConfirm.activeSelf);

        Assert.Equal(72, game.Save.p_currentGem);
        Assert.Empty(game.Save.gameSave);
    }

    [Fact]
    public void AfterAPurchaseTheBuyButtonsAreBlockedUntilOpeningCasesEarnsItsXP()
    {
        var game = new Play();
        game.Save.p_currentGem = 1000;
        OpenBuyPage(game, "shopcase1", Skulls);
        Assert.False(game.Handler.ShopBlockLevel.activeSelf);
        game.Tap("quality0");
        game.Tap("BuyConfirmYes");
        Assert.Equal(100, game.Save.p_shopXP); // a Mil-Spec skin: 50 XP a rarity step

        game.Tap("shopcase1");
        game.Tap("shopTile", Skulls.ToString());
        Assert.True(game.Handler.ShopBlockLevel.activeSelf);
        game.Tap("quality0");
        Assert.False(game.Handler.BuyConfirm.activeSelf);

        // each case opened pays the XP it gives off the debt
        game.Tap("CasesText");
        game.OpenCase();
        Assert.InRange(game.Save.p_currentXP, 5, 13);
        // The debt falls by exactly the XP the opening gave.
        Assert.Equal(100 - game.Save.p_currentXP, game.Save.p_shopXP);
        OpenBuyPage(game, "shopcase1", Skulls);
        Assert.True(game.Handler.ShopBlockLevel.activeSelf);

        // the last of it (most of the debt taken as paid, rather than twenty openings)
        game.Save.p_shopXP = 1;
        game.Tap("CasesText");
        game.OpenCase();
        // The block lifts once the debt reaches zero or below.
        Assert.True(game.Save.p_shopXP <= 0);
        OpenBuyPage(game, "shopcase1", Skulls);
        Assert.False(game.Handler.ShopBlockLevel.activeSelf);
        game.Tap("quality0");
        Assert.True(game.Handler.BuyConfirm.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ABannedSkinCannotBeBought()
    {
        var game = new Play();
        game.Save.p_currentGem = 1000000;
        OpenBuyPage(game, "shopspec1", 491); // AWP | Medusa

        // A banned skin's page shows the block, and no tap on a wear opens the confirmation.
        Assert.True(game.Handler.ShopBlock.activeSelf);
        game.Tap("quality0");
        Assert.False(game.Handler.BuyConfirm.activeSelf);
        Assert.Equal(1000000, game.Save.p_currentGem);
    }

    // Field-Tested skins of the player's own.
    static void Give(Play game, params int[] ids)
    {
        foreach (int id in ids)
        {
            game.Give(id, 2);
        }
    }

    static void AssertNotSigned(Play game, int chosen)
    {
        // A skin taken back leaves contractSelectedItems, and below ten the sign button stays
        // gray.
        Assert.Equal(chosen, game.Handler.contractSelectedItems.Count);
        Assert.True(game.Handler.cButtonRightGray.activeSelf);
        Assert.Equal(10, game.Save.gameSave.Count);
        Assert.Equal(0, game.Save.s_totalContract);
    }

    // Through the casino header (back to the shop once it was opened) to the buy page of that skin.
    static void OpenBuyPage(Play game, string collection, int id)
    {
        game.Tap("JackpotText");
        // The casino header opens the last page shown, so the shop button is only needed the first
        // time.
        if (!game.Handler.ShopMenu.activeSelf)
        {
            game.Tap("ShopButton");
        }
        game.Tap(collection);
        game.Tap("shopTile", id.ToString());
    }

}
