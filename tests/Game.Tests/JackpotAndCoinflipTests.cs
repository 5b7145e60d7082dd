using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jackpot and coinflip: the player puts skins in, bots add theirs, the winner is drawn by value and takes everything.
public class JackpotAndCoinflipTests
{
    const int Knife = 427, Deagle = 15, Bizon = 8, Glock = 3, Case = 288, Key = 310; // ids in the items database

    [Fact]
    public void AJackpotTakesThePlayersSkinsBotsFillThePotAndTheOneDrawnTakesIt()
    {
        var game = new Play();
        game.Give(Knife, 0, true); // StatTrak Karambit | Crimson Web (FN), $4999.00
        // Worth $0.08; only the knife is put in, so this skin must stay whatever the draw.
        saveInfo kept = game.Give(Bizon, 4); // $0.08, stays out of the pot
        JackpotScript jackpot = Jackpot(game);

        game.Tap("JackpotText");
        game.Tap("JackpotButton");
        game.Tap("JackpotDiffButton");
        // One tap on the difficulty button from the start gives Easy.
        Assert.Equal("Easy", game.Text("Text", "JackpotButtons2"));
        game.Tap("JackpotAddButton");
        game.Tap("jackTile", "0"); // best first: the knife
        Assert.Equal("POT: $4999.00", game.Text("JackpotPotHeader"));
        game.Tap("JackpotButtonRight");
        // Before the bots add anything, the player holds the whole pot.
        Assert.Equal("Chance: 100%", game.Text("JackpotChance"));
        game.Tap("JackpotStartButton");
        WaitFor(game, () => game.Text("JackpotEndedText") != "");

        List<JackpotSkin> pot = jackpot.JackpotList;
        // A pot is full at 50 skins, the player's one included.
        Assert.Equal(50, pot.Count);
        bool won = game.Save.s_totalJackpotwin == 1;
        Assert.Equal(won ? "You won $" + pot.Sum(s => s.price).ToString("F") + " pot!" : "You lost $4999.00!", game.Text("JackpotEndedText"));
        // A win brings all 50 pot skins on top of the one kept out; a loss leaves only that one.
        Assert.Equal(won ? 51 : 1, game.Save.gameSave.Count);
        Assert.Equal(1, game.Save.s_totalJackpot);
        game.Tap("JackpotBackgroundCollider");
        Assert.Equal("$" + pot[16].price.ToString("F"), game.Text("Price", "JackpotItems0"));
        game.Tap("JackpotConfirmButton");
        // Confirming clears the pot counter for the next round.
        Assert.Equal("0/50", game.Text("JackpotSkinsAmount"));
        game.Tap("InventoryText");
        Assert.Equal((won ? 51 : 1) + " items", game.Text("ItemsText"));
        Assert.Contains(game.Save.gameSave, s => s.uniqueid == kept.uniqueid);
        Assert.Empty(Engine.Errors);

        Assert.Equal(won ? 51 : 1, game.Restart().Save.gameSave.Count);
    }

    [Fact]
    public void JoiningACoinflipOfferFlipsTheCoinAndTheWinnerTakesBothStakes()
    {
        var game = new Play();
        CoinflipScript coinflip = Coinflip(game);
        List<saveInfo> stake = JoinWithItsOwnSkins(game, 0);
        // The stake is the offer's own skins again, so both sides are worth this price and the pot
        // is twice it.
        double opponent = coinflip.c_CurrentOpponentPrice;

        game.Tap("CoinflipMainStartButton");
        WaitFor(game, () => game.Text("CoinflipMainConfirmtext") != "");

        bool won = game.Save.s_totalCoinflipwin == 1;
        Assert.Equal("You " + (won ? "won <color=#FADB47>$" : "lost <color=#f44336>$") + (2 * opponent).ToString("F") + "</color> coinflip!", game.Text("CoinflipMainConfirmtext"));
        Assert.Equal(won ? 2 * stake.Count : 0, game.Save.gameSave.Count);
        Assert.Equal(1, game.Save.s_totalCoinflip);
        game.Tap("CoinflipMainConfirmButton");
        game.Tap("InventoryText");
        Assert.Equal((won ? 2 * stake.Count : 0) + " items", game.Text("ItemsText"));
        Assert.Empty(Engine.Errors);

        Assert.Equal(won ? 2 * stake.Count : 0, game.Restart().Save.gameSave.Count);
    }

    [Fact]
    public void ThePlayersChanceIsHisShareOfTheValuePutIn()
    {
        // Jackpot: the chance shown follows the pot as the bots fill it; the pot is drawn at that chance.
        var game = new Play();
        game.Give(Deagle, 0); // $29.30
        JackpotScript jackpot = Jackpot(game);
        StartJackpot(game, 1, 0);
        game.Wait(5f);
        Assert.InRange(jackpot.JackpotList.Count, 2, 49);
        Assert.Equal("Chance: " + (int)(29.30 / jackpot.totalPrice * 100) + "%", game.Text("JackpotChance"));
        // The chance shown while spinning is the one from when the pot closed.
        WaitFor(game, () => game.Handler.jackpotSpinning);
        Assert.Equal("Chance: " + (int)(29.30 / jackpot.totalPrice * 100) + "%", game.Text("JackpotRunningChance"));

        // Coinflip: each side's chance is its share of both stakes.
        game = new Play();
        game.Give(Deagle, 0);
        CoinflipScript coinflip = Coinflip(game);
        game.Tap("JackpotText");
        game.Tap("CoinflipButton");
        game.Tap("CoinflipCreateButton");
        game.Tap("coinTile", "0");
        game.Tap("CoinflipButtonRight");
        game.Tap("CoinTIcon");
        game.Tap("CoinflipSideAcceptButton");
        WaitFor(game, () => coinflip.CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled);
        double opponent = coinflip.c_CurrentOpponentPrice;
        Assert.Equal("Value: <color=#FADB47>$29.30</color>", game.Text("CoinflipValueT"));
        Assert.Equal("Value: <color=#FADB47>$" + opponent.ToString("F") + "</color>", game.Text("CoinflipValueCT"));
        Assert.Equal("Chance: " + (29.30 / (29.30 + opponent) * 100).ToString("F") + "%", game.Text("CoinflipChanceT"));
        Assert.Equal("Chance: " + (opponent / (29.30 + opponent) * 100).ToString("F") + "%", game.Text("CoinflipChanceCT"));
    }

    [Fact]
    public void AWonPotBringsEveryOtherSkinAndALostOneTakesExactlyTheStake()
    {
        // Jackpot won: ten knives against the easiest bots hold more than 99% of the pot.
        var game = new Play();
        // Ten StatTrak Factory New knives and a Factory New Bizon. Only the ten best go in, so the
        // Bizon stays.
        saveInfo[] mine = Enumerable.Range(0, 11).Select(i => game.Give(i < 10 ? Knife : Bizon, 0, i < 10)).ToArray();
        JackpotScript jackpot = PlayJackpot(game, 10, 0);
        Assert.StartsWith("You won", game.Text("JackpotEndedText"));
        List<JackpotSkin> others = jackpot.JackpotList.Where(s => mine.All(m => m.uniqueid != s.uniqueid)).ToList();
        // 50 pot skins minus the player's ten.
        Assert.Equal(40, others.Count);
        Assert.Equal(Keys(mine).Concat(others.Select(s => SkinKey(s.id, s.worn, s.stattrak))).OrderBy(k => k), Keys(game.Save.gameSave).OrderBy(k => k));
        // Earnings count only the bots' skins, to six decimals.
        Assert.Equal(others.Sum(s => s.price), game.Save.s_totalJackpotearn, 6);

        // Jackpot lost: two cheap skins against the hardest bots hold next to nothing; the third stays.
        game = new Play();
        mine = new[] { game.Give(Glock, 0), game.Give(Bizon, 4), game.Give(Bizon, 0) }; // $4.07, $0.08, $0.59
        PlayJackpot(game, 2, 5);
        // The two best, $4.07 + $0.59, go in; the $0.08 Bizon stays.
        Assert.Equal("You lost $4.66!", game.Text("JackpotEndedText"));
        Assert.Equal(new[] { mine[1].uniqueid }, game.Save.gameSave.Select(s => s.uniqueid));
        Assert.Equal(4.66, game.Save.s_totalJackpotlost, 6);

        // Coinflip, joined with skins worth the offer, until it has been won once and lost once.
        var seen = new HashSet<bool>();
        // Up to 29 seeds, spread over the six offers, until both a win and a loss are seen.
        for (int seed = 1; seen.Count < 2 && seed < 30; seed++)
        {
            game = new Play(seed);
            CoinflipScript coinflip = Coinflip(game);
            List<saveInfo> stake = JoinWithItsOwnSkins(game, seed % 6);
            // quality2 holds the wear plus 5 for StatTrak: 7 is StatTrak Field-Tested.
            List<string> theirs = coinflip.c_CurrentOpponentWeps.Select(w => SkinKey(w.id2, w.quality2 % 5, w.quality2 >= 5)).ToList();
            game.Tap("CoinflipMainStartButton");
            WaitFor(game, () => game.Text("CoinflipMainConfirmtext") != "");
            bool won = game.Save.s_totalCoinflipwin == 1;
            seen.Add(won);
            Assert.Equal((won ? Keys(stake).Concat(theirs) : new string[0]).OrderBy(k => k), Keys(game.Save.gameSave).OrderBy(k => k));
            Assert.Equal(coinflip.c_CurrentOpponentPrice, won ? game.Save.s_totalCoinflipearn : game.Save.s_totalCoinfliplost, 6);
        }
        Assert.Equal(2, seen.Count);
    }

    [Fact]
    public void CasesAndKeysCannotGoIntoAJackpotOrACoinflip()
    {
        var game = new Play();
        game.Give(Case, 4); // $6.17
        game.Give(Key, 4); // $2.73
        game.Give(Deagle, 0);
        game.Tap("JackpotText");
        game.Tap("JackpotButton");
        game.Tap("JackpotAddButton");
        // Cases and keys are not listed for either game, so only the Desert Eagle shows.
        Assert.Equal(new[] { "Desert Eagle" }, Shown(Jackpot(game).JackpotContractInventory));
        game.Tap("JackpotButtonLeft");
        game.Tap("JackpotCoinflipButton");
        game.Tap("CoinflipButton");
        game.Tap("CoinflipCreateButton");
        Assert.Equal(new[] { "Desert Eagle" }, Shown(Coinflip(game).coinflipInventory));

        // Nor do the bots bring any: not the coinflip offers, not the skins they add to a pot.
        List<Weapon> weapons = game.Weapons;
        // Cases and keys are the items whose names begin with "Simulated".
        Func<int, bool> banned = id => weapons[id].name.StartsWith("Simulated");
        Assert.DoesNotContain(game.Handler.c_CflipWeapons.SelectMany(o => o), w => banned(w.id));
        game = new Play();
        game.Give(Deagle, 0);
        Assert.DoesNotContain(PlayJackpot(game, 1, 5).JackpotList, s => banned(s.id));
    }

    // A jackpot started (StartJackpot), then the draw and the strip waited for.
    static JackpotScript PlayJackpot(Play game, int skins, int level)
    {
        StartJackpot(game, skins, level);
        WaitFor(game, () => game.Text("JackpotEndedText") != "");
        return Jackpot(game);
    }

    // Puts the player's best skins in against bots of that level and starts the jackpot.
    static void StartJackpot(Play game, int skins, int level)
    {
        game.Tap("JackpotText");
        game.Tap("JackpotButton");
        for (int i = 0; i < level; i++)
        {
            game.Tap("JackpotDiffButton");
        }
        game.Tap("JackpotAddButton");
        for (int i = 0; i < skins; i++)
        {
            game.Tap("jackTile", "0");
        }
        game.Tap("JackpotButtonRight");
        game.Tap("JackpotStartButton");
    }

    // From the casino header to the coinflip offers: opens offer i and joins it with skins the player is given that
    // are worth exactly what the offer holds.
    static List<saveInfo> JoinWithItsOwnSkins(Play game, int offer)
    {
        game.Tap("JackpotText");
        game.Tap("CoinflipButton");
        game.Tap("c_JoinButton" + offer);
        List<saveInfo> stake = Coinflip(game).c_CurrentOpponentWeps.Select(w => game.Give(w.id2, w.quality2 % 5, w.quality2 >= 5)).ToList();
        game.Tap("CoinflipOfferJoinButton");
        foreach (saveInfo skin in stake)
        {
            game.Tap("coinTile", "0");
        }
        game.Tap("CoinflipButtonRight");
        return stake;
    }

    // The weapon names on the active tiles of a skin list.
    static string[] Shown(GameObject tiles) =>
        tiles.GetComponentsInChildren<TextMesh>().Where(t => t.name == "itemName").Select(t => t.text).ToArray();

    static void WaitFor(Play game, Func<bool> done)
    {
        // Waits up to 120 seconds of play, then fails if the condition still does not hold.
        for (int i = 0; i < 120 && !done(); i++)
        {
            game.Wait(1f);
        }
        Assert.True(done());
    }

    // A skin told apart by kind, wear and StatTrak, whichever list it comes from.
    static string SkinKey(int id, int worn, bool stattrak) => id + ":" + worn + ":" + stattrak;

    static IEnumerable<string> Keys(IEnumerable<saveInfo> skins) => skins.Select(s => SkinKey(s.id, s.worn, s.stattrak));

    static JackpotScript Jackpot(Play game) => game.Handler.Jackpot.GetComponent<JackpotScript>();

    static CoinflipScript Coinflip(Play game) => game.Handler.coinflipScript.GetComponent<CoinflipScript>();
}
