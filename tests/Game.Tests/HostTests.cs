using System.Linq;
using UnityEngine;
using Xunit;

// The start: the host's scene runs the game on a new or a kept save.
public class HostTests
{
    [Fact]
    public void ANewPlayerStartsOnTheWelcomeScreenWithNoGemsNoSkinsAndSixCoinflipOffers()
    {
        var game = new Play();

        Assert.True(game.Handler.WelcomeScreen.activeSelf);
        Assert.Equal(0, game.Save.p_currentGem);
        Assert.Empty(game.Save.gameSave);
        Assert.Equal("0 items", game.Text("ItemsText"));
        // Each of the six offers holds between 1 and 10 skins, and its label shows that count.
        Assert.Equal(6, game.Handler.c_CflipPlayers.Count);
        for (int i = 0; i < 6; i++)
        {
            int items = game.Handler.c_CflipPlayers[i].PItems;
            Assert.InRange(items, 1, 10);
            Assert.Equal(items, game.Handler.c_CflipWeapons[i].Count);
            Assert.Equal(items + " ITEMS", game.Text("c_PlayerItems", "c_Offer" + i));
        }
    }

    [Fact]
    public void AGameStoppedAndStartedAgainFindsTheSameBalanceInventoryAndNickname()
    {
        var game = new Play();
        game.OpenCase();
        game.OpenCase();
        game.Tap("InventoryText");
        // The first tile is the best skin, so the one left is the other opened skin.
        game.Tap("invTile", game.Handler.InventoryTiles.transform.GetChild(0).name);
        game.Tap("InvSellButton");
        game.Tap("ProfileButton");
        game.Rename("Tester");
        int gems = game.Save.p_currentGem;
        string[] skins = Skins(game);
        Assert.True(gems > 0);
        Assert.Single(skins);

        var again = game.Restart();
        again.Tap("InventoryText");

        Assert.Equal(gems, again.Save.p_currentGem);
        Assert.Equal(skins, Skins(again));
        Assert.Equal("Tester", again.Save.p_nickname);
        // The balance is shown with thousands separators, as "N0" gives.
        Assert.Equal(gems.ToString("N0"), again.Text("InvBalanceText"));
        Assert.Equal("1 items", again.Text("ItemsText"));
        Assert.Equal("Tester", again.Text("PlayerName"));
    }

    [Fact]
    public void EachMinuteOfPlayAddsOneToThePlayTimeAndSavesIt()
    {
        var game = new Play();
        // The counter steps between 57.5 s and 58.5 s of play, then again by 118.5 s.
        game.Wait(57.5f);
        Assert.Equal(0, game.Save.s_totalTime);
        game.Wait(1f);
        Assert.Equal(1, game.Save.s_totalTime);
        game.Wait(60f);
        Assert.Equal(2, game.Save.s_totalTime);

        Assert.Equal(2, game.Restart().Save.s_totalTime);
    }

    [Fact]
    public void AButtonThePhoneHidesCannotBeTappedAndTheCaseScreenStaysShutWhileACaseSpins()
    {
        // No skin's details, purchase, shop page or coinflip open yet.
        var game = new Play();
        foreach (string button in new[] { "InvRemoveButton", "BuyConfirmYes", "BuyConfirmNo", "ChangeShopPageLeft", "CoinflipSideAcceptButton", "CoinflipTriggerT" })
        {
            // GameScene.Tap returns false when the button is hidden or cannot take a tap.
            Assert.False(GameScene.Tap(button), button);
        }
        Assert.Equal(0, game.Save.p_currentGem);
        Assert.Empty(game.Save.gameSave);

        // During a spin no other case can be picked; the spin ends in its skin.
        game.PickCase();
        game.Tap("startButton");
        game.Wait(2f);
        // While the strip spins, neither the case picker nor another case opens.
        Assert.False(GameScene.Tap("selectCaseCaseIcon"));
        Assert.False(GameScene.Tap("selectCaseKeyIcon"));
        Assert.False(GameScene.Tap("case2"));
        game.Wait(8f);
        Assert.Single(game.Save.gameSave);
        Assert.Empty(Engine.Errors);
    }

    static string[] Skins(Play game) =>
        game.Save.gameSave.Select(s => s.uniqueid + ":" + s.id + ":" + s.quality + ":" + s.worn + ":" + s.stattrak).ToArray();
}
