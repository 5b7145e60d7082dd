/*
 * Runs the game's betting and shop screens from one MonoBehaviour that holds the scene references
 * and the shared state. It adds and removes inventory entries in sScript.gameSave after jackpot
 * and coinflip rounds, settles roulette bets against the gem balance, prices and confirms shop
 * purchases, and generates random coinflip offers. Start wires up cached components, sprite
 * dictionaries and helper scripts first, because the later methods read sScript, pricez, itemz,
 * cScr and jackpotScript without checks. Inventory changes mark a per-weapon slot in
 * p_collectionItemsz at id * 15 plus a quality index from 0 to 9, the same index used into each
 * price entry's p_price. Each round-result method ends with sScript.Save(), and the batch helper
 * skips saving so its caller saves once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
public partial class touchHandler : MonoBehaviour
{
   public int SelectedCase = -1;
   public int CaseType = -1;
    int[] bannedWeapons = new int[] { 679, 43, 44, 64, 65, 49, 0, 1, 73, 13, 680, 681, 829, 830 };
    public int[] bannedWeaponsJackpot = new int[] { };

    Color32 c_buttongray = new Color32(93, 93, 93, 255);
    Color32 c_buttongreen = new Color32(91, 184, 93, 255);

    public List<saveInfo> conSorted = new List<saveInfo>();
    public List<saveInfo> contractSelectedItems = new List<saveInfo>();
    public List<Weapon> list = new List<Weapon>();

    public Dictionary<string, Sprite> dictSprites = new Dictionary<string, Sprite>();

    public List<GameObject> bragsounds = new List<GameObject>();

    public List<CoinflipOffer> c_CflipPlayers = new List<CoinflipOffer>();
    public List<List<CoinflipWeapon>> c_CflipWeapons = new List<List<CoinflipWeapon>>();

    /// <summary>
    /// Nine slots for the most recent roulette results. RouletteRefresh2 trims RouletteLastBetList
    /// to the same nine and hides any slot without an entry.
    /// </summary>
    public SpriteRenderer[] RouletteLastSprite = new SpriteRenderer[9];
    public TextMesh[] RouletteLastText = new TextMesh[9];
    public List<int> RouletteLastBetList = new List<int>();
    public List<int> RouletteNextBetList = new List<int>();
    public float rouletteRandomRed = 46.66f;
    public float rouletteRandomGreen = 46.66f;
    int[] RouletteConvertNumber = new int[] { 14, 1, 13, 2, 12, 3, 11, 4, 10, 5, 9, 6, 8, 7, 0 };

    /// <summary>
    /// Records a won skin and saves at once. Only id, quality, worn and stattrak are read from the
    /// argument; the new entry gets the freshly incremented openedCases counter. The collection
    /// slot is id * 15 + (stattrak ? 9 : 4) - worn, so worn 0 to 4 maps to quality 4 down to 0, or
    /// 9 down to 5 for stattrak. For example, id 3 with worn 1 and no stattrak gives 45 + 3 = 48,
    /// and stattrak with worn 0 gives 54.
    /// </summary>
    void AddSkin(saveInfo skin)
    {
        sScript.openedCases++;
        sScript.gameSave.Add(new saveInfo(sScript.openedCases, skin.id, skin.quality, skin.worn, skin.stattrak));
        int index = 4;
        if (skin.stattrak == true)
        {
            index = 4 + 5;
        }
        index -= skin.worn;
        sScript.p_collectionItemsz[skin.id * 15 + index] = true;
        sScript.Save();
    }

    /// <summary>
    /// Does the same bookkeeping as AddSkin but does not save, for loops that add several skins and
    /// then save once at the end.
    /// </summary>
    void AddSkinNoSave(saveInfo skin)
    {
        sScript.openedCases++;
        sScript.gameSave.Add(new saveInfo(sScript.openedCases, skin.id, skin.quality, skin.worn, skin.stattrak));
        int index = 4;
        if (skin.stattrak == true)
        {
            index = 4 + 5;
        }
        index -= skin.worn;
        sScript.p_collectionItemsz[skin.id * 15 + index] = true;
    }

    /// <summary>
    /// Credits a won jackpot pot. Every skin in JackpotList whose uniqueid matches none of
    /// contractSelectedItems is added, so the player's own staked items are not added a second
    /// time; JackpotLost is the path that removes those. gain sums the prices of the added skins
    /// only and feeds the earnings statistic.
    /// </summary>
    public void JackpotWon()
    {
        double gain = 0;
        foreach (JackpotSkin skin in jackpotScript.JackpotList)
        {
            if (!contractSelectedItems.Exists(o => o.uniqueid == skin.uniqueid))
            {
                // The quality comes from the weapon database entry, not from the jackpot skin.
                AddSkinNoSave(new saveInfo(sScript.openedCases, skin.id, itemz.WeaponsDatabase[skin.id].quality, skin.worn, skin.stattrak));
                gain += skin.price;
            }
        }
        sScript.s_totalJackpot++;
        sScript.s_totalJackpotwin++;
        sScript.s_totalJackpotearn += gain;
        sScript.Save();
    }

    /// <summary>
    /// Settles a lost jackpot. Each staked item is priced and removed from gameSave by uniqueid,
    /// and the summed price is added to the lost statistic.
    /// </summary>
    public void JackpotLost()
    {
        double stake = 0;
        for (int i = 0; i < contractSelectedItems.Count; i++)
        {
            // The price index is (stattrak ? 5 : 0) + 4 - worn, the same layout as the collection
            // slots. For example, stattrak with worn 1 reads p_price[8].
            double price = pricez.PricesDatabase[contractSelectedItems[i].id].p_price[(contractSelectedItems[i].stattrak ? 5 : 0) + 4 - contractSelectedItems[i].worn];
            // Items priced at zero or below add nothing to the stake but are still removed from
            // gameSave.
            if (price > 0)
            {
                stake += price;
            }
            // FindWeaponIndex returns -1 when no saved entry has this uniqueid.
            sScript.gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
        }
        sScript.s_totalJackpot++;
        sScript.s_totalJackpotlose++;
        sScript.s_totalJackpotlost += stake;
        sScript.Save();
    }

    /// <summary>
    /// Credits every opponent weapon of the current coinflip and adds the opponent's total price to
    /// earnings.
    /// </summary>
    public void CoinflipWon()
    {
        for (int i = 0; i < cScr.c_CurrentOpponentWeps.Count; i++)
        {
            // quality2 packs stattrak and wear together. Values of 5 and up mean stattrak with
            // worn = quality2 - 5, so 7 gives stattrak with worn 2; values below 5 are the wear as
            // is.
            bool stattrak = cScr.c_CurrentOpponentWeps[i].quality2 >= 5;
            int worn = cScr.c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0);
            int id = cScr.c_CurrentOpponentWeps[i].id2;
            AddSkinNoSave(new saveInfo(sScript.openedCases, id, itemz.WeaponsDatabase[id].quality, worn, stattrak));
        }
        sScript.s_totalCoinflip++;
        sScript.s_totalCoinflipwin++;
        sScript.s_totalCoinflipearn += cScr.c_CurrentOpponentPrice;
        sScript.Save();
    }

    /// <summary>
    /// Removes each of the player's staked coinflip items from gameSave by uniqueid and records the
    /// player's total price as lost.
    /// </summary>
    public void CoinflipLost()
    {
        for (int i = 0; i < cScr.c_CurrentPlayer.Count; i++)
        {
            sScript.gameSave.RemoveAt(FindWeaponIndex(cScr.c_CurrentPlayer[i]));
        }
        sScript.s_totalCoinflip++;
        sScript.s_totalCoinfliplose++;
        sScript.s_totalCoinfliplost += cScr.c_CurrentPlayerPrice;
        sScript.Save();
    }

    /// <summary>
    /// Redraws the roulette panel from current state: the result history, the clamped bets, the
    /// gray overlays that block buttons, and the balance labels. It reads sScript but never writes
    /// to it, so callers save separately.
    /// </summary>
    void RouletteRefresh2()
    {
        // History is kept newest first, because RouletteFinish inserts at index 0, so trimming
        // past nine drops the oldest results.
        if (RouletteLastBetList.Count > 9)
        {
            RouletteLastBetList.RemoveRange(9, (RouletteLastBetList.Count - 9));
        }

        for (int i = 0; i < 9; i++)
        {
            if (i < RouletteLastBetList.Count)
            {
                RouletteLastSprite[i].gameObject.SetActive(true);
                RouletteLastText[i].text = RouletteLastBetList[i].ToString("N0");
                // The colours follow the payout bands in RoulettePreFinish: 0 is green, 1 to 7
                // red, and 8 and above gray.
                if (RouletteLastBetList[i] == 0)
                {
                    RouletteLastSprite[i].color = new Color32(39, 173, 95, 255);
                }
                else if (RouletteLastBetList[i] < 8)
                {
                    RouletteLastSprite[i].color = new Color32(184, 55, 46, 255);
                }
                else
                {
                    RouletteLastSprite[i].color = new Color32(71, 71, 71, 255);
                }
                continue;
            }
            RouletteLastSprite[i].gameObject.SetActive(false);
        }

        // restrict bet
        if (currentBet > sScript.p_currentGem)
        {
            // The stake field is clamped to the balance first, then to 100000, then to 0. For
            // example, a balance of 250 with a bet of 400 leaves the bet at 250.
            currentBet = sScript.p_currentGem;
        }
        if (currentBet > 100000)
        {
            currentBet = 100000;
        }
        if (currentBet < 0)
        {
            currentBet = 0;
        }
        // Each colour bet is held between 0 and 100000 on its own; the check of their combined
        // total against the balance comes after.
        if (currentBetRed > 100000)
        {
            currentBetRed = 100000;
        }
        if (currentBetGreen > 100000)
        {
            currentBetGreen = 100000;
        }
        if (currentBetBlack > 100000)
        {
            currentBetBlack = 100000;
        }
        if (currentBetRed < 0)
        {
            currentBetRed = 0;
        }
        if (currentBetGreen < 0)
        {
            currentBetGreen = 0;
        }
        if (currentBetBlack < 0)
        {
            currentBetBlack = 0;
        }
        // restrict bet end

        if (currentBetRed + currentBetGreen + currentBetBlack > sScript.p_currentGem)
        {
            // If the three colour bets together exceed the balance, all of them are cleared rather
            // than scaled down. For example, a balance of 500 with red 300 and green 300 resets
            // all three to 0.
            currentBetRed = 0;
            currentBetGreen = 0;
            currentBetBlack = 0;
        }

        // A bet below 10 shows the gray overlay over the bet control.
        if (currentBet < 10)
        {
            RouletteBetGray.gameObject.SetActive(true);
        }
        else
        {
            RouletteBetGray.gameObject.SetActive(false);
        }

        // Spin is blocked unless at least one colour bet reaches 10, and it is always blocked
        // while a spin runs. Because && binds tighter than ||, rouletteSpinning alone is enough to
        // block it.
        if ((currentBetRed < 10) && (currentBetGreen < 10) && (currentBetBlack < 10) || (rouletteSpinning == true))
        {
            RouletteSpinGray.gameObject.SetActive(true);
        }
        else
        {
            RouletteSpinGray.gameObject.SetActive(false);
        }

        // During a spin the back control is covered and DisableMenu(true) is called; both are
        // undone once rouletteSpinning is false.
        if (rouletteSpinning == true)
        {
            RouletteBackGray.gameObject.SetActive(true);
            DisableMenu(true);
        }
        else
        {
            RouletteBackGray.gameObject.SetActive(false);
            DisableMenu(false);
        }

        // The shown balance subtracts the pending colour bets, because gems are only deducted when
        // RoulettePreFinish settles the round.
        RouletteBalanceNumber.text = (sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack).ToString("N0");
        RouletteBetText.text = currentBet.ToString("N0");
        RouletteRedBet.text = currentBetRed.ToString("N0");
        RouletteGreenBet.text = currentBetGreen.ToString("N0");
        RouletteBlackBet.text = currentBetBlack.ToString("N0");

        // Each gem icon is shifted by the rendered width of its number so it sits beside the text.
        // The balance and colour amounts use half the width, and the bet field uses the full
        // width.
        RouletteBalanceGem.transform.localPosition = new Vector3(0.048f + RouletteFont40.GetTextWidth((sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack).ToString("N0")) / 2f, 1.405f, 0f);
        RouletteBetGem.transform.localPosition = new Vector3(-2.186f + RouletteFont40.GetTextWidth(currentBet.ToString("N0")), 0.289f, 0f);
        RouletteRedGem.transform.localPosition = new Vector3(-1.582511f + RouletteFont30.GetTextWidth(currentBetRed.ToString("N0")) / 2f, -0.7649994f, 0f);
        RouletteGreenGem.transform.localPosition = new Vector3(0.1074886f + RouletteFont30.GetTextWidth(currentBetGreen.ToString("N0")) / 2f, -0.7649994f, 0f);
        RouletteBlackGem.transform.localPosition = new Vector3(1.801489f + RouletteFont30.GetTextWidth(currentBetBlack.ToString("N0")) / 2f, -0.7649994f, 0f);

        RouletteBalanceGem.gameObject.SetActive(true);
        RouletteBetGem.gameObject.SetActive(true);
        RouletteRedGem.gameObject.SetActive(true);
        RouletteGreenGem.gameObject.SetActive(true);
        RouletteBlackGem.gameObject.SetActive(true);
    }

    /// <summary>
    /// Applies a roulette result to the gem balance. All three locked bets are taken first; then
    /// green pays 14 times its bet on 0, red pays 2 times on 1 to 7, and black pays 2 times on 8 to
    /// 14. For example, red 100 and black 50 on number 3 gives -150 + 200 = +50. It has to run
    /// before RouletteFinish, which zeroes the locked bets.
    /// </summary>
    void RoulettePreFinish(int number)
    {
        sScript.p_currentGem -= lockedBetRed + lockedBetGreen + lockedBetBlack;
        if (number == 0)
        {
            sScript.p_currentGem += lockedBetGreen * 14;
        }
        if ((number >= 1) && (number <= 7))
        {
            sScript.p_currentGem += lockedBetRed * 2;
        }
        if ((number >= 8) && (number <= 14))
        {
            sScript.p_currentGem += lockedBetBlack * 2;
        }
        sScript.Save();
    }

    /// <summary>
    /// Finishes a spin. It recomputes the same net result as RoulettePreFinish for display, XP and
    /// statistics without changing the balance again, clears the locked bets, adds the number to
    /// the history and plays the win or loss animation.
    /// </summary>
    void RouletteFinish(int number)
    {
        sScript.s_totalRoulette++;

        Vector3 v = RouletteWheel.transform.localPosition;
        // Shifts the wheel by a fixed x offset and keeps y at the value Start also uses.
        RouletteWheel.transform.localPosition = new Vector3(v.x + 28.8449f, 3.773f, 0f);

        RouletteLastBetList.Insert(0, number);

        int p = 0;
        int particles = 0;

        // For red 100, black 50 and number 3, the net result p is -150 + 200 = 50. A net of
        // exactly 0, such as red 100 and black 100 on a red number, takes the win branch.
        p -= lockedBetRed + lockedBetGreen + lockedBetBlack;
        if (number == 0)
        {
            p += lockedBetGreen * 14;
        }
        if ((number >= 1) && (number <= 7))
        {
            p += lockedBetRed * 2;
        }
        if ((number >= 8) && (number <= 14))
        {
            p += lockedBetBlack * 2;
        }
        lockedBetRed = 0;
        lockedBetGreen = 0;
        lockedBetBlack = 0;

        // After settlement the pending bets are checked again against the new balance. The colour
        // bets reset together if they no longer fit, and the stake field is lowered to the
        // balance.
        if (sScript.p_currentGem < currentBetRed + currentBetGreen + currentBetBlack)
        {
            currentBetRed = 0;
            currentBetGreen = 0;
            currentBetBlack = 0;
        }
        if (sScript.p_currentGem < currentBet)
        {
            currentBet = sScript.p_currentGem;
        }
        rouletteSpinning = false;
        if (p < 0)
        {
            lose1.Play();
            // Loss XP is the loss divided by 66 and rounded up, capped at 15. For example, a loss
            // of 150 gives (150 + 65) / 66 = 3.
            int xps = (Mathf.Abs(p) + 65) / 66;
            if (xps > 15)
            {
                xps = 15;
            }
            AddXP(xps);
            // p is negative here, so subtracting it adds the size of the loss.
            sScript.s_totalRoulettelost -= p;
            rouletteResultState = 1;
            RouletteResultText.text = "<color=#C11B1BFF>You lose!</color>\n";
            RouletteResultNumber.text = p.ToString("N0");
            RouletteResultGem.transform.localPosition = new Vector3(-0.032f + RouletteFont40.GetTextWidth(p.ToString("N0")), -0.2589986f, 0f);
            RouletteResult.gameObject.SetActive(true);
            RouletteResultFade.color = new Color32(31, 38, 45, 255);
            RouletteResultFade.gameObject.SetActive(true);
            RouletteResult.transform.localPosition = new Vector3(0f, -1.547f, 0f);
            RouletteResult.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            RouletteResultFade.gameObject.SetActive(true);
            RouletteResultFade.DOColor(new Color32(31, 38, 45, 0), 1f).SetEase(Ease.OutCubic);
            RouletteResult.transform.DOLocalMoveY(-2.08f, 1f).SetEase(Ease.OutCubic);
        }
        else
        {
            sScript.s_totalRouletteearn += p;
            // Win XP is p / 33 rounded up, capped at 15. For example, p = 50 gives (50 + 32) / 33
            // = 2, and p = 0 gives 0.
            int xps = (Mathf.Abs(p) + 32) / 33;
            if (xps > 15)
            {
                xps = 15;
            }
            AddXP(xps);
            // The win sound steps up at 50, 200, 500 and 1500 gems, and from 200 up a brag sound
            // also plays.
            if (p < 50)
            {
                unbox2.GetComponent<AudioSource>().Play();
            }
            else if (p < 200)
            {
                unbox3.GetComponent<AudioSource>().Play();
            }
            else if (p < 500)
            {
                unbox4.GetComponent<AudioSource>().Play();
                PlayBragSound();
            }
            else if (p < 1500)
            {
                unbox5.GetComponent<AudioSource>().Play();
                PlayBragSound();
            }
            else
            {
                unbox6.GetComponent<AudioSource>().Play();
                PlayBragSound();
            }
            // One particle per 50 gems, plus one, capped at 60. For example, p = 50 gives 2 and p
            // = 3000 gives 60.
            particles = 1 + p / 50;
            if (particles > 60)
            {
                particles = 60;
            }
            rouletteResultState = 2;
            RouletteResultText.text = "<color=#4FB82AFF>You win!</color>\n";
            RouletteResultNumber.text = "+" + p.ToString("N0");
            RouletteResultGem.transform.localPosition = new Vector3(-0.032f + RouletteFont40.GetTextWidth("+" + p.ToString("N0")), -0.2589986f, 0f);
            RouletteResult.gameObject.SetActive(true);
            RouletteResultFade.color = new Color32(31, 38, 45, 255);
            RouletteResult.transform.localPosition = new Vector3(-1.67f, -2.08f, 0f);
            RouletteResult.transform.localRotation = Quaternion.Euler(0f, 0f, 120f);
            RouletteResultFade.gameObject.SetActive(true);
            RouletteResultFade.DOColor(new Color32(31, 38, 45, 0), 1f).SetEase(Ease.OutCubic);
            RouletteResult.transform.DOLocalMoveX(0f, 1f).SetEase(Ease.OutCubic);
            RouletteResult.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutCubic);
            RouletteFlyingGemsEmission.rateOverTime = new ParticleSystem.MinMaxCurve(particles);
            RouletteFlyingGems.gameObject.SetActive(true);
            // The int tween only serves as a six-second timer, after which the gem particles are
            // switched off.
            int timer = 0;
            DOTween.To(() => timer, delegate (int x)
            {
                timer = x;
            }, timer + 1, 6f).OnComplete(delegate
            {
                RouletteFlyingGems.gameObject.SetActive(false);
            });
        }
        // The refresh runs after rouletteSpinning is cleared, so the spin and back overlays are
        // lifted.
        RouletteRefresh2();
        sScript.Save();
    }

    /// <summary>
    /// Asks the player to confirm buying a skin at a p_price quality index from 0 to 9. The gem
    /// price is p_price * 16 truncated, with a floor of 50, so 1.30 becomes 20 and then 50, and
    /// 10.5 becomes 168. Items priced at zero or less do nothing. The chosen id and quality are
    /// stored in currentShopBuySkin and currentShopBuyQuality for the confirm step.
    /// </summary>
    void ShowBuyConfirm(int id, int quality)
    {
        if (pricez.PricesDatabase[id].p_price[quality] > 0)
        {
            int price = (int)(pricez.PricesDatabase[id].p_price[quality] * 16.0);
            if (price < 50)
            {
                price = 50;
            }
            // When gems fall short, the balance flashes red for half a second. The previous colour
            // tween is killed first, so repeated taps restart the timer instead of stacking.
            if (sScript.p_currentGem < price)
            {
                no1.Play();
                ShopBuySkinBalanceNumber.color = new Color32(255, 0, 0, 255);
                int timer = 0;
                changeColorTween.Kill();
                changeColorTween = DOTween.To(() => timer, delegate (int x)
                {
                    timer = x;
                }, timer + 1, 0.5f).OnComplete(delegate
                {
                    ShopBuySkinBalanceNumber.color = new Color32(255, 255, 255, 255);
                });
            }
            else
            {
                bclick1.Play();
                currentShopBuySkin = id;
                currentShopBuyQuality = quality;
                BuyConfirmText.text = "Are you sure you want to buy:\n";
                // Indices 5 to 9 are the stattrak versions and repeat the wear labels of indices 0
                // to 4.
                if (quality >= 5)
                {
                    BuyConfirmText.text += "Stattrak™ ";
                }
                BuyConfirmText.text += itemz.WeaponsDatabase[id].name;
                if (quality == 0)
                {
                    BuyConfirmText.text += " (BS)";
                }
                else if (quality == 1)
                {
                    BuyConfirmText.text += " (WW)";
                }
                else if (quality == 2)
                {
                    BuyConfirmText.text += " (FT)";
                }
                else if (quality == 3)
                {
                    BuyConfirmText.text += " (MW)";
                }
                else if (quality == 4)
                {
                    BuyConfirmText.text += " (FN)";
                }
                else if (quality == 5)
                {
                    BuyConfirmText.text += " (BS)";
                }
                else if (quality == 6)
                {
                    BuyConfirmText.text += " (WW)";
                }
                else if (quality == 7)
                {
                    BuyConfirmText.text += " (FT)";
                }
                else if (quality == 8)
                {
                    BuyConfirmText.text += " (MW)";
                }
                else if (quality == 9)
                {
                    BuyConfirmText.text += " (FN)";
                }
                BuyConfirmText.text += "\nfor " + price.ToString("N0");
                // The icon offset measures only the price line, so the icon follows the number on
                // that line.
                BuyConfirmTextGem.transform.localPosition = new Vector3(0.115932f + RouletteFont30.GetTextWidth("\nfor " + price.ToString("N0")) / 2f, 0.282f, 0f);
                BuyConfirmBalanceNumber.text = sScript.p_currentGem.ToString("N0");
                BuyConfirmPriceNumber.text = "-" + price.ToString("N0");
                BuyConfirmNewBalanceNumber.text = (sScript.p_currentGem - price).ToString("N0");
                BuyConfirm.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the shop grid for ShopSkinPage at 12 items per page. Pages run from 0 to
    /// ShopItemList.Count() / 12, so 25 items give pages 0 to 2 with a single item on page 2. The
    /// arrow at either end is hidden.
    /// </summary>
    void RefreshShopSkin()
    {
        ShopSkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
        ShopSkinBalanceGem.transform.localPosition = new Vector3(0.053466f + RouletteFont30.GetTextWidth(sScript.p_currentGem.ToString("N0")) / 2f, -3.005f, 0f);
        int itemIndex = ShopSkinPage * 12;
        if (ShopSkinPage < 0)
        {
            ShopSkinPage = 0;
        }
        if (ShopSkinPage > ShopItemList.Count() / 12)
        {
            ShopSkinPage = ShopItemList.Count() / 12;
        }
        if (ShopSkinPage == 0)
        {
            ChangeShopPageLeft.SetActive(false);
        }
        else
        {
            ChangeShopPageLeft.SetActive(true);
        }
        if (ShopSkinPage == ShopItemList.Count() / 12)
        {
            ChangeShopPageRight.SetActive(false);
        }
        else
        {
            ChangeShopPageRight.SetActive(true);
        }
        // Tiles are filled in child order. Each one gets its item id as its name, and tiles past
        // the end of the list are hidden.
        foreach (Transform tile in ShopSkinTiles.transform)
        {
            if (itemIndex < ShopItemList.Count())
            {
                tile.gameObject.name = ShopItemList[itemIndex].ToString();
                setItemIcon(tile.gameObject, ShopItemList[itemIndex]);
                tile.gameObject.SetActive(true);
            }
            else
            {
                tile.gameObject.SetActive(false);
            }
            itemIndex++;
        }
    }

    /// <summary>
    /// Shows prices and owned checkmarks for one weapon across ten rows. Rows 0 to 4 map to quality
    /// indices 4 down to 0, and rows 5 to 9 map to 9 down to 5, so row 0 is 4 and row 5 is 9.
    /// </summary>
    void RefreshShopBuy(int id)
    {
        currentShopBuySkin = id;
        ShopBuySkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
        for (int i = 0; i < 10; i++)
        {
            int quality = 4 - i;
            if (i >= 5)
            {
                quality = 14 - i;
            }
            if (pricez.PricesDatabase[id].p_price[quality] > 0)
            {
                // Uses the same pricing as ShowBuyConfirm: p_price * 16 truncated, with a minimum
                // of 50. Qualities without a price read n/a.
                int price = (int)(pricez.PricesDatabase[id].p_price[quality] * 16.0);
                if (price < 50)
                {
                    price = 50;
                }
                ShopBuyQualityList[i].GetComponent<TextMesh>().text = price.ToString("N0");
            }
            else
            {
                ShopBuyQualityList[i].GetComponent<TextMesh>().text = "n/a";
            }
            // The checkmark reads the same id * 15 + quality slot that AddSkin sets.
            ShopBuyQualityCheckmark[i].SetActive(sScript.p_collectionItemsz[id * 15 + quality]);
        }
        // Weapons listed in ShopBannedWeapons get the blocking overlay, and ShopBlockLevel shows
        // whenever p_shopXP is above zero.
        ShopBlock.SetActive(ShopBannedWeapons.Contains(id));
        ShopBlockLevel.SetActive(sScript.p_shopXP > 0);
    }

    /// <summary>
    /// Weapon ids shown in the shop, paged 12 at a time by RefreshShopSkin.
    /// </summary>
    public List<int> ShopItemList = new List<int>();
    public int currentShopBuySkin = -1;
    public int currentShopBuyQuality = -1;
    /// <summary>
    /// Ten rows, one per quality index, in the order RefreshShopBuy maps them.
    /// </summary>
    public GameObject[] ShopBuyQualityList = new GameObject[10];
    public GameObject[] ShopBuyQualityCheckmark = new GameObject[10];
    public int[] ShopBannedWeapons = new int[] { 491, 13, 525 };

    public Color32[] RarityColors = new Color32[] { new Color32(125, 129, 138, 255), new Color32(105, 141, 178, 255), new Color32(40, 66, 182, 255), new Color32(93, 42, 178, 255), new Color32(182, 48, 125, 255), new Color32(182, 42, 40, 255), new Color32(203, 175, 12, 255) };
    /// <summary>
    /// Five price bands stored as {lower, upper} pairs. c_CreateOffer picks one band per offer and
    /// accepts only prices strictly between the bounds.
    /// </summary>
    float[,] c_PricesRange = new float[5, 2] { { 0.01f, 10f }, { 0.2f, 50f }, { 0.5f, 200f }, { 1f, 500f }, { 5f, 6000f } };

    int[] LevelXPNeeded = new int[] { 50, 200, 500, 625, 750, 875, 1000, 1125, 1250, 1375, 1500, 1675, 1800, 1925, 2050, 2175, 2300, 2475 };
    public TextMesh[] t_SkinsText = new TextMesh[18];
    public TextMesh[] t_CasesText = new TextMesh[36];
    public TextMesh[] t_GamblingText = new TextMesh[18];
    string[] LevelName = new string[] { "Silver 1", "Silver 2", "Silver 3", "Silver 4", "Silver Elite", "Silver Elite Master", "Gold Nova 1", "Gold Nova 2", "Gold Nova 3", "Gold Nova Master", "Master Guardian 1", "Master Guardian 2", "Master Guardian Elite", "Distinguished Master Guardian", "Legendary Eagle", "Legendary Eagle Master", "Supreme Master First Class", "The Global Elite" };

    private void Awake()
    {
        Debug.Log("touchHandler.cs Awake()");
    }
    /// <summary>
    /// Sets up scene references and cached components, starts the play-time counter and the intro
    /// animations, and loads sprites. It then builds the initial inventories and coinflip offers.
    /// The order matters: sScript is assigned first because the looping timer's callback uses it,
    /// and the coinflip lists are seeded and pricez and jackpotScript fetched before c_CreateOffer
    /// runs.
    /// </summary>
    void Start()
    {
        Debug.Log("touchHandler.cs Start()");

        sScript = saveScript.GetComponent<saveData>();
        int timer = 0;
        // A 60-second int tween looped forever acts as a timer. Each loop adds one to s_totalTime
        // and saves, so the statistic counts minutes.
        DOTween.To(() => timer, delegate (int x)
        {
            timer = x;
        }, timer + 1, 60f).SetLoops(-1).OnStepComplete(delegate
        {
            sScript.s_totalTime++;
            sScript.Save();
        });
        RouletteFlyingGemsEmission = RouletteFlyingGems.emission;
        RouletteWheel.transform.localPosition = new Vector3(UnityEngine.Random.Range(-7.65f, -17.18f), 3.773f, 0f);
        // Width measurers for the two text sizes, used wherever a gem icon is placed after a
        // number.
        RouletteFont40 = new TextSize(RouletteBalanceNumber.GetComponent<TextMesh>());
        RouletteFont30 = new TextSize(RouletteGreenBet.GetComponent<TextMesh>());

        CasesTextMesh = CasesText.GetComponent<TextMesh>();
        InventoryTextMesh = InventoryText.GetComponent<TextMesh>();
        ContractsTextMesh = ContractsText.GetComponent<TextMesh>();
        JackpotTextMesh = JackpotText.GetComponent<TextMesh>();

        CasesTextCollider = CasesText.GetComponent<BoxCollider2D>();
        InventoryTextCollider = InventoryText.GetComponent<BoxCollider2D>();
        ContractsTextCollider = ContractsText.GetComponent<BoxCollider2D>();
        JackpotTextCollider = JackpotText.GetComponent<BoxCollider2D>();

        HeaderPointerRenderer = HeaderPointer.GetComponent<SpriteRenderer>();

        FilterText = FilterQualityText.GetComponent<TextMesh>();
        FilterText1 = FilterQualityText1.GetComponent<TextMesh>();
        FilterText2 = FilterQualityText2.GetComponent<TextMesh>();

        bclick1 = bclick.GetComponent<AudioSource>();
        beep1 = beep.GetComponent<AudioSource>();
        lose1 = lose.GetComponent<AudioSource>();
        coin1 = coin.GetComponent<AudioSource>();
        swoosh1 = swoosh.GetComponent<AudioSource>();
        no1 = no.GetComponent<AudioSource>();
        sell1 = sell.GetComponent<AudioSource>();
        brollover1 = brollover.GetComponent<AudioSource>();
        crateopen1 = crateopen.GetComponent<AudioSource>();
        cratescroll1 = cratescroll.GetComponent<AudioSource>();
        crateselect1 = crateselect.GetComponent<AudioSource>();
        pagescroll1 = pagescroll.GetComponent<AudioSource>();
        int k = 0;
        // Collects every grandchild of possibledrops named itemPic, in hierarchy order, into
        // itemIconPic, which has room for 20.
        foreach (Transform tSub in possibledrops.transform)
        {
            foreach (Transform tSub2 in tSub)
            {
                if (tSub2.name == "itemPic")
                {
                    itemIconPic[k] = tSub2.GetComponent<SpriteRenderer>();
                    k++;
                }
            }
        }
        // Six placeholder offers and empty weapon lists are added because c_CreateOffer assigns
        // into both lists by index and cannot grow them.
        for (int j = 0; j < 6; j++)
        {
            c_CflipPlayers.Add(new CoinflipOffer(0, 0, 0));
            c_CflipWeapons.Add(new List<CoinflipWeapon>());
        }

        // Caches dropStrip's children. spinGameObjects has 27 slots, so the strip must not have
        // more children than that.
        int childCount = dropStrip.transform.childCount;
        for (int t = 0; t < childCount; t++)
        {
            spinGameObjects[t] = dropStrip.transform.GetChild(t);
        }
        spincolliders = dropStrip.GetComponentsInChildren<BoxCollider2D>(true);

        selectCaseIconHighlight.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);

        startFade.gameObject.SetActive(true);
        startFade.DOFade(0f, 2f).SetEase(Ease.OutQuint).SetDelay(0.5f).OnComplete(delegate
        {
            startFade.gameObject.SetActive(false);
        });

        // The camera starts zoomed in at size 3 and eases out to 5 after the same 0.5-second delay
        // as the fade.
        Camera.main.orthographicSize = 3f;
        Camera.main.DOOrthoSize(5f, 1.3f).SetEase(Ease.OutQuint).SetEase(Ease.OutQuint).SetDelay(0.5f);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Sprites from both folders share dictSprites, keyed by name, so names must be unique
        // across the two folders: Dictionary.Add throws on a repeated key.
        Sprite[] temp = Resources.LoadAll<Sprite>("Icons2/");
        foreach (Sprite obj in temp)
        {
            dictSprites.Add(obj.name, obj);
        }

        temp = Resources.LoadAll<Sprite>("Ranks/");
        foreach (Sprite obj in temp)
        {
            dictSprites.Add(obj.name, obj);
        }

        currentPage = 0;
        ccurrentPage = 0;
        itemz = itemdata.GetComponent<itemsDatabase2>();
        pricez = pricedata.GetComponent<prices>();
        jackpotScript = Jackpot.GetComponent<JackpotScript>();
        namesScript = namez.GetComponent<names>();
        cScr = coinflipScript.GetComponent<CoinflipScript>();
        spinning = false;
        currentCase = -1;
        refreshInventory();
        refreshConInventory();

        // This runs last because c_CreateOffer reads pricez and jackpotScript, which are assigned
        // just above.
        for (int i = 0; i < c_CflipWeapons.Count; i++)
        {
            c_CreateOffer(i);
        }
    }

    /// <summary>
    /// Replaces offer slot id with a random opponent and fills it with PItems weapons from one
    /// random price band. Each weapon is redrawn until JackpotCheckSkin accepts it and its price
    /// lies strictly inside the band. On each attempt there is a one-in-five chance to switch to
    /// the stattrak quality, falling back to the plain one when the stattrak version has no price.
    /// </summary>
    public void c_CreateOffer(int id)
    {
        c_CflipWeapons[id].Clear();
        // Range with int arguments excludes the upper bound, so the band is 0 to 4 and the wear
        // index below is also 0 to 4.
        int priceRange = UnityEngine.Random.Range(0, 5);
        c_CflipPlayers[id] = new CoinflipOffer(UnityEngine.Random.Range(0, 1135), UnityEngine.Random.Range(1, 87), UnityEngine.Random.Range(1, 11));
        for (int i = 0; i < c_CflipPlayers[id].PItems; i++)
        {
            int weaponId = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
            // The base quality is chosen once per weapon and carried across retries. A stattrak
            // switch also stays in place on later attempts unless the drawn weapon lacks a
            // stattrak price.
            int quality = UnityEngine.Random.Range(0, 5);
            // For example, with band {0.2, 50} a price of exactly 0.2 or 50 is redrawn, and 12.5
            // is kept.
            do
            {
                do
                {
                    weaponId = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
                } while (!jackpotScript.JackpotCheckSkin(weaponId));
                if (UnityEngine.Random.Range(0, 100) < 20)
                {
                    quality = UnityEngine.Random.Range(0, 5) + 5;
                }
                if (quality >= 5 && pricez.PricesDatabase[weaponId].p_price[quality] <= 0.0)
                {
                    quality -= 5;
                }
            } while (pricez.PricesDatabase[weaponId].p_price[quality] <= c_PricesRange[priceRange, 0] || pricez.PricesDatabase[weaponId].p_price[quality] >= c_PricesRange[priceRange, 1]);
            c_CflipWeapons[id].Add(new CoinflipWeapon(weaponId, quality));
        }
    }

    /// <summary>
    /// Searches gameSave linearly by uniqueid and returns the first match, or -1 if there is none.
    /// </summary>
    private int FindWeaponIndex(saveInfo data)
    {
        for (int i = 0; i < sScript.gameSave.Count; i++)
        {
            if (sScript.gameSave[i].uniqueid == data.uniqueid)
            {
                return i;
            }
        }
        return -1;
    }

    private int[] chances = new int[7] { 0, 0, 80000, 15500, 3100, 1000, 0 };

    private UnityEngine.SpriteRenderer[] itemIconPic = new UnityEngine.SpriteRenderer[20];

    private UnityEngine.Transform[] spinGameObjects = new UnityEngine.Transform[27];

    private int nextCheck = 10;

    private int[] FilterData = new int[3];

    // scene objects and the scripts Start takes from them
    public GameObject saveScript, itemdata, pricedata, namez, Jackpot, coinflipScript, adsHandler;
    public swipeList swipeScript;
    /// <summary>
    /// Components fetched in Start from the GameObjects above. The other methods use them without
    /// null checks.
    /// </summary>
    saveData sScript;
    itemsDatabase2 itemz;
    prices pricez;
    JackpotScript jackpotScript;
    names namesScript;
    CoinflipScript cScr;

    // sounds
    public GameObject bclick, beep, lose, coin, swoosh, no, sell, brollover, crateopen, cratescroll, crateselect, pagescroll;
    /// <summary>
    /// Cached AudioSources of the sound objects above, filled in Start.
    /// </summary>
    public AudioSource bclick1, beep1, lose1, coin1, swoosh1, no1, sell1, brollover1, crateopen1, cratescroll1, crateselect1, pagescroll1;
    public GameObject unbox1, unbox2, unbox3, unbox4, unbox5, unbox6;

    // header, menu and notifications
    public GameObject CasesText, InventoryText, ContractsText, JackpotText, HeaderPointer, headerPointer, cameraa;
    TextMesh CasesTextMesh, InventoryTextMesh, ContractsTextMesh, JackpotTextMesh;
    BoxCollider2D CasesTextCollider, InventoryTextCollider, ContractsTextCollider, JackpotTextCollider;
    SpriteRenderer HeaderPointerRenderer;
    public GameObject HeaderMain, HeaderProfile, Page2, Page4, GamblingMenu, JackpotCoinflip, casesBackground, WelcomeScreen;
    public GameObject Notification, NotificationBackground, RewardMain, AdBreak, AdX;
    public TextMesh RewardNumber, RankupText;
    public SpriteRenderer RankupIcon, startFade;
    public ParticleSystem RankupParticle;

    // case opening and the win screens
    public GameObject selectCase, spinWheel, fade, selectCaseStar, caseInfoText, containerInfo, caseicon, keyicon, dropStrip, possibledrops;
    public GameObject startButtonGray, startButtonText, startButtonTextShadow;
    public SpriteRenderer selectCaseIconHighlight;
    BoxCollider2D[] spincolliders;
    public GameObject winScreen, winPic, winWorn, winWornShadow, winFooter, winFooterShadow, winScreenHeader, winScreenFooter, bigSeal, smallSeal, pSparkles;
    public GameObject cWinScreen, cwinPic, cwinWorn, cwinWornShadow, cwinFooter, cwinFooterShadow, cwinScreenHeader, cwinScreenFooter, cbigSeal, csmallSeal, cpSparkles;
    public int currentCase;
    public int itemsamount;
    public bool spinning;
    public int snd, oldsnd;

    // inventory
    public GameObject InventoryTiles, InventoryDetails, InventoryInfoText, FadeLeft, FadeRight, PageText, ItemsText;
    public GameObject InvSellCantSell, InvSellGem, InvSellGray, InvSellText;
    public GameObject FilterQuality, FilterQuality1, FilterQuality2, FilterQualityText, FilterQualityText1, FilterQualityText2;
    TextMesh FilterText, FilterText1, FilterText2;
    public TextMesh InvValue, InvBalanceText, InvSellNumber, ItemName, CaseName, QualityText, TypeText, PriceText;
    public SpriteRenderer ItemPicture, ItemStripe;
    public int currentPage;
    public int selectedItem = -1;
    public int currentItemGemPrice;
    public int FilterOpened;

    // contracts
    public GameObject ContractMenu, ContractInventory, ContractTiles, ContractFadeLeft, ContractFadeRight, ContractMiddleGray;
    public GameObject ConInvInfoText, ContractsInfoText, cButtonLeftGray, cButtonRightGray;
    public int ccurrentPage;
    public bool ContractActive;
    public int contractQuality;
    public bool contractStatTrak;

    // roulette, jackpot and coinflip
    public GameObject Coinflip, RouletteMain, RouletteWheel, RouletteResult, RouletteResultGem;
    public GameObject RouletteBalanceGem, RouletteBetGem, RouletteRedGem, RouletteGreenGem, RouletteBlackGem;
    public GameObject RouletteBackGray, RouletteBetGray, RouletteSpinGray;
    public TextMesh RouletteBalanceNumber, RouletteBetText, RouletteRedBet, RouletteGreenBet, RouletteBlackBet;
    public TextMesh RouletteResultText, RouletteResultNumber, RouletteSpinText;
    public SpriteRenderer RouletteResultFade;
    public ParticleSystem RouletteFlyingGems;
    /// <summary>
    /// Emission module of RouletteFlyingGems, cached in Start so RouletteFinish can set its rate.
    /// </summary>
    ParticleSystem.EmissionModule RouletteFlyingGemsEmission;
    TextSize RouletteFont40, RouletteFont30;
    /// <summary>
    /// currentBet is the stake shown in the bet field. The three colour amounts are pending bets
    /// that RouletteRefresh2 clamps; until a spin settles, they only lower the shown balance.
    /// </summary>
    public int currentBet, currentBetRed, currentBetGreen, currentBetBlack;
    /// <summary>
    /// Bets committed to the running spin. RoulettePreFinish and RouletteFinish settle them, and
    /// RouletteFinish resets them to 0.
    /// </summary>
    public int lockedBetRed, lockedBetGreen, lockedBetBlack;
    public bool rouletteSpinning;
    public int rouletteResultState;
    public int roulettesnd, rouletteoldsnd;
    public bool jackpotSpinning;
    public int casinoMode;
    /// <summary>
    /// Colour-flash timer from ShowBuyConfirm, kept so the next flash can kill it.
    /// </summary>
    public Tween changeColorTween;

    // shop
    public GameObject ShopMenu, WeaponShop, SpecialShop, KnivesShop, ShopSkin, ShopSkinTiles, ShopSkinBalanceGem;
    public GameObject ChangeShopPageLeft, ChangeShopPageRight, ShopBuy, ShopBlock, ShopBlockLevel, BuyConfirm, BuyConfirmTextGem;
    public TextMesh WeaponsLabel, SpecialLabel, KnivesLabel, ShopSkinCollectionText, ShopSkinBalanceNumber, ShopBuySkinBalanceNumber;
    public TextMesh BuyConfirmText, BuyConfirmBalanceNumber, BuyConfirmPriceNumber, BuyConfirmNewBalanceNumber;
    /// <summary>
    /// RefreshShopSkin clamps this into the valid page range.
    /// </summary>
    public int ShopSkinPage;

    // profile, stats and collection
    public GameObject ProfilePage, StatsPage, RanksPage, StatsMain, SkinsTab, CasesTab, GamblingTab, AvatarTiles, CollectionPage;
    public GameObject OptionsPointer, XPBar;
    public TextMesh PlayerName, RankText, XPText, ChangeNickname, ChangeNicknameTip, LabelSkins, LabelCases, LabelGambling;
    public SpriteRenderer PlayerAvatar, RankIcon;
    public int Avatarpage;
    public int profileSource;
    public TouchScreenKeyboard nicknamekeyboard;
    public bool keyboardOn, keyboardOnBet;
    public string nicknametemp = string.Empty;
    public bool AdBreakCloseable;
}
