/*
 * Runs a simulated jackpot round. The player's chosen items set their stake, and bot skins are
 * added one at a time on a random timer until the pot holds 50. A 59-slot strip is then filled
 * with player or bot entries, weighted by each one's share, and scrolled to reveal the result.
 * JackpotAddSkins drives the filling by calling itself again from each tween's OnComplete, and
 * every pass calls UpdateList and UpdateButtons to redraw the 16-tile pot page and the start
 * button. refreshJackpotContract sums the selected items into playerChance, which UpdateList
 * divides by totalPrice, so it must run before the round for the player's share to be nonzero.
 * Inventory tiles are paged nine at a time from handlerScript.conSorted.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

/// <summary>
/// Holds every scene reference for the jackpot view; Awake caches child components from the
/// serialized objects and always runs before Start, which relies on the cached button parts when it
/// calls UpdateButtons.
/// </summary>
public class JackpotScript : MonoBehaviour {

	// get references to main data
	public GameObject itemdata;
	/// <summary>
	/// Looked up from itemdata in Awake; WeaponsDatabase entries give the name, sprite key and
	/// quality for each id.
	/// </summary>
	itemsDatabase2 itemz;
	public GameObject mainCamera;
	/// <summary>
	/// Shared touch handler that supplies sprites, rarity colors, sounds, the sorted inventory
	/// conSorted, the selected contract items and the jackpotSpinning flag.
	/// </summary>
	touchHandler handlerScript;
	public GameObject pricedata;
	/// <summary>
	/// Price table whose p_price is read at index (stattrak ? 5 : 0) + (4 - worn), so worn 0 reads
	/// index 4 and a StatTrak worn 0 reads index 9.
	/// </summary>
	prices pricez;

	public GameObject namesdata;
	names player_names;

	// get reference to Player Data
	public GameObject saveScript;
	/// <summary>
	/// Save data supplying the nickname, avatar, opened-case count, saved inventory and collection
	/// flags indexed id * 15 + price index.
	/// </summary>
	saveData sScr;

	/// <summary>
	/// Delay tween for the next bot skin; it is replaced on every pass of JackpotAddSkins.
	/// </summary>
	public Tween AddSkinTween;

	/// <summary>
	/// Pot entries, re-sorted by descending price after each addition; a count of 50 starts the
	/// round.
	/// </summary>
	public List<JackpotSkin> JackpotList = new List<JackpotSkin>();
	public List<JackpotSkin> JackpotDrops = new List<JackpotSkin>();
	/// <summary>
	/// Bot players of the current round, rebuilt when the round starts.
	/// </summary>
	public List<JackpotPlayer> JackpotPlayers = new List<JackpotPlayer>();
	/// <summary>
	/// Running totals of bot shares in percent, parallel to JackpotPlayers; the last entry is
	/// topped up so it reaches 100.
	/// </summary>
	public List<float> jackpotPlayersChances = new List<float>();

	/// <summary>
	/// True while the strip spins; it makes UpdateList show the checkmark snapshot instead of the
	/// live collection flags.
	/// </summary>
	bool JackpotStarted;

	public GameObject JackpotStar;
	public GameObject JackpotStar2;
	public GameObject JackpotBox;
	public GameObject JackpotSelect;


	public GameObject JackpotButtonPanel;

	public int JackpotselectedItem;
	public int JackpotcurrentPage;
	public int JackpotListPage;
	/// <summary>
	/// Bot skin price band from 0 to 5, read by JackpotAddSkins and shown on button 2 by
	/// UpdateButtons.
	/// </summary>
	public int difficulty;

	/// <summary>
	/// Dollar value of the player's selected items, set by refreshJackpotContract; it is compared
	/// against totalPrice but never added to it.
	/// </summary>
	private double playerChance;
	/// <summary>
	/// Player's share in percent, playerChance / totalPrice * 100, kept unrounded for the strip
	/// draw.
	/// </summary>
	public double playerChances;

	/// <summary>
	/// Sum of the pot skin prices, rebuilt by UpdateList.
	/// </summary>
	public double totalPrice;
	private int playersAmount;

	public TextMesh JackpotChance;
	public TextMesh JackpotSkinsAmount;
	public TextMesh JackpotTotalPrice;
	public TextMesh JackpotPotHeader;

	public TextMesh JackpotRunningChance;
	public TextMesh JackpotRunningPot;

	public TextMesh JackpotEndedText;

	public GameObject JackpotStarting;
	public GameObject JackpotRunning;
	public GameObject JackpotEnded;

	public GameObject JackpotWheel;
	public GameObject JackpotDropStrip;

	public GameObject JackpotInvInfoText;
	public GameObject JackpotFadeLeft;
	public GameObject JackpotFadeRight;

	public GameObject JackpotContractInventory;
	public GameObject JackpotInfoText;
	public GameObject JackpotTiles;

	public GameObject JackpotButtonRightGray;
	public GameObject JackpotButtonLeftGray;


	/// <summary>
	/// One tile per pot row on a page; UpdateList fills them from entry JackpotListPage * 16
	/// onward.
	/// </summary>
	public GameObject[] JackpotItems = new GameObject[16];
	private SpriteRenderer[] JackpotBorder = new SpriteRenderer[16];
	private SpriteRenderer[] JackpotRarity = new SpriteRenderer[16];
	private TextMesh[] JackpotSkin = new TextMesh[16];
	private TextMesh[] JackpotPrice = new TextMesh[16];
	private GameObject[] JackpotCheckmark = new GameObject[16];
	/// <summary>
	/// Collection flags captured when the round starts, one per pot slot up to the 50-skin cap.
	/// </summary>
	private bool[] JackpotCheckmarks = new bool[50];

	/// <summary>
	/// Button index 1 is enabled only while the pot is nonempty; index 2 shows the difficulty name.
	/// </summary>
	public GameObject[] JackpotButtons = new GameObject[3];
	private SpriteRenderer[] JackpotButton = new SpriteRenderer[3];
	private TextMesh[] JackpotButtonText = new TextMesh[3];
	private BoxCollider2D[] JackpotButtonCollider = new BoxCollider2D[3];

	/// <summary>
	/// Strip slots filled from JackpotDropStrip's children in Start; slot 56 decides the result.
	/// </summary>
	public Transform[] jackpotSpinGameObjectz = new Transform[59];
	SpriteRenderer[] jackpotSpinitemPic = new SpriteRenderer[59];
	SpriteRenderer[] jackpotSpinitemRarity = new SpriteRenderer[59];
	TextMesh[] jackpotSpinitemName = new TextMesh[59];

	/// <summary>
	/// Ids rejected by JackpotCheckSkin when bot skins are drawn; they are compared with indices
	/// into PricesDatabase.
	/// </summary>
	int[] JackpotbannedWeapons = new int[] {288,289,290,291,292,293,294,295,296,297,298,299,300,301,302,303,304,305,306,307,308,309,310,311,
		312,313,314,315,316,317,318,319,320,455,456,457,458,459,460,490,522,523,
		524,540,570,571,572,590,591,592,593,594,642,660,661,678,696,714,715,770,
		771,772,773,774,775,788,789,790,808,809,827,828};


	/// <summary>
	/// Gray with half-alpha text marks a disabled button; green marks an enabled one and is also
	/// used for the player's strip slots and a won round.
	/// </summary>
	Color32 c_buttongray = new Color32(93, 93, 93, 255);
	Color32 c_buttongreen = new Color32(91, 184, 93, 255);

	/// <summary>
	/// Caches components by child object name; a tile or button without a matching child keeps a
	/// null slot in that array.
	/// </summary>
	private void Awake()
	{
		itemz = itemdata.GetComponent<itemsDatabase2>();
		pricez = pricedata.GetComponent<prices>();
		player_names = namesdata.GetComponent<names>();
		sScr = saveScript.GetComponent<saveData>();
		handlerScript = mainCamera.GetComponent<touchHandler>();

		JackpotList.Clear();

		for (int i = 0; i < JackpotItems.Length; i++)
		{
			// Only the tile's direct children are walked, and their names must match exactly.
			foreach (Transform child in JackpotItems[i].transform)
			{
				if (child.name == "Border")
				{
					JackpotBorder[i] = child.gameObject.GetComponent<SpriteRenderer>();
				}else if (child.name == "Rarity")
				{
					JackpotRarity[i] = child.gameObject.GetComponent<SpriteRenderer>();
				}else if (child.name == "Skin")
				{
					JackpotSkin[i] = child.gameObject.GetComponent<TextMesh>();
				} else if (child.name == "Price")
				{
					JackpotPrice[i] = child.gameObject.GetComponent<TextMesh>();
				} else if (child.name == "Checkmark")
				{
					JackpotCheckmark[i] = child.gameObject;
				}
			}
		}

		for (int i = 0; i < JackpotButtons.Length; i++)
		{
			foreach (Transform child in JackpotButtons[i].transform)
			{
				// The sprite and the collider both come from the child named as one of the three
				// buttons; the child named Text supplies the label.
				if (child.name == "JackpotAddButton" || child.name == "JackpotStartButton" || child.name == "JackpotDiffButton")
				{
					JackpotButton[i] = child.gameObject.GetComponent<SpriteRenderer>();
				}
				if (child.name == "JackpotAddButton" || child.name == "JackpotStartButton" || child.name == "JackpotDiffButton")
				{
					JackpotButtonCollider[i] = child.gameObject.GetComponent<BoxCollider2D>();
				}
				if (child.name == "Text")
				{
					JackpotButtonText[i] = child.gameObject.GetComponent<TextMesh>();
				}
			}
		}


	}

	void Start () {

		// Turns the second star by -36000 degrees over 1800 seconds, which is 20 degrees per
		// second, looping without end.
		JackpotStar2.transform.DORotate(new Vector3(0f, 0f, -36000f), 1800, RotateMode.WorldAxisAdd).SetLoops(-1);

		// Caches the itemPic, itemName and itemRarity parts of each strip slot by child index; the
		// strip can have at most 59 children to fit the arrays.
		int childs = JackpotDropStrip.transform.childCount;
		for (int i = 0; i < childs; i++)
		{
			jackpotSpinGameObjectz[i] = JackpotDropStrip.transform.GetChild (i);

			foreach (Transform child in JackpotDropStrip.transform.GetChild (i)) {

				if (child.gameObject.name == "itemPic") {
					jackpotSpinitemPic[i] = child.gameObject.GetComponent<SpriteRenderer> ();
				}
				if (child.gameObject.name == "itemName") {
					jackpotSpinitemName[i] = child.gameObject.GetComponent<TextMesh> ();
				}
				if (child.gameObject.name == "itemRarity") {
					jackpotSpinitemRarity[i] = child.gameObject.GetComponent<SpriteRenderer> ();
				}

			}
		}

		// Draws the initial button state from the empty pot.
		UpdateButtons ();
	}


	/// <summary>
	/// Linear scan of JackpotbannedWeapons: returns false for a listed id and true otherwise.
	/// </summary>
	public bool JackpotCheckSkin(int id){
		for (int i = 0; i < JackpotbannedWeapons.Length; i++)
		{
			if (id == JackpotbannedWeapons[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Adds one bot skin per call after a random delay until the pot holds 50, then runs the round;
	/// nr goes up by one on each pass through the tween below.
	/// </summary>
	public void JackpotAddSkins (int nr){
		// The cap is checked first, so the recursive call made after the 50th addition is the one
		// that starts the round.
		if (JackpotList.Count >= 50) {

			JackpotStarted = true;

			// The snapshot covers the first 50 pot entries, and UpdateList shows it while
			// JackpotStarted is true. Index example: id 12, StatTrak, worn 1 gives 12 * 15 + 5 + 3
			// = 188.
			for (int i = 0; i < JackpotCheckmarks.Length; i++)
			{
				if (sScr.p_collectionItemsz [JackpotList [i].id*15 + ((JackpotList [i].stattrak ? 5 : 0)+(4 - JackpotList [i].worn))] == true) {
					JackpotCheckmarks [i] = true;
				} else {
					JackpotCheckmarks [i] = false;
				}
			}


			JackpotStarting.SetActive (false);
			JackpotRunning.SetActive (true);
			JackpotWheel.SetActive (true);
			JackpotDropStrip.transform.localPosition = new Vector3 (-2.49f, 0f);
			JackpotStar.SetActive (false);
			// jackpotSpinning stays true on the handler until the final tween clears it.
			handlerScript.crateopen1.Play ();
			handlerScript.jackpotSpinning = true;

			JackpotRunning.SetActive (true);
			// The chance is truncated to a whole percent, so a stake of 25 against a pot of 200
			// prints 12%.
			JackpotRunningChance.text = "Chance: " + (int)((playerChance / totalPrice) * 100) + "%";
			JackpotRunningPot.text = "Pot: $" + totalPrice.ToString ("F");

			JackpotPlayers.Clear ();
			jackpotPlayersChances.Clear ();

			// With int bounds the max is excluded, giving 5 to 9 bots.
			playersAmount = Random.Range (5, 10);

			// Each bot takes a random cut of up to a third of the percent still unclaimed, and the
			// list stores running totals. Example: cuts of 20 then 10 store 20 and 30, leaving 70.
			float chancez = 100f;
			for (int i = 0; i < playersAmount; i++) {
				float chances = Random.Range (0f, chancez/3f);
				JackpotPlayers.Add (new JackpotPlayer (player_names.NamesDatabase[Random.Range (0, player_names.NamesDatabase.Count)], handlerScript.dictSprites[Random.Range (1, 87).ToString ()]));

				if (i == 0) {
					jackpotPlayersChances.Add (chances);
				} else {
					jackpotPlayersChances.Add (chances + jackpotPlayersChances [i - 1]);
				}

				chancez -= chances;
			}

			// Gives the leftover to the last bot, so the final running total is 100 and every draw
			// below maps to some bot.
			jackpotPlayersChances [jackpotPlayersChances.Count - 1] += chancez;

			// Each slot is filled on its own draw: first a playerChances percent test for the
			// player, otherwise a bot picked from the running-total table.
			for (int i = 0; i < jackpotSpinGameObjectz.Length; i++) {

				double randomSpawn = Random.Range (0f, 100f);
				if (randomSpawn < playerChances) {  // every skin has playerchance chance to get player's skin
				                                    // weighted chance
					jackpotSpinitemName [i].text = sScr.p_nickname;
					jackpotSpinitemRarity [i].color = c_buttongreen;
					jackpotSpinitemPic [i].sprite = handlerScript.dictSprites [sScr.p_currentAvatar.ToString ()];
				} else {   // only for other skins
					
					// The int range gives 0 to 99, and spawnIndex becomes the count of running
					// totals below the draw. With totals 20, 30, …, 100, a draw of 25 gives index
					// 1. Because the last total is 100, the index stays below playersAmount.
					double spawnChance = Random.Range (0, 100);
					int spawnIndex = 0;
					for (int j = 0; j < playersAmount; j++) {
						if (spawnChance > jackpotPlayersChances [j]) {
							spawnIndex = j + 1;
						}
					}

					jackpotSpinitemName [i].text = JackpotPlayers [spawnIndex].name;
					// Every bot slot uses rarity color 5, the same color a lost round gives the
					// star.
					jackpotSpinitemRarity [i].color = handlerScript.RarityColors [5];
					jackpotSpinitemPic [i].sprite = JackpotPlayers[spawnIndex].pic;
				}
			}

			// The outcome is fixed from slot 56 here, before the strip moves, and the handler is
			// told at once; the animation only reveals it.
			if (jackpotSpinitemName [56].text == sScr.p_nickname) {
				handlerScript.JackpotWon ();
			} else {
				handlerScript.JackpotLost ();
			}

			// Two-stage scroll: 9.2 seconds linear to x -50.6, then 9 seconds easing out to a
			// random stop between -66.43 and -67.57, so the landing point varies within that
			// range.
			JackpotDropStrip.transform.DOLocalMoveX (-50.6f, 9.2f).SetEase(Ease.Linear).OnComplete(() =>	JackpotDropStrip.transform.DOLocalMoveX(Random.Range(-66.43f,-67.57f),9f).SetEase(Ease.OutCubic).OnComplete(() => {
                
				handlerScript.jackpotSpinning = false;
				JackpotWheel.SetActive (false);
				JackpotStar.SetActive (true);
				// JackpotStarted is cleared before UpdateList so the checkmarks switch back to the
				// live collection flags.
				JackpotStarted = false;


				UpdateList();

				if (jackpotSpinitemName [56].text == sScr.p_nickname) {
						//Jackpot won
						handlerScript.PlayBragSound();
						handlerScript.unbox6.GetComponent<AudioSource>().Play();

						JackpotRunning.SetActive (false);
						JackpotEnded.SetActive (true);

						JackpotSkinsAmount.text = "WIN!";

						JackpotStar2.GetComponent<SpriteRenderer>().color = c_buttongreen;

						// The amount won is the pot total, which excludes the player's own stake.
						JackpotEndedText.text = "You won $" + totalPrice.ToString("F")+ " pot!";
				} else {
						//Jackpot lost
						handlerScript.lose1.Play ();

						JackpotRunning.SetActive (false);
						JackpotEnded.SetActive (true);

					JackpotSkinsAmount.text = "LOSE";

					JackpotStar2.GetComponent<SpriteRenderer>().color = handlerScript.RarityColors [5];

						// A loss reports the player's stake, playerChance, as the amount lost.
						JackpotEndedText.text = "You lost $" + playerChance.ToString ("F") + "!";
				}
			}));

		} else {
			// Tweening the captured parameter nr from nr to nr + 1 acts as a delay of 0.2 to 1
			// second. By OnComplete, nr holds the raised value, and both the new entry and the
			// recursive call use it.
			AddSkinTween = DOTween.To (() => nr, x => nr = x, nr + 1, Random.Range (0.2f, 1f)).OnComplete (() => {

				handlerScript.beep1.Play ();

				int randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
				// Wear runs from 0 to 4; a difficulty outside 0 to 5 keeps this first pick without
				// filtering.
				int randomWear = Random.Range (0, 5);
				bool randomStattrak = false;

				// Each difficulty branch repeats the same steps: draw a non-banned skin and a
				// wear, make it StatTrak 20% of the time when that price exists, and retry until
				// the price lies in the band. Bands: 0 is (0, 1..4], 1 is (0, 5..12], 2 is (0,
				// 15..49], 3 is (0..0.2, 50..84], 4 is (0..0.5, 80..199] and 5 is (0..1, 6000].
				// Each random bound is drawn again on every test.
				if (difficulty == 0) {
				do {
					do {
						randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
					} while (JackpotCheckSkin (randomSkin) != true);

					randomWear = Random.Range (0, 5);
					randomStattrak = false;

					if (Random.Range(0,100) < 20) {
						// Index 5 + (4 - wear) is the StatTrak price; a value of zero or less
						// counts as unavailable, so the skin stays non-StatTrak.
						if (pricez.PricesDatabase [randomSkin].p_price [5 + (4 - randomWear)] > 0) {
							randomStattrak = true;
						} else {
							randomStattrak = false;
						}
					}

				} while (pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] > Random.Range(1,5) || pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] <= 0f);

				} else if (difficulty == 1) {
					do {
						do {
							randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
						} while (JackpotCheckSkin (randomSkin) != true);

						randomWear = Random.Range (0, 5);
						randomStattrak = false;

						if (Random.Range(0,100) < 20) {
							if (pricez.PricesDatabase [randomSkin].p_price [5 + (4 - randomWear)] > 0) {
								randomStattrak = true;
							} else {
								randomStattrak = false;
							}
						}

					} while (pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] <= 0f || pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] > Random.Range(5,13));
				
				} else if (difficulty == 2) {
					do {
						do {
							randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
						} while (JackpotCheckSkin (randomSkin) != true);

						randomWear = Random.Range (0, 5);
						randomStattrak = false;

						if (Random.Range(0,100) < 20) {
							if (pricez.PricesDatabase [randomSkin].p_price [5 + (4 - randomWear)] > 0) {
								randomStattrak = true;
							} else {
								randomStattrak = false;
							}
						}

					} while (pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] <= 0f || pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] > Random.Range(15,50));
				
				} else if (difficulty == 3) {
					do {
						do {
							randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
						} while (JackpotCheckSkin (randomSkin) != true);

						randomWear = Random.Range (0, 5);
						randomStattrak = false;

						if (Random.Range(0,100) < 20) {
							if (pricez.PricesDatabase [randomSkin].p_price [5 + (4 - randomWear)] > 0) {
								randomStattrak = true;
							} else {
								randomStattrak = false;
							}
						}

					} while (pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] <= Random.Range(0f,0.2f) || pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] > Random.Range(50,85));
				
				} else if (difficulty == 4) {
					do {
						do {
							randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
						} while (JackpotCheckSkin (randomSkin) != true);

						randomWear = Random.Range (0, 5);
						randomStattrak = false;

						if (Random.Range(0,100) < 20) {
							if (pricez.PricesDatabase [randomSkin].p_price [5 + (4 - randomWear)] > 0) {
								randomStattrak = true;
							} else {
								randomStattrak = false;
							}
						}

					} while (pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] <= Random.Range(0f,0.5f) || pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] > Random.Range(80,200));
				
				} else if (difficulty == 5) {
					do {
						do {
							randomSkin = Random.Range (0, pricez.PricesDatabase.Count);
						} while (JackpotCheckSkin (randomSkin) != true);

						randomWear = Random.Range (0, 5);
						randomStattrak = false;

						if (Random.Range(0,100) < 20) {
							if (pricez.PricesDatabase [randomSkin].p_price [5 + (4 - randomWear)] > 0) {
								randomStattrak = true;
							} else {
								randomStattrak = false;
							}
						}

					} while (pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] <= Random.Range(0f,1f) || pricez.PricesDatabase [randomSkin].p_price [(randomStattrak ? 5 : 0)+(4 - randomWear)] > 6000f);
				
				}

				// The price read here at the chosen index is the one UpdateList prints on the
				// tile.
				JackpotList.Add (new JackpotSkin (sScr.openedCases + 1 + nr, randomSkin, randomWear, pricez.PricesDatabase[randomSkin].p_price[(randomStattrak ? 5 : 0)+(4 - randomWear)], randomStattrak));

				// Re-sorts by descending price so the first tiles show the most expensive skins; a
				// new list is built each time.
				JackpotList = JackpotList.OrderByDescending (o => o.price).ToList ();

				UpdateList ();

				UpdateButtons ();

				// The recursion runs through OnComplete, not the call stack: each call only
				// schedules the next tween.
				JackpotAddSkins (nr);
			});
		}
	}

	/// <summary>
	/// Moves the main camera to the selection area at y -30 and swaps the box view for the
	/// selection panel, then fills the inventory tiles.
	/// </summary>
	public void JackpotSelectSkins (){

		Camera.main.transform.position = new Vector3 (0f, -30f, -9f);

		JackpotStar.SetActive (false);
		JackpotBox.SetActive (false);
		JackpotSelect.SetActive (true);

		refreshJackpotInventory ();

	}

	public void activateJackpot (bool active) {

		if (active) {
			// Builds conSorted from the full saved inventory, highest price first;
			// refreshJackpotInventory then filters it.
			handlerScript.conSorted = sScr.gameSave.OrderByDescending (o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + (4 - o.worn)]).ToList ();

			JackpotContractInventory.gameObject.SetActive(true);

			refreshJackpotInventory ();

			// The page is reset after the refresh, so that refresh uses the previous page value,
			// clamped to the new page count.
			JackpotcurrentPage = 0;

		} else {
			JackpotcurrentPage = 0;
			JackpotContractInventory.gameObject.SetActive(false);

			// Closing grays the right page button through its ButtonFader.
			JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray (true);
			JackpotInfoText.SetActive (false);
		}
	}

	/// <summary>
	/// Fills the contract tiles in order from handlerScript.contractSelectedItems and totals their
	/// prices into playerChance, which sets the player's share in UpdateList.
	/// </summary>
	public void refreshJackpotContract () {

		int i = 0;
		double price = 0f;

		if(handlerScript.contractSelectedItems.Count() == 0)
		{
			JackpotInfoText.SetActive(true);
		}else{
			JackpotInfoText.SetActive(false);
		}

		foreach (Transform child in JackpotTiles.transform) {    


			if (child.tag == "jack2Tile") {    
		
				// Tiles past the selection count are hidden; i counts only jack2Tile children, so
				// other children don't use up items.
				if (i < handlerScript.contractSelectedItems.Count ()) {  
		
					child.gameObject.SetActive (true);  
					// The tile's name becomes the item's index in contractSelectedItems.
					child.gameObject.name = i.ToString ();  
		
					// Items priced at zero or less add nothing to the stake.
					if (pricez.PricesDatabase [handlerScript.contractSelectedItems [i].id].p_price [(handlerScript.contractSelectedItems [i].stattrak ? 5 : 0) + (4 - handlerScript.contractSelectedItems [i].worn)] > 0) {  
						price += pricez.PricesDatabase [handlerScript.contractSelectedItems [i].id].p_price [(handlerScript.contractSelectedItems [i].stattrak ? 5 : 0) + (4 - handlerScript.contractSelectedItems [i].worn)];  
					}  
		
					foreach (Transform child2 in child.transform) {  
		
						if (child2.name == "itemName") {  
							// Splits the name at the bar: text before " |" is the weapon and text
							// after "| " is the skin. For "Rifle | Red" the bar is at 6, giving
							// "Rifle" here and Substring(8, 11 - 6 - 2) = "Red" below.
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring (0, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf ("|") - 1);  
		
							if (handlerScript.contractSelectedItems [i].stattrak) {  
								child2.GetComponent<TextMesh> ().text = "StatTrak™ " + child2.GetComponent<TextMesh> ().text;
							}
		
						} else if (child2.name == "itemNameShadow") {  
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring (0, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf ("|") - 1);  
		
							if (handlerScript.contractSelectedItems [i].stattrak) {  
								child2.GetComponent<TextMesh> ().text = "StatTrak™ " + child2.GetComponent<TextMesh> ().text;
							}
		
						} else if (child2.name == "itemSkin") {  
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf ("|") + 2, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Length - itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf ("|") - 2);  
		
						} else if (child2.name == "itemSkinShadow") {  
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Substring (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf ("|") + 2, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.Length - itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].name.IndexOf ("|") - 2);  
		
						} else if (child2.name == "itemPic") {  
							child2.GetComponent<SpriteRenderer> ().sprite = handlerScript.dictSprites[itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].sprite];  
		
						} else if (child2.name == "itemRarity") {  
		
							// Only qualities 0 to 6 index RarityColors; other values leave the
							// tile's color unchanged.
							if (itemz.WeaponsDatabase [handlerScript.contractSelectedItems [i].id].quality >= 0 && itemz.WeaponsDatabase [handlerScript.contractSelectedItems [i].id].quality <= 6) {  
								child2.GetComponent<SpriteRenderer> ().color = handlerScript.RarityColors[itemz.WeaponsDatabase[handlerScript.contractSelectedItems[i].id].quality];  
							}  
		
						} else if (child2.name == "itemQuality") {  
		
							// Wear codes 0 to 4 map to the five condition labels; any other code
							// leaves the text as it was.
							if (handlerScript.contractSelectedItems [i].worn == 0) {  
								child2.GetComponent<TextMesh> ().text = "Factory New";  
							}  
							if (handlerScript.contractSelectedItems [i].worn == 1) {  
								child2.GetComponent<TextMesh> ().text = "Minimal Wear";  
							}  
							if (handlerScript.contractSelectedItems [i].worn == 2) {  
								child2.GetComponent<TextMesh> ().text = "Field-Tested";  
							}  
							if (handlerScript.contractSelectedItems [i].worn == 3) {  
								child2.GetComponent<TextMesh> ().text = "Well-Worn";  
							}  
							if (handlerScript.contractSelectedItems [i].worn == 4) {  
								child2.GetComponent<TextMesh> ().text = "Battle-Scarred";  
							}  
						}  
		
					}  
		
				} else {  
		
					child.gameObject.SetActive (false);  
		
				}  
		
				i++;

			}
		}

		// The header shows only the player's stake, not the bot pot.
		JackpotPotHeader.text = "POT: $" + price.ToString ("F");
		playerChance = price;

	}

	public void refreshJackpotInventory () {

		// Re-sorts conSorted by price, then removes entries in place, walking backwards so
		// RemoveAt doesn't shift entries not yet visited.
		handlerScript.conSorted = handlerScript.conSorted.OrderByDescending (o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + (4 - o.worn)]).ToList ();

		for (int i = handlerScript.conSorted.Count - 1; i >= 0; i--)
		{
			// An entry is removed once it matches a banned id or its price is zero or less; the
			// price test sits inside this loop, so it applies only when bannedWeaponsJackpot has
			// entries.
			for (int j = 0; j < handlerScript.bannedWeaponsJackpot.Length; j++)
			{
				if (handlerScript.conSorted[i].id != handlerScript.bannedWeaponsJackpot[j] && pricez.PricesDatabase[handlerScript.conSorted[i].id].p_price[(handlerScript.conSorted [i].stattrak ? 5 : 0) + (4 - handlerScript.conSorted [i].worn)] > 0)
				{
				} else {
					handlerScript.conSorted.RemoveAt(i);
					break;
				}
			}
		}

		if(handlerScript.conSorted.Count() == 0)
		{
			JackpotInvInfoText.SetActive(true);
		}else{
			JackpotInvInfoText.SetActive(false);
		}

		// The selection is cleared on every redraw.
		JackpotselectedItem = -1;
		int skinsNr = handlerScript.conSorted.Count;  
		// Index of the last nine-item page: 20 items give 19 / 9 = 2, so pages 0 to 2; with 0
		// items, integer division of -1 by 9 gives 0.
		int all_pages = (skinsNr - 1) / 9;  

		if (JackpotcurrentPage > all_pages) {  
			JackpotcurrentPage = all_pages;  
		}  
		if (JackpotcurrentPage < 0) {  
			JackpotcurrentPage = 0;  
		}  

		// The left fade shows when earlier pages exist, and the right fade when later ones do.
		if (JackpotcurrentPage == 0) {
			JackpotFadeLeft.gameObject.SetActive (false);
		} else {
			JackpotFadeLeft.gameObject.SetActive (true);
		}

		if (JackpotcurrentPage == all_pages) {
			JackpotFadeRight.gameObject.SetActive (false);
		} else {
			JackpotFadeRight.gameObject.SetActive (true);
		}

		// First item on the current page; each jackTile takes the next index.
		int disItem = JackpotcurrentPage * 9;  

		foreach (Transform child in JackpotContractInventory.transform)
		{   
			if (child.tag == "jackTile") {   

				if (disItem < skinsNr) {   

					// The tile is hidden while its parts are rewritten and shown again once they
					// are done.
					child.gameObject.SetActive (false);   
					child.gameObject.name = disItem.ToString ();   

					foreach (Transform child2 in child.transform) {   

						if (child2.name == "itemName") {   
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.Substring (0, itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.IndexOf ("|") - 1);   

							if (handlerScript.conSorted [disItem].stattrak) {   
								child2.GetComponent<TextMesh> ().text = "StatTrak™ " + child2.GetComponent<TextMesh> ().text;  
							}  

						} else if (child2.name == "itemNameShadow") {   
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.Substring (0, itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.IndexOf ("|") - 1);   

							if (handlerScript.conSorted [disItem].stattrak) {   
								child2.GetComponent<TextMesh> ().text = "StatTrak™ " + child2.GetComponent<TextMesh> ().text;   
							}   

						} else if (child2.name == "itemSkin") {   
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.Substring (itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.IndexOf ("|") + 2, itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.Length - itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.IndexOf ("|") - 2);   

						} else if (child2.name == "itemSkinShadow") {   
							child2.GetComponent<TextMesh> ().text = itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.Substring (itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.IndexOf ("|") + 2, itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.Length - itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].name.IndexOf ("|") - 2);   

						} else if (child2.name == "itemPic") {   
							child2.GetComponent<SpriteRenderer> ().sprite = handlerScript.dictSprites [itemz.WeaponsDatabase [handlerScript.conSorted [disItem].id].sprite];

						} else if (child2.name == "itemRarity") {   

							if (itemz.WeaponsDatabase [handlerScript.conSorted [disItem].id].quality >= 0 && itemz.WeaponsDatabase [handlerScript.conSorted [disItem].id].quality <= 6) {   
								child2.GetComponent<SpriteRenderer> ().color = handlerScript.RarityColors[itemz.WeaponsDatabase[handlerScript.conSorted[disItem].id].quality];   
							}   

						} else if (child2.name == "itemQuality") {   

							if (handlerScript.conSorted [disItem].worn == 0) {   
								child2.GetComponent<TextMesh> ().text = "Factory New";   
							}   
							if (handlerScript.conSorted [disItem].worn == 1) {   
								child2.GetComponent<TextMesh> ().text = "Minimal Wear";   
							}   
							if (handlerScript.conSorted [disItem].worn == 2) {   
								child2.GetComponent<TextMesh> ().text = "Field-Tested";   
							}   
							if (handlerScript.conSorted [disItem].worn == 3) {   
								child2.GetComponent<TextMesh> ().text = "Well-Worn";   
							}   
							if (handlerScript.conSorted [disItem].worn == 4) {   
								child2.GetComponent<TextMesh> ().text = "Battle-Scarred";   
							}   

						} else if (child2.name == "itemPrice") {   

							// A price of zero or less shows an empty label.
							if (pricez.PricesDatabase [handlerScript.conSorted [disItem].id].p_price [(handlerScript.conSorted [disItem].stattrak ? 5 : 0) + (4 - handlerScript.conSorted [disItem].worn)] > 0) {   
								child2.GetComponent<TextMesh> ().text = "$" + pricez.PricesDatabase [handlerScript.conSorted [disItem].id].p_price [(handlerScript.conSorted [disItem].stattrak ? 5 : 0) + (4 - handlerScript.conSorted [disItem].worn)].ToString ("F");   
							} else {   
								child2.GetComponent<TextMesh> ().text = string.Empty;   
							}   

						} else if (child2.name == "itemPriceShadow") {   
							if (pricez.PricesDatabase [handlerScript.conSorted [disItem].id].p_price [(handlerScript.conSorted [disItem].stattrak ? 5 : 0) + (4 - handlerScript.conSorted [disItem].worn)] > 0) {   
								child2.GetComponent<TextMesh> ().text = "$" + pricez.PricesDatabase [handlerScript.conSorted [disItem].id].p_price [(handlerScript.conSorted [disItem].stattrak ? 5 : 0) + (4 - handlerScript.conSorted [disItem].worn)].ToString ("F");   
							} else {   
								child2.GetComponent<TextMesh> ().text = string.Empty;
							}   
						}    
					}   
					child.gameObject.SetActive (true);   
				} else {   

					child.gameObject.SetActive (false);   

				}   

				disItem++;   
			}
		}
	}

	/// <summary>
	/// Syncs the start button with the pot: green and clickable with at least one skin, gray with
	/// half-alpha text and no collider when empty.
	/// </summary>
	public void UpdateButtons(){
		if (JackpotList.Count > 0) {
			JackpotButton[1].color = c_buttongreen;
			JackpotButtonText[1].color = new Color32 (255, 255, 255, 255);
			JackpotButtonCollider [1].enabled = true;

		} else {

			JackpotButton[1].color = c_buttongray;
			JackpotButtonText[1].color = new Color32 (255, 255, 255, 128);
			JackpotButtonCollider [1].enabled = false;
		}

		// A difficulty outside 0 to 5 leaves the label unchanged.
		if (difficulty == 0) {
			JackpotButtonText[2].text = "Very easy";
		} else if (difficulty == 1) {
			JackpotButtonText[2].text = "Easy";
		} else if (difficulty == 2) {
			JackpotButtonText[2].text = "Medium";
		} else if (difficulty == 3) {
			JackpotButtonText[2].text = "Hard";
		} else if (difficulty == 4) {
			JackpotButtonText[2].text = "Very Hard";
		} else if (difficulty == 5) {
			JackpotButtonText[2].text = "Impossible";
		}

	}

	/// <summary>
	/// Recomputes the pot total and the player's share, then redraws the current 16-tile page of
	/// JackpotList.
	/// </summary>
	public void UpdateList(){
		
		totalPrice = 0;
		playerChances = 0;

		for (int i = 0; i < JackpotList.Count; i++) {
			// StatTrak entries read their price again from the table at the entry's index; other
			// entries use the stored price.
			if (JackpotList [i].stattrak) {
				totalPrice += pricez.PricesDatabase[JackpotList[i].id].p_price[(JackpotList [i].stattrak ? 5 : 0) + (4 - JackpotList [i].worn)];
			} else {
				totalPrice += JackpotList [i].price;
			}
		}

		JackpotTotalPrice.text = "Total: $" + totalPrice.ToString ("F");
		JackpotSkinsAmount.text = JackpotList.Count.ToString () + "/50";

		if (totalPrice > 0) {
			// Example: a stake of 25 against a pot of 200 shows "Chance: 12%" while playerChances
			// keeps 12.5 for the strip draw; with an empty pot, playerChances stays 0.
			JackpotChance.text = "Chance: " + (int)((playerChance / totalPrice) * 100) + "%";
			playerChances = (playerChance / totalPrice) * 100;
		} else {
			JackpotChance.text = "No weapons!";
		}

		for (int i = 0; i < JackpotItems.Length; i++) {
			// Tile i shows entry i + JackpotListPage * 16; tiles past the end of the list are
			// hidden.
			if (i + (JackpotListPage*16) < JackpotList.Count) {
				// Qualities 0 to 6 map straight to RarityColors; other values leave the tile's
				// color as it was.
				if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 0) {
					JackpotRarity [i].color = handlerScript.RarityColors [0];
				} else if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 1) {
					JackpotRarity [i].color = handlerScript.RarityColors [1];
				} else if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 2) {
					JackpotRarity [i].color = handlerScript.RarityColors [2];
				} else if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 3) {
					JackpotRarity [i].color = handlerScript.RarityColors [3];
				} else if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 4) {
					JackpotRarity [i].color = handlerScript.RarityColors [4];
				} else if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 5) {
					JackpotRarity [i].color = handlerScript.RarityColors [5];
				} else if (itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].quality == 6) {
					JackpotRarity [i].color = handlerScript.RarityColors [6];
				}

				if (JackpotList [i + (JackpotListPage*16)].stattrak) {
					JackpotSkin [i].text = "StatTrak™ ";
				} else {
					JackpotSkin [i].text = string.Empty;
				}
				JackpotSkin [i].text += itemz.WeaponsDatabase [JackpotList [i + (JackpotListPage*16)].id].name;

				// Each wear code appends its short condition tag.
				if (JackpotList [i + (JackpotListPage*16)].worn == 0) {
					JackpotSkin [i].text += " (FN)";
				} else if (JackpotList [i + (JackpotListPage*16)].worn == 1) {
					JackpotSkin [i].text += " (MW)";
				} else if (JackpotList [i + (JackpotListPage*16)].worn == 2) {
					JackpotSkin [i].text += " (FT)";
				} else if (JackpotList [i + (JackpotListPage*16)].worn == 3) {
					JackpotSkin [i].text += " (WW)";
				} else if (JackpotList [i + (JackpotListPage*16)].worn == 4) {
					JackpotSkin [i].text += " (BS)";
				}

				JackpotPrice [i].text = "$" + JackpotList [i + (JackpotListPage*16)].price.ToString ("F");

				// Before the round the checkmarks follow the live collection flags; during it they
				// follow the snapshot taken at the start.
				if (JackpotStarted == false) {

					if (sScr.p_collectionItemsz [JackpotList [i + (JackpotListPage*16)].id*15 + ((JackpotList [i + (JackpotListPage*16)].stattrak ? 5 : 0)+(4 - JackpotList [i + (JackpotListPage*16)].worn))] == true) {
						JackpotCheckmark [i].SetActive (true);
					} else {
						JackpotCheckmark [i].SetActive (false);
					}

				} else {
					if (JackpotCheckmarks [i + (JackpotListPage*16)] == true) {
						JackpotCheckmark [i].SetActive (true);
					} else {
						JackpotCheckmark [i].SetActive (false);
					}
				}

				JackpotItems [i].SetActive (true);
			} else {
				JackpotItems [i].SetActive (false);
			}
		}
	}
}
