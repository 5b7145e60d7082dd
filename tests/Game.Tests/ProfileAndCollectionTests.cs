/*
 * Drives the profile and collection screens through Play as a player would, then checks both the
 * screen text and the save fields, and most tests restart on the same save folder to show the
 * values persisted. Collection progress is seeded by setting flags in p_collectionItemsz, indexed
 * as a skin id times 15 plus a quality slot, with slots 0-4 for the plain qualities and 5-9 for
 * the StatTrak ones. Rank and XP are seeded by writing p_currentLevel and p_currentXP before
 * opening a case, and the XP gained is recomputed from the last skin by XPFor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The profile (nickname, avatar, rank and XP) and the collection (every skin ever owned, its rank and rewards).
public class ProfileAndCollectionTests
{
    [Fact]
    public void ANewNicknameAndAvatarSurviveARestart()
    {
        var game = new Play();
        game.Tap("ProfileButton");
        game.Rename("Nova");
        game.Tap("ChangeAvatarRight");
        game.Tap("ChangeAvatarRight");
        // Tile names are avatar numbers; tile 20 must be active and tappable after two pages
        // right, and the chosen sprite carries the same name.
        game.Tap("avtrTile", "20");
        game.Tap("homeIcon");
        Assert.Equal("Nova", game.Text("PlayerName"));
        Assert.Equal("20", game.Handler.PlayerAvatar.sprite.name);
        Assert.Empty(Engine.Errors);

        var again = game.Restart();
        again.Tap("ProfileButton");

        Assert.Equal(20, again.Save.p_currentAvatar);
        Assert.Equal("Change Nickname - Nova", again.Text("ChangeNickname"));
        // After the restart, child 0 of tile 20 must be active, so the saved choice reaches the
        // avatar grid as well as the header sprite.
        Assert.True(again.Handler.AvatarTiles.transform.Cast<Transform>().Single(t => t.name == "20").GetChild(0).gameObject.activeSelf);
        again.Tap("homeIcon");
        Assert.Equal("Nova", again.Text("PlayerName"));
        Assert.Equal("20", again.Handler.PlayerAvatar.sprite.name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OwningNewSkinsRaisesTheCollectionCountAndARankUpPaysOnce()
    {
        var game = new Play();
        // 299 of the 300 items the first collection rank asks: every quality of the first knives.
        foreach (int i in game.Weapons.Where(w => w.name.StartsWith("Bayonet |") || w.name.StartsWith("Bowie |")).SelectMany(w => Enumerable.Range(w.id * 15, 10)).Take(299))
        {
            // Ten slots per knife are taken in id order and cut at 299, so that the one new skin
            // from the case is what reaches the 300 the first rank asks.
            game.Save.p_collectionItemsz[i] = true;
        }
        VisitCollection(game);
        // 299/6860 is 4.36% and shows as 4%; the seeded knives add nothing to the Weapon Case 1
        // counter.
        Assert.Equal("Overall Progress: 299/6860 (4%)", game.Text("CollectionProgressText"));
        Assert.Equal("Recruit", game.Text("CollectionRankText"));
        Assert.Equal("0/90", game.Text("CollectionItemProgress", "Weapon Case 1"));
        Assert.False(game.Handler.swipeScript.RankUpPageActive);
        game.Tap("CollectionCasinoBack");

        // OpenCase picks case1 and confirms the win; the skin must be new to the collection for
        // the count to reach 300, which the 1/90 below confirms.
        game.OpenCase();
        VisitCollection(game);

        Assert.Equal("Overall Progress: 300/6860 (4%)", game.Text("CollectionProgressText"));
        Assert.Equal("1/90", game.Text("CollectionItemProgress", "Weapon Case 1"));
        Assert.Equal("Private I", game.Text("CollectionRankText"));
        Assert.True(game.Handler.swipeScript.RankUpPageActive);
        // The rank-up page opens before its reward is paid: gems are still 0 here and arrive
        // during the ten seconds waited.
        Assert.Equal(0, game.Save.p_currentGem);
        game.Wait(10f);
        int gems = game.Save.p_currentGem;
        Assert.InRange(gems, 1, 250);
        Assert.Equal("Private I", game.Text("RankUpText"));
        // The page shows the same amount that was added to p_currentGem, formatted with N0.
        Assert.Equal("+" + gems.ToString("N0"), game.Text("RankUpRewardNumber"));
        game.Tap("RankUpConfirm");
        Assert.False(game.Handler.swipeScript.RankUpPageActive);

        game.Tap("CollectionCasinoBack");
        VisitCollection(game);
        Assert.False(game.Handler.swipeScript.RankUpPageActive);
        // Visiting the collection again, in this run and after a restart, must not reopen the page
        // or pay again; the balance stays at the single reward.
        var again = game.Restart();
        VisitCollection(again);
        again.Wait(10f);

        Assert.False(again.Handler.swipeScript.RankUpPageActive);
        Assert.Equal(gems, again.Save.p_currentGem);
        Assert.Equal("Private I", again.Text("CollectionRankText"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ANicknameKeepsAtMostSixteenCharactersAndAnEmptyOneChangesNothing()
    {
        var game = new Play();
        game.Tap("ProfileButton");

        game.Rename("SixteenCharacter");
        Assert.Equal("SixteenCharacter", game.Save.p_nickname);
        game.Rename("SeventeenCharacte");
        // The seventeenth character is dropped rather than the whole name being refused.
        Assert.Equal("SeventeenCharact", game.Save.p_nickname);
        // An empty name leaves both the saved nickname and the profile label as they were.
        game.Rename("");
        Assert.Equal("SeventeenCharact", game.Save.p_nickname);
        Assert.Equal("Change Nickname - SeventeenCharact", game.Text("ChangeNickname"));

        Assert.Equal("SeventeenCharact", game.Restart().Save.p_nickname);
    }

    [Fact]
    public void XPBeyondARankCarriesIntoTheNextRankAndEachRankUpPaysGems()
    {
        var game = new Play();
        // Level 0 takes 50 XP, so 48 plus any case skin (at least 5 XP) crosses it; a 7 XP skin
        // leaves 48 + 7 - 50 = 5.
        game.Save.p_currentXP = 48;
        game.OpenCase();
        int xp = XPFor(game.Save.gameSave.Last()), gems = game.Save.p_currentGem;

        Assert.Equal(1, game.Save.p_currentLevel);
        Assert.Equal(48 + xp - 50, game.Save.p_currentXP);
        Assert.InRange(gems, 100, 350);
        Assert.Equal("Silver 2", game.Text("RankupText"));
        Assert.Equal("+" + gems.ToString("N0"), game.Text("RewardNumber"));
        game.Tap("InventoryText");
        Assert.Equal("Silver 2", game.Text("RankText"));
        // xp - 2 is the same remainder as 48 + xp - 50, shown against the 200 the next rank asks.
        Assert.Equal("XP: " + (xp - 2) + "/200", game.Text("XPText"));

        // Past The Global Elite every rank asks 3000 XP.
        game.Save.p_currentLevel = 18;
        // One XP short of 3000, so everything the skin brings except 1 carries into level 19.
        game.Save.p_currentXP = 2999;
        game.OpenCase();
        xp = XPFor(game.Save.gameSave.Last());

        Assert.Equal(19, game.Save.p_currentLevel);
        Assert.Equal(xp - 1, game.Save.p_currentXP);
        // This rank's reward is measured as the rise over the balance left by the first rank-up.
        Assert.InRange(game.Save.p_currentGem - gems, 1900, 2150);
        Assert.Equal("The Global Elite 2", game.Text("RankupText"));
        game.Tap("InventoryText");
        Assert.Equal("The Global Elite 2", game.Text("RankText"));
        Assert.Equal("XP: " + (xp - 1) + "/3000", game.Text("XPText"));
    }

    [Fact]
    public void TheCollectionCountsStatTrakQualitiesOnlyWhereACaseHasThem()
    {
        var game = new Play();
        // A Factory New and a StatTrak Factory New of a Weapon Case 1 skin and of a Dust 2 souvenir skin.
        foreach (int id in new[] { 88, 28 })
        {
            // Slot +4 is Factory New and +9 StatTrak Factory New; the souvenir skin has no
            // StatTrak qualities, so its +9 flag is not counted, giving 3 overall rather than 4.
            game.Save.p_collectionItemsz[id * 15 + 4] = true;
            game.Save.p_collectionItemsz[id * 15 + 9] = true;
        }
        VisitCollection(game);

        Assert.Equal("Overall Progress: 3/6860 (0%)", game.Text("CollectionProgressText"));
        Assert.Equal("2/90", game.Text("CollectionItemProgress", "Weapon Case 1"));
        game.Tap("colCase", "0");
        // 2/90 is 2.2% and shows as 2%; skin 88 shows 2 of its 10 qualities.
        Assert.Equal("Current Progress: 2/90 (2%)", game.Text("CollectionItemProgressText"));
        Assert.Equal("2/10", game.Text("itemsCollected", "88"));
        game.Tap("colItem", "88");
        Assert.Equal("Item Progress: 2/10 (20%)", game.Text("CollectionCheckItemProgress"));
        game.Tap("CollectionCheckBackButton");
        game.Tap("CollectionItemButton");

        // The souvenirs lie at the foot of the case list: swiped up into view.
        for (int i = 0; i < 6; i++)
        {
            // Six swipes of 4 world units bring the Dust 2 Souvenir column, case tile 25, far
            // enough to be active and tappable.
            SwipeUp(4f);
        }
        Assert.Equal("1/80", game.Text("CollectionItemProgress", "Dust 2 Souvenir"));
        game.Tap("colCase", "25");
        Assert.Equal("Current Progress: 1/80 (1%)", game.Text("CollectionItemProgressText"));
        // The souvenir skin has 5 qualities in all, so its single Factory New counts as 1/5, or
        // 20%.
        Assert.Equal("1/5", game.Text("itemsCollected", "28"));
        game.Tap("colItem", "28");
        Assert.Equal("Item Progress: 1/5 (20%)", game.Text("CollectionCheckItemProgress"));
        Assert.Empty(Engine.Errors);
    }

    static void VisitCollection(Play game)
    {
        // JackpotText opens the gambling menu, which also holds the collection button.
        game.Tap("JackpotText");
        game.Tap("CollectionButton");
    }

    // The rank XP a skin from a case brings: by its rarity, and 3 more for StatTrak.
    static int XPFor(saveInfo skin) => new[] { 5, 6, 7, 8, 9, 10, 10 }[skin.quality] + (skin.stattrak ? 3 : 0);

    // A finger drawn up the collection's list by that distance (world units), held still before it lifts.
    static void SwipeUp(float distance)
    {
        // Turns a world point raised by up into the screen position the simulated touch needs.
        Vector2 At(float up) => Camera.main.WorldToScreenPoint(new Vector3(20f, -2.5f + up, 0f));
        Input.SetTouch(At(0f), TouchPhase.Began);
        Engine.Frame();
        // Moves in 0.5 steps, one frame each, so a swipe of 4 sends eight Moved touches ending
        // exactly at the distance; 0.5 adds up in float without drift.
        for (float up = 0.5f; up <= distance; up += 0.5f)
        {
            Input.SetTouch(At(up), TouchPhase.Moved);
            Engine.Frame();
        }
        // The Ended touch repeats the last Moved position, a zero-length final step.
        Input.SetTouch(At(distance), TouchPhase.Ended);
        Engine.Frame();
    }

}
