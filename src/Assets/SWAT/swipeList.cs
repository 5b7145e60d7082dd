/*
 * Drives a scrollable collection screen. It turns the saved inventory into per-weapon collected
 * flags, builds one row per case collection and one per knife group, and shows collected counts, a
 * rank derived from the total number of collected slots, and an animated rank-up sequence that
 * pays gems. OnEnable builds the rows once, then recounts progress and refreshes the profile on
 * every enable. ChangeList switches between the case list, the knife list and a four-column grid
 * of one row's weapons, and Update turns single-finger touches into taps, drags and decaying
 * flings on whichever parent CurrentListParent points at. All counting reads
 * saveScr.p_collectionItemsz, a flat bool array with 15 slots per weapon id: slots 0–4 are the
 * plain wear levels, 5–9 their stattrak versions, and the rest are untouched here. The rank-up
 * animation chains DOTween callbacks and calls itself once per level gained, and touch input is
 * ignored while RankUpPageActive is set.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;

public class swipeList : MonoBehaviour {
    public GameObject touchScript;
    public GameObject CollectionBG;
    public GameObject CollectionFooterBG;
    public GameObject CollectionFooterStripe;
    public GameObject CollectionCasinoBack;
    public GameObject CollectionItemsBack;
    public GameObject CollectionCheck;
    public Transform CaseListParent;
    public Transform KnifeListParent;
    public Transform ItemListParent;
    /// <summary>
    /// The one transform that Update scrolls and clamps; ChangeList points it at the case, knife or
    /// item parent and sets matching scroll limits.
    /// </summary>
    public Transform CurrentListParent;

    //RankUp stuff
    public SpriteRenderer RankUpIcon;
    public TextMesh RankUpText;
    public TextMesh RankUpRewardNumber;
    public GameObject RankUpXPBar;
    public GameObject RankUpXPNewBar;
    public GameObject RankUpConfirmBlock;
    public GameObject RankUpPage;
    /// <summary>
    /// Gem payout summed over a chain of level-ups; it is added to p_currentGem and zeroed only
    /// when the last level's bar has finished filling.
    /// </summary>
    private int reward;
    /// <summary>
    /// Value of reward before the latest level was added, used as the start of the counting tween
    /// so the number rolls from the old total to the new one.
    /// </summary>
    private int lastReward;
    private int currentReward;
    /// <summary>
    /// Overwritten by every ChangeList call: 0 when a case row's grid is opened, 1 for a knife
    /// row's grid, -1 when a top list is chosen.
    /// </summary>
    public int CollectionType;
    /// <summary>
    /// While true, Update drops all touch input; this class only ever sets it to true, when the
    /// rank-up page opens.
    /// </summary>
    public bool RankUpPageActive;
    /// <summary>
    /// Lets Update swallow exactly one frame that has touches, after which it resets itself to
    /// false.
    /// </summary>
    public bool RankUpIgnoreNextTouch;

    public SpriteRenderer CollectionCheckPic;
    public SpriteRenderer CollectionCheckStripe;
    public TextMesh CollectionCasesLabelText;
    public TextMesh CollectionKnivesLabelText;
    public TextMesh CollectionItemProgressText;
    public TextMesh CollectionProgressText;
    public TextMesh CollectionCheckName;
    public TextMesh CollectionCheckItemProgress;
    public SpriteRenderer CollectionPlayerAvatar;
    public SpriteRenderer CollectionRankIcon;
    public TextMesh CollectionPlayerName;
    public TextMesh CollectionRankText;
    public TextMesh CollectionXPText;
    public GameObject CollectionXPBar;

    /// <summary>
    /// World y of the finger when the current touch began, compared against later positions to tell
    /// a tap from a drag.
    /// </summary>
    private float startY;

    /// <summary>
    /// True from touch start until the finger has moved more than pressRadius vertically; a release
    /// while still true counts as a tap.
    /// </summary>
    private bool isPressing;
    /// <summary>
    /// Direction of the current fling: true moves the list down, false moves it up.
    /// </summary>
    private bool deltaUp;
    /// <summary>
    /// Whether the current touch began inside the swipe rectangle; touches starting outside it
    /// neither scroll nor tap.
    /// </summary>
    private bool isSwipeRect;
    /// <summary>
    /// Per-frame fling distance in world units; Update keeps moving the list while it is above zero
    /// and decays it each frame.
    /// </summary>
    public float endDelta;
    /// <summary>
    /// Set by ChangeList for each list to these bounds.
    /// </summary>
    public float disableMinY;
    public float disableMaxY;
    /// <summary>
    /// Number of collected slots found by the last RefreshCollectionCheck call, shown in the detail
    /// panel's progress line.
    /// </summary>
    private int counter;
    /// <summary>
    /// Ten detail-panel rows, one per slot of a weapon: 0–4 plain wear from Battle-Scarred to
    /// Factory New, 5–9 the same wear levels with stattrak.
    /// </summary>
    public GameObject[] CollectionCheckQualityList = new GameObject[10];

    /// <summary>
    /// Case row objects, built once; index i matches CollectionItems[i] and every other per-case
    /// list.
    /// </summary>
    private List<GameObject> ListItems = new List<GameObject>();
    /// <summary>
    /// Knife row objects, built once; index i matches CollectionKnifeItems[i].
    /// </summary>
    private List<GameObject> ListKnifeItems = new List<GameObject>();
    /// <summary>
    /// Grid cells for the currently opened row, destroyed and rebuilt on each ChangeList(2).
    /// </summary>
    private List<GameObject> ListCollectionItems = new List<GameObject>();
    /// <summary>
    /// Weapon ids of the grid cells, in the same order as ListCollectionItems.
    /// </summary>
    private List<int> ListCollectionItemsId = new List<int>();

    /// <summary>
    /// For each case row, the weapon ids of its collections sorted by quality, highest first; the
    /// counting methods read only these.
    /// </summary>
    private List<List<int>> CountListItems = new List<List<int>>();
    /// <summary>
    /// Same as CountListItems, for knife rows.
    /// </summary>
    private List<List<int>> CountListKnife = new List<List<int>>();

    /// <summary>
    /// Per row, true when only the five plain slots of each weapon count towards its total instead
    /// of all ten.
    /// </summary>
    private List<bool> CountListItemsNoStattrak = new List<bool>();
    private List<bool> CountListKnifeNoStattrak = new List<bool>();

    //List ignoring stattrak for some cases
    private int[] noStattrakCollection = new int[] { 9, 11, 15, 16, 5, 18, 7, 68, 55, 69, 76 };

    /// <summary>
    /// Sum of every row's maximum slot count; denominator of the overall progress percentage.
    /// </summary>
    private int collectionAllItemsCount;

    private List<CollectionItem> CollectionItems = new List<CollectionItem>();
    private List<CollectionKnife> CollectionKnifeItems = new List<CollectionKnife>();

    /// <summary>
    /// Per case row maximum (weapon count times 5 or 10), then the row's progress text and bar
    /// sprite, all appended in row order.
    /// </summary>
    private List<int> collectionItemsCount = new List<int>();
    private List<TextMesh> collectionItemsText = new List<TextMesh>();
    private List<SpriteRenderer> collectionItemsSprite = new List<SpriteRenderer>();
    /// <summary>
    /// Per knife row maximum, progress text and bar sprite, in the same layout as the case lists
    /// above.
    /// </summary>
    private List<int> collectionKnifeCount = new List<int>();
    private List<TextMesh> collectionKnifeText = new List<TextMesh>();
    private List<SpriteRenderer> collectionKnifeSprite = new List<SpriteRenderer>();

    /// <summary>
    /// Rank names by level 0–40; levels above 40 reuse the last name followed by the number of
    /// levels past 40.
    /// </summary>
    private string[] collectionLevelName = new string[] { "Recruit", "Private I", "Private II", "Private III", "Private IV", "Corporal I", "Corporal II", "Corporal III", "Corporal IV", "Sergeant I", "Sergeant II", "Sergeant III", "Sergeant IV", "Master Sergeant I", "Master Sergeant II", "Master Sergeant III", "Master Sergeant IV", "Sergeant Major I", "Sergeant Major II", "Sergeant Major III", "Sergeant Major IV", "Lieutenant I", "Lieutenant II", "Lieutenant III", "Lieutenant IV", "Captain I", "Captain II", "Captain III", "Captain IV", "Major I", "Major II", "Major III", "Major IV", "Colonel I", "Colonel II", "Colonel III", "Brigadier General", "Major General", "Lieutenant General", "General", "Global General" };
    /// <summary>
    /// Cumulative thresholds: level n is reached once the collected total is at least entry n, and
    /// past the last entry every further 50 adds a level. For example a total of 700 is at least
    /// 593 but below 879, giving level 2.
    /// </summary>
    private int[] collectionLevelExp = new int[] { 0, 300, 593, 879, 1158, 1430, 1695, 1953, 2204, 2448, 2685, 2915, 3138, 3354, 3563, 3765, 3960, 4148, 4329, 4503, 4670, 4830, 4983, 5129, 5268, 5400, 5525, 5643, 5754, 5858, 5955, 6045, 6128, 6204, 6273, 6335, 6390, 6438, 6479, 6513, 6540 };

    /// <summary>
    /// Whether the open grid and the detail panel count all ten slots per weapon or only the five
    /// plain ones.
    /// </summary>
    public bool currentCollectionSelectedStattrak = true;

    /// <summary>
    /// t supplies sprites looked up by string key, rarity colours and sounds; itemsDB holds weapons
    /// indexed by id; saveScr is the saved state, which this class both reads and writes.
    /// </summary>
    public touchHandler t;
    public itemsDatabase2 itemsDB;
    public saveData saveScr;

    /// <summary>
    /// Guards the one-time building of rows in OnEnable.
    /// </summary>
    private bool firstEnable = true;
    /// <summary>
    /// Vertical world distance a finger may travel before the touch stops counting as a tap.
    /// </summary>
    public float pressRadius = 0.15f;

    /// <summary>
    /// Local y range that CurrentListParent is clamped to every frame; ChangeList recomputes maxY
    /// from the number of rows.
    /// </summary>
    public float minY = 1.213f;
    public float maxY = 32.312f;

    public float sensitivity = 0.8f;
    /// <summary>
    /// World-space rectangle in which a touch must begin to scroll or tap; ChangeList moves its y
    /// bounds for the grid view.
    /// </summary>
    public float swipeRectMinX = 17.3f;
    public float swipeRectMaxX = 22.66f;
    public float swipeRectMinY = -2.9f;
    public float swipeRectMaxY = 1.7f;

    public Camera cam;
    /// <summary>
    /// Finger world positions on the previous and current frame; their difference is the drag step
    /// applied to the list.
    /// </summary>
    private Vector2 lastWorldPosition;
    private Vector2 currentWorldPosition;

    /// <summary>
    /// Starts at -1 so the first ChangeList(0) is not skipped by the same-list check.
    /// </summary>
    private int currentList = -1;

    /// <summary>
    /// Shows name, avatar, rank icon, rank name and XP bar for saveScr.collectionCurrentCount, so
    /// it must run after collectionUpdateProgress has stored the latest total.
    /// </summary>
    private void RefreshCollectionProfile() {
        // A nickname over 16 characters is replaced, and the replacement is written back into the
        // save object.
        if (saveScr.p_nickname.Length > 16) {
            saveScr.p_nickname = "[unassigned]";
        }
        CollectionPlayerName.text = saveScr.p_nickname;

        // For a total of 700, level is 2, the span is 879 - 593 = 286 and progress is 700 - 593 =
        // 107.
        int level = GetCollectionLevel(saveScr.collectionCurrentCount);
        int levelXP;
        int levelXPprogress;
        
        // Level 40 is the last table entry, so there is no next threshold to subtract from; its
        // span is fixed at 50.
        if (level == 40) {
            levelXP = 50;
            levelXPprogress = saveScr.collectionCurrentCount - (collectionLevelExp[level]);
        } else if (level > 40) {
            levelXP = 50;
            // Beyond 40 each level starts 50 later. A total of 6600 gives level 41, base 6540 + 50
            // = 6590, progress 10 of 50.
            levelXPprogress = saveScr.collectionCurrentCount - (collectionLevelExp[40] + (level - 40) * 50);
        } else {
            levelXP = collectionLevelExp[level + 1] - collectionLevelExp[level];
            levelXPprogress = saveScr.collectionCurrentCount - collectionLevelExp[level];
        }

        // Reduces to progress divided by span, clamped to 0–1; for 107 of 286 that is about 0.374,
        // which scales the bar to about 13.5 units wide.
        float progress = Mathf.Clamp((1f - ((float)(levelXP - levelXPprogress) / (float)levelXP)), 0f, 1f);

        // Level sprite keys run from "l0" to "l40"; above 40 the last icon is shown with the extra
        // level count in the text.
        if (level < 41) {
            if (level < 0) { level = 0; }
            CollectionRankIcon.sprite = t.dictSprites[("l" + level.ToString())];
            CollectionRankText.text = collectionLevelName[level];
            CollectionXPText.text = "ITEMS: " + levelXPprogress + "/" + levelXP.ToString();
            CollectionXPBar.transform.localScale = new Vector3(36.09646f * progress, 0.5943527f, 2.241937f);
        } else {
            if (level < 0) { level = 0; }
            CollectionRankIcon.sprite = t.dictSprites["l40"];
            CollectionRankText.text = "Global General " + (level - 40);
            CollectionXPText.text = "ITEMS: " + levelXPprogress + "/50";
            CollectionXPBar.transform.localScale = new Vector3(36.09646f * progress, 0.5943527f, 2.241937f);
        }

        // Any avatar index outside 1–88 is replaced by 88 and saved back; the sprite is looked up
        // by the index as a string.
        if (saveScr.p_currentAvatar > 88 || saveScr.p_currentAvatar < 0) {
            saveScr.p_currentAvatar = 88;
        }
        if (saveScr.p_currentAvatar == 0) {
            saveScr.p_currentAvatar = 88;
        }
        CollectionPlayerAvatar.sprite = t.dictSprites[saveScr.p_currentAvatar.ToString()];
    }

    /// <summary>
    /// Ends any touch in progress, stops a running fling and closes the detail panel, so the next
    /// enable starts from rest.
    /// </summary>
    private void OnDisable() {
        isPressing = false;
        isSwipeRect = false;
        endDelta = 0;
        CollectionCheck.SetActive(false);
    }

    /// <summary>
    /// Runs the one-time inventory scan, builds the rows on the first enable only, then on every
    /// enable recounts progress and refreshes the profile, in that order.
    /// </summary>
    private void OnEnable() {
        //Collection Scan - done once, rebuilds the collected flags from the saved items.
        if (saveScr.collectionScanned == false) {
            // Every flag is cleared first, so after the scan the flags reflect only what is
            // currently in gameSave.
            for (int i = 0; i < saveScr.p_collectionItemsz.Length; i++) {
                saveScr.p_collectionItemsz[i] = false;
            }
            for (int i = 0; i < saveScr.gameSave.Count(); i++) {
                // Slot = (stattrak ? 9 : 4) - worn, so worn 0 lands on the Factory New slot and
                // worn 4 on Battle-Scarred. Example: id 12, stattrak, worn 2 gives index 12 * 15 +
                // 7 = 187, the stattrak Field-Tested slot.
                int stattrakId = 4;
                if (saveScr.gameSave[i].stattrak == true) {
                    stattrakId = 9;
                }
                stattrakId = stattrakId - saveScr.gameSave[i].worn;
                saveScr.p_collectionItemsz[saveScr.gameSave[i].id * 15 + stattrakId] = true;
            }
            // Setting the flag and saving stops this scan from running again for this save.
            saveScr.collectionScanned = true;
            saveScr.Save();
        }

        //Collection Scan END

        if (firstEnable) {
            // Everything in this block builds the rows and their lookup lists; later enables reuse
            // them and only recount.
            firstEnable = false;

            // Each entry is a sprite key, a display name and the collection ids whose weapons form
            // the row; its position in the list becomes the row index used everywhere else.
            CollectionItems.Add(new CollectionItem("c1", "Weapon Case 1", new List<int> { 23 }));
            CollectionItems.Add(new CollectionItem("c2", "eSports 2013 Case", new List<int> { 28 }));
            CollectionItems.Add(new CollectionItem("c3", "Weapon Case 2", new List<int> { 24 }));
            CollectionItems.Add(new CollectionItem("c4", "Operation Bravo Case", new List<int> { 33 }));
            CollectionItems.Add(new CollectionItem("c5", "Winter Offensive Weapon Case", new List<int> { 37 }));
            CollectionItems.Add(new CollectionItem("c6", "eSports 2013 Winter Case", new List<int> { 29 }));
            CollectionItems.Add(new CollectionItem("c7", "Weapon Case 3", new List<int> { 25 }));
            CollectionItems.Add(new CollectionItem("c8", "Operation Phoenix Weapon Case", new List<int> { 35 }));
            CollectionItems.Add(new CollectionItem("c9", "Huntsman Weapon Case", new List<int> { 32 }));
            CollectionItems.Add(new CollectionItem("c10", "Operation Breakout Weapon Case", new List<int> { 34 }));
            CollectionItems.Add(new CollectionItem("c11", "eSports 2014 Summer Case", new List<int> { 30 }));
            CollectionItems.Add(new CollectionItem("c12", "Operation Vanguard Weapon Case", new List<int> { 36 }));
            CollectionItems.Add(new CollectionItem("c13", "Chroma Case", new List<int> { 26 }));
            CollectionItems.Add(new CollectionItem("c14", "Chroma Case 2", new List<int> { 27 }));
            CollectionItems.Add(new CollectionItem("c15", "Falchion Case", new List<int> { 31 }));
            CollectionItems.Add(new CollectionItem("c16", "Shadow Case", new List<int> { 45 }));
            CollectionItems.Add(new CollectionItem("c17", "Revolver Case", new List<int> { 60 }));
            CollectionItems.Add(new CollectionItem("c18", "Operation Wildfire Case", new List<int> { 62 }));
            CollectionItems.Add(new CollectionItem("c19", "Chroma Case 3", new List<int> { 64 }));
            CollectionItems.Add(new CollectionItem("c20", "Gamma Case", new List<int> { 65 }));
            CollectionItems.Add(new CollectionItem("c21", "Gamma Case 2", new List<int> { 67 }));
            CollectionItems.Add(new CollectionItem("c22", "Glove Case", new List<int> { 70 }));
            CollectionItems.Add(new CollectionItem("c23", "Spectrum Case", new List<int> { 72 }));
            CollectionItems.Add(new CollectionItem("c24", "Hydra Case", new List<int> { 74 }));
            CollectionItems.Add(new CollectionItem("c25", "Spectrum 2 Case", new List<int> { 75 }));
            CollectionItems.Add(new CollectionItem("s1", "Dust 2 Souvenir", new List<int> { 9 }));
            CollectionItems.Add(new CollectionItem("s2", "Inferno Souvenir", new List<int> { 11 }));
            CollectionItems.Add(new CollectionItem("s3", "Nuke Souvenir", new List<int> { 16 }));
            CollectionItems.Add(new CollectionItem("s4", "Mirage Souvenir", new List<int> { 15 }));
            CollectionItems.Add(new CollectionItem("s5", "Cache Souvenir", new List<int> { 5 }));
            CollectionItems.Add(new CollectionItem("s6", "Overpass Souvenir", new List<int> { 18 }));
            CollectionItems.Add(new CollectionItem("s7", "Cobblestone Souvenir", new List<int> { 7 }));
            CollectionItems.Add(new CollectionItem("spec2", "The Rising Sun", new List<int> { 68 }));
            CollectionItems.Add(new CollectionItem("spec1", "Gods and Monsters", new List<int> { 55 }));
            // The sprite key repeats an earlier entry; only the position in the list identifies a
            // row, so keys may repeat.
            CollectionItems.Add(new CollectionItem("c9", "Huntsman Case (Old)", new List<int> { 61 }));
            CollectionItems.Add(new CollectionItem("spec4", "Chop Shop", new List<int> { 69 }));
            CollectionItems.Add(new CollectionItem("s8", "The Assault Collection", new List<int> { 76 }));

            // Each entry is a sprite key, a display name and a weapon-name prefix; the "Gloves |"
            // prefix is handled as a special case below rather than matched against names.
            CollectionKnifeItems.Add(new CollectionKnife("s784", "Bayonet Knives", "Bayonet |"));
            CollectionKnifeItems.Add(new CollectionKnife("s732fn", "Bowie Knives", "Bowie |"));
            CollectionKnifeItems.Add(new CollectionKnife("s464", "Butterfly Knives", "Butterfly |"));
            CollectionKnifeItems.Add(new CollectionKnife("s630fn", "Falchion Knives", "Falchion |"));
            CollectionKnifeItems.Add(new CollectionKnife("s529fn", "Flip Knives", "Flip Knife |"));
            CollectionKnifeItems.Add(new CollectionKnife("s771", "Gut Knives", "Gut Knife |"));
            CollectionKnifeItems.Add(new CollectionKnife("s377", "Huntsman Knives", "Huntsman |"));
            CollectionKnifeItems.Add(new CollectionKnife("s550fn", "Karambit Knives", "Karambit |"));
            CollectionKnifeItems.Add(new CollectionKnife("s315", "M9 Bayonet Knives", "M9 Bayonet |"));
            CollectionKnifeItems.Add(new CollectionKnife("s660mw", "Shadow Daggers", "S. Daggers |"));
            CollectionKnifeItems.Add(new CollectionKnife("gloves_23", "Gloves", "Gloves |"));

            // Placeholder zeros so the count lists can be assigned by row index while the children
            // are scanned.
            for (int i = 0; i < CollectionItems.Count; i++) {
                collectionItemsCount.Add(0);
            }
            for (int i = 0; i < CollectionKnifeItems.Count; i++) {
                collectionKnifeCount.Add(0);
            }

            //Collection List Load
            for (int i = 0; i < CollectionItems.Count; i++) {
                // Each row comes from the same prefab in Resources and is parented to the case
                // list, so scrolling that parent scrolls all rows.
                ListItems.Add((GameObject)(Instantiate(Resources.Load("CollectionCasePrefab"))));
                ListItems[i].transform.parent = CaseListParent;
                // Rows are stacked 1.017 units apart, so row 3 sits at local y -3.051.
                ListItems[i].transform.localPosition = new Vector3(0, 0 + (-1.017f * i), 1);
                ListItems[i].name = CollectionItems[i].name;
                // Rows start hidden; Update shows only those whose world y falls in the visible
                // band.
                ListItems[i].SetActive(false);

                // Prefab children are recognised by name, and each matching child is filled in for
                // this row.
                foreach (Transform child in ListItems[i].transform) {
                    if (child.gameObject.name == "CollectionItemName") {
                        child.gameObject.GetComponent<TextMesh>().text = CollectionItems[i].name;
                    } else if (child.gameObject.name == "CollectionItemIcon") {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = t.dictSprites[CollectionItems[i].sprite];
                    } else if (child.gameObject.name == "CollectionCaseBG") {
                        // The tag and the index used as the object name let a tap in Update find
                        // the row and pass its index to ChangeList.
                        child.gameObject.tag = "colCase";
                        child.gameObject.name = i.ToString();
                    } else if (child.gameObject.name == "CollectionItemProgressBar") {
                        // The bar and text lists grow one entry per matching child, so each prefab
                        // must hold exactly one of each for the lists to stay in step with i.
                        collectionItemsSprite.Add(child.gameObject.GetComponent<SpriteRenderer>());
                    } else if (child.gameObject.name == "CollectionItemProgress") {
                        collectionItemsText.Add(child.gameObject.GetComponent<TextMesh>());

                        CountListItems.Add(new List<int>());
                        // Collects every weapon of each of the row's collections, highest quality
                        // first.
                        for (int ii = 0; ii < CollectionItems[i].collectionId.Count; ii++) {
                            var weaponIdsQuery = from weapons in itemsDB.WeaponsDatabase
                                     where weapons.collection == CollectionItems[i].collectionId[ii]
                                     orderby weapons.quality descending
                                     select weapons.id;
                            List<int> weaponIds = weaponIdsQuery.ToList();
                            CountListItems[i].AddRange(weaponIds);
                            weaponIds.Clear();
                        }

                        // Only the row's first collection id decides whether it uses five slots or
                        // ten.
                        bool noStattrak = false;
                        for (int ii = 0; ii < noStattrakCollection.Count(); ii++) {
                            if (CollectionItems[i].collectionId[0] == noStattrakCollection[ii]) {
                                noStattrak = true;
                                break;
                            }
                        }

                        CountListItemsNoStattrak.Add(noStattrak);

                        if (noStattrak) {
                            // A row of 14 weapons counts 70 slots without stattrak and 140 with
                            // it.
                            collectionItemsCount[i] = CountListItems[i].Count * 5;
                        } else {
                            collectionItemsCount[i] = CountListItems[i].Count * 10;
                        }

                        child.gameObject.GetComponent<TextMesh>().text = "0/" + collectionItemsCount[i];
                    }
                }
            }

            // Knife rows are built the same way under KnifeListParent, with their own tag and
            // lists.
            for (int i = 0; i < CollectionKnifeItems.Count; i++) {
                ListKnifeItems.Add((GameObject)(Instantiate(Resources.Load("CollectionKnifePrefab"))));
                ListKnifeItems[i].transform.parent = KnifeListParent;
                ListKnifeItems[i].transform.localPosition = new Vector3(0, 0 + (-1.017f * i), 1);
                ListKnifeItems[i].name = CollectionKnifeItems[i].name;
                ListKnifeItems[i].SetActive(false);

                foreach (Transform child in ListKnifeItems[i].transform) {
                    if (child.gameObject.name == "CollectionItemName") {
                        child.gameObject.GetComponent<TextMesh>().text = CollectionKnifeItems[i].name;
                    } else if (child.gameObject.name == "CollectionItemIcon") {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = t.dictSprites[CollectionKnifeItems[i].sprite];
                    } else if (child.gameObject.name == "CollectionKnifeBG") {
                        child.gameObject.tag = "colKnife";
                        child.gameObject.name = i.ToString();
                    } else if (child.gameObject.name == "CollectionItemProgressBar") {
                        collectionKnifeSprite.Add(child.gameObject.GetComponent<SpriteRenderer>());
                    } else if (child.gameObject.name == "CollectionItemProgress") {
                        collectionKnifeText.Add(child.gameObject.GetComponent<TextMesh>());

                        CountListKnife.Add(new List<int>());

                        // The glove group is every weapon in collection 71 with quality 5, not a
                        // name prefix.
                        if (CollectionKnifeItems[i].filter == "Gloves |") {
                            var weaponIdsQuery = from weapons in itemsDB.WeaponsDatabase
                                     where weapons.collection == 71 && weapons.quality == 5
                                     orderby weapons.quality descending
                                     select weapons.id;
                            List<int> weaponIds = weaponIdsQuery.ToList();
                            CountListKnife[i].AddRange(weaponIds);
                            weaponIds.Clear();
                        } else {
                            // Other groups take every weapon whose name starts with the prefix;
                            // the trailing " |" ties the match to the full weapon name before the
                            // separator.
                            var weaponIdsQuery = from weapons in itemsDB.WeaponsDatabase
                                     where weapons.name.StartsWith(CollectionKnifeItems[i].filter)
                                     orderby weapons.quality descending
                                     select weapons.id;
                            List<int> weaponIds = weaponIdsQuery.ToList();
                            CountListKnife[i].AddRange(weaponIds);
                            weaponIds.Clear();
                        }
                        bool noStattrak = false;
                        // Gloves always use five slots; other groups use five only when their
                        // first weapon's collection is in noStattrakCollection, which reads
                        // element 0 and so needs a non-empty group.
                        if (CollectionKnifeItems[i].filter == "Gloves |") {
                            noStattrak = true;
                        }
                        for (int ii = 0; ii < noStattrakCollection.Count(); ii++) {
                            if (itemsDB.WeaponsDatabase[CountListKnife[i][0]].collection == noStattrakCollection[ii]) {
                                noStattrak = true;
                            }
                        }
                        CountListKnifeNoStattrak.Add(noStattrak);
                        if (noStattrak) {
                            collectionKnifeCount[i] = CountListKnife[i].Count * 5;
                        } else {
                            collectionKnifeCount[i] = CountListKnife[i].Count * 10;
                        }
                        child.gameObject.GetComponent<TextMesh>().text = "0/" + collectionKnifeCount[i];
                    }
                }
            }

            // Total of all row maxima, fixed after the first build.
            collectionAllItemsCount = collectionItemsCount.Sum() + collectionKnifeCount.Sum();
            // Shows the case list first; currentList starts at -1, so this call is not skipped.
            ChangeList(0);
        }
        // Recounting first stores the new total and may start a rank-up; the profile then reads
        // that stored total.
        collectionUpdateProgress();
        RefreshCollectionProfile();
    }

    /// <summary>
    /// Counts the collected slots of one row, using five or ten slots per weapon by the row's flag,
    /// and writes the footer line shown under the open grid. Example: 12 collected slots in a
    /// 7-weapon row of ten slots reads 12/70 (17%).
    /// </summary>
    private void collectionUpdateCurrentProgress(int listId, int collectionType) {
        if (collectionType < 0 && collectionType > 1) {
            return;
        }
        int total = 0;
        // 0 selects a case row's lists and 1 a knife row's; any other value leaves the text
        // unchanged.
        if (collectionType == 0) {
            if (!CountListItemsNoStattrak[listId]) {
                for (int i = 0; i < CountListItems[listId].Count; i++) {
                    for (int ii = 0; ii < 10; ii++) {
                        if (saveScr.p_collectionItemsz[CountListItems[listId][i] * 15 + ii]) {
                            total++;
                        }
                    }
                }
            } else {
                for (int i = 0; i < CountListItems[listId].Count; i++) {
                    for (int ii = 0; ii < 5; ii++) {
                        if (saveScr.p_collectionItemsz[CountListItems[listId][i] * 15 + ii]) {
                            total++;
                        }
                    }
                }
            }
            if (!CountListItemsNoStattrak[listId]) {
                CollectionItemProgressText.text = "Current Progress: " + total + "/" + CountListItems[listId].Count * 10 + " (" + ((((float)total) / ((float)(CountListItems[listId].Count * 10))) * 100).ToString("0") + "%)";
            } else {
                CollectionItemProgressText.text = "Current Progress: " + total + "/" + CountListItems[listId].Count * 5 + " (" + ((((float)total) / ((float)(CountListItems[listId].Count * 5))) * 100).ToString("0") + "%)";
            }
        } else if (collectionType == 1) {
            if (!CountListKnifeNoStattrak[listId]) {
                for (int i = 0; i < CountListKnife[listId].Count; i++) {
                    for (int ii = 0; ii < 10; ii++) {
                        if (saveScr.p_collectionItemsz[CountListKnife[listId][i] * 15 + ii]) {
                            total++;
                        }
                    }
                }
            } else {
                for (int i = 0; i < CountListKnife[listId].Count; i++) {
                    for (int ii = 0; ii < 5; ii++) {
                        if (saveScr.p_collectionItemsz[CountListKnife[listId][i] * 15 + ii]) {
                            total++;
                        }
                    }
                }
            }
            if (!CountListKnifeNoStattrak[listId]) {
                CollectionItemProgressText.text = "Current Progress: " + total + "/" + CountListKnife[listId].Count * 10 + " (" + ((((float)total) / ((float)(CountListKnife[listId].Count * 10))) * 100).ToString("0") + "%)";
            } else {
                CollectionItemProgressText.text = "Current Progress: " + total + "/" + CountListKnife[listId].Count * 5 + " (" + ((((float)total) / ((float)(CountListKnife[listId].Count * 5))) * 100).ToString("0") + "%)";
            }
        }
    }

    /// <summary>
    /// Recounts every case and knife row from the saved flags, updates each row's text and bar,
    /// stores the overall total in the save object and starts the rank-up sequence when the total
    /// has crossed into a higher level.
    /// </summary>
    private void collectionUpdateProgress() {
        int total = 0;
        for (int i = 0; i < collectionItemsText.Count; i++) {
            int collected = 0;
            if (!CountListItemsNoStattrak[i]) {
                for (int iii = 0; iii < CountListItems[i].Count; iii++) {
                    for (int iiii = 0; iiii < 10; iiii++) {
                        if (saveScr.p_collectionItemsz[CountListItems[i][iii] * 15 + iiii]) {
                            collected++;
                        }
                    }
                }
            } else {
                for (int iii = 0; iii < CountListItems[i].Count; iii++) {
                    for (int iiii = 0; iiii < 5; iiii++) {
                        if (saveScr.p_collectionItemsz[CountListItems[i][iii] * 15 + iiii]) {
                            collected++;
                        }
                    }
                }
            }
            total = total + collected;
            // Bar width is 16.3877 times the collected fraction, so 35 of 70 gives about 8.19.
            collectionItemsText[i].text = collected + "/" + collectionItemsCount[i];
            collectionItemsSprite[i].transform.localScale = new Vector3(16.3877f * ((float)collected / (float)collectionItemsCount[i]), 0.09798579f, 1f);
        }
        // The knife rows are counted the same way and added to the same running total.
        for (int i = 0; i < collectionKnifeText.Count; i++) {
            int collected = 0;
            if (!CountListKnifeNoStattrak[i]) {
                for (int iii = 0; iii < CountListKnife[i].Count; iii++) {
                    for (int iiii = 0; iiii < 10; iiii++) {
                        if (saveScr.p_collectionItemsz[CountListKnife[i][iii] * 15 + iiii]) {
                            collected++;
                        }
                    }
                }
            } else {
                for (int iii = 0; iii < CountListKnife[i].Count; iii++) {
                    for (int iiii = 0; iiii < 5; iiii++) {
                        if (saveScr.p_collectionItemsz[CountListKnife[i][iii] * 15 + iiii]) {
                            collected++;
                        }
                    }
                }
            }
            total = total + collected;
            collectionKnifeText[i].text = collected + "/" + collectionKnifeCount[i];
            collectionKnifeSprite[i].transform.localScale = new Vector3(16.3877f * ((float)collected / (float)collectionKnifeCount[i]), 0.09798579f, 1f);
        }

        // The previous total moves into collectionLastCount before the new one is stored, so both
        // are available to compare levels.
        saveScr.collectionLastCount = saveScr.collectionCurrentCount;
        saveScr.collectionCurrentCount = total;

        // For example a total going from 590 (level 1) to 600 (level 2) starts the rank-up
        // animation; staying within one level does nothing.
        if (GetCollectionLevel(saveScr.collectionLastCount) < GetCollectionLevel(saveScr.collectionCurrentCount)) {
            CollectionLevelUp();
        }

        // Overall line, with the percentage rounded to a whole number.
        CollectionProgressText.text = "Overall Progress: " + total + "/" + collectionAllItemsCount + " (" + ((((float)total) / ((float)collectionAllItemsCount)) * 100).ToString("0") + "%)";
    }

    /// <summary>
    /// Animates one level step on the rank-up page and then either calls itself for the next level
    /// or fills the bar to the current progress and pays out. Called with no argument, it starts
    /// from the level of collectionLastCount and its saved progress; recursive calls pass the level
    /// just reached and start from an empty bar.
    /// </summary>
    private void CollectionLevelUp(int lastLevel = -1) {
        int nextLevelXPDiff;
        int nextLevelXPProg;

        // True only on recursive calls, where the starting bar is empty instead of showing the old
        // progress.
        bool ignoreFirstLevelXP = true;

        if (lastLevel == -1) {
            lastLevel = GetCollectionLevel(saveScr.collectionLastCount);
            ignoreFirstLevelXP = false;
        }

        int currentLevel = GetCollectionLevel(saveScr.collectionCurrentCount);
        // Random.Range with int arguments excludes the upper bound, so the bonus is 0–250 in steps
        // of 10; at lastLevel 3 the level pays 600 to 850 gems.
        currentReward = 200 * lastLevel + UnityEngine.Random.Range(0, 26) * 10;
        lastReward = reward;
        reward += currentReward;

        float pos2 = 0.055241f;

        // Same span rules as RefreshCollectionProfile, applied to the level being left.
        if (lastLevel == 40) {
            nextLevelXPDiff = 50;
            if (!ignoreFirstLevelXP) {
                nextLevelXPProg = saveScr.collectionLastCount - (collectionLevelExp[lastLevel]);
            } else {
                nextLevelXPProg = 0;
            }
        } else if (lastLevel > 40) {
            nextLevelXPDiff = 50;
            if (!ignoreFirstLevelXP) {
                nextLevelXPProg = saveScr.collectionLastCount - (collectionLevelExp[40] + (lastLevel - 40) * 50);            
            } else {
                nextLevelXPProg = 0;
            }
        } else {
            nextLevelXPDiff = collectionLevelExp[lastLevel + 1] - collectionLevelExp[lastLevel];
            if (!ignoreFirstLevelXP) {
                nextLevelXPProg = saveScr.collectionLastCount - collectionLevelExp[lastLevel];
            } else {
                nextLevelXPProg = 0;
            }
        }

        // Fraction of the starting level already filled, from 0 to 1.
        float nextLevelXPProgAbsolute = Mathf.Clamp((1f - ((float)(nextLevelXPDiff - nextLevelXPProg) / (float)nextLevelXPDiff)), 0f, 1f);

        // Icon keys outside 0–40 are pinned to "l0" or "l40".
        if (lastLevel > 40) {
            RankUpIcon.sprite = t.dictSprites["l40"];
        } else if (lastLevel < 0) {
            RankUpIcon.sprite = t.dictSprites["l0"];
        } else {
            RankUpIcon.sprite = t.dictSprites["l" + lastLevel.ToString()];
        }

        // Resets the scale and alpha that the previous step faded and shrank.
        RankUpIcon.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        RankUpIcon.color = new Color32(255, 255, 255, 255);
        if (lastLevel > 40) {
            RankUpText.text = collectionLevelName[40] + " " + (lastLevel - 40);
        } else if (lastLevel < 0) {
            RankUpText.text = collectionLevelName[0];
        } else {
            RankUpText.text = collectionLevelName[lastLevel];
        }

        RankUpText.color = new Color32(173, 173, 173, 255);
        RankUpText.transform.localScale = new Vector3(0.075f, 0.075f, 1f);
        RankUpXPBar.SetActive(true);
        // The grey bar shows the old fill at a full width of 14.66096 units.
        RankUpXPBar.transform.localScale = new Vector3(14.66096f * nextLevelXPProgAbsolute, 0.26511f, 1f);

        // The new bar starts where the old fill ends: at fraction 0.5 it sits at x 0.019 and later
        // grows to 14.66096 * 0.5 - 0.055241, about 7.275 units.
        RankUpXPNewBar.transform.localPosition = new Vector3(-2.322f + 4.682f * nextLevelXPProgAbsolute, -1.821f, 8f);
        // With practically no old fill, the new bar starts at the left edge and is not shortened
        // by pos2.
        if (nextLevelXPProgAbsolute < 0.005f) {
            RankUpXPNewBar.transform.localPosition = new Vector3(-2.341f + 4.682f * nextLevelXPProgAbsolute, -1.821f, 8f);
            pos2 = 0f;
        }
        RankUpXPNewBar.transform.localScale = new Vector3(0f, 0.26511f, 1f);
        // After a 1 s delay the new bar fills the rest of the level over 5 s times the unfilled
        // fraction, never less than 2 s; at fraction 0.5 that is 2.5 s. Every later step runs in
        // the completion callbacks.
        RankUpXPNewBar.transform.DOScale(new Vector3(14.66096f * (1 - nextLevelXPProgAbsolute) - pos2, 0.26511f, 1f), 5f * Mathf.Clamp((1f - nextLevelXPProgAbsolute), 0.4f, 1f)).SetDelay(1f).SetEase(Ease.InOutQuad).OnComplete(() => {
            // Rolls the reward number from the previous sum to the new one over 5 s.
            DOTween.To((value) => { RankUpRewardNumber.text = "+" + value.ToString("N0"); }, lastReward, reward, 5f).SetDelay(0.1f).SetEase(Ease.InOutCubic);

            // Fades and shrinks the old icon and name before they are swapped.
            RankUpIcon.DOFade(0.0f, 0.5f).SetDelay(0.2f).SetEase(Ease.InCubic);
            DOTween.To((value) => { RankUpText.color = new Color(0.678f, 0.678f, 0.678f, value); }, 1f, 0f, 0.5f).SetDelay(0.2f).SetEase(Ease.InCubic);
            RankUpText.transform.DOScale(new Vector3(0.0375f, 0.0375f, 1f), 0.5f).SetDelay(0.2f).SetEase(Ease.InCubic);
            RankUpIcon.transform.DOScale(new Vector3(0.4f, 0.4f, 1f), 0.5f).SetDelay(0.2f).SetEase(Ease.InCubic).OnComplete(() => {
                t.unbox6.GetComponent<AudioSource>().Play();

                // lastLevel is captured by these closures, so the increment here is also what the
                // recursive call and the final fill read.
                lastLevel++;
                if (lastLevel > 40) {
                    RankUpIcon.sprite = t.dictSprites["l40"];
                } else if (lastLevel < 0) {
                    RankUpIcon.sprite = t.dictSprites["l0"];
                } else {
                    RankUpIcon.sprite = t.dictSprites["l" + lastLevel.ToString()];
                }
                if (lastLevel > 40) {
                    RankUpText.text = collectionLevelName[40] + " " + (lastLevel - 40);
                } else if (lastLevel < 0) {
                    RankUpText.text = collectionLevelName[0];
                } else {
                    RankUpText.text = collectionLevelName[lastLevel];
                }

                // The new icon and name start large and settle back to normal size as they fade
                // in.
                RankUpIcon.transform.localScale = new Vector3(2.5f, 2.5f, 1f);
                RankUpText.transform.localScale = new Vector3(0.125f, 0.125f, 1f);
                RankUpIcon.DOFade(1.0f, 0.5f).SetDelay(0.1f).SetEase(Ease.InCubic);
                RankUpIcon.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetDelay(0.1f).SetEase(Ease.InCubic);
                DOTween.To((value) => { RankUpText.color = new Color(0.678f, 0.678f, 0.678f, value); }, 0f, 1f, 0.5f).SetDelay(0.1f).SetEase(Ease.InCubic);
                RankUpText.transform.DOScale(new Vector3(0.075f, 0.075f, 1f), 0.5f).SetDelay(0.1f).SetEase(Ease.InCubic).OnComplete(() => {

                    t.PlayBragSound();

                    // Clears both bars so the next step or the final fill starts empty.
                    RankUpXPBar.SetActive(false);
                    RankUpXPNewBar.transform.localPosition = new Vector3(-2.341f, -1.821f, 8f);
                    RankUpXPNewBar.transform.localScale = new Vector3(0f, 0.26511f, 1f);
                    // Each call raises the level by one, so a jump of several levels plays this
                    // sequence once per level.
                    if (lastLevel < currentLevel) {
                        CollectionLevelUp(lastLevel);
                    } else {
                        // On the last level, the spans and progress are computed from the current
                        // total instead of the last one.
                        if (lastLevel == 40) {
                            nextLevelXPDiff = 50;
                            nextLevelXPProg = saveScr.collectionCurrentCount - (collectionLevelExp[lastLevel]);
                        } else if (lastLevel > 40) {
                            nextLevelXPDiff = 50;
                            nextLevelXPProg = saveScr.collectionCurrentCount - (collectionLevelExp[40] + (currentLevel - 40) * 50);
                        } else {
                            nextLevelXPDiff = collectionLevelExp[lastLevel + 1] - collectionLevelExp[lastLevel];
                            nextLevelXPProg = saveScr.collectionCurrentCount - collectionLevelExp[lastLevel];
                        }
                        // This is the unfilled fraction, and the bar grows to 1 minus it. For 700
                        // in level 2, the unfilled fraction is 179/286, about 0.626, so the bar
                        // grows to about 5.48 units.
                        nextLevelXPProgAbsolute = Mathf.Clamp(((float)(nextLevelXPDiff - nextLevelXPProg) / (float)nextLevelXPDiff), 0f, 1f);
                        RankUpXPNewBar.transform.DOScale(new Vector3(14.66096f * (1 - nextLevelXPProgAbsolute), 0.26511f, 1f), 5f * Mathf.Clamp((1f - nextLevelXPProgAbsolute), 0.4f, 1f)).SetDelay(1f).SetEase(Ease.InOutQuad).OnComplete(() => {
                            // Only after the final fill does the confirm block hide, the last
                            // count catch up, the summed gems get paid and the state get saved;
                            // the reward fields then reset for the next rank-up.
                            RankUpConfirmBlock.SetActive(false);
                            saveScr.collectionLastCount = saveScr.collectionCurrentCount;
                            saveScr.p_currentGem += reward;
                            reward = 0;
                            lastReward = 0;
                            currentReward = 0;
                            saveScr.Save();
                        });
                    }
                });
            });
        });
        // These run right away, before any tween starts, so the page and the touch block are
        // active for the whole sequence.
        RankUpConfirmBlock.SetActive(true);
        RankUpPage.SetActive(true);
        RankUpPageActive = true;
    }

    /// <summary>
    /// Walks the threshold table until the total is below the next entry. Past the table, each
    /// further 50 adds a level: 6540–6589 is level 40, 6590–6639 is 41, 6640 is 42.
    /// </summary>
    private int GetCollectionLevel(int xp) {
        int level = 0;
        for (int i = 0; i < collectionLevelExp.Count() - 1; i++) {
            if (xp < collectionLevelExp[level + 1]) {
                return level;
            }
            level++;
        }
        int i2 = 0;
        // Counts whole blocks of 50 past the last threshold; the + 49 makes each block start
        // exactly 50 later.
        while (collectionLevelExp.Last() + 49 + i2 * 50 < xp) {
            i2++;
        }
        return level + i2;
    }

    /// <summary>
    /// Switches the visible list: 0 for cases, 1 for knives, 2 for the grid of one row, which needs
    /// the row index and 0 (case) or 1 (knife). It also resets scroll limits, swipe bounds and the
    /// footer layout for the chosen view.
    /// </summary>
    public void ChangeList(int list, int listId = -1, int collectionType = -1) {
        // The fling stop and CollectionType are applied even when the same list is requested
        // again.
        endDelta = 0f;
        CollectionType = collectionType;
        if (list == currentList) {
            return;
        }
        if (list == 0) {
            endDelta = 0f;
            minY = 1.213f;
            // Scroll range grows with the row count: 37 rows give maxY 1.213 + 37.629 - 4.4813,
            // about 34.36; a short list is pinned at minY and does not scroll.
            maxY = minY + (CollectionItems.Count * 1.017f) - 4.4813f;
            if (maxY < minY) { maxY = minY; }
            disableMinY = -3.29f;
            disableMaxY = 2.23f;
            swipeRectMinY = -2.9f;
            swipeRectMaxY = 1.7f;
            CurrentListParent = CaseListParent;

            // Layout of the header, footer and background for the list view; the white label marks
            // the active list and the grey one the other.
            CollectionFooterStripe.transform.localPosition = new Vector3(0f, -2.8f, -1f);
            CollectionFooterBG.transform.localScale = new Vector3(37.52406f, 7.069653f, 2.241952f);
            CollectionItemProgressText.gameObject.SetActive(false);
            CollectionCasesLabelText.gameObject.SetActive(true);
            CollectionKnivesLabelText.gameObject.SetActive(true);
            CollectionItemsBack.SetActive(false);
            CollectionCasinoBack.SetActive(true);
            CollectionBG.transform.localScale = new Vector3(37.052406f, 17.87468f, 2.241952f);
            CollectionCasesLabelText.color = new Color32(255, 255, 255, 255);
            CollectionKnivesLabelText.color = new Color32(98, 98, 98, 255);
            CaseListParent.gameObject.SetActive(true);
            KnifeListParent.gameObject.SetActive(false);
            ItemListParent.gameObject.SetActive(false);
            currentList = 0;
        } else if (list == 1) {
            endDelta = 0f;
            minY = 1.213f;
            // Knife rows use the same spacing, so 11 groups give maxY of about 7.92.
            maxY = minY + (CollectionKnifeItems.Count * 1.017f) - 4.4813f;
            if (maxY < minY) { maxY = minY; }
            swipeRectMinY = -2.9f;
            swipeRectMaxY = 1.7f;
            disableMinY = -3.29f;
            disableMaxY = 2.23f;
            CurrentListParent = KnifeListParent;

            CollectionFooterStripe.transform.localPosition = new Vector3(0f, -2.8f, -1f);
            CollectionFooterBG.transform.localScale = new Vector3(37.52406f, 7.069653f, 2.241952f);
            CollectionItemProgressText.gameObject.SetActive(false);
            CollectionCasesLabelText.gameObject.SetActive(true);
            CollectionKnivesLabelText.gameObject.SetActive(true);
            CollectionItemsBack.SetActive(false);
            CollectionCasinoBack.SetActive(true);
            CollectionBG.transform.localScale = new Vector3(37.052406f, 17.87468f, 2.241952f);
            CollectionCasesLabelText.color = new Color32(98, 98, 98, 255);
            CollectionKnivesLabelText.color = new Color32(255, 255, 255, 255);
            CaseListParent.gameObject.SetActive(false);
            KnifeListParent.gameObject.SetActive(true);
            ItemListParent.gameObject.SetActive(false);
            currentList = 1;
        } else if (list == 2) {
            // The grid cannot be built without knowing which row and which kind of row to show.
            if (listId == -1 || collectionType == -1) {
                return;
            }

            // Grid cells from the previous row are destroyed and the id list cleared before the
            // new row is built.
            for (int i = 0; i < ListCollectionItems.Count; i++) {
                Destroy(ListCollectionItems[i]);
            }

            ListCollectionItems.Clear();
            ListCollectionItemsId.Clear();

            List<int> weaponIds;

            // For a case row, the grid takes all weapons of its collections, highest quality
            // first, and uses five or ten slots per the row's flag.
            if (collectionType == 0) {
                for (int i = 0; i < CollectionItems[listId].collectionId.Count; i++) {
                    var q2 = from weapons in itemsDB.WeaponsDatabase
                             where weapons.collection == CollectionItems[listId].collectionId[i]
                             orderby weapons.quality descending
                             select weapons.id;
                    weaponIds = q2.ToList();
                    ListCollectionItemsId.AddRange(weaponIds);
                    weaponIds.Clear();
                }
                currentCollectionSelectedStattrak = !CountListItemsNoStattrak[listId];
            } else if (collectionType == 1) {
                // Gloves use five slots; other knife groups set ten here.
                if (CollectionKnifeItems[listId].filter == "Gloves |") {
                    var q2 = from weapons in itemsDB.WeaponsDatabase
                             where weapons.collection == 71 && weapons.quality == 5
                             orderby weapons.quality descending
                             select weapons.id;
                    weaponIds = q2.ToList();
                    ListCollectionItemsId.AddRange(weaponIds);
                    weaponIds.Clear();
                    currentCollectionSelectedStattrak = false;
                } else {
                    var q2 = from weapons in itemsDB.WeaponsDatabase
                              where weapons.name.StartsWith(CollectionKnifeItems[listId].filter)
                              orderby weapons.quality descending
                              select weapons.id;
                    weaponIds = q2.ToList();
                    ListCollectionItemsId.AddRange(weaponIds);
                    weaponIds.Clear();
                    currentCollectionSelectedStattrak = true;
                }
            }

            for (int i = 0; i < ListCollectionItemsId.Count; i++) {
                ListCollectionItems.Add((GameObject)(Instantiate(Resources.Load("CollectionItemPrefab"))));
                ListCollectionItems[i].transform.parent = ItemListParent;
                // Four columns 1.32733 apart and rows 1.27 apart: cell 5 sits at column 1, row 1,
                // x about -0.664 and y -0.812.
                ListCollectionItems[i].transform.localPosition = new Vector3((-1.9910f + (1.327330f * (i % 4))), 0.4580f - 1.27f * (i / 4), 1);
                // The cell is named after its weapon id, which a tap later parses to open the
                // detail panel.
                ListCollectionItems[i].name = ListCollectionItemsId[i].ToString();
                ListCollectionItems[i].tag = "colItem";
                foreach (Transform child in ListCollectionItems[i].transform) {
                    if (child.gameObject.name == "itemName") {
                        // Weapon names must contain "|" with one character on each side. "Rifle |
                        // Sky" has "|" at index 6, so the part before it is "Rifle".
                        child.gameObject.GetComponent<TextMesh>().text = itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].name.Substring(0, itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].name.IndexOf("|") - 1);
                    } else if (child.gameObject.name == "itemsCollected") {
                        // Counts this weapon's collected slots, five or ten according to
                        // currentCollectionSelectedStattrak.
                        int collectedCount = 0;
                        if (!currentCollectionSelectedStattrak) {
                            for (int ii = 0; ii < 5; ii++) {
                                if (saveScr.p_collectionItemsz[ListCollectionItemsId[i] * 15 + ii]) {
                                    collectedCount++;
                                }
                            }
                            child.gameObject.GetComponent<TextMesh>().text = collectedCount.ToString() + "/" + 5;
                        } else {
                            for (int ii = 0; ii < 10; ii++) {
                                if (saveScr.p_collectionItemsz[ListCollectionItemsId[i] * 15 + ii]) {
                                    collectedCount++;
                                }
                            }
                            child.gameObject.GetComponent<TextMesh>().text = collectedCount.ToString() + "/" + 10;
                        }
                    } else if (child.gameObject.name == "itemSkin") {
                        // Takes the text after "| ": for "Rifle | Sky", it starts at index 8 with
                        // length 11 - 6 - 2 = 3, giving "Sky".
                        child.gameObject.GetComponent<TextMesh>().text = itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].name.Substring((itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].name.IndexOf("|") + 2), itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].name.Length - itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].name.IndexOf("|") - 2);
                    } else if (child.gameObject.name == "itemPic") {
                        child.gameObject.GetComponent<SpriteRenderer>().sprite = t.dictSprites[itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].sprite];
                    } else if (child.gameObject.name == "itemRarity") {
                        // Only qualities 0–6 have a rarity colour; other values keep the prefab's
                        // colour.
                        if (itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].quality >= 0 && itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].quality <= 6) {
                            child.gameObject.GetComponent<SpriteRenderer>().color = t.RarityColors[itemsDB.WeaponsDatabase[ListCollectionItemsId[i]].quality];
                        }
                    }
                }
            }
            // The footer progress line is written before the grid view is shown.
            collectionUpdateCurrentProgress(listId, collectionType);
            endDelta = 0f;
            minY = 1.213f;
            // Rows of four, 1.27 apart: 17 cells give (16 / 4) * 1.27 = 5.08 and maxY about 2.79;
            // 8 cells give a negative offset, so maxY is pinned at minY.
            maxY = minY + (((ListCollectionItems.Count - 1) / 4) * 1.27f) - 3.50156f;
            if (maxY < minY) { maxY = minY; }
            // The grid uses a taller swipe rectangle than the two lists.
            swipeRectMinY = -2.5f;
            swipeRectMaxY = 2.33f;
            disableMinY = -4.364f;
            disableMaxY = 1.80f;
            CurrentListParent = ItemListParent;

            CollectionFooterStripe.transform.localPosition = new Vector3(0f, -2.497f, -1f);
            CollectionFooterBG.transform.localScale = new Vector3(37.52406f, 9.105888f, 2.241952f);
            CollectionItemProgressText.gameObject.SetActive(true);
            CollectionCasesLabelText.gameObject.SetActive(false);
            CollectionKnivesLabelText.gameObject.SetActive(false);
            CollectionItemsBack.SetActive(true);
            CollectionCasinoBack.SetActive(false);
            CollectionBG.transform.localScale = new Vector3(37.052406f, 13.56326f, 2.241952f);
            // The grid always opens scrolled to the top, while the case and knife lists keep their
            // scroll position.
            ItemListParent.localPosition = new Vector3(0f, 1.213f, 0f);
            CaseListParent.gameObject.SetActive(false);
            KnifeListParent.gameObject.SetActive(false);
            ItemListParent.gameObject.SetActive(true);
            currentList = 2;
        }
    }

    /// <summary>
    /// Fills the detail panel for one weapon id: picture, rarity stripe, name, each slot shown as
    /// collected or not, and the item progress line.
    /// </summary>
    private void RefreshCollectionCheck(int id) {
        counter = 0;
        CollectionCheckPic.sprite = t.dictSprites[itemsDB.WeaponsDatabase[id].sprite];
        CollectionCheckStripe.color = t.RarityColors[itemsDB.WeaponsDatabase[id].quality];
        CollectionCheckName.text = itemsDB.WeaponsDatabase[id].name;

        // Slot labels are rewritten on every call, in slot order.
        foreach (Transform child in CollectionCheckQualityList[0].transform) { 
            if (child.gameObject.name == "QualityName") { 
                child.gameObject.GetComponent<TextMesh>().text = "Battle-Scarred";
            } 
        }
        foreach (Transform child in CollectionCheckQualityList[1].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Well-Worn";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[2].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Field-Tested";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[3].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Minimal Wear";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[4].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Factory New";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[5].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Stattrak™ | Battle-Scarred";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[6].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Stattrak™ | Well-Worn";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[7].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Stattrak™ | Field-Tested";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[8].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Stattrak™ | Minimal Wear";
            }
        }
        foreach (Transform child in CollectionCheckQualityList[9].transform) {
            if (child.gameObject.name == "QualityName") {
                child.gameObject.GetComponent<TextMesh>().text = "Stattrak™ | Factory New";
            }
        }

        // Stattrak-capable weapons show all ten slots; otherwise the five plain ones show and the
        // stattrak rows are hidden.
        if (currentCollectionSelectedStattrak) {
            for (int i = 0; i < 10; i++) {
                CollectionCheckQualityList[i].gameObject.SetActive(true);
                if (saveScr.p_collectionItemsz[id * 15 + i]) {
                    counter++;
                    foreach (Transform child in CollectionCheckQualityList[i].transform) {
                        if (child.gameObject.name == "QualityName") {
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        } else if (child.gameObject.name == "QualityPrice") {
                            child.gameObject.GetComponent<TextMesh>().text = "Collected";
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        } else if (child.gameObject.name == "QualityGem") {
                            child.gameObject.SetActive(true);
                        }
                    }
                } else {
                    foreach (Transform child in CollectionCheckQualityList[i].transform) {
                        if (child.gameObject.name == "QualityName") {
                            // Uncollected rows are dimmed to alpha 66 and hide their gem icon.
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, (66));
                        } else if (child.gameObject.name == "QualityPrice") {
                            child.gameObject.GetComponent<TextMesh>().text = "Not collected";
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, (66));
                        } else if (child.gameObject.name == "QualityGem") {
                            child.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // For example, 3 collected of 10 reads 3/10 (30%).
            CollectionCheckItemProgress.text = "Item Progress: " + counter + "/10 (" + ((counter / 10.0f) * 100.0f).ToString("0") + "%)";
        } else {
            for (int i = 0; i < 5; i++) {
                CollectionCheckQualityList[i].gameObject.SetActive(true);
                CollectionCheckQualityList[i + 5].gameObject.SetActive(false);
                if (saveScr.p_collectionItemsz[id * 15 + i]) {
                    counter++;
                    foreach (Transform child in CollectionCheckQualityList[i].transform) {
                        if (child.gameObject.name == "QualityName") {
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        } else if (child.gameObject.name == "QualityPrice") {
                            child.gameObject.GetComponent<TextMesh>().text = "Collected";
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, 255);
                        } else if (child.gameObject.name == "QualityGem") {
                            child.gameObject.SetActive(true);
                        }
                    }
                } else {
                    foreach (Transform child in CollectionCheckQualityList[i].transform) {
                        if (child.gameObject.name == "QualityName") {
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, (66));
                        } else if (child.gameObject.name == "QualityPrice") {
                            child.gameObject.GetComponent<TextMesh>().text = "Not collected";
                            child.GetComponent<TextMesh>().color = new Color32(255, 255, 255, (66));
                        } else if (child.gameObject.name == "QualityGem") {
                            child.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // For five-slot weapons, 2 collected reads 2/5 (40%).
            CollectionCheckItemProgress.text = "Item Progress: " + counter + "/5 (" + ((counter / 5.0f) * 100.0f).ToString("0") + "%)";
        }
        
    }

    /// <summary>
    /// Reads the first touch to tap or drag the current list, then applies any fling, clamps the
    /// scroll range and shows only the rows inside the visible bands.
    /// </summary>
    private void Update() {
        //Touch input
        if (Input.touchCount > 0) {
            // These returns leave Update entirely, so that frame also skips the fling, the clamp
            // and the row visibility pass.
            if (RankUpPageActive) {
                return;
            }
            if (RankUpIgnoreNextTouch) {
                RankUpIgnoreNextTouch = false;
                return;
            }
            // Only the first touch is read; other fingers are ignored.
            Touch touch = Input.GetTouch(0);

            switch (touch.phase) {

                case TouchPhase.Began:
                    isPressing = true;

                    // A touch starting outside the swipe rectangle is ignored for its whole life,
                    // because Moved and Ended both check isSwipeRect.
                    if (cam.ScreenToWorldPoint(touch.position).x > swipeRectMinX && cam.ScreenToWorldPoint(touch.position).x < swipeRectMaxX && cam.ScreenToWorldPoint(touch.position).y > swipeRectMinY && cam.ScreenToWorldPoint(touch.position).y < swipeRectMaxY) {
                        isSwipeRect = true;
                    } else {
                        isSwipeRect = false;
                        return;
                    }

                    startY = cam.ScreenToWorldPoint(touch.position).y;

                    lastWorldPosition = currentWorldPosition = cam.ScreenToWorldPoint(touch.position);

                    // A new touch stops any fling still running.
                    endDelta = 0;
                    break;

                case TouchPhase.Moved: // Swipe
                    if (isSwipeRect) {
                        // Squared distances are compared, so a vertical move past pressRadius,
                        // 0.15 by default, turns the touch into a drag.
                        if (((startY - cam.ScreenToWorldPoint(touch.position).y) * (startY - cam.ScreenToWorldPoint(touch.position).y)) > (pressRadius * pressRadius)) {
                            isPressing = false;
                        }
                        lastWorldPosition = currentWorldPosition;
                        currentWorldPosition = cam.ScreenToWorldPoint(touch.position);

                        Vector2 delta = lastWorldPosition - currentWorldPosition;

                        // Adds the finger's vertical step, so the list follows the finger; the
                        // clamp below keeps it in range.
                        CurrentListParent.transform.localPosition += new Vector3(0, -delta.y * 1.0f, 0);
                    }
                    break;

                case TouchPhase.Ended:
                    if (isSwipeRect) {
                        if (isPressing) {
                            endDelta = 0;

                            // A zero-direction 2D raycast returns the collider under the release
                            // point.
                            RaycastHit2D hit = Physics2D.Raycast(cam.ScreenToWorldPoint(touch.position), Vector2.zero);
                            if (hit) {
                                // Row backgrounds were named after their row index when built, so
                                // the parsed name is the row to open.
                                if (hit.transform.gameObject.tag == "colCase") {
                                    ChangeList(2, int.Parse(hit.transform.gameObject.name), 0);
                                    t.bclick1.Play();
                                } else if (hit.transform.gameObject.tag == "colKnife") {
                                    ChangeList(2, int.Parse(hit.transform.gameObject.name), 1);
                                    t.bclick1.Play();
                                } else if (hit.transform.gameObject.tag == "colItem") {
                                    // Grid cells are named after their weapon id; the camera then
                                    // moves over to the detail panel.
                                    RefreshCollectionCheck(int.Parse(hit.transform.gameObject.name));
                                    CollectionCheck.SetActive(true);
                                    cam.transform.position = new Vector3(30f, 0f, -9f);
                                    t.bclick1.Play();
                                }
                            }
                        } else {
                            // The fling speed is the vertical step of the last frame only, not an
                            // average over the drag.
                            lastWorldPosition = currentWorldPosition;
                            currentWorldPosition = cam.ScreenToWorldPoint(touch.position);

                            endDelta = -(lastWorldPosition.y - currentWorldPosition.y);

                            // A downward last step sets deltaUp, and the list then keeps moving
                            // down; an upward step keeps it moving up.
                            if (endDelta > 0) {
                                deltaUp = false;
                            } else {
                                deltaUp = true;
                            }

                            endDelta = Mathf.Abs(endDelta);
                        }
                    }
                    break;
            }
        }

        // Each frame the fling distance shrinks by a factor, about 0.95 or 0.94 at 60 fps, and
        // loses a small constant, so it always reaches zero and stops.
        if (endDelta > 0) {
            if (deltaUp) {
                CurrentListParent.transform.localPosition -= new Vector3(0, endDelta, 0);
                endDelta = endDelta * (1.0f - 3f * Time.deltaTime);
            } else {
                CurrentListParent.transform.localPosition += new Vector3(0, endDelta, 0);
                endDelta = endDelta * (0.99f - 3f * Time.deltaTime);
            }
            endDelta = endDelta - (0.01f * Time.deltaTime);
        }

        //Clamp maxY minY
        Vector3 temppos = CurrentListParent.transform.localPosition;
        temppos.y = Mathf.Clamp(temppos.y, minY, maxY);
        CurrentListParent.transform.localPosition = temppos;

        // Rows are shown only while their world y lies in the visible band; hidden rows also
        // cannot be hit by the tap raycast.
        foreach (GameObject item in ListItems) {
            if (item.transform.position.y < 2.23f && item.transform.position.y > -3.29f) {
                item.SetActive(true);
            } else {
                item.SetActive(false);
            }
        }
        foreach (GameObject item in ListKnifeItems) {
            if (item.transform.position.y < 2.23f && item.transform.position.y > -3.29f) {
                item.SetActive(true);
            } else {
                item.SetActive(false);
            }
        }
        // Grid cells use their own visible band, from -3.142 to 3.
        foreach (GameObject item in ListCollectionItems) {
            if (item.transform.position.y < 3f && item.transform.position.y > -3.142) {
                item.SetActive(true);
            } else {
                item.SetActive(false);
            }
        }
    }
}
