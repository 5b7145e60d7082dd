// Stands in for the game's Unity scene, which is not in the repository: builds, blank, only what the scripts read
// (the behaviours and the references between them, the containers whose children they walk, a spot and a collider
// for each object a tap can reach) and starts it, as Unity loads the scene on the phone. Every other reference is
// left to Engine.StartScene, which fills it with a blank object named after the field.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Builds one scene at a time: row and column are static, and Build calls Engine.Reset and zeroes
/// row before it makes anything.
/// </summary>
public static class GameScene
{
    // The drop strips' spacing: touchHandler.Update counts the items passing the pointer by it.
    const float Step = 1.742469213f;

    // The children the scripts look for in a tile: setItemIcon's, the chosen-skin lists', the inventories'.
    static readonly string[] IconParts = { "itemName", "itemNameShadow", "itemSkin", "itemSkinShadow", "itemPic", "itemRarity" };
    /// <summary>
    /// ChosenParts is IconParts plus itemQuality (7 names), and TileParts adds the price pair (9
    /// names). A name added to IconParts therefore reaches every tile kind.
    /// </summary>
    static readonly string[] ChosenParts = IconParts.Append("itemQuality").ToArray();
    static readonly string[] TileParts = ChosenParts.Concat(new[] { "itemPrice", "itemPriceShadow" }).ToArray();
    /// <summary>
    /// The parts of each slot in JackpotItems, co_Item and co_MainItem.
    /// </summary>
    static readonly string[] SlotParts = { "Rarity", "Skin", "Price", "Checkmark" };

    // Every name the scripts compare a tapped object's name with, a row of spots per line ("case1-25": case1..case25).
    static readonly string[] Buttons =
    {
        "CasesText InventoryText ContractsText JackpotText selectCaseCaseIcon selectCaseKeyIcon startButton fade fadeX case1-25 souvenir1-8 spec1-4",
        "FadeLeft FadeRight InventoryDetails invX InvSellButton InvRemoveButton FilterQualityMain FilterQualityMain1 FilterQualityMain2 FilterQuality1-8",
        "menu0-8 cButtonLeft cButtonRight ContractFadeLeft ContractFadeRight ContractMiddle",
        "JackpotButton CoinflipButton RouletteButton ShopButton CollectionButton ProfileButton PlayRouletteButton AdBackground",
        "CoinflipJackpotBackButton JackpotCoinflipButton RouletteBackButton ShopCasinoBack CollectionCasinoBack",
        "RouletteBet RouletteSpinButton Roulette10 Roulette100 Roulette1000 Roulette1/2 Roulettex2 RouletteMax RouletteClear",
        "RouletteRedButton RouletteGreenButton RouletteBlackButton",
        "JackpotAddButton JackpotStartButton JackpotDiffButton JackpotButtonLeft JackpotButtonRight JackpotConfirmButton JackpotFadeLeft JackpotFadeRight JackpotBackgroundCollider",
        "c_JoinButton0-5 CoinflipOfferJoinButton CoinflipOfferLeaveButton CoinflipCreateButton CoinflipButtonLeft CoinflipButtonRight CoinflipFadeLeft CoinflipFadeRight",
        "CoinCTIcon CoinTIcon CoinflipSideAcceptButton CoinflipSideLeaveButton CoinflipMainStartButton CoinflipMainLeaveButton CoinflipMainConfirmButton CoinflipMainDetailsButton CoinflipTriggerCT CoinflipTriggerT",
        "WeaponsLabel SpecialLabel KnivesLabel shopcase1-25 shopsouvenir1-8 shopspec1-4 knifeshop1-10 ChangeShopPageLeft ChangeShopPageRight ShopBackButton ShopBuyBackButton BuyConfirmYes BuyConfirmNo",
        "quality0-9",
        "PlayerAvatar homeIcon OptionsText StatsText RanksText NameChangeStripe NamechangeConfirm ChangeAvatarLeft ChangeAvatarRight StatsButton LabelCases LabelSkins LabelGambling Stats",
        "CollectionCasesLabel CollectionKnivesLabel CollectionItemButton CollectionCheckBackButton RankUpConfirm",
    };

    // The overlays the scripts raise to block a button, each over its button (or first to last of a row of them).
    static readonly string[] Overlays =
    {
        "startButtonGray startButton", "cButtonLeftGray cButtonLeft", "cButtonRightGray cButtonRight", "InvSellGray InvSellButton",
        "RouletteSpinGray RouletteSpinButton", "RouletteBackGray RouletteBackButton", "RouletteBetGray RouletteRedButton RouletteBlackButton",
        "JackpotButtonRightGray JackpotButtonRight", "c_ButtonRightGray CoinflipButtonRight", "RankUpConfirmBlock RankUpConfirm",
        "ShopBlock quality0 quality9", "ShopBlockLevel quality0 quality9",
    };

    /// <summary>
    /// The cursor Place writes at. row rises with each NewRow and starts from 0 in each Build;
    /// column restarts at 0 on each row.
    /// </summary>
    static int row, column;

    /// <summary>
    /// Returns the camera object, which carries touchHandler. The save folder is set before any
    /// object is made, so every Start sees it.
    /// </summary>
    public static GameObject Build(string saveFolder)
    {
        Engine.Reset();
        Application.persistentDataPath = saveFolder;
        // column needs no reset here: every Place follows a NewRow, which zeroes it.
        row = 0;

        // Start runs in the order made: the databases fill before touchHandler reads them, and touchHandler makes
        // the coinflip offers before CoinflipScript shows them.
        GameObject save = Make<saveData>("saveScript"), items = Make<itemsDatabase2>("itemdata");
        GameObject prices = Make<prices>("pricedata"), names = Make<names>("namez");
        // Tagged MainCamera because touchHandler and Tap reach the camera only through
        // Camera.main.
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.transform.position = new Vector3(0f, 0f, -10f);
        Camera camera = cam.AddComponent<Camera>();
        touchHandler th = cam.AddComponent<touchHandler>();
        JackpotScript jackpot = Make<JackpotScript>("Jackpot").GetComponent<JackpotScript>();
        CoinflipScript coinflip = Make<CoinflipScript>("coinflipScript").GetComponent<CoinflipScript>();
        // The collection page lies where the camera shows it, so that its lists fall inside swipeList's swipe area;
        // hidden until opened (its OnEnable reads the sprites touchHandler.Start loads).
        GameObject page = Make<swipeList>("CollectionPage");
        // x 20 is where CollectionButton and CollectionCheckBackButton move the camera (20, 0,
        // -9).
        page.transform.position = new Vector3(20f, 0f, 0f);
        page.SetActive(false);
        swipeList swipe = page.GetComponent<swipeList>();

        th.saveScript = save;
        th.itemdata = items;
        th.pricedata = prices;
        th.namez = names;
        th.Jackpot = jackpot.gameObject;
        th.coinflipScript = coinflip.gameObject;
        th.swipeScript = swipe;
        th.adsHandler = Make<AdmobAdManager>("adsHandler");
        th.cameraa = cam;
        th.CollectionPage = page;
        // The chained assignments hand the jackpot and the coinflip the very same objects, so both
        // read one set of databases and one save.
        jackpot.itemdata = coinflip.itemsScript = items;
        jackpot.pricedata = coinflip.pricesScript = prices;
        jackpot.namesdata = coinflip.namesScript = names;
        jackpot.saveScript = coinflip.saveScript = save;
        // Both scripts and swipeList reach touchHandler through the camera object that carries it.
        jackpot.mainCamera = coinflip.handlerScript = swipe.touchScript = cam;
        coinflip.jackpotScript = jackpot.gameObject;
        // The scene's list of what the player may not stake in a jackpot or coinflip: what the jackpot keeps its bots
        // (and the coinflip offers) from bringing: cases, keys, the rare-item placeholders.
        th.bannedWeaponsJackpot = Enumerable.Range(0, 837).Where(id => !jackpot.JackpotCheckSkin(id)).ToArray();
        swipe.t = th;
        swipe.itemsDB = items.GetComponent<itemsDatabase2>();
        swipe.saveScr = save.GetComponent<saveData>();
        swipe.cam = camera;

        // Cases: the case screen (hidden until selectCaseCaseIcon opens it) holds the cases, whose colliders
        // CaseScreenFade turns on and off; the case and key icons, hidden with selectCase while a case spins; the
        // possible drops; the strip.
        th.fade = Make<CaseScreenFade>("fade");
        th.fade.SetActive(false);
        foreach (string name in Expand("case1-25 souvenir1-8 spec1-4 fadeX"))
        {
            // As children of fade, the case buttons are inactive while fade is, so Tap skips them
            // until selectCaseCaseIcon shows the screen.
            Make(name, th.fade);
        }
        th.selectCase = Make("selectCase");
        th.caseicon = Make("selectCaseCaseIcon", th.selectCase);
        // The key icon's tap looks for a child named itemName, so the icon gets one.
        th.keyicon = Make("selectCaseKeyIcon", th.selectCase, "itemName");
        // The case info text slides and fades in each time a pick shows it again (TextFade, on itself); the strip's
        // info, shown at each spin, fades its sprite and text out and hides itself 7.5 s later (ContainerFade).
        th.caseInfoText = Make<TextFade>("caseInfoText");
        // The TextFade drives its own object.
        th.caseInfoText.GetComponent<TextFade>().textme = th.caseInfoText;
        th.containerInfo = Make<ContainerFade>("containerInfo");
        Make("containerInfoSprite", th.containerInfo).AddComponent<SpriteRenderer>();
        Make("containerInfoText", th.containerInfo).AddComponent<TextMesh>();
        th.containerInfo.SetActive(false);
        // The start button's text is drawn over the button's sprite.
        th.startButtonText = Make<SortingLayerExposer>("startButtonText");
        // Order 1 draws the text above the button's sprite, which keeps the default order of 0.
        th.startButtonText.GetComponent<SortingLayerExposer>().SortingOrder = 1;
        th.possibledrops = Make("possibledrops");
        for (int i = 0; i < 20; i++)
        {
            // Twenty tiles, each with the children setItemIcon fills.
            Make("possibledrops" + i, th.possibledrops, IconParts);
        }
        // spinFinish takes the item under (0.023, 3) when the strip stops: the items lie side by side along x.
        th.dropStrip = Make("dropStrip");
        for (int i = 0; i < 27; i++)
        {
            GameObject item = Make("dropStrip" + i, th.dropStrip, IconParts);
            // Item i sits at i * Step, so item 3 is at about 5.227. The spin stops the strip
            // between -28.91 and -30.03. Item 17 spans 28.75 to 30.49 from the strip, so it is
            // always the item at 0.023.
            item.transform.localPosition = new Vector3(i * Step, 3f, 0f);
            // Each collider is exactly one Step wide, so neighbouring items touch and never
            // overlap.
            item.AddComponent<BoxCollider2D>().size = new Vector2(Step, 1f);
        }
        // The jackpot's winner is item 56: it lies under the pointer where the strip stops (x -66.43 .. -67.57).
        jackpot.JackpotDropStrip = Make("JackpotDropStrip");
        for (int i = 0; i < jackpot.jackpotSpinGameObjectz.Length; i++)
        {
            GameObject item = Make("JackpotDropStrip" + i, jackpot.JackpotDropStrip, "itemPic", "itemName", "itemRarity");
            // Item i sits at 67.023 + (i - 56) * Step: item 56 at 67.023, item 57 at about 68.765.
            // With the strip at -67.0, item 56 is at world x 0.023.
            item.transform.localPosition = new Vector3(67.023f + (i - 56) * Step, 3f, 0f);
            // These are the transforms touchHandler.Update shows and hides by their world x.
            jackpot.jackpotSpinGameObjectz[i] = item.transform;
        }

        // The panels that hold a button only while the scripts show them, hidden until opened: a skin's details, the
        // purchase to confirm, the shop's page, the coinflip and its pick of a side.
        th.InventoryDetails = Make("InventoryDetails", null, "InvSellButton", "InvRemoveButton", "invX");
        th.BuyConfirm = Make("BuyConfirm", null, "BuyConfirmYes", "BuyConfirmNo");
        th.ShopSkin = Make("ShopSkin");
        th.ChangeShopPageLeft = Make("ChangeShopPageLeft", th.ShopSkin);
        th.ChangeShopPageRight = Make("ChangeShopPageRight", th.ShopSkin);
        coinflip.CoinflipMain = Make("CoinflipMain");
        coinflip.CoinflipTriggerCT = Make("CoinflipTriggerCT", coinflip.CoinflipMain).GetComponent<BoxCollider2D>();
        coinflip.CoinflipTriggerT = Make("CoinflipTriggerT", coinflip.CoinflipMain).GetComponent<BoxCollider2D>();
        coinflip.CoinflipPickSide = Make("CoinflipPickSide", coinflip.CoinflipMain);
        coinflip.CoinflipSideAcceptButton = Make("CoinflipSideAcceptButton", coinflip.CoinflipPickSide);
        // The panels are hidden only after their children are made; the children stay active
        // themselves and follow their panel.
        foreach (GameObject panel in new[] { th.InventoryDetails, th.BuyConfirm, th.ShopSkin, coinflip.CoinflipMain, coinflip.CoinflipPickSide })
        {
            panel.SetActive(false);
        }

        // The inventory's three filter lists (FilterQualityMain..2 open them), each with the choices its texts name;
        // named apart from their choices FilterQuality1 and FilterQuality2.
        th.FilterQuality = Make("FilterQualityList", null, Expand("FilterQuality1-3").ToArray());
        th.FilterQuality1 = Make("FilterQualityList1", null, Expand("FilterQuality1-8").ToArray());
        th.FilterQuality2 = Make("FilterQualityList2", null, Expand("FilterQuality1-8").ToArray());

        // The tile grids, each tile tagged as the scripts tell them apart.
        th.InventoryTiles = Tiles("InventoryTiles", 12, "invTile", TileParts);
        th.ContractInventory = Tiles("ContractInventory", 9, "conTile", TileParts);
        th.ContractTiles = Tiles("ContractTiles", 10, "con2Tile", ChosenParts);
        th.ShopSkinTiles = Tiles("ShopSkinTiles", 12, "shopTile", IconParts);
        // Fifteen avatars, the page size touchHandler uses in (p_currentAvatar - 1) / 15.
        th.AvatarTiles = Tiles("AvatarTiles", 15, "avtrTile", "AvatarHighlight");
        jackpot.JackpotContractInventory = Tiles("JackpotContractInventory", 9, "jackTile", TileParts);
        jackpot.JackpotTiles = Tiles("JackpotTiles", 10, "jack2Tile", ChosenParts);
        coinflip.coinflipInventory = Tiles("coinflipInventory", 9, "coinTile", TileParts);
        coinflip.CoinflipTiles = Tiles("CoinflipTiles", 10, "coin2Tile", ChosenParts);

        // Slots whose parts the scripts take by name.
        jackpot.JackpotItems = Slots("JackpotItems", 16, SlotParts);
        jackpot.JackpotButtons = new[] { "JackpotAddButton", "JackpotStartButton", "JackpotDiffButton" }.Select((b, i) => Make("JackpotButtons" + i, null, b, "Text")).ToArray();
        coinflip.co_Item = Slots("co_Item", 10, SlotParts);
        coinflip.co_MainItem = Slots("co_MainItem", 10, SlotParts);
        // Six offers, one for each of c_JoinButton0 to c_JoinButton5.
        coinflip.c_Offer = Slots("c_Offer", 6, "c_Fade", "c_PlayerName", "c_PlayerItems", "c_PlayerPrice", "c_AskingPrice", "c_PlayerIcon");
        swipe.CollectionCheckQualityList = Slots("CollectionCheckQualityList", 10, "QualityName", "QualityPrice", "QualityGem");
        for (int i = 0; i < 19; i++)
        {
            th.bragsounds.Add(new GameObject("bragsounds" + i));
        }

        // The collection: its three lists and the prefabs it fills them with (the tagged parts take the taps).
        swipe.CaseListParent = Make("CaseListParent", page).transform;
        swipe.KnifeListParent = Make("KnifeListParent", page).transform;
        swipe.ItemListParent = Make("ItemListParent", page).transform;
        foreach (string kind in new[] { "Case", "Knife" })
        {
            GameObject prefab = Make("Collection" + kind + "Prefab", null, "CollectionItemName", "CollectionItemIcon", "CollectionItemProgressBar", "CollectionItemProgress");
            Make("Collection" + kind + "BG", prefab).AddComponent<BoxCollider2D>();
            // Registered under the prefab's own name.
            Resources.Register(prefab.name, prefab);
        }
        GameObject itemPrefab = Make("CollectionItemPrefab", null, "itemName", "itemsCollected", "itemSkin", "itemPic", "itemRarity");
        itemPrefab.AddComponent<BoxCollider2D>();
        Resources.Register(itemPrefab.name, itemPrefab);

        // Placement comes after StartScene, so the blank objects it makes for unset fields are
        // also found by name and placed.
        Engine.StartScene();

        // Each object a tap can reach gets a collider and a spot of its own, far from the strips and the
        // collection; an overlay lies on its button, nearer the camera.
        foreach (string line in Buttons)
        {
            // Each line of Buttons gets a row of its own.
            NewRow();
            foreach (string name in Expand(line))
            {
                // Every object with the name is placed. FilterQuality1 is made in all three filter
                // lists, so it gets three spots.
                List<GameObject> found = Engine.Objects.Where(g => g.name == name).ToList();
                if (found.Count == 0)
                {
                    // A name that nothing made still gets an object, so Find and Tap can reach it.
                    found.Add(new GameObject(name));
                }
                found.ForEach(Place);
            }
        }
        // Take "ShopBlock quality0 quality9": quality0 to quality9 lie at x 100 to 118, so the
        // overlay is centred at x 109 and is 19 wide. With a single button, the overlay is 1 wide
        // and sits on that button.
        foreach (string[] o in Overlays.Select(o => o.Split(' ')))
        {
            Vector3 first = Find(o[1]).transform.position, last = Find(o.Last()).transform.position;
            GameObject overlay = Find(o[0]);
            // At z -1 the overlay is nearer the camera (at -10) than the buttons (at 0).
            overlay.transform.position = new Vector3((first.x + last.x) / 2f, first.y, -1f);
            overlay.GetComponent<BoxCollider2D>().size = new Vector2(last.x - first.x + 1f, 1f);
        }
        return cam;
    }

    // A touch on the active object of that name (and tag): it begins on one frame and ends on the next.
    public static bool Tap(string name, string tag = null)
    {
        // Only the first active match is tapped. When nothing matches, Tap returns false without
        // running a frame, as happens for a button whose panel is hidden.
        GameObject target = Engine.Objects.FirstOrDefault(g => g.name == name && (tag == null || g.tag == tag) && g.activeInHierarchy);
        if (target == null)
        {
            return false;
        }
        Vector2 point = Camera.main.WorldToScreenPoint(target.transform.position);
        // touchHandler acts on Began. The Ended frame closes the touch, so the next Tap begins a
        // new one.
        Input.SetTouch(point, TouchPhase.Began);
        Engine.Frame();
        Input.SetTouch(point, TouchPhase.Ended);
        Engine.Frame();
        return true;
    }

    // Finishes the open on-screen keyboard with that text.
    public static bool Type(string text)
    {
        // Returns false when no keyboard is open or the open one has already finished.
        TouchScreenKeyboard keyboard = TouchScreenKeyboard.Opened;
        if (keyboard == null || keyboard.done)
        {
            return false;
        }
        keyboard.text = text;
        keyboard.done = true;
        // One frame is enough: Update copies the text and drops its keyboard flag in the same pass
        // that sees done.
        Engine.Frame();
        return true;
    }

    // The texts on screen: the text meshes of the active objects.
    public static IEnumerable<TextMesh> Texts()
    {
        // Only roots are walked, so each mesh is counted once. GetComponentsInChildren leaves out
        // inactive objects.
        return Engine.Objects.Where(g => g.transform.parent == null).SelectMany(g => g.GetComponentsInChildren<TextMesh>());
    }

    static GameObject Make<T>(string name) where T : Component
    {
        GameObject g = new GameObject(name);
        g.AddComponent<T>();
        return g;
    }

    static GameObject Make(string name, GameObject parent = null, params string[] children)
    {
        GameObject g = new GameObject(name);
        // Passing false keeps the local pose, so a child sits at its parent's origin.
        g.transform.SetParent(parent ? parent.transform : null, false);
        foreach (string child in children)
        {
            Make(child, g);
        }
        return g;
    }

    static GameObject[] Slots(string name, int count, params string[] parts)
    {
        // The slots are roots named name + i, with i counting from 0.
        return Enumerable.Range(0, count).Select(i => Make(name + i, null, parts)).ToArray();
    }

    static GameObject Tiles(string name, int count, string tag, params string[] parts)
    {
        // Each grid starts a new row. Each tile is named tag + i and carries the tag.
        GameObject grid = Make(name);
        NewRow();
        for (int i = 0; i < count; i++)
        {
            GameObject tile = Make(tag + i, grid, parts);
            tile.tag = tag;
            Place(tile);
        }
        return grid;
    }

    static void NewRow()
    {
        row++;
        column = 0;
    }

    static void Place(GameObject g)
    {
        g.GetComponent<BoxCollider2D>();
        // Spots are 2 units apart, starting from (100, 100): column 2 of row 3 is at (104, 106).
        g.transform.position = new Vector3(100f + 2f * column++, 100f + 2f * row, 0f);
    }

    static GameObject Find(string name)
    {
        // Throws when no object has the name.
        return Engine.Objects.First(g => g.name == name);
    }

    static IEnumerable<string> Expand(string names)
    {
        foreach (string name in names.Split(' '))
        {
            // The lazy prefix leaves the whole digit run to the first group, so "menu0-8" gives
            // menu0 to menu8. A name without a range, such as "Roulette1/2", passes through as it
            // is. A range whose start exceeds its end gives nothing.
            Match m = Regex.Match(name, @"^(.*?)(\d+)-(\d+)$");
            if (!m.Success)
            {
                yield return name;
                continue;
            }
            for (int i = int.Parse(m.Groups[2].Value); i <= int.Parse(m.Groups[3].Value); i++)
            {
                yield return m.Groups[1].Value + i;
            }
        }
    }
}
