/*
 * Drives the roulette screen through Play: a helper sets and saves the gem balance and opens the
 * screen, bets are typed into the bet field and placed by tapping a colour, and a spin is waited
 * out for ten seconds. Results are read from the newest history text, RouletteLastText0, and
 * checked against the balance, the result text, the wheel's position and, after a restart, the
 * saved XP and counters. Further tests check how a bet is clamped by the balance and by 100,000,
 * refused below 10 or when typed badly, and that spinning with nothing on a colour changes
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Roulette: gems bet on red (1-7, pays twice), green (0, fourteen times) or black (8-14, twice), from the gambling
// menu (JackpotText, RouletteButton).
public class RouletteTests
{
    [Fact]
    public void ASpinTakesTheBetOnRedStopsTheWheelOnTheDrawnNumberPaysRedTwiceAndSavesBalanceXPAndCounters()
    {
        var game = Roulette(1000);
        // Placing the bet takes it off the balance at once, before any spin: 1000 - 100 = 900.
        Bet(game, "100", "RouletteRedButton");
        Assert.Equal("900", game.Text("RouletteBalanceNumber"));
        Assert.Equal("100", game.Text("RouletteRedBet"));

        game.Tap("RouletteSpinButton");
        game.Wait(10f);

        int number = int.Parse(game.Text("RouletteLastText0"));
        bool won = number >= 1 && number <= 7;
        // A red win returns the 100 bet doubled, 900 + 200 = 1100; a loss keeps 900.
        int gems = won ? 1100 : 900;
        // The wheel's resting position must agree with the number written into the history.
        Assert.Equal(number, Wheel(game));
        Assert.Equal(gems, game.Save.p_currentGem);
        Assert.Equal((gems - 100).ToString("N0"), game.Text("RouletteBalanceNumber")); // the bet stays on red
        Assert.Equal(won ? "<color=#4FB82AFF>You win!</color>\n" : "<color=#C11B1BFF>You lose!</color>\n", game.Text("RouletteResultText"));
        Assert.Equal(won ? "+100" : "-100", game.Text("RouletteResultNumber"));
        // The gem stands right after the number shown, its glyphs measured in the font (1.6 wide each in the stand-in's).
        Assert.Equal(-0.032f + 1.6f * 4, game.Handler.RouletteResultGem.transform.localPosition.x, 3);
        Assert.True(game.Handler.RouletteResult.activeSelf);
        Assert.Empty(Engine.Errors);

        var again = game.Restart();
        Assert.Equal(gems, again.Save.p_currentGem);
        // The spin also gives rank XP, 4 after a win and 2 after a loss, and the earn or lost
        // counter takes the net 100.
        Assert.Equal(won ? 4 : 2, again.Save.p_currentXP);
        Assert.Equal(1, again.Save.s_totalRoulette);
        Assert.Equal(won ? 100 : 0, again.Save.s_totalRouletteearn);
        Assert.Equal(won ? 0 : 100, again.Save.s_totalRoulettelost);
    }

    [Fact]
    public void EachColourPaysItsMultipleOfItsBetOnlyWhenTheDrawnNumberIsItsColourAndTheLastNineNumbersShow()
    {
        var game = Roulette(1000);
        Bet(game, "10", "RouletteRedButton"); // bets this small earn too little XP to rank up (a reward in gems)
        Bet(game, "20", "RouletteGreenButton");
        Bet(game, "30", "RouletteBlackButton");
        var drawn = new List<int>();
        // Spins go on until at least ten are drawn and every colour has come up, so all nine
        // history slots are filled and each payout branch is checked.
        while (drawn.Count < 10 || !drawn.Contains(0) || !drawn.Any(n => n <= 7 && n > 0) || !drawn.Any(n => n >= 8))
        {
            int gems = game.Save.p_currentGem;
            game.Tap("RouletteSpinButton");
            game.Wait(10f);
            int number = int.Parse(game.Text("RouletteLastText0"));
            // 60 is staked per spin: green pays 280 (+220), red pays 20 (-40), black pays 60 (0,
            // shown as +0 because zero takes the first format section).
            int paid = number == 0 ? 20 * 14 : number <= 7 ? 10 * 2 : 30 * 2;
            Assert.Equal(gems - 60 + paid, game.Save.p_currentGem);
            Assert.Equal((paid - 60).ToString("+0;-0"), game.Text("RouletteResultNumber"));
            // Inserted at the front so drawn[0] is the newest number, as RouletteLastText0 is.
            drawn.Insert(0, number);
            Assert.True(drawn.Count <= 30, "30 spins draw every colour");
        }

        // Green, red and black, chosen by the same 0, 1-7 and 8-14 split as the payout.
        Color32[] colour = { new Color32(39, 173, 95, 255), new Color32(184, 55, 46, 255), new Color32(71, 71, 71, 255) };
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(drawn[i].ToString(), game.Text("RouletteLastText" + i));
            Assert.Equal((Color)colour[drawn[i] == 0 ? 0 : drawn[i] <= 7 ? 1 : 2], game.Handler.RouletteLastSprite[i].color);
        }
        Assert.Equal(drawn.Count, game.Save.s_totalRoulette);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheBetStaysWithinTheBalanceAnd100000TheColoursTakeNoMoreThanTheBalanceInAllAndABetUnder10CannotBePlaced()
    {
        var game = Roulette(250);
        // A preset larger than the balance is clamped to it: 1000 becomes 250.
        game.Tap("Roulette1000");
        Assert.Equal("250", game.Text("RouletteBetText"));
        // Adding 10 would pass the balance, so the bet stays and the balance number flashes red
        // for less than 0.6 s.
        game.Tap("Roulette10");
        Assert.Equal("250", game.Text("RouletteBetText"));
        Assert.Equal((Color)new Color32(255, 0, 0, 255), game.Handler.RouletteBalanceNumber.color); // flashes red
        game.Wait(0.6f);
        Assert.Equal((Color)new Color32(255, 255, 255, 255), game.Handler.RouletteBalanceNumber.color);
        game.Tap("Roulette1/2");
        Assert.Equal("125", game.Text("RouletteBetText"));
        // Doubling 125 gives 250, and doubling again is held at the 250 balance.
        game.Tap("Roulettex2");
        game.Tap("Roulettex2");
        Assert.Equal("250", game.Text("RouletteBetText"));

        Bet(game, "200", "RouletteRedButton");
        // Black takes only what the balance still holds, 250 - 200 = 50, though the bet field
        // reads 200.
        game.Tap("RouletteBlackButton"); // only the 50 left
        game.Tap("RouletteGreenButton"); // nothing left: flashes red
        Assert.Equal(new[] { "200", "0", "50", "0" }, new[] { "RouletteRedBet", "RouletteGreenBet", "RouletteBlackBet", "RouletteBalanceNumber" }.Select(t => game.Text(t)));
        Assert.Equal((Color)new Color32(255, 0, 0, 255), game.Handler.RouletteBalanceNumber.color);

        game.Tap("RouletteClear");
        // Nine is below the minimum of 10, so red stays at 0 and the spin button stays grey.
        Bet(game, "9", "RouletteRedButton");
        Assert.Equal("0", game.Text("RouletteRedBet"));
        Assert.True(game.Handler.RouletteSpinGray.activeSelf);

        game.Save.p_currentGem = 500000;
        game.Tap("RouletteMax");
        // With 500,000 gems the maximum bet is capped at 100,000, and a typed 250,000 is capped
        // the same way.
        Assert.Equal("100,000", game.Text("RouletteBetText"));
        game.Tap("RouletteBet");
        game.Type("250000");
        Assert.Equal("100,000", game.Text("RouletteBetText"));
        game.Tap("RouletteRedButton");
        // A second tap does not push red past 100,000, so only one 100,000 leaves the balance.
        game.Tap("RouletteRedButton");
        Assert.Equal("100,000", game.Text("RouletteRedBet"));
        Assert.Equal("400,000", game.Text("RouletteBalanceNumber"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATypedBetThatIsNotANumberLeavesTheBetAsItWas()
    {
        var game = Roulette(1000);
        game.Tap("RouletteBet");
        game.Type("300");
        // 3O0 holds a letter O and 99999999999 is beyond int range; neither replaces the 300 typed
        // before.
        foreach (string typed in new[] { "3O0", "99999999999" })
        {
            game.Tap("RouletteBet");
            game.Type(typed);
            Assert.Equal("300", game.Text("RouletteBetText"));
            Assert.Equal(300, game.Handler.currentBet);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SpinningWithNoBetOnAColourDoesNothing()
    {
        var game = Roulette(1000);
        game.Tap("RouletteSpinButton");
        // A bet amount alone is not enough: nothing is on a colour, so the second spin also does
        // nothing.
        game.Tap("Roulette100");
        game.Tap("RouletteSpinButton");
        game.Wait(10f);

        // No spin ran, no history entry appeared, the balance is untouched, and after the restart
        // no spin is counted.
        Assert.False(game.Handler.rouletteSpinning);
        Assert.Equal("", game.Text("RouletteResultNumber"));
        Assert.False(game.Handler.RouletteLastSprite[0].gameObject.activeSelf);
        Assert.Equal("1,000", game.Text("RouletteBalanceNumber"));
        var again = game.Restart();
        Assert.Equal(1000, again.Save.p_currentGem);
        Assert.Equal(0, again.Save.s_totalRoulette);
        Assert.Empty(Engine.Errors);
    }

    // A game whose player has these gems (and the save holds them), on the roulette.
    static Play Roulette(int gems)
    {
        var game = new Play();
        game.Save.p_currentGem = gems;
        // Saved at once so that a later Restart reads the same starting balance.
        game.Save.Save();
        game.Tap("JackpotText");
        game.Tap("RouletteButton");
        return game;
    }

    static void Bet(Play game, string amount, string colour)
    {
        game.Tap("RouletteBet");
        game.Type(amount);
        // Tapping the colour places the bet field's current amount on it.
        game.Tap(colour);
    }

    // The number under the pointer where the wheel stopped: its fields, 0.637 wide, hold these numbers.
    static int Wheel(Play game)
    {
        int[] fields = { 14, 1, 13, 2, 12, 3, 11, 4, 10, 5, 9, 6, 8, 7, 0 };
        // The offset left of -7.6251 divided by the field width picks the field: at x = -7.6251 -
        // 0.9 the index is 1.41, truncated to 1, which is number 1.
        return fields[(int)((-7.6251f - game.Handler.RouletteWheel.transform.localPosition.x) / 0.63733315f)];
    }
}
