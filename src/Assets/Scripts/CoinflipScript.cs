/*
 * Runs the coinflip screen: a board of six generated offers that keep refreshing, an inventory
 * picker that builds the player's pot, and a two-sided flip where the pot's share of the combined
 * value is the chance of winning. Start caches the sibling scripts, starts the endless
 * offer-refresh chain and fills every card. Opening a card copies that opponent into
 * c_CurrentOpponent and c_CurrentOpponentWeps; creating a flip leaves CoinflipMainSetup to
 * generate an opponent worth 0.7 to 1.3 times the pot. The player's picks sit in c_CurrentPlayer,
 * which refreshCoinflipContract lists and checks against the pot range. CoinflipMainHandler resets
 * the flip panel, and CoinflipAnimation draws the result, reports it to the touch handler, then
 * animates the coin onto the drawn side.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Linq;
using System;

public class CoinflipScript : MonoBehaviour {

    /// <summary>
    /// Which column the player occupies: false puts the player on the CT column (CoinflipPlayerCT,
    /// CoinflipShadowCT and so on), true on the T column. CoinflipAnimation compares the drawn
    /// winner side with this value to decide whether the player won.
    /// </summary>
    public bool CoinflipPlayerSide = false;
    /// <summary>
    /// Ten item slots of the offer-confirm panel. Awake finds their Rarity, Skin, Price and
    /// Checkmark children by name and stores them at the same index in co_Rarity, co_Skin, co_Price
    /// and co_Checkmark.
    /// </summary>
    public GameObject[] co_Item = new GameObject[10];
    public GameObject co_Confirm, co_CSelect;
    public TextMesh co_Player, co_totalPrice;
    public TextMesh co_MainPlayer, co_MaintotalPrice;
    public TextMesh c_TargetHeader, co_CInfoText;
    public SpriteRenderer co_PlayerIcon, co_MainPlayerIcon, CoinShadow;
    public AudioClip swooshy;
    public GameObject c_ButtonRightGray;
    public GameObject Coin, CoinCT, CoinT;
    /// <summary>
    /// Ten item slots of the details panel, filled by CoinflipMainDetailsShow and cached by Awake
    /// in the same way as co_Item.
    /// </summary>
    public GameObject[] co_MainItem = new GameObject[10];
    /// <summary>
    /// Six offer cards on the board. A card's index here is the same index used into
    /// hScr.c_CflipPlayers and hScr.c_CflipWeapons, and into every c_ per-card array below.
    /// </summary>
    public GameObject[] c_Offer = new GameObject[6];
    /// <summary>
    /// Set at the start of CoinflipAnimation and cleared when the coin's landing bounce ends. While
    /// it is set, CoinflipMainDetailsShow shows the opponent ticks from co_MainCheckmarks instead
    /// of reading the collection flags live.
    /// </summary>
    public bool CoinflipStarted = false;
    /// <summary>
    /// Delay timers made in CoinflipMainSetup that reveal the generated opponent. They are kept so
    /// CoinflipMainHandler can kill a pending reveal before it fills a panel that has since been
    /// reset.
    /// </summary>
    public Tween CoinflipShadowCTTween, CoinflipShadowTTween;
    public GameObject CoinflipLoadingSpinnerCT, CoinflipLoadingSpinnerT, CoinflipLoadingCT, CoinflipLoadingT;
    public GameObject CoinflipPickSide, CoinflipMainStartButton, CoinflipMainEnded, CoinflipMainDetails,
    CoinflipMain, CoinflipMainStartBox, CoinflipMainStarted;
    /// <summary>
    /// Per-card and per-slot components found by child name in Awake. A child with any other name
    /// is skipped, so a renamed child leaves its entry null.
    /// </summary>
    GameObject[] c_FadeObj = new GameObject[6];
    TextMesh[] co_Skin = new TextMesh[10];
    TextMesh[] co_Price = new TextMesh[10];
    GameObject[] co_Checkmark = new GameObject[10];
    TextMesh[] co_MainSkin = new TextMesh[10];
    TextMesh[] co_MainPrice = new TextMesh[10];
    GameObject[] co_MainCheckmark = new GameObject[10];

    TextMesh[] c_PName = new TextMesh[6];
    TextMesh[] c_PItems = new TextMesh[6];
    TextMesh[] c_PPrice = new TextMesh[6];
    TextMesh[] c_PAsking = new TextMesh[6];
    SpriteRenderer[] co_Rarity = new SpriteRenderer[10];
    SpriteRenderer[] co_MainRarity = new SpriteRenderer[10];
    SpriteRenderer[] c_PIcon = new SpriteRenderer[6];
    SpriteRenderer[] c_Fade = new SpriteRenderer[6];
    /// <summary>
    /// Snapshot of the opponent ticks taken in CoinflipAnimation. The snapshot is taken before
    /// hScr.CoinflipWon or hScr.CoinflipLost runs, so the details panel shows the ticks as they
    /// stood before those calls for as long as the flip is running.
    /// </summary>
    bool[] co_MainCheckmarks = new bool[10];
    /// <summary>
    /// Button tints: gray marks a disabled start or accept button (collider off), green an enabled
    /// one.
    /// </summary>
    Color32 c_buttongray = new Color32(93, 93, 93, 255);
    Color32 c_buttongreen = new Color32(91, 184, 93, 255);
    /// <summary>
    /// Board slots already replaced in the current cycle. c_StartOffer adds to it each time and
    /// empties it once every slot has been used.
    /// </summary>
    System.Collections.Generic.List<int> c_RecentOffers = new System.Collections.Generic.List<int>();
    /// <summary>
    /// The player's inventory as shown in the picker, most expensive first, after
    /// refreshcoinflipInventory has filtered it. Each picker tile's name holds its index into this
    /// list.
    /// </summary>
    public System.Collections.Generic.List<saveInfo> coinflipList = new System.Collections.Generic.List<saveInfo>();
    /// <summary>
    /// Opponent items as (id2, quality2) pairs. quality2 0–4 is the wear and 5–9 is the same wear
    /// plus 5 for StatTrak. The list is filled from a board card in c_UpdateOfferConfirm or by
    /// generation in CoinflipMainSetup.
    /// </summary>
    public System.Collections.Generic.List<CoinflipWeapon2> c_CurrentOpponentWeps = new System.Collections.Generic.List<CoinflipWeapon2>();
    /// <summary>
    /// The saved items the player has put into the pot. Each one carries id, stattrak and worn, and
    /// is priced through index (stattrak ? 5 : 0) + 4 - worn.
    /// </summary>
    public System.Collections.Generic.List<saveInfo> c_CurrentPlayer = new System.Collections.Generic.List<saveInfo>();
    public GameObject CoinTIconHighlight, CoinCTIconHighlight;
    public GameObject CoinflipSideAcceptButton;
    public TextMesh CoinflipChanceCT, CoinflipChanceT;
    public TextMesh CoinflipValueCT, CoinflipValueT;
    public TextMesh CoinflipItemsCT, CoinflipItemsT;
    public TextMesh CoinflipPlayerCT, CoinflipPlayerT, CoinflipMainConfirmtext;
    public SpriteRenderer CoinflipShadowCT, CoinflipShadowT;
    public SpriteRenderer CoinflipPlayerCTPic, CoinflipPlayerTPic;
    public BoxCollider2D CoinflipTriggerCT, CoinflipTriggerT;
    public GameObject coinflipInventory, CoinflipFadeLeft, CoinflipFadeRight, CoinflipInvInfoText;
    public GameObject CoinflipTiles, CoinflipInfoText;
    /// <summary>
    /// Zero-based page of nine picker tiles. refreshcoinflipInventory clamps it to the pages that
    /// exist.
    /// </summary>
    public int CoinflipcurrentPage;
    /// <summary>
    /// Reset to -1 on every inventory refresh.
    /// </summary>
    public int CoinflipselectedItem;
    /// <summary>
    /// Board slot last opened through c_UpdateOfferConfirm.
    /// </summary>
    public int currentOffer;
    /// <summary>
    /// True when joining a board offer, false when creating a new flip. It chooses the branch in
    /// CoinflipMainHandler and CoinflipMainSetup, and the pot rule and prompt text in
    /// refreshCoinflipContract and CoinflipSelectSkins.
    /// </summary>
    public bool CoinflipJoining = true;
    /// <summary>
    /// playerChance receives the raw pot total from refreshCoinflipContract, a money amount rather
    /// than a percentage.
    /// </summary>
    public double playerChance, targetPrice;
    public TextMesh CoinflipPotHeader;

    // Main Script ONLY_____
    public GameObject handlerScript, namesScript, pricesScript, itemsScript, jackpotScript, saveScript;
    /// <summary>
    /// Sibling components fetched in Start. Most methods read them, so nothing that uses them may
    /// run before Start; Awake touches only this object's own children.
    /// </summary>
    touchHandler hScr;
    names nScr;
    prices pScr;
    itemsDatabase2 iScr;
    JackpotScript jScr;
    saveData sScr;
	public CoinflipOffer c_CurrentOpponent;
	/// <summary>
	/// The two pot totals. Their ratio gives the chances shown in CoinflipMainSetup and the
	/// threshold used for the draw in CoinflipAnimation.
	/// </summary>
	public double c_CurrentOpponentPrice, c_CurrentPlayerPrice;

    /// <summary>
    /// Caches child components by name for every card and item slot. It runs before Start, so these
    /// arrays are ready when Start calls c_UpdateOffer on each card.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < c_Offer.Length; i++)
        {
            foreach (Transform child in c_Offer[i].transform)
            {
                if (child.name == "c_Fade")
                {
                    c_FadeObj[i] = child.gameObject;
                    c_Fade[i] = child.GetComponent<SpriteRenderer>();
                    // Each overlay starts fully transparent and inactive, which is the state
                    // c_OfferChanger fades in from.
                    c_Fade[i].color = new Color32(31, 38, 45, 0);
                    c_FadeObj[i].SetActive(false);
                }
                else if (child.name == "c_PlayerName")
                {
                    c_PName[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "c_PlayerItems")
                {
                    c_PItems[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "c_PlayerPrice")
                {
                    c_PPrice[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "c_AskingPrice")
                {
                    c_PAsking[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "c_PlayerIcon")
                {
                    c_PIcon[i] = child.GetComponent<SpriteRenderer>();
                }
            }
        }
        // Fills the per-slot arrays of the confirm panel; slot i of co_Item feeds co_Rarity[i],
        // co_Skin[i], co_Price[i] and co_Checkmark[i].
        for (int i = 0; i < co_Item.Length; i++)
        {
            foreach (Transform child in co_Item[i].transform)
            {
                if (child.name == "Rarity")
                {
                    co_Rarity[i] = child.GetComponent<SpriteRenderer>();
                }
                else if (child.name == "Skin")
                {
                    co_Skin[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "Price")
                {
                    co_Price[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "Checkmark")
                {
                    co_Checkmark[i] = child.gameObject;
                }
            }
        }
        // Same lookup for the details panel. The child names match those in co_Item, so both
        // panels share one prefab layout.
        for (int i = 0; i < co_MainItem.Length; i++)
        {
            foreach (Transform child in co_MainItem[i].transform)
            {
                if (child.name == "Rarity")
                {
                    co_MainRarity[i] = child.GetComponent<SpriteRenderer>();
                }
                else if (child.name == "Skin")
                {
                    co_MainSkin[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "Price")
                {
                    co_MainPrice[i] = child.GetComponent<TextMesh>();
                }
                else if (child.name == "Checkmark")
                {
                    co_MainCheckmark[i] = child.gameObject;
                }
            }
        }
    }

    /// <summary>
    /// Replaces one board card behind a fade. The overlay goes opaque over 1 s, the new offer is
    /// made by hScr.c_CreateOffer and drawn by c_UpdateOffer while the card is covered, then the
    /// overlay fades out over 1 s and is switched off. With rnd -1 a random slot is used; any other
    /// rnd must be a slot index from 0 to 5.
    /// </summary>
    public void c_OfferChanger(int rnd = -1)
    {
        if(rnd == -1)
        {
            // The integer Range excludes its upper bound, so c_rnd lies between 0 and
            // c_Offer.Length - 1.
            int c_rnd = UnityEngine.Random.Range(0, c_Offer.Length);
            c_FadeObj[c_rnd].SetActive(true);
            c_Fade[c_rnd].color = new Color32(31, 38, 45, 0);
            // The swap sits in OnComplete, so the card's text changes only after the overlay has
            // reached full alpha and hides it.
            c_Fade[c_rnd].DOColor(new Color32(31, 38, 45, 255), 1).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                hScr.c_CreateOffer(c_rnd);
                c_UpdateOffer(c_rnd);
                // The overlay is deactivated only after the fade-out finishes, so the card is
                // never left covered by an invisible overlay.
                c_Fade[c_rnd].DOColor(new Color32(31, 38, 45, 0), 1).SetEase(Ease.InCubic).OnComplete(delegate
                {
                    c_FadeObj[c_rnd].SetActive(false);
                });
            });
        }
        else
        {
            c_FadeObj[rnd].SetActive(true);
            c_Fade[rnd].color = new Color32(31, 38, 45, 0);
            c_Fade[rnd].DOColor(new Color32(31, 38, 45, 255), 1).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                hScr.c_CreateOffer(rnd);
                c_UpdateOffer(rnd);
                c_Fade[rnd].DOColor(new Color32(31, 38, 45, 0), 1).SetEase(Ease.InCubic).OnComplete(delegate
                {
                    c_FadeObj[rnd].SetActive(false);
                });
            });
        }
    }

    /// <summary>
    /// Linear search of c_RecentOffers; returns true if the slot was already replaced in the
    /// current cycle.
    /// </summary>
    bool c_RecentCheck(int offer)
    {
        for(int i = 0; i < c_RecentOffers.Count; i++)
        {
            if(offer == c_RecentOffers[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Picks the next slot to refresh without repeating one within a cycle, waits 3–7 s, refreshes
    /// it and then calls itself, so once Start calls it the chain runs for the life of the object.
    /// For example, with six slots and 2, 5 and 0 already used, the reroll loop keeps drawing until
    /// it gets 1, 3 or 4.
    /// </summary>
    void c_StartOffer()
    {
        int rnd = 0;
        // RNG PART
        if (c_RecentOffers.Count == 0)
        {
            rnd = UnityEngine.Random.Range(0, c_Offer.Length);
            c_RecentOffers.Add(rnd);
        }
        else if(c_RecentOffers.Count < c_Offer.Length)
        {
            // This loop ends because the list holds fewer entries than there are slots, so at
            // least one slot is still unused.
            do
            {
                rnd = UnityEngine.Random.Range(0, c_Offer.Length);
            }
            while (c_RecentCheck(rnd));
            c_RecentOffers.Add(rnd);
        }
        else
        {
            // All six slots have been used, so the cycle restarts with an empty list and any slot
            // can be drawn.
            c_RecentOffers.Clear();
            rnd = UnityEngine.Random.Range(0, c_Offer.Length);
            c_RecentOffers.Add(rnd);
        }
        // RNG PART END -----
        int i = 0;
        // Tween on a throwaway local int that serves only as a 3–7 second timer. The slot is
        // captured in rnd, and the recursive call starts the next wait.
        DOTween.To(() => i, x => i = x, i + 1, UnityEngine.Random.Range(3f, 7f)).OnComplete(delegate
        {
            c_OfferChanger(rnd);
            c_StartOffer();
        });
    }

    // Update all CoinflipOffer information
    void c_UpdateOffer(int i)
    {
        // Redraws card i from hScr's offer data: the name through the names table, the avatar by
        // picture number, the item count, the summed value, and the accepted range of 0.7 to 1.3
        // times that value.
        double price = 0, asking = 0, askingBig = 0;
        c_PName[i].text = nScr.NamesDatabase[hScr.c_CflipPlayers[i].PName];
        c_PIcon[i].sprite = hScr.dictSprites[hScr.c_CflipPlayers[i].PPic.ToString()];
        c_PItems[i].text = hScr.c_CflipPlayers[i].PItems + " ITEMS";
		for (int c = 0; c < hScr.c_CflipWeapons[i].Count; c++)
        {
            bool stattrak = false;
            // Board items use the combined quality code, where 5 and above means StatTrak.
            if (hScr.c_CflipWeapons[i][c].quality >= 5)
            {
                stattrak = true;
            }
            else
            {
                stattrak = false;
            }
			// The index reduces to (stattrak ? 10 : 0) + 4 - quality. For example, quality 7
			// (StatTrak, wear 2) gives 10 + 7 - (-4 + 14) = 7, the same entry a saved StatTrak
			// item of wear 2 reaches through 5 + 4 - 2.
			price += pScr.PricesDatabase [hScr.c_CflipWeapons [i] [c].id].p_price [(stattrak ? 10 : 0) + hScr.c_CflipWeapons [i] [c].quality - (-4 + hScr.c_CflipWeapons [i] [c].quality * 2)];
        }
        // A joiner's pot must land in this band; for a $100.00 card the text reads $70.00 -
        // $130.00.
        asking = price * 0.7;
        askingBig = price * 1.3;
        c_PPrice[i].text = "$" + price.ToString("F");
        c_PAsking[i].text = "$" + asking.ToString("F") + "\n - \n$" + askingBig.ToString("F");
    }

    /// <summary>
    /// Fills the details panel with the player's pot when player is true, or with the current
    /// opponent's items otherwise, then shows the panel. Up to ten slots are filled, and slots past
    /// the end of the list are hidden.
    /// </summary>
    public void CoinflipMainDetailsShow(bool player)
    {
        if (player)
        {
            double price = 0;
            co_MainPlayer.text = sScr.p_nickname;
            co_MainPlayerIcon.sprite = hScr.dictSprites[sScr.p_currentAvatar.ToString()];
            for (int i = 0; i < co_MainItem.Length; i++)
            {
                if (i < c_CurrentPlayer.Count())
                {
                    bool stattrak = false;
                    // Rarity qualities 0–6 map to RarityColors of the same index. Any other value
                    // leaves whatever colour the slot had before.
                    if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 0)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[0];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 1)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[1];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 2)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[2];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 3)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[3];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 4)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[4];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 5)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[5];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentPlayer[i].id].quality == 6)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[6];
                    }
                    if (c_CurrentPlayer[i].stattrak)
                    {
                        stattrak = true;
                        co_MainSkin[i].text = "StatTrak™ ";
                    }
                    else
                    {
                        co_MainSkin[i].text = string.Empty;
                    }
                    co_MainSkin[i].text += iScr.WeaponsDatabase[c_CurrentPlayer[i].id].name;
                    // Wear 0–4 adds the short tags FN, MW, FT, WW and BS. Other values add no
                    // suffix.
                    if (c_CurrentPlayer[i].worn == 0)
                    {
                        co_MainSkin[i].text += " (FN)";
                    }
                    else if(c_CurrentPlayer[i].worn == 1)
                    {
                        co_MainSkin[i].text += " (MW)";
                    }
                    else if (c_CurrentPlayer[i].worn == 2)
                    {
                        co_MainSkin[i].text += " (FT)";
                    }
                    else if (c_CurrentPlayer[i].worn == 3)
                    {
                        co_MainSkin[i].text += " (WW)";
                    }
                    else if (c_CurrentPlayer[i].worn == 4)
                    {
                        co_MainSkin[i].text += " (BS)";
                    }
                    // Saved-item price index: StatTrak with wear 1 gives 5 + 4 - 1 = 8, and
                    // non-StatTrak Factory New (wear 0) gives 4.
                    co_MainPrice[i].text = "$" + pScr.PricesDatabase[c_CurrentPlayer[i].id].p_price[(stattrak ? 5 : 0) + 4 - c_CurrentPlayer[i].worn].ToString("F");
                    price += pScr.PricesDatabase[c_CurrentPlayer[i].id].p_price[(stattrak ? 5 : 0) + 4 - c_CurrentPlayer[i].worn];
                    // Each weapon id owns 15 consecutive flags in p_collectionItemsz, offset by
                    // the same value as the price index. For example, id 3, StatTrak, wear 1 reads
                    // flag 3 * 15 + 8 = 53.
                    if (sScr.p_collectionItemsz[c_CurrentPlayer[i].id * 15 + (stattrak ? 5 : 0) + 4 - c_CurrentPlayer[i].worn])
                    {
                        co_MainCheckmark[i].SetActive(true);
                    }
                    else
                    {
                        co_MainCheckmark[i].SetActive(false);
                    }
                    co_MainItem[i].SetActive(true);
                }
                else
                {
                    co_MainItem[i].SetActive(false);
                }
            }
            co_MaintotalPrice.text = "$" + price.ToString("F");
        }
        else
        {
            double price = 0;
            // Opponent branch: its items carry only id2 and quality2, so StatTrak and wear are
            // decoded from quality2.
            co_MainPlayer.text = nScr.NamesDatabase[c_CurrentOpponent.PName];
            co_MainPlayerIcon.sprite = hScr.dictSprites[c_CurrentOpponent.PPic.ToString()];
            for (int i = 0; i < co_MainItem.Length; i++)
            {
                if (i < c_CurrentOpponentWeps.Count())
                {
                    bool stattrak = false;
                    if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 0)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[0];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 1)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[1];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 2)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[2];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 3)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[3];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 4)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[4];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 5)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[5];
                    }
                    else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].quality == 6)
                    {
                        co_MainRarity[i].color = hScr.RarityColors[6];
                    }
                    // quality2 8 decodes as StatTrak with wear 8 - 5 = 3, which shows "StatTrak™
                    // name (WW)".
                    if (c_CurrentOpponentWeps[i].quality2 >= 5)
                    {
                        stattrak = true;
                        co_MainSkin[i].text = "StatTrak™ ";
                    }
                    else
                    {
                        co_MainSkin[i].text = string.Empty;
                    }
                    co_MainSkin[i].text += iScr.WeaponsDatabase[c_CurrentOpponentWeps[i].id2].name;
                    if (c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0) == 0)
                    {
                        co_MainSkin[i].text += " (FN)";
                    }
                    else if (c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0) == 1)
                    {
                        co_MainSkin[i].text += " (MW)";
                    }
                    else if (c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0) == 2)
                    {
                        co_MainSkin[i].text += " (FT)";
                    }
                    else if (c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0) == 3)
                    {
                        co_MainSkin[i].text += " (WW)";
                    }
                    else if (c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0) == 4)
                    {
                        co_MainSkin[i].text += " (BS)";
                    }
                    // For quality2 8 the index is 10 + 8 - (-4 + 16) = 6, which equals 5 + 4 - 3
                    // in the saved-item form.
                    co_MainPrice[i].text = "$" + pScr.PricesDatabase[c_CurrentOpponentWeps[i].id2].p_price[(stattrak ? 10 : 0) + c_CurrentOpponentWeps[i].quality2 - (-4 + c_CurrentOpponentWeps[i].quality2 * 2)].ToString("F");
                    price += pScr.PricesDatabase[c_CurrentOpponentWeps[i].id2].p_price[(stattrak ? 10 : 0) + c_CurrentOpponentWeps[i].quality2 - (-4 + c_CurrentOpponentWeps[i].quality2 * 2)];
                    // Before the flip the tick reads the live collection flags; during the flip it
                    // shows the snapshot CoinflipAnimation stored in co_MainCheckmarks.
                    if (!CoinflipStarted)
                    {
                        if (sScr.p_collectionItemsz[c_CurrentOpponentWeps[i].id2 * 15 + (stattrak ? 5 : 0) + 4 - (c_CurrentOpponentWeps[i].quality2 - (stattrak ? 5 : 0))])
                        {
                            co_MainCheckmark[i].SetActive(true);
                        }
                        else
                        {
                            co_MainCheckmark[i].SetActive(false);
                        }
                    }
                    else
                    {
                        if (co_MainCheckmarks[i] == true)
                        {
                            co_MainCheckmark[i].SetActive(true);
                        }
                        else
                        {
                            co_MainCheckmark[i].SetActive(false);
                        }
                    }
                    co_MainItem[i].SetActive(true);
                }
                else
                {
                    co_MainItem[i].SetActive(false);
                }
            }
            co_MaintotalPrice.text = "$" + price.ToString("F");
        }
        // The panel is shown only after every slot and the total are written.
        CoinflipMainDetails.SetActive(true);
    }

    // Update CoinflipOffer Confirm with chosen CoinflipOffer
    // -----------------------------
    public void c_UpdateOfferConfirm(int i)
    {
        // Remembers which card was opened. The opponent data below comes from the same index i.
        currentOffer = i;
        double price = 0, asking = 0, askingBig = 0;
        co_Player.text = nScr.NamesDatabase[hScr.c_CflipPlayers[i].PName];
        co_PlayerIcon.sprite = hScr.dictSprites[hScr.c_CflipPlayers[i].PPic.ToString()];
        // Cleared first so items from a previously opened card don't carry over into this
        // opponent's list.
        c_CurrentOpponentWeps.Clear();
        for (int c = 0; c < hScr.c_CflipWeapons[i].Count; c++)
        {
            // Each board item is copied into a new CoinflipWeapon2 pair carrying id and combined
            // quality, the form every later opponent calculation reads.
            c_CurrentOpponentWeps.Add(new CoinflipWeapon2(hScr.c_CflipWeapons[i][c].id, hScr.c_CflipWeapons[i][c].quality));
        }
        c_CurrentOpponent = hScr.c_CflipPlayers[i];
        // Fills the ten confirm slots in the same way as CoinflipMainDetailsShow does for the
        // opponent, and hides the slots past the item count.
        for (int c = 0; c < co_Item.Length; c++)
        {
            if (c < c_CurrentOpponentWeps.Count())
            {
                bool stattrak = false;
                if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 0)
                {
                    co_Rarity[c].color = hScr.RarityColors[0];
                }
                else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 1)
                {
                    co_Rarity[c].color = hScr.RarityColors[1];
                }
                else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 2)
                {
                    co_Rarity[c].color = hScr.RarityColors[2];
                }
                else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 3)
                {
                    co_Rarity[c].color = hScr.RarityColors[3];
                }
                else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 4)
                {
                    co_Rarity[c].color = hScr.RarityColors[4];
                }
                else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 5)
                {
                    co_Rarity[c].color = hScr.RarityColors[5];
                }
                else if (iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].quality == 6)
                {
                    co_Rarity[c].color = hScr.RarityColors[6];
                }
                if (c_CurrentOpponentWeps[c].quality2 >= 5)
                {
                    stattrak = true;
                    co_Skin[c].text = "StatTrak™ ";
                }
                else
                {
                    co_Skin[c].text = string.Empty;
                }
                co_Skin[c].text += iScr.WeaponsDatabase[c_CurrentOpponentWeps[c].id2].name;
                if (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0) == 0)
                {
                    co_Skin[c].text += " (FN)";
                }
                else if (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0) == 1)
                {
                    co_Skin[c].text += " (MW)";
                }
                else if (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0) == 2)
                {
                    co_Skin[c].text += " (FT)";
                }
                else if (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0) == 3)
                {
                    co_Skin[c].text += " (WW)";
                }
                else if (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0) == 4)
                {
                    co_Skin[c].text += " (BS)";
                }
                co_Price[c].text = "$" + pScr.PricesDatabase[c_CurrentOpponentWeps[c].id2].p_price[(stattrak ? 10 : 0) + c_CurrentOpponentWeps[c].quality2 - (-4 + c_CurrentOpponentWeps[c].quality2 * 2)].ToString("F");
                price += pScr.PricesDatabase[c_CurrentOpponentWeps[c].id2].p_price[(stattrak ? 10 : 0) + c_CurrentOpponentWeps[c].quality2 - (-4 + c_CurrentOpponentWeps[c].quality2 * 2)];
                // Opponent tick: the wear is decoded as quality2 minus 5 for StatTrak, then the
                // collection offset id2 * 15 + (stattrak ? 5 : 0) + 4 - wear is read.
                if (sScr.p_collectionItemsz[c_CurrentOpponentWeps[c].id2 * 15 + (stattrak ? 5 : 0) + 4 - (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0))])
                {
                    co_Checkmark[c].SetActive(true);
                }
                else
                {
                    co_Checkmark[c].SetActive(false);
                }
                co_Item[c].SetActive(true);
            }
            else
            {
                co_Item[c].SetActive(false);
            }
        }
        asking = price * 0.7;
        askingBig = price * 1.3;
        co_totalPrice.text = "$" + price.ToString("F");
        // Stored as the opponent's total. CoinflipSelectSkins and refreshCoinflipContract derive
        // the player's 0.7–1.3 target from it, and the joining branch of CoinflipMainSetup
        // recomputes it from the copied list.
        c_CurrentOpponentPrice = price;
        co_Confirm.SetActive(true);
    }

    /// <summary>
    /// Plays one flip step: the chosen face (true for T, false for CT) grows to full height over
    /// half of speed and shrinks back over the other half. With speed 0.2 each half takes 0.1 s,
    /// which fills one 0.2 s loop step in CoinflipAnimation.
    /// </summary>
    void FlipCoin(bool coin,float speed)
    {
        if (coin == true)
        {
            // The pitch is set before the PlayOneShot at the end, so each face gets its own swoosh
            // pitch.
            hScr.swoosh1.pitch = 1.4f;
            CoinT.transform.DOScaleY(1, speed / 2).SetEase(Ease.InCubic).OnComplete(delegate
            {
                CoinT.transform.DOScaleY(0, speed / 2).SetEase(Ease.InCubic);
            });
        }
        else
        {
            hScr.swoosh1.pitch = 1.65f;
            CoinCT.transform.DOScaleY(1, speed / 2).SetEase(Ease.InCubic).OnComplete(delegate
            {
                CoinCT.transform.DOScaleY(0, speed / 2).SetEase(Ease.InCubic);
            });
        }
        hScr.swoosh1.PlayOneShot(swooshy);
    }

    // Setup CoinflipMain for Coinflipping
    // ----------------------
    public void CoinflipMainHandler()
    {
        // Returns the flip panel to its waiting state: start box visible, started and ended views
        // hidden, both columns shaded with loading spinners, and the coin hidden.
        CoinflipMain.SetActive(true);
        CoinflipMainDetails.SetActive(false);
        // Stops any reveal timer still pending from an earlier CoinflipMainSetup, so its callback
        // cannot write opponent data into the freshly reset panel.
        CoinflipShadowCTTween.Kill();
        CoinflipShadowTTween.Kill();
        CoinflipMainDetails.SetActive(false);
        CoinflipPickSide.SetActive(false);
        CoinflipMainStartBox.SetActive(true);
        CoinflipMainStarted.SetActive(false);
        CoinflipMainEnded.SetActive(false);
        // Both avatars show the sprite stored under key "88" until a column is filled.
        CoinflipPlayerCTPic.sprite = hScr.dictSprites["88"];
        CoinflipPlayerTPic.sprite = hScr.dictSprites["88"];
        CoinflipShadowCT.gameObject.SetActive(true);
        // Shadows start at full alpha; CoinflipMainSetup deactivates or fades them as each column
        // gets its player.
        CoinflipShadowCT.color = new Color32(31, 38, 45, 255);
        CoinflipShadowT.gameObject.SetActive(true);
        CoinflipShadowT.color = new Color32(31, 38, 45, 255);
        CoinflipLoadingCT.SetActive(true);
        CoinflipLoadingT.SetActive(true);
        Coin.SetActive(false);
        // Creating a flip: the side picker is shown, and the accept and start buttons are grayed
        // with their colliders off, so neither can be pressed until a side is chosen.
        if (!CoinflipJoining)
        {
            CoinflipPickSide.SetActive(true);
            CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongray;
            CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = false;
            CoinflipMainStartButton.GetComponent<SpriteRenderer>().color = c_buttongray;
            CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled = false;
            CoinCTIconHighlight.SetActive(false);
            CoinTIconHighlight.SetActive(false);
        }
        else
        {
            // Joining: no side is picked by the player. The start button is enabled and setup runs
            // at once, drawing the side at random.
            CoinflipPickSide.SetActive(false);
            CoinflipMainStartButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
            CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled = true;
            CoinflipMainSetup();
        }
    }

    public void CoinflipMainSetup()
    {
        // Hides the side picker on both paths, so it closes even when this method is reached from
        // a side choice.
        CoinflipPickSide.SetActive(false);
        if (!CoinflipJoining)
        {
            // Creating path: an opponent is generated to fit the player's pot. i is the counter
            // for the reveal timer below.
            int i = 0;
            double playerPrice = 0, opponentPrice = 0;
            for (int c = 0; c < c_CurrentPlayer.Count(); c++)
            {
                // Player pot from the saved-item index (stattrak ? 5 : 0) + 4 - worn.
                playerPrice += pScr.PricesDatabase[c_CurrentPlayer[c].id].p_price[(c_CurrentPlayer[c].stattrak ? 5 : 0) + 4 - c_CurrentPlayer[c].worn];
            }
            c_CurrentPlayerPrice = playerPrice;
            // New opponent record from random integers. Later this method and the reveal read its
            // PName and PPic, and PItems is overwritten with the generated item count.
            c_CurrentOpponent = new CoinflipOffer(UnityEngine.Random.Range(0, 1135), UnityEngine.Random.Range(1, 87), UnityEngine.Random.Range(4, 11));
            c_CurrentOpponentWeps.Clear();
            // Generates items until the total lies in 0.7–1.3 times the pot. Weapons are added one
            // at a time, and the list starts over when it grows past ten items or goes over the
            // top bound. For a $50.00 pot the loop stops once the total is between $35.00 and
            // $65.00.
            do
            {
                // These first draws are replaced by the inner loop before they are used.
                int weaponId = UnityEngine.Random.Range(0, pScr.PricesDatabase.Count), quality = UnityEngine.Random.Range(0, 5);
                do
                {
                    do
                    {
                        // Draws ids until one passes jScr.JackpotCheckSkin, so only ids the
                        // jackpot code accepts can appear.
                        weaponId = UnityEngine.Random.Range(0, pScr.PricesDatabase.Count);
                    } while (!jScr.JackpotCheckSkin(weaponId));
                    // Range(0, 100) yields 0–99, and 0–19 is 20 of those values, giving a 20%
                    // chance of a StatTrak code from 5 to 9.
                    if (UnityEngine.Random.Range(0, 100) < 20)
                    {
                        quality = UnityEngine.Random.Range(0, 5) + 5;
                    }
                    else
                    {
                        quality = UnityEngine.Random.Range(0, 5);
                    }
                    // When the table entry at the StatTrak code is zero or less, the code drops
                    // back to the plain range 0–4.
                    if(quality >= 5 && pScr.PricesDatabase[weaponId].p_price[quality] <= 0)
                    {
                        quality -= 5;
                    }
                }
                while (pScr.PricesDatabase[weaponId].p_price[quality] <= 0 || pScr.PricesDatabase[weaponId].p_price[quality] > c_CurrentPlayerPrice*1.3);
                c_CurrentOpponentWeps.Add(new CoinflipWeapon2(weaponId,quality));
                // The price test here reads c_CurrentOpponentPrice as set at the end of the
                // previous pass, before the weapon just added is counted.
                if(c_CurrentOpponentWeps.Count() > 10 || c_CurrentOpponentPrice > c_CurrentPlayerPrice * 1.3)
                {
                    c_CurrentOpponentWeps.Clear();
                }
                opponentPrice = 0;
                // Re-sums the whole list through the combined-quality index, so a cleared list
                // gives 0 and the outer loop keeps going.
                for (int c = 0; c < c_CurrentOpponentWeps.Count(); c++)
                {
                    bool stattrak = false;
                    if (c_CurrentOpponentWeps[c].quality2 >= 5)
                    {
                        stattrak = true;
                    }
                    else
                    {
                        stattrak = false;
                    }
                    opponentPrice += pScr.PricesDatabase[c_CurrentOpponentWeps[c].id2].p_price[(stattrak ? 10 : 0) + c_CurrentOpponentWeps[c].quality2 - (-4 + c_CurrentOpponentWeps[c].quality2 * 2)];
                }
                c_CurrentOpponentPrice = opponentPrice;
            }
            while (c_CurrentOpponentPrice < c_CurrentPlayerPrice * 0.7 || c_CurrentOpponentPrice > c_CurrentPlayerPrice * 1.3);
            // The shown item count follows the generated list rather than the value drawn in the
            // constructor.
            c_CurrentOpponent.PItems = c_CurrentOpponentWeps.Count();
            // Player on CT: the CT column is filled and unshaded at once and shows 100% until an
            // opponent arrives.
            if (!CoinflipPlayerSide)
            {
                CoinflipShadowCT.gameObject.SetActive(false);
                CoinflipLoadingCT.SetActive(false);
                CoinflipPlayerCTPic.sprite = hScr.dictSprites[sScr.p_currentAvatar.ToString()];
                CoinflipPlayerCT.text = sScr.p_nickname;
                CoinflipItemsCT.text = c_CurrentPlayer.Count() + " ITEMS";
                CoinflipValueCT.text = "Value: <color=#FADB47>$" + c_CurrentPlayerPrice.ToString("F") + "</color>";
                CoinflipChanceCT.text = "Chance: 100%";
                // After a random 5–20 s wait the generated opponent fills the T column. The tween
                // is stored so CoinflipMainHandler can kill it if the panel is reset first.
                CoinflipShadowTTween = DOTween.To(() => i, x => i = x, i + 1, UnityEngine.Random.Range(5f, 20f)).OnComplete(delegate
                {
                    hScr.brollover1.Play();
                    CoinflipPlayerTPic.sprite = hScr.dictSprites[c_CurrentOpponent.PPic.ToString()];
                    CoinflipPlayerT.text = nScr.NamesDatabase[c_CurrentOpponent.PName];
                    CoinflipItemsT.text = c_CurrentOpponentWeps.Count() + " ITEMS";
                    CoinflipValueT.text = "Value: <color=#FADB47>$" + c_CurrentOpponentPrice.ToString("F") + "</color>";
                    // Each chance is that side's share of the combined value. With a $100.00 pot
                    // against $80.00, T shows 44.44% and CT 55.56%.
                    CoinflipChanceT.text = "Chance: " + ((c_CurrentOpponentPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                    CoinflipChanceCT.text = "Chance: " + ((c_CurrentPlayerPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                    CoinflipLoadingT.SetActive(false);
                    // The start button is enabled only after the T shadow has faded out, so the
                    // flip cannot begin before the opponent is visible.
                    CoinflipShadowT.DOColor(new Color32(31, 38, 45, 0), 0.75f).SetEase(Ease.OutCubic).OnComplete(delegate
                    {
                        CoinflipShadowT.gameObject.SetActive(false);
                        CoinflipMainStartButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
                        CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled = true;
                    });
                });
            }
            else
            {
                // Mirror case with the player on T: the CT column waits for the opponent, through
                // CoinflipShadowCTTween.
                CoinflipLoadingT.SetActive(false);
                CoinflipShadowT.gameObject.SetActive(false);
                CoinflipPlayerTPic.sprite = hScr.dictSprites[sScr.p_currentAvatar.ToString()];
                CoinflipPlayerT.text = sScr.p_nickname;
                CoinflipItemsT.text = c_CurrentPlayer.Count() + " ITEMS";
                CoinflipValueT.text = "Value: <color=#FADB47>$" + c_CurrentPlayerPrice.ToString("F") + "</color>";
                CoinflipChanceT.text = "Chance: 100%";
                CoinflipShadowCTTween = DOTween.To(() => i, x => i = x, i + 1, UnityEngine.Random.Range(5f, 20f)).OnComplete(delegate
                {
                    hScr.brollover1.Play();
                    CoinflipPlayerCTPic.sprite = hScr.dictSprites[c_CurrentOpponent.PPic.ToString()];
                    CoinflipPlayerCT.text = nScr.NamesDatabase[c_CurrentOpponent.PName];
                    CoinflipItemsCT.text = c_CurrentOpponentWeps.Count() + " ITEMS";
                    CoinflipValueCT.text = "Value: <color=#FADB47>$" + c_CurrentOpponentPrice.ToString("F") + "</color>";
                    CoinflipChanceCT.text = "Chance: " + ((c_CurrentOpponentPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                    CoinflipChanceT.text = "Chance: " + ((c_CurrentPlayerPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                    CoinflipLoadingCT.SetActive(false);
                    CoinflipShadowCT.DOColor(new Color32(31, 38, 45, 0), 0.75f).SetEase(Ease.OutCubic).OnComplete(delegate
                    {
                        CoinflipShadowCT.gameObject.SetActive(false);
                        CoinflipMainStartButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
                        CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled = true;
                    });
                });
            }
        }
        else
        {
            // Joining path: Range(0, 2) yields 0 or 1, so the player's side is a fair draw.
            int side = UnityEngine.Random.Range(0, 2);
            if (side == 1)
            {
                CoinflipPlayerSide = true;
            }
            else
            {
                CoinflipPlayerSide = false;
            }
            double playerPrice = 0,opponentPrice = 0;
            // The opponent total is recomputed from the items copied in c_UpdateOfferConfirm.
            for (int c = 0; c < c_CurrentOpponentWeps.Count(); c++)
            {
                bool stattrak = false;
                if (c_CurrentOpponentWeps[c].quality2 >= 5)
                {
                    stattrak = true;
                }
                else
                {
                    stattrak = false;
                }
                opponentPrice += pScr.PricesDatabase[c_CurrentOpponentWeps[c].id2].p_price[(stattrak ? 10 : 0) + c_CurrentOpponentWeps[c].quality2 - (-4 + c_CurrentOpponentWeps[c].quality2 * 2)];
            }
            c_CurrentOpponentPrice = opponentPrice;
            for (int c = 0; c < c_CurrentPlayer.Count(); c++)
            {
                playerPrice += pScr.PricesDatabase[c_CurrentPlayer[c].id].p_price[(c_CurrentPlayer[c].stattrak ? 5 : 0) + 4 - c_CurrentPlayer[c].worn];
            }
            c_CurrentPlayerPrice = playerPrice;
            // Both columns are filled at once with no reveal delay, because the opponent is
            // already known, and the start button is enabled right away.
            if (!CoinflipPlayerSide)
            {
                CoinflipShadowCT.gameObject.SetActive(false);
                CoinflipLoadingCT.SetActive(false);
                CoinflipShadowT.gameObject.SetActive(false);
                CoinflipLoadingT.SetActive(false);
                CoinflipPlayerCTPic.sprite = hScr.dictSprites[sScr.p_currentAvatar.ToString()];
                CoinflipPlayerCT.text = sScr.p_nickname;
                CoinflipItemsCT.text = c_CurrentPlayer.Count() + " ITEMS";
                CoinflipValueCT.text = "Value: <color=#FADB47>$" + c_CurrentPlayerPrice.ToString("F") + "</color>";
                CoinflipChanceCT.text = "Chance: 100%";
                CoinflipPlayerTPic.sprite = hScr.dictSprites[c_CurrentOpponent.PPic.ToString()];
                CoinflipPlayerT.text = nScr.NamesDatabase[c_CurrentOpponent.PName];
                CoinflipItemsT.text = c_CurrentOpponentWeps.Count() + " ITEMS";
                CoinflipValueT.text = "Value: <color=#FADB47>$" + c_CurrentOpponentPrice.ToString("F") + "</color>";
                CoinflipChanceT.text = "Chance: " + ((c_CurrentOpponentPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                CoinflipChanceCT.text = "Chance: " + ((c_CurrentPlayerPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                CoinflipMainStartButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
                CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
                CoinflipShadowCT.gameObject.SetActive(false);
                CoinflipLoadingCT.SetActive(false);
                CoinflipShadowT.gameObject.SetActive(false);
                CoinflipLoadingT.SetActive(false);
                CoinflipPlayerTPic.sprite = hScr.dictSprites[sScr.p_currentAvatar.ToString()];
                CoinflipPlayerT.text = sScr.p_nickname;
                CoinflipItemsT.text = c_CurrentPlayer.Count() + " ITEMS";
                CoinflipValueT.text = "Value: <color=#FADB47>$" + c_CurrentPlayerPrice.ToString("F") + "</color>";
                CoinflipChanceT.text = "Chance: 100%";
                CoinflipPlayerCTPic.sprite = hScr.dictSprites[c_CurrentOpponent.PPic.ToString()];
                CoinflipPlayerCT.text = nScr.NamesDatabase[c_CurrentOpponent.PName];
                CoinflipItemsCT.text = c_CurrentOpponentWeps.Count() + " ITEMS";
                // The local opponentPrice equals c_CurrentOpponentPrice at this point, so both
                // columns show the same figure.
                CoinflipValueCT.text = "Value: <color=#FADB47>$" + opponentPrice.ToString("F") + "</color>";
                CoinflipChanceCT.text = "Chance: " + ((c_CurrentOpponentPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                CoinflipChanceT.text = "Chance: " + ((c_CurrentPlayerPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100).ToString("F") + "%";
                CoinflipMainStartButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
                CoinflipMainStartButton.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    // Start spinning the coin
    public void CoinflipAnimation()
    {
        // The result is drawn and reported before any animation runs; the coin animation then
        // plays out to land on the drawn face.
        bool winner;
        CoinflipStarted = true;
        // Snapshots the opponent ticks into co_MainCheckmarks before hScr.CoinflipWon or
        // hScr.CoinflipLost is called below. CoinflipMainDetailsShow reads this snapshot while
        // CoinflipStarted is set.
        for (int c = 0; c < co_MainItem.Length; c++)
        {
            if (c < c_CurrentOpponentWeps.Count())
            {
                bool stattrak = false;
                if (c_CurrentOpponentWeps[c].quality2 >= 5)
                {
                    stattrak = true;
                    co_MainSkin[c].text = "StatTrak™ ";
                }
                if (sScr.p_collectionItemsz[c_CurrentOpponentWeps[c].id2 * 15 + (stattrak ? 5 : 0) + 4 - (c_CurrentOpponentWeps[c].quality2 - (stattrak ? 5 : 0))])
                {
                    co_MainCheckmarks[c] = true;
                }
                else
                {
                    co_MainCheckmarks[c] = false;
                }
            }
        }
        // FIRST OF ALL -- RNG
		double check = UnityEngine.Random.Range(0f, 100f);
        // check is uniform on 0–100, and the player's side wins when check falls below the
        // player's percentage share. With $100.00 against $80.00 the share is 55.56, so 42.1 is a
        // win and 71.3 a loss.
        if (check < (c_CurrentPlayerPrice / (c_CurrentPlayerPrice + c_CurrentOpponentPrice)) * 100)
        {
            // winner names a face, true for T and false for CT, in the same sense as
            // CoinflipPlayerSide.
            winner = CoinflipPlayerSide;
        }
        else
        {
            winner = !CoinflipPlayerSide;
        }
        // The touch handler gets the outcome now, while the coin animation below only displays it.
        if (winner == CoinflipPlayerSide)
        {
            hScr.CoinflipWon();
        }
        else
        {
            hScr.CoinflipLost();
        }
        // RNG ENDED
        int start = UnityEngine.Random.Range(0, 2), i = 0, flips = UnityEngine.Random.Range(15, 50);
        // Length of one flip step in seconds; FlipCoin splits it into two halves.
        float speed = 0.2f;
        bool nextcoin = false;
        Coin.SetActive(true);
        // The starting face is shown at full height and the other is flattened to zero height.
        if (start == 0)
        {
            CoinCT.transform.localScale = new Vector3(1, 1, 1);
            CoinT.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            CoinCT.transform.localScale = new Vector3(1, 0, 1);
            CoinT.transform.localScale = new Vector3(1, 1, 1);
        }
        Coin.transform.localScale = new Vector3(1.1f, 1.1f);
        CoinShadow.color = new Color32(31, 38, 45, 255);
        // The coin drops from 1.1 to 0.9 scale over 1 s while its shadow fades, before any
        // flipping starts.
        CoinShadow.DOColor(new Color32(31, 38, 45, 0), 1).SetEase(Ease.OutQuart);
        Coin.transform.DOScale(new Vector3(0.9f, 0.9f), 1).SetEase(Ease.OutQuart).OnComplete(delegate    // 1 sec wait rly
        {
            // Over the whole flip run the coin grows back to 1.1 scale.
            Coin.transform.DOScale(new Vector3(1.1f, 1.1f), flips * speed).SetEase(Ease.OutQuart);
            if (start == 0) // CT Start
            {
                nextcoin = false;
                // The starting CT face closes over 0.5 s. nextcoin false records CT as the face
                // last shown.
                CoinCT.transform.DOScaleY(0, 0.5f).SetEase(Ease.InQuart).OnComplete(delegate
                {
                    // Each step toggles the face, so after n steps the last face shown is the
                    // start face if n is even and the other face if n is odd. One step is dropped
                    // when needed so the last face shown is the loser and the winner opens next.
                    // For example, start CT, winner CT and 20 flips give 19 steps, ending on T
                    // before CT opens.
                    if (((nextcoin == winner) && (flips % 2 == 0)) || (nextcoin != winner) && (flips % 2 == 1))
                    {
                        flips--;
                    }
                    // flips loops of one speed-long tween. Each step completion toggles nextcoin
                    // and plays FlipCoin for the new face.
                    DOTween.To(() => i, x => i = x, i + 1, speed).SetLoops(flips).OnStepComplete(delegate
                    {
                        if (nextcoin == true)
                        {
                            nextcoin = false;
                        }
                        else
                        {
                            nextcoin = true;
                        }
                        FlipCoin(nextcoin,speed);
                    }).OnComplete(delegate
                    {
                        // After the last step, the coin settles back to 0.9 scale with a bounce
                        // after a delay of one speed.
                        hScr.coin1.Play();
                        Coin.transform.DOScale(new Vector3(0.9f, 0.9f), 0.5f).SetDelay(speed).SetEase(Ease.OutBounce).OnComplete(delegate
                        {
                            CoinflipStarted = false;
                            // The losing column is dimmed to alpha 200. winner false means the CT
                            // face came up, so T is dimmed, and the other way round.
                            if (!winner)
                            {
                                CoinflipShadowT.gameObject.SetActive(true);
                                CoinflipShadowT.color = new Color32(31, 38, 45, 0);
                                CoinflipShadowT.DOColor(new Color32(31, 38, 45, 200), 0.5f).SetEase(Ease.OutCubic);
                            }
                            else
                            {
                                CoinflipShadowCT.gameObject.SetActive(true);
                                CoinflipShadowCT.color = new Color32(31, 38, 45, 0);
                                CoinflipShadowCT.DOColor(new Color32(31, 38, 45, 200), 0.5f).SetEase(Ease.OutCubic);
                            }
                            // The message shows the combined pot, player plus opponent, for a win
                            // and for a loss alike.
                            if (winner == CoinflipPlayerSide)
                            {
                                CoinflipMainConfirmtext.text = "You won <color=#FADB47>$" + (c_CurrentPlayerPrice + c_CurrentOpponentPrice).ToString("F") + "</color> coinflip!";
                                hScr.PlayBragSound();
                                hScr.unbox6.GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                CoinflipMainConfirmtext.text = "You lost <color=#f44336>$" + (c_CurrentPlayerPrice + c_CurrentOpponentPrice).ToString("F") + "</color> coinflip!";
                                hScr.lose1.Play();
                            }
                            // Swaps the started view for the ended view once the landing bounce
                            // completes.
                            CoinflipMainStarted.SetActive(false);
                            CoinflipMainEnded.SetActive(true);
                        });
                        // The winning face opens to full height with the same delay as the bounce,
                        // so it appears as the coin lands.
                        if (winner)
                        {
                            CoinT.transform.DOScaleY(1, speed).SetDelay(speed).SetEase(Ease.OutQuart);
                        }
                        else
                        {
                            CoinCT.transform.DOScaleY(1, speed).SetDelay(speed).SetEase(Ease.OutQuart);
                        }
                    });
                });
            }
            else // T start
            {
                // T start: the T face closes first, and nextcoin true records T as the face last
                // shown.
                nextcoin = true;
                CoinT.transform.DOScaleY(0, 0.5f).SetEase(Ease.InQuart).OnComplete(delegate
                {
                    // Same parity rule as the CT branch, which ends the steps on the losing face.
                    if (((nextcoin == winner) && (flips % 2 == 0)) || (nextcoin != winner) && (flips % 2 == 1))
                    {
                        flips--;
                    }
                    DOTween.To(() => i, x => i = x, i + 1, speed).SetLoops(flips).OnStepComplete(delegate
                    {
                        if (nextcoin == true)
                        {
                            nextcoin = false;
                        }
                        else
                        {
                            nextcoin = true;
                        }
                        FlipCoin(nextcoin,speed);
                    }).OnComplete(delegate
                    {
                        hScr.coin1.Play();
                        // Landing sequence identical to the CT branch, run after the T-start
                        // steps.
                        Coin.transform.DOScale(new Vector3(0.9f, 0.9f), 0.5f).SetDelay(speed).SetEase(Ease.OutBounce).OnComplete(delegate
                        {
                            CoinflipStarted = false;
                            if (!winner)
                            {
                                CoinflipShadowT.gameObject.SetActive(true);
                                CoinflipShadowT.color = new Color32(31, 38, 45, 0);
                                CoinflipShadowT.DOColor(new Color32(31, 38, 45, 200), 0.5f).SetEase(Ease.OutCubic);
                            }
                            else
                            {
                                CoinflipShadowCT.gameObject.SetActive(true);
                                CoinflipShadowCT.color = new Color32(31, 38, 45, 0);
                                CoinflipShadowCT.DOColor(new Color32(31, 38, 45, 200), 0.5f).SetEase(Ease.OutCubic);
                            }
                            if (winner == CoinflipPlayerSide)
                            {
                                CoinflipMainConfirmtext.text = "You won <color=#FADB47>$" + (c_CurrentPlayerPrice + c_CurrentOpponentPrice).ToString("F") + "</color> coinflip!";
                                hScr.PlayBragSound();
                                hScr.unbox6.GetComponent<AudioSource>().Play();
                            }
                            else
                            {
                                CoinflipMainConfirmtext.text = "You lost <color=#f44336>$" + (c_CurrentPlayerPrice + c_CurrentOpponentPrice).ToString("F") + "</color> coinflip!";
                                hScr.lose1.Play();
                            }
                            CoinflipMainStarted.SetActive(false);
                            CoinflipMainEnded.SetActive(true);
                        });
                        if (winner) // In order to "win" T side need to be opened
                        {
                            CoinT.transform.DOScaleY(1, speed).SetDelay(speed).SetEase(Ease.OutQuart);
                        }
                        else
                        {
                            CoinCT.transform.DOScaleY(1, speed).SetDelay(speed).SetEase(Ease.OutQuart);
                        }
                    });
                });
            }
        });
    }

    public void CoinflipSelectSkins()
    {
        // Moves the main camera to the item-picker area of the scene.
        Camera.main.transform.position = new Vector3(0f, -60f, -9f);
        if (CoinflipJoining)
        {
            // Joining prompt built from the opponent's total; $100.00 gives "$70.00 - $130.00".
            // refreshCoinflipContract checks the pot against the same band, with open bounds.
            co_CInfoText.text = "Select up to 10 items in price range of\n<color=#FADB47>$" + (c_CurrentOpponentPrice * 0.7).ToString("F") + " - $" + (c_CurrentOpponentPrice * 1.3).ToString("F") + "</color>";
        }
        else
        {
            // Creating prompt; the matching check in refreshCoinflipContract also has a $5000.00
            // upper limit.
            co_CInfoText.text = "Select up to 10 items worth more than\n<color=#FADB47>$5.00 </color> combined.";
        }
        refreshcoinflipInventory();
    }

    // CF INV

    public void activateCoinflip(bool active)
    {
        // Opening rebuilds the picker list from the save data, sorted by price with the highest
        // first, and shows it. Closing resets the page and hides the picker and its info text.
        if (active)
        {
            // The sort key is the saved-item price entry; for example, a non-StatTrak wear 2 item
            // sorts by p_price[2].
            coinflipList = sScr.gameSave.OrderByDescending(o => pScr.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
            coinflipInventory.gameObject.SetActive(true);
            refreshcoinflipInventory();
            CoinflipcurrentPage = 0;
        }
        else
        {
            CoinflipcurrentPage = 0;
            coinflipInventory.gameObject.SetActive(false);
            CoinflipInfoText.SetActive(false);
        }
    }

    public void refreshCoinflipContract()
    {
        // Draws the pot: index counts only the tiles tagged coin2Tile, in child order, and the nth
        // such tile shows c_CurrentPlayer[n].
        int index = 0, max = c_CurrentPlayer.Count();
        double potMoney = 0;
        // The info text shows only while the pot is empty.
        if (c_CurrentPlayer.Count() == 0)
        {
            CoinflipInfoText.SetActive(true);
        }
        else
        {
            CoinflipInfoText.SetActive(false);
        }
        foreach (Transform child in CoinflipTiles.transform)
        {
            if (child.tag == "coin2Tile")
            {
                if (index < max)
                {
                    child.gameObject.SetActive(true);
                    // The tile's name is set to its c_CurrentPlayer index.
                    child.gameObject.name = index.ToString();
                    // Only entries above zero add to the pot total.
                    if (pScr.PricesDatabase[c_CurrentPlayer[index].id].p_price[(c_CurrentPlayer[index].stattrak ? 5 : 0) + 4 - c_CurrentPlayer[index].worn] > 0)
                    {
                        potMoney += pScr.PricesDatabase[c_CurrentPlayer[index].id].p_price[(c_CurrentPlayer[index].stattrak ? 5 : 0)+ 4 - c_CurrentPlayer[index].worn];
                    }
                    foreach (Transform child2 in child.transform)
                    {
                        if (child2.name == "itemName")
                        {
                            // Weapon names must contain " | ". "AK-47 | Redline" has '|' at 6, so
                            // this takes Substring(0, 5), which is "AK-47".
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.Substring(0, iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.IndexOf("|") - 1);
                            if (c_CurrentPlayer[index].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemNameShadow")
                        {
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.Substring(0, iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.IndexOf("|") - 1);
                            if (c_CurrentPlayer[index].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemSkin")
                        {
                            // The skin part starts two characters after '|'. For "AK-47 | Redline"
                            // (length 15) that is Substring(8, 15 - 6 - 2), which is "Redline".
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.Substring(iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.IndexOf("|") + 2, iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.Length - iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemSkinShadow")
                        {
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.Substring(iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.IndexOf("|") + 2, iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.Length - iScr.WeaponsDatabase[c_CurrentPlayer[index].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemPic")
                        {
                            // The picture is looked up in hScr.dictSprites by the weapon's sprite
                            // key.
                            child2.GetComponent<SpriteRenderer>().sprite = hScr.dictSprites[iScr.WeaponsDatabase[c_CurrentPlayer[index].id].sprite];
                        }
                        else if (child2.name == "itemRarity")
                        {
                            if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 0)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[0];
                            }
                            else if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 1)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[1];
                            }
                            else if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 2)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[2];
                            }
                            else if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 3)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[3];
                            }
                            else if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 4)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[4];
                            }
                            else if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 5)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[5];
                            }
                            else if (iScr.WeaponsDatabase[c_CurrentPlayer[index].id].quality == 6)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[6];
                            }
                        }
                        else if (child2.name == "itemQuality")
                        {
                            // Long wear names for wear 0–4; any other wear leaves the previous
                            // text.
                            if (c_CurrentPlayer[index].worn == 0)
                            {
                                child2.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (c_CurrentPlayer[index].worn == 1)
                            {
                                child2.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (c_CurrentPlayer[index].worn == 2)
                            {
                                child2.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (c_CurrentPlayer[index].worn == 3)
                            {
                                child2.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (c_CurrentPlayer[index].worn == 4)
                            {
                                child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                    }
                }
                else
                {
                    // Tiles past the pot's item count are hidden but still counted by index.
                    child.gameObject.SetActive(false);
                }
                index++;
            }
        }
        CoinflipPotHeader.text = "POT: <color=#fadb47>$" + potMoney.ToString("F") + "</color>";
        if (CoinflipJoining)
        {
            // Open bounds: against a $100.00 opponent a pot of $70.01–$129.99 passes, and exactly
            // $70.00 fails. A failing pot shows the gray overlay in place of the continue button.
            if(potMoney > c_CurrentOpponentPrice*0.7 && potMoney < c_CurrentOpponentPrice*1.3)
            {
                c_TargetHeader.text = "TARGET: <color=#4CAF50>$" + (c_CurrentOpponentPrice * 0.7).ToString("F") + " - $" + (c_CurrentOpponentPrice * 1.3).ToString("F") + "</color>";
                c_ButtonRightGray.SetActive(false);
            }
            else
            {
                c_TargetHeader.text = "TARGET: <color=#f44336>$" + (c_CurrentOpponentPrice*0.7).ToString("F") + " - $" + (c_CurrentOpponentPrice*1.3).ToString("F") + "</color>";
                c_ButtonRightGray.SetActive(true);
            }
        }
        else
        {
            // Creating a flip needs a pot strictly between $5.00 and $5000.00.
            if (potMoney > 5 && potMoney < 5000)
            {
                c_TargetHeader.text = "TARGET: <color=#4CAF50>$5.00 - $5000.00</color>";
                c_ButtonRightGray.SetActive(false);
            }
            else
            {
                c_TargetHeader.text = "TARGET: <color=#f44336>$5.00 - $5000.00</color>";
                c_ButtonRightGray.SetActive(true);
            }
        }
        playerChance = potMoney;
    }

    public void refreshcoinflipInventory()
    {
        // Re-sorts from the highest price down. The prices component here is the same one cached
        // as pScr.
        coinflipList = coinflipList.OrderByDescending(o => pricesScript.GetComponent<prices>().PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
        // Walks backwards so RemoveAt leaves the indexes still to be visited unchanged.
        for (int i = coinflipList.Count - 1; i >= 0; i--)
        {
            for (int i1 = 0; i1 < hScr.bannedWeaponsJackpot.Length; i1++)
            {
                // An item survives only if its id differs from every banned id and its price is
                // above zero. A price of zero or less removes it on the first banned entry. An
                // empty banned list removes nothing.
                if (coinflipList[i].id != hScr.bannedWeaponsJackpot[i1])
                {
                    if (!(pricesScript.GetComponent<prices>().PricesDatabase[coinflipList[i].id].p_price[(coinflipList[i].stattrak ? 5 : 0) + 4 - coinflipList[i].worn] <= 0))
                    {
                        continue;
                    }
                }
                coinflipList.RemoveAt(i);
                break;
            }
        }
        if (coinflipList.Count() == 0)
        {
            CoinflipInvInfoText.SetActive(true);
        }
        else
        {
            CoinflipInvInfoText.SetActive(false);
        }
        // Every refresh clears the selection.
        CoinflipselectedItem = -1;
        int nLen = coinflipList.Count;
        // Nine tiles per page. 20 items give (20 - 1) / 9 = 2, so the pages are 0 to 2. With no
        // items, (0 - 1) / 9 truncates to 0.
        int lastPage = (nLen - 1) / 9;
        // Clamps the page, for example after removals have shortened the list.
        if (CoinflipcurrentPage > lastPage)
        {
            CoinflipcurrentPage = lastPage;
        }
        if (CoinflipcurrentPage < 0)
        {
            CoinflipcurrentPage = 0;
        }
        // The left arrow hides on the first page and the right arrow on the last. With one page
        // both are hidden.
        if (CoinflipcurrentPage == 0)
        {
            CoinflipFadeLeft.gameObject.SetActive(false);
        }
        else
        {
            CoinflipFadeLeft.gameObject.SetActive(true);
        }
        if (CoinflipcurrentPage == lastPage)
        {
            CoinflipFadeRight.gameObject.SetActive(false);
        }
        else
        {
            CoinflipFadeRight.gameObject.SetActive(true);
        }
        // First list index on this page; page 2 starts at 18.
        int index = CoinflipcurrentPage * 9;
        foreach (Transform child in coinflipInventory.transform)
        {
            if (child.tag == "coinTile")
            {
                if (index < nLen)
                {
                    // The tile is switched off while its children are rewritten and switched back
                    // on once filling ends.
                    child.gameObject.SetActive(false);
                    // The tile's name carries its index into coinflipList.
                    child.gameObject.name = index.ToString();
                    foreach (Transform child2 in child.transform)
                    {
                        if (child2.name == "itemName")
                        {
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[coinflipList[index].id].name.Substring(0, iScr.WeaponsDatabase[coinflipList[index].id].name.IndexOf("|") - 1);
                            if (coinflipList[index].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemNameShadow")
                        {
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[coinflipList[index].id].name.Substring(0, iScr.WeaponsDatabase[coinflipList[index].id].name.IndexOf("|") - 1);
                            if (coinflipList[index].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemSkin")
                        {
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[coinflipList[index].id].name.Substring(iScr.WeaponsDatabase[coinflipList[index].id].name.IndexOf("|") + 2, iScr.WeaponsDatabase[coinflipList[index].id].name.Length - iScr.WeaponsDatabase[coinflipList[index].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemSkinShadow")
                        {
                            child2.GetComponent<TextMesh>().text = iScr.WeaponsDatabase[coinflipList[index].id].name.Substring(iScr.WeaponsDatabase[coinflipList[index].id].name.IndexOf("|") + 2, iScr.WeaponsDatabase[coinflipList[index].id].name.Length - iScr.WeaponsDatabase[coinflipList[index].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemPic")
                        {
                            child2.GetComponent<SpriteRenderer>().sprite = hScr.dictSprites[iScr.WeaponsDatabase[coinflipList[index].id].sprite];
                        }
                        else if (child2.name == "itemRarity")
                        {
                            if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 0)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[0];
                            }
                            else if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 1)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[1];
                            }
                            else if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 2)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[2];
                            }
                            else if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 3)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[3];
                            }
                            else if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 4)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[4];
                            }
                            else if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 5)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[5];
                            }
                            else if (iScr.WeaponsDatabase[coinflipList[index].id].quality == 6)
                            {
                                child2.GetComponent<SpriteRenderer>().color = hScr.RarityColors[6];
                            }
                        }
                        else if (child2.name == "itemQuality")
                        {
                            if (coinflipList[index].worn == 0)
                            {
                                child2.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (coinflipList[index].worn == 1)
                            {
                                child2.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (coinflipList[index].worn == 2)
                            {
                                child2.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (coinflipList[index].worn == 3)
                            {
                                child2.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (coinflipList[index].worn == 4)
                            {
                                child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                        else if (child2.name == "itemPrice")
                        {
                            // Non-positive prices show as blank text rather than $0.00.
                            if (pricesScript.GetComponent<prices>().PricesDatabase[coinflipList[index].id].p_price[(coinflipList[index].stattrak ? 5 : 0) + 4 - coinflipList[index].worn] > 0)
                            {
                                child2.GetComponent<TextMesh>().text = "$" + pricesScript.GetComponent<prices>().PricesDatabase[coinflipList[index].id].p_price[(coinflipList[index].stattrak ? 5 : 0) + 4 - coinflipList[index].worn].ToString("F");
                            }
                            else
                            {
                                child2.GetComponent<TextMesh>().text = string.Empty;
                            }
                        }
                        else if (child2.name == "itemPriceShadow")
                        {
                            if (pricesScript.GetComponent<prices>().PricesDatabase[coinflipList[index].id].p_price[(coinflipList[index].stattrak ? 5 : 0) + 4 - coinflipList[index].worn] > 0)
                            {
                                child2.GetComponent<TextMesh>().text = "$" + pricesScript.GetComponent<prices>().PricesDatabase[coinflipList[index].id].p_price[(coinflipList[index].stattrak ? 5 : 0) + 4 - coinflipList[index].worn].ToString("F");
                            }
                            else
                            {
                                child2.GetComponent<TextMesh>().text = string.Empty;
                            }
                        }
                    }
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
                index++;
            }
        }
    }

    void Start()
    {
        // The sibling scripts are fetched first, because the offer chain and c_UpdateOffer below
        // read them.
        hScr = handlerScript.GetComponent<touchHandler>();
        nScr = namesScript.GetComponent<names>();
        pScr = pricesScript.GetComponent<prices>();
        iScr = itemsScript.GetComponent<itemsDatabase2>();
        jScr = jackpotScript.GetComponent<JackpotScript>();
        sScr = saveScript.GetComponent<saveData>();
        // Each spinner turns 108000 degrees over 1800 s, a steady 60 degrees per second clockwise,
        // and loops without end.
        CoinflipLoadingSpinnerCT.transform.DORotate(new Vector3(0f, 0f, -108000), 1800, RotateMode.WorldAxisAdd).SetLoops(-1);
        CoinflipLoadingSpinnerT.transform.DORotate(new Vector3(0f, 0f, -108000), 1800, RotateMode.WorldAxisAdd).SetLoops(-1);
        // Starts the endless chain that replaces one card every 3–7 s.
        c_StartOffer();
        // Draws every card once, so the board is filled before the first scheduled replacement.
        for (int c = 0; c < c_Offer.Length; c++)
        {
            c_UpdateOffer(c);
        }
    }
}
