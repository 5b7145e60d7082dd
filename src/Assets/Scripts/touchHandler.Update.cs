/*
 * Runs touchHandler's per-frame work in a fixed order. First it polls an open on-screen keyboard
 * for a nickname or a roulette bet. While a case strip, roulette wheel or jackpot strip is moving,
 * it plays a tick whenever the strip crosses a step and hides strip tiles outside the visible
 * band. Then it reads only the first touch, and only in the frame that touch begins, casts it into
 * the 2D scene and dispatches on the hit collider's tag and then on its name. Branches edit shared
 * fields such as contractSelectedItems, conSorted, currentBet, casinoMode and profileSource, move
 * the camera to the page they show, and call refresh methods here or on sScript, jackpotScript,
 * cScr and swipeScript. Tile names double as list indices, save ids or database ids, and flags set
 * by taps (keyboardOn, keyboardOnBet, spinning, rouletteSpinning) switch on the polling blocks at
 * the top.
 */
using UnityEngine;
using DG.Tweening;

using System.Linq;
using System.Collections.Generic;

public partial class touchHandler : MonoBehaviour {
    
	void Update () {
		
		// Nickname entry polling runs every frame while the keyboard opened by the
		// NameChangeStripe tap is up; nicknametemp mirrors the typed text and is what
		// NamechangeConfirm later saves.
		if (keyboardOn)
		{
			// nicknametemp is copied before the length cut below, so in the frame the user types a
			// 17th character it briefly holds the longer text; NamechangeConfirm trims again for
			// that case.
			nicknametemp = nicknamekeyboard.text;
			
			// The tip label doubles as a live preview: it shows the typed text, or the prompt when
			// the field is empty.
			if (nicknametemp.Length > 0)
			{
				ChangeNicknameTip.text = nicknametemp;
			}
			else
			{
				ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
			}
			
			// Truncation writes back into the keyboard itself, so the on-screen field never keeps
			// more than 16 characters; for example a 20-character text becomes Remove(16, 4),
			// leaving the first 16.
			if (nicknametemp.Length > 16)
			{
				nicknamekeyboard.text = nicknamekeyboard.text.Remove(16, nicknamekeyboard.text.Length - 16);
			}
			
			// Once the keyboard reports done the flag drops and polling stops, so nicknametemp
			// keeps the last value read and nothing typed afterwards is seen.
			if (nicknamekeyboard.done)
			{
				keyboardOn = false;
			}
		}
		
		// Bet entry polling, active after a RouletteBet tap opens the number pad; it keeps
		// currentBet and the keyboard text in step every frame.
		if (keyboardOnBet)
		{
			int temp = 0;
			
			// An empty field is turned into "0" first, so clearing the field parses to a bet of 0
			// instead of being rejected.
			if (nicknamekeyboard.text.Length <= 0)
			{
				nicknamekeyboard.text = "0";
			}
			
			// Only text that parses as an int is taken; anything else, such as a value past
			// int.MaxValue like "99999999999", puts the last accepted currentBet back into the
			// field.
			if (int.TryParse(nicknamekeyboard.text, out temp))
			{
				int.TryParse(nicknamekeyboard.text, out currentBet);
			}
			else
			{
				nicknamekeyboard.text = currentBet.ToString();
			}
			
			// The field is rewritten from currentBet after the refresh, so it shows whatever
			// currentBet holds once RouletteRefresh2 returns, not the raw typed text.
			RouletteRefresh2();
			nicknamekeyboard.text = currentBet.ToString();
			
			// Done ends polling; currentBet keeps the last parsed value.
			if (nicknamekeyboard.done)
			{
				keyboardOnBet = false;
			}
		}
		
		// Case-opening strip feedback, active between the startButton tap that launches the strip
		// tween and the confirm tap that clears spinning.
		if (spinning)
		{
			// snd is the integer part of (x + 0.83) / 1.742469213 for the first strip tile, cast
			// toward zero; e.g. x = -10.28 gives -9.45 / 1.7425 ≈ -5.42, so snd = -5. A tick plays
			// each time this integer changes.
			snd = (int)((spinGameObjects[0].position.x + 0.83) / 1.742469213);
			
			if (snd != oldsnd)
			{
				// oldsnd is shared with the jackpot block below, so both strips compare against
				// the same last value.
				oldsnd = snd;
				cratescroll1.Play ();
			}
			
			// nextCheck throttles the visibility pass: after a reset to 0 it counts 1 to 6 and the
			// pass runs on the sixth frame. startButton seeds it with 10 so the first spinning
			// frame runs the pass at once.
			nextCheck ++;
			
			if (nextCheck > 5)
			{
				for (int i=0; i<spinGameObjects.Length; i++)
				{
					// Only tiles with -3 < x < 4 (both strict) stay active; a tile at exactly -3
					// or 4 is hidden, as is everything outside that world-x band while the strip
					// scrolls.
					if (spinGameObjects[i].position.x > -3f)
					{
						if (spinGameObjects[i].position.x < 4f)
						{
							spinGameObjects[i].gameObject.SetActive(true);
						}
						else
						{
							spinGameObjects[i].gameObject.SetActive(false);
						}
					}
					else
					{
						spinGameObjects[i].gameObject.SetActive(false);
					}
						
						// The reset runs on every loop pass; its net effect is one reset per
						// visibility pass.
						nextCheck = 0;
				}
			}
		}
		
		// Roulette wheel feedback, turned on by the RouletteSpinButton branch.
		if (rouletteSpinning)
		{
			// roulettesnd is the wheel x divided by 0.64 and truncated, e.g. x = -10.0 gives
			// -15.625, so -15; each change plays beep1 once.
			roulettesnd = (int)((RouletteWheel.transform.position.x) / 0.64f);
			
			if (roulettesnd != rouletteoldsnd)
			{
				rouletteoldsnd = roulettesnd;
				beep1.Play ();
			}
			
			// nextCheck is the same counter the case and jackpot strips use; no visibility pass
			// runs for the wheel.
			nextCheck ++;
		}
		
		// Jackpot strip feedback, the same tick and visibility logic as the case strip but over
		// jackpotScript.jackpotSpinGameObjectz, sharing snd, oldsnd and nextCheck with it.
		if (jackpotSpinning)
		{
			// Same formula as the case strip: tile 0's x plus 0.83, divided by 1.742469213,
			// truncated toward zero.
			snd = (int)((jackpotScript.jackpotSpinGameObjectz[0].position.x + 0.83) / 1.742469213);
			
			if (snd != oldsnd)
			{
				oldsnd = snd;
				cratescroll1.Play ();
			}
			
			nextCheck ++;
			
			if (nextCheck > 5)
			{
				// Same -3 < x < 4 visible band as the case strip.
				for (int i=0; i<jackpotScript.jackpotSpinGameObjectz.Length; i++)
				{
					if (jackpotScript.jackpotSpinGameObjectz[i].position.x > -3f)
					{
						if (jackpotScript.jackpotSpinGameObjectz[i].position.x < 4f)
						{
							jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(true);
						}
						else
						{
							jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(false);
						}
					}
					else
					{
						jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(false);
					}
						
						nextCheck = 0;
				}
			}
		}
		
		// Only touch 0 is read and only in its Began phase, so one tap dispatches once; a held
		// finger or a second finger triggers nothing further.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			// Raycast with a zero direction acts as a point query: it returns the 2D collider
			// under the touch position converted to world space.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
	
			// RaycastHit2D converts to true only when a collider was hit, so taps on empty space
			// do nothing below.
			if(hit)
			{
				// Tag checks are separate ifs, not part of the name chain, so a tagged tile is
				// handled here and the name chains further down are still tested for the same hit.
				if (hit.transform.gameObject.tag == "conTile")
				{
					// At most 10 items may be picked for a contract; an eleventh tap only plays
					// bclick1.
					if (contractSelectedItems.Count < 10)
					{
						brollover1.Play ();
						// The tile's name is its index in conSorted; the item is read before
						// RemoveAt so the same index still points at it. Swapping these two lines
						// would move the wrong item.
						contractSelectedItems.Add(conSorted[int.Parse(hit.transform.gameObject.name)]);
						conSorted.RemoveAt (int.Parse(hit.transform.gameObject.name));
						// Both contract views are redrawn so the picked item leaves the inventory
						// grid and appears in the contract slots.
						refreshContract ();
						refreshConInventory ();
					}
					else
					{
						bclick1.Play ();
					}
				}
				
				// Jackpot picking shares contractSelectedItems and conSorted with contracts,
				// including the 10-item limit, but redraws through jackpotScript.
				if (hit.transform.gameObject.tag == "jackTile")
				{
					if (contractSelectedItems.Count < 10)
					{
						brollover1.Play ();
						contractSelectedItems.Add(conSorted[int.Parse(hit.transform.gameObject.name)]);
						conSorted.RemoveAt (int.Parse(hit.transform.gameObject.name));
						jackpotScript.refreshJackpotContract ();
						jackpotScript.refreshJackpotInventory ();
					}
					else
					{
						bclick1.Play ();
					}
				}
				
				// Coinflip picking moves entries from cScr.coinflipList into cScr.c_CurrentPlayer,
				// again capped at 10 and indexed by the tile name.
				if (hit.transform.gameObject.tag == "coinTile")
				{
					if (cScr.c_CurrentPlayer.Count < 10)
					{
						brollover1.Play ();
						cScr.c_CurrentPlayer.Add(cScr.coinflipList[int.Parse(hit.transform.gameObject.name)]);
						cScr.coinflipList.RemoveAt (int.Parse(hit.transform.gameObject.name));
						cScr.refreshCoinflipContract ();
						cScr.refreshcoinflipInventory ();
					}
					else
					{
						bclick1.Play ();
					}
				}
				
				// Reverse move: a tap on a picked coinflip tile returns it to coinflipList; the
				// Count > 0 guard skips the parse when nothing is picked.
				if (hit.transform.gameObject.tag == "coin2Tile" && cScr.c_CurrentPlayer.Count > 0)
				{
					brollover1.Play ();
					cScr.coinflipList.Add(cScr.c_CurrentPlayer[int.Parse(hit.transform.gameObject.name)]);
					cScr.c_CurrentPlayer.RemoveAt (int.Parse(hit.transform.gameObject.name));
					cScr.refreshCoinflipContract ();
					cScr.refreshcoinflipInventory ();
				}
				
				// jack2Tile and con2Tile both return a picked item to conSorted and differ only in
				// which screens are redrawn. Returned items go to the end of conSorted, not back
				// to their old position.
				if (hit.transform.gameObject.tag == "jack2Tile" && contractSelectedItems.Count > 0)
				{
					brollover1.Play ();
					conSorted.Add(contractSelectedItems[int.Parse(hit.transform.gameObject.name)]);
					contractSelectedItems.RemoveAt (int.Parse(hit.transform.gameObject.name));
					jackpotScript.refreshJackpotContract ();
					jackpotScript.refreshJackpotInventory ();
				}
				
				if (hit.transform.gameObject.tag == "con2Tile" && contractSelectedItems.Count > 0)
				{
					brollover1.Play ();
					conSorted.Add(contractSelectedItems[int.Parse(hit.transform.gameObject.name)]);
					contractSelectedItems.RemoveAt (int.Parse(hit.transform.gameObject.name));
					refreshContract ();
					refreshConInventory ();
				}
				
				// Button states are recomputed after every hit, whatever was tapped. Exactly 10
				// picks ungrays the contract confirm button; 1 to 9 ungrays the jackpot confirm
				// button and grays the contract one; 0 grays both. cButtonRight relies on this, as
				// it indexes 0 to 9 into contractSelectedItems.
				if (contractSelectedItems.Count == 10)
				{
					cButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
				}
				else if (contractSelectedItems.Count > 0)
				{
					jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
					cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
				}
				else
				{
					cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
					jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
				}
				
				
				                
				// Avatar controls form their own else-if chain, separate from the chain that
				// starts with invTile, so both chains are tested for every hit.
				if (hit.transform.gameObject.name == "ChangeAvatarLeft")
				{
					bclick1.Play ();
					// Avatarpage changes with no range check here before RefreshAvatars redraws
					// the page.
					Avatarpage --;
					RefreshAvatars();
				}
                else if (hit.transform.gameObject.name == "ChangeAvatarRight")
                {
                    bclick1.Play();
                    Avatarpage++;
                    RefreshAvatars();
                }
				else if (hit.transform.gameObject.tag == "avtrTile")
				{
					bclick1.Play ();
					// An avatar tile's name is its avatar id; it is stored in sScript and saved at
					// once.
					int id = int.Parse(hit.transform.gameObject.name);
					
					sScript.p_currentAvatar = id;
					RefreshAvatars();
					sScript.Save();

				}
				
				// Inventory tile: its name is the item's uniqueid, not a list index, and it opens
				// the details panel filled from the weapon and price databases.
				if (hit.transform.gameObject.tag == "invTile")
				{
					bclick1.Play ();
					
					selectedItem = int.Parse(hit.transform.gameObject.name);
					
					// Indexes 0 to 4 are the plain wear labels for worn 0 to 4; indexes 5 to 9 are
					// the same labels with the StatTrak suffix, reached as worn + 5.
					string[] QualityList = new string[10]{"Factory New","Minimal-Wear","Field-Tested","Well-Worn","Battle-Scarred","Factory New (Stattrak)","Minimal-Wear (Stattrak)","Field-Tested (Stattrak)","Well-Worn (Stattrak)","Battle-Scarred (Stattrak)"};
					string[] TypeList = new string[8]{"Pistol", "Rifle", "Sniper rifle", "Submachine gun", "Shotgun", "Machine gun", "Knife", "Gloves"};
                    // Indexed directly by the weapon's collection number; see the range check
                    // further down.
                    string[] CollectionList = new string[] { "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Souvenir The Cache", "Case Simulator 2", "Souvenir Cobblestone", "Case Simulator 2", "Souvenir The Dust 2", "Case Simulator 2", "Souvenir Inferno", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Souvenir The Mirage", "Souvenir The Nuke", "Case Simulator 2", "Souvenir The Overpass", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Weapon Case 1", "Weapon Case 2", "Weapon Case 3", "Chroma Case", "Chroma Case 2", "eSports 2013 Case", "eSports 2013 Winter Case", "eSports 2014 Summer Case", "Falchion Case", "Huntsman Weapon Case", "Operation Bravo Case", "Operation Breakout Weapon Case", "Operation Phoenix Weapon Case", "Operation Vanguard Weapon Case", "Winter Offensive Weapon Case", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Rare Item", "Operation Breakout Weapon Case", "Falchion Case", "Huntsman Weapon Case", "Shadow Case", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Shadow Case", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "The Gods and Monsters Collection", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Case Simulator 2", "Revolver Case", "Huntsman Weapon Case", "Operation Wildfire Case", "Operation Wildfire Case", "Chroma Case 3", "Gamma Case", "Gamma Case", "Gamma 2 Case", "The Rising Sun", "The Chop Shop", "The Glove Collection", "The Glove Collection", "Spectrum Case", "Spectrum Case", "Hydra Case", "Spectrum 2 Case", "The Assault Collection" };
					
					// Default title, overwritten below when the collection number passes the range
					// check.
					CaseName.text = "Case Simulator 2";
					// uniqueid must match exactly one save entry; LINQ Single throws if there are
					// none or several.
					saveInfo curSkin = sScript.gameSave.Single(r => r.uniqueid == selectedItem);
					
					ItemPicture.sprite = dictSprites[itemz.WeaponsDatabase[curSkin.id].sprite];
					ItemName.text = itemz.WeaponsDatabase[curSkin.id].name;
					if (curSkin.stattrak)
					{
						QualityText.text = QualityList[curSkin.worn + 5];
					}
					else
					{
						QualityText.text = QualityList[curSkin.worn];
					}
					
					// Weapon types 1 to 8 map to TypeList[type - 1], e.g. type 3 gives index 2; 0
					// or anything above 8 shows "n/a".
					if (itemz.WeaponsDatabase[curSkin.id].type >= 1 && itemz.WeaponsDatabase[curSkin.id].type <= TypeList.Length)
					{
						TypeText.text = TypeList[itemz.WeaponsDatabase[curSkin.id].type - 1];
					}
					else
					{
						TypeText.text = "n/a";
					}
					
					ItemStripe.color = RarityColors[itemz.WeaponsDatabase[curSkin.id].quality];
					
					// statt selects the half of p_price: 0 for plain, 5 for StatTrak.
					int statt = 0;
					if (curSkin.stattrak)
					{
						statt = 5;
					}
					
					// Price index is statt + 4 - worn, so each half runs from worn 4 down to worn
					// 0: plain worn 0 uses index 4, plain worn 4 uses 0, StatTrak worn 2 uses 5 +
					// 4 - 2 = 7.
					if (pricez.PricesDatabase[curSkin.id].p_price[statt + 4 - curSkin.worn] > 0)
					{
						// "F" is fixed-point format, so the price prints with the culture's
						// default decimals, e.g. 3.5 as 3.50.
						PriceText.text = "$" + pricez.PricesDatabase[curSkin.id].p_price[statt + 4 - curSkin.worn].ToString("F");
					}
					else
					{
						PriceText.text = "n/a";
					}
					
					// Selling needs a price of at least 0.1, the smallest price worth one gem; a
					// price between 0 and 0.1 is displayed but the sell button shows as blocked.
					if (pricez.PricesDatabase[curSkin.id].p_price[statt + 4 - curSkin.worn] >= 0.1)
					{
						InvSellCantSell.SetActive(false);
						InvSellGray.SetActive(false);
						InvSellGem.SetActive(true);
						InvSellNumber.gameObject.SetActive(true);
						InvSellText.SetActive(true);
						
						// Gem value is the price times 10, truncated: 3.47 gives 34 gems, 0.1
						// gives 1.
						currentItemGemPrice = (int)(pricez.PricesDatabase[curSkin.id].p_price[statt + 4 - curSkin.worn] * 10);
						
						InvSellNumber.text = currentItemGemPrice.ToString("N0");
						// The gem icon sits 0.01 plus half the printed number's width to the
						// right, using the width RouletteFont40.GetTextWidth reports for the "N0"
						// text, so it follows the number as it grows.
						InvSellGem.transform.localPosition = new Vector3 (0.01f + RouletteFont40.GetTextWidth(currentItemGemPrice.ToString("N0"))/2, -0.113f, 0);
					}
					else
					{
						// Zero marks the item as unsellable; InvSellButton checks
						// currentItemGemPrice > 0 before doing anything.
						currentItemGemPrice = 0;
						InvSellCantSell.SetActive(true);
						InvSellGray.SetActive(true);
						InvSellGem.SetActive(false);
						InvSellNumber.gameObject.SetActive(false);
						InvSellText.SetActive(false);
					}
					
					// Collection numbers below 5 keep the default title.
					if (itemz.WeaponsDatabase[curSkin.id].collection >= 5 && itemz.WeaponsDatabase[curSkin.id].collection <= 100)
					{
						CaseName.text = (CollectionList[itemz.WeaponsDatabase[curSkin.id].collection]);
					}
					else
					{
						CaseName.text = "Case Simulator 2";
					}
					
					InventoryDetails.SetActive(true);
				}
                else if (hit.transform.gameObject.name == "RouletteBet")
                {
					// Opens the number pad preloaded with the current bet; keyboardOnBet hands it
					// to the polling block at the top of Update.
					bclick1.Play ();
					
					nicknamekeyboard = TouchScreenKeyboard.Open(currentBet.ToString(), TouchScreenKeyboardType.NumberPad);
					keyboardOnBet = true;
				}
				else if (hit.transform.gameObject.name == "RouletteSpinButton")
				{
					bclick1.Play ();
					
					// rouletteResultState chooses how the previous result panel is animated away:
					// 1 drops it, 2 slides and rotates it. Resetting it to 0 makes that happen
					// only once.
					if (rouletteResultState == 1)
					{
						rouletteResultState = 0;
						
						RouletteResult.gameObject.SetActive(true);
						RouletteResultFade.color = new Color32 (31,38,45,0);
						RouletteResultFade.gameObject.SetActive(true);
						// The panel is snapped back to its start pose before tweening, so the exit
						// animation always starts from the same place.
						RouletteResult.transform.localPosition = new Vector3 (0, -2.08f, 0);
						RouletteResult.transform.localRotation = Quaternion.Euler(0, 0, 0);
						RouletteResultFade.gameObject.SetActive(true);
						// The fade and the drop both wait 1 second and then run 1 second with
						// InCubic; the drop's OnComplete hides both objects.
						RouletteResultFade.DOColor(new Color32 (31,38,45,255), 1f).SetEase(Ease.InCubic).SetDelay(1f);
						RouletteResult.transform.DOLocalMoveY(-2.536f, 1f).SetEase(Ease.InCubic).SetDelay(1f).OnComplete(() => {
							RouletteResultFade.gameObject.SetActive(false);
							RouletteResult.gameObject.SetActive(false);
						});
					}
					else if (rouletteResultState == 2)
					{
						rouletteResultState = 0;
						
						RouletteResultFade.color = new Color32 (31,38,45,0);
						RouletteResult.transform.localPosition = new Vector3 (0, -2.08f, 0);
						RouletteResult.transform.localRotation = Quaternion.Euler(0, 0, 0);
						RouletteResultFade.gameObject.SetActive(true);
						RouletteResultFade.DOColor(new Color32 (31,38,45,255), 1f).SetEase(Ease.InCubic).SetDelay(1f);
						RouletteResult.transform.DOLocalMoveX(1.67f, 1f).SetEase(Ease.InCubic).SetDelay(1f);
						// The state-2 exit slides right and rotates to -120 degrees in parallel;
						// the rotation tween's OnComplete does the hiding.
						RouletteResult.transform.DOLocalRotate(new Vector3 (0, 0, -120f), 1f).SetEase(Ease.InCubic).SetDelay(1f).OnComplete(() => {
							RouletteResultFade.gameObject.SetActive(false);
							RouletteResult.gameObject.SetActive(false);
						});
					}
					
					// Outcomes are drawn from a 30-entry bag that is refilled only when empty, so
					// every generated outcome is used exactly once per 30 spins.
					if (RouletteNextBetList.Count == 0)
					{
						// TrueList marks which of the 30 slots are still free while zeros and the
						// 8 to 14 values are placed.
						List<bool> TrueList = new List<bool>();
						
						for (int i = 0; i < 30; i++)
						{
							RouletteNextBetList.Add(-1);
							TrueList.Add(true);
						}
						
						// Integer Random.Range excludes the max, so zeros is 1 or 2.
						int zeros = UnityEngine.Random.Range(1,3);
						// Float range truncated to int: with 1 zero the range is 13.05 to 15.95,
						// giving 13 to 15; with 2 zeros it is 12.6 to 15.4, giving 12 to 15.
						int blacks = (int)UnityEngine.Random.Range((30 - zeros) * 0.45f, (30 - zeros) * 0.55f);
						
						for (int i = 0; i < zeros; i++)
						{
							int rand = UnityEngine.Random.Range(0, 30);
							
							// Rejection sampling for a free slot; it always ends because the two
							// placement loops fill at most 17 of the 30 slots.
							while (TrueList[rand] == false)
							{
								rand = UnityEngine.Random.Range(0, 30);
							}
							
							RouletteNextBetList[rand] = 0;
							TrueList[rand] = false;
						}
						
						for (int i = 0; i < blacks; i++)
						{
							int rand = UnityEngine.Random.Range(0, 30);
							
							while (TrueList[rand] == false)
							{
								rand = UnityEngine.Random.Range(0, 30);
							}
							
							// These slots get values 8 to 14, since the integer max is excluded.
							RouletteNextBetList[rand] = UnityEngine.Random.Range(8, 15);
							TrueList[rand] = false;
						}
						
						for (int i = 0; i < 30; i ++)
						{
							if (TrueList[i] == true)
							{
								// Every slot still free gets 1 to 7, so after this loop no -1
								// remains in the bag.
								RouletteNextBetList[i] = UnityEngine.Random.Range(1, 8);
							}
						}
						
						TrueList.Clear();
					}
					
					int number = -1;
					// The outcome is taken from a random bag position, not from the front.
					int rnd = UnityEngine.Random.Range(0, RouletteNextBetList.Count());
					
					// Maps the outcome value to its wheel position: number becomes the last index
					// i with RouletteConvertNumber[i] equal to the drawn value, or stays -1 when
					// none match.
					for (int i = 0; i < RouletteConvertNumber.Length; i ++)
					{
						if (RouletteConvertNumber[i] == RouletteNextBetList[rnd])
						{
							number = i;
						}
					}
					
					// Target x = -36.47 plus a jitter between -0.58 and -0.07 plus number *
					// -0.63733315; for number 5 that is about -39.73 to -40.24. The 9-second
					// OutCubic slide ends by calling RouletteFinish with the outcome.
					RouletteWheel.transform.DOLocalMoveX (-36.47f + UnityEngine.Random.Range(-0.07f, -0.58f) + number * -0.63733315f, 9f).SetEase(Ease.OutCubic).OnComplete(() => {
						RouletteFinish(RouletteConvertNumber[number]);
					});
					// The drawn entry leaves the bag after the tween is set up; number is already
					// captured by the callback.
					RouletteNextBetList.RemoveAt(rnd);
					
					RouletteBackGray.gameObject.SetActive (true);
					DisableMenu(true);
					// The three stakes are copied into the locked fields at spin time, so taps
					// that change currentBetRed, currentBetGreen or currentBetBlack during the
					// spin leave the locked copies untouched.
					lockedBetRed = currentBetRed;
					lockedBetGreen = currentBetGreen;
					lockedBetBlack = currentBetBlack;
					// RoulettePreFinish receives the same outcome at spin start, 9 seconds before
					// RouletteFinish.
					RoulettePreFinish (RouletteConvertNumber[number]);
					RouletteSpinGray.gameObject.SetActive(true);
					RouletteSpinText.text = "Spin";
					// Turns on the wheel tick block at the top of Update.
					rouletteSpinning = true;
				}
				else if (hit.transform.gameObject.name == "Roulette10")
				{
					// When the bet already equals the whole balance, the tap flashes the balance
					// red as a warning; the increment below still runs in both cases.
					if (sScript.p_currentGem == currentBet)
					{
						no1.Play ();
						RouletteBalanceNumber.color = new Color32 (255,0,0,255);
						int timer = 0;
						// Killing the old tween skips its OnComplete, so with rapid taps only the
						// newest 0.5-second timer restores the color.
						changeColorTween.Kill();
						// A dummy int tween from 0 to 1 over 0.5 seconds serves as a timer whose
						// OnComplete turns the balance white again.
						changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
							RouletteBalanceNumber.color = new Color32 (255,255,255,255);
							});
					}
					else
					{
						bclick1.Play ();
					}
					
					// e.g. a bet of 40 becomes 50; RouletteRefresh2 then redraws with the new
					// value.
					currentBet += 10;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "AdBackground")
				{
					// The ad overlay only closes once AdBreakCloseable is set; clearing it makes
					// further taps on the background do nothing.
					if (AdBreakCloseable)
					{
						bclick1.Play ();
						AdBreakCloseable = false;
						
						AdX.SetActive(false);
						AdBreak.SetActive(false);
					}

				}
				else if (hit.transform.gameObject.name == "Roulette100")
				{
					if (sScript.p_currentGem == currentBet)
					{
						no1.Play ();
						RouletteBalanceNumber.color = new Color32 (255,0,0,255);
						int timer = 0;
						changeColorTween.Kill();
						changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
							RouletteBalanceNumber.color = new Color32 (255,255,255,255);
							});
					}
					else
					{
						bclick1.Play ();
					}
					
					// Same warning rule as the +10 button, with a step of 100.
					currentBet += 100;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "Roulette1000")
				{
					if (sScript.p_currentGem == currentBet)
					{
						no1.Play ();
						RouletteBalanceNumber.color = new Color32 (255,0,0,255);
						int timer = 0;
						changeColorTween.Kill();
						changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
							RouletteBalanceNumber.color = new Color32 (255,255,255,255);
							});
					}
					else
					{
						bclick1.Play ();
					}
					
					// Same warning rule as the +10 button, with a step of 1000.
					currentBet += 1000;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "Roulette1/2")
				{
					bclick1.Play ();
					
					// Integer division truncates: 15 becomes 7 and 1 becomes 0.
					currentBet /= 2;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "Roulettex2")
				{
					if (sScript.p_currentGem == currentBet)
					{
						no1.Play ();
						RouletteBalanceNumber.color = new Color32 (255,0,0,255);
						int timer = 0;
						changeColorTween.Kill();
						changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
							RouletteBalanceNumber.color = new Color32 (255,255,255,255);
							});
					}
					else
					{
						bclick1.Play ();
					}
					
					// Doubling: 600 becomes 1200, with the same warning when the bet already
					// equals the balance.
					currentBet *= 2;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "RouletteMax")
				{
					bclick1.Play ();
					
					// Sets the bet to the whole gem balance.
					currentBet = sScript.p_currentGem;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "RouletteClear")
				{
					bclick1.Play ();
					
					// Clears the bet size and all three stakes together.
					currentBet = 0;
					currentBetRed = 0;
					currentBetGreen = 0;
					currentBetBlack = 0;
					RouletteRefresh2();
				}
				else if (hit.transform.gameObject.name == "RouletteRedButton")
				{
					// Adds the bet to red if all stakes plus the bet fit in the balance; otherwise
					// tops red up with what is left; with nothing left it warns. E.g. balance
					// 1000, red 300, black 500, bet 400: 1200 > 1000 but 800 < 1000, so red gains
					// 200.
					if (currentBetRed + currentBetGreen + currentBetBlack + currentBet <= sScript.p_currentGem)
					{
						bclick1.Play ();
						currentBetRed += currentBet;
						RouletteRefresh2();
					}
					else
					{
						if (currentBetRed + currentBetGreen + currentBetBlack < sScript.p_currentGem)
						{
							bclick1.Play ();
							// Adds only the uncommitted balance, bringing the three stakes to
							// exactly p_currentGem; a further tap then reaches the warning branch.
							currentBetRed += sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack;
							RouletteRefresh2();
						}
						else
						{
							no1.Play ();
							RouletteBalanceNumber.color = new Color32 (255,0,0,255);
							int timer = 0;
							changeColorTween.Kill();
							changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
								RouletteBalanceNumber.color = new Color32 (255,255,255,255);
								});
						}
					}
				}
				else if (hit.transform.gameObject.name == "RouletteGreenButton")
				{
					// Same fit, top-up or warn rule as the red button, applied to green.
					if (currentBetRed + currentBetGreen + currentBetBlack + currentBet <= sScript.p_currentGem)
					{
						bclick1.Play ();
						currentBetGreen += currentBet;
						RouletteRefresh2();
					}
					else
					{
						if (currentBetRed + currentBetGreen + currentBetBlack < sScript.p_currentGem)
						{
							bclick1.Play ();
							currentBetGreen += sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack;
							RouletteRefresh2();
						}
						else
						{
							no1.Play ();
							RouletteBalanceNumber.color = new Color32 (255,0,0,255);
							int timer = 0;
							changeColorTween.Kill();
							changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
								RouletteBalanceNumber.color = new Color32 (255,255,255,255);
								});
						}
					}
				}
				else if (hit.transform.gameObject.name == "RouletteBlackButton")
				{
					// Same fit, top-up or warn rule as the red button, applied to black.
					if (currentBetRed + currentBetGreen + currentBetBlack + currentBet <= sScript.p_currentGem)
					{
						bclick1.Play ();
						currentBetBlack += currentBet;
						RouletteRefresh2();
					}
					else
					{
						if (currentBetRed + currentBetGreen + currentBetBlack < sScript.p_currentGem)
						{
							bclick1.Play ();
							currentBetBlack += sScript.p_currentGem - currentBetRed - currentBetGreen - currentBetBlack;
							RouletteRefresh2();
						}
						else
						{
							no1.Play ();
							RouletteBalanceNumber.color = new Color32 (255,0,0,255);
							int timer = 0;
							changeColorTween.Kill();
							changeColorTween = DOTween.To(()=> timer, x=> timer = x, timer + 1, 0.5f).OnComplete(() => {
								RouletteBalanceNumber.color = new Color32 (255,255,255,255);
								});
						}
					}
				}
				else if (hit.transform.gameObject.name == "PlayerAvatar")
				{
					bclick1.Play ();
					
					// profileSource records which screen opened the profile so homeIcon can return
					// to it: 0 is the main inventory page.
					profileSource = 0;
					
					// Each page lives at a fixed camera position; (10, 10) is the profile page.
					Camera.main.transform.position = new Vector3 (10, 10, -9);
					
					HeaderMain.SetActive(false);
					HeaderProfile.SetActive(true);
					
					Page2.SetActive(false);
					Page4.SetActive(true);
					
					// Avatars are shown 15 per page with ids starting at 1: avatar 15 is on page
					// 0, avatar 16 on page 1.
					Avatarpage = (sScript.p_currentAvatar - 1) / 15;
					RefreshAvatars();
					
					ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
					// Clears any previously typed nickname so a confirm without typing does
					// nothing.
					nicknametemp = string.Empty;
					ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
					
					// Places the tab pointer at x 0.38, the same x the OptionsText tab tweens to,
					// matching the profile tab shown below.
					OptionsPointer.transform.localPosition = new Vector3 (0.38f, 4.449999f, 1f);
					StatsPage.SetActive(false);
					ProfilePage.SetActive(true);
					RanksPage.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "ProfileButton")
				{
					bclick1.Play ();
					
					// Source 1 means the profile was opened from the casino menu.
					profileSource = 1;
					
					Camera.main.transform.position = new Vector3 (10, 10, -9);
					
					HeaderMain.SetActive(false);
					HeaderProfile.SetActive(true);
					
					GamblingMenu.SetActive(false);
					
					Page4.SetActive(true);
					
					Avatarpage = (sScript.p_currentAvatar - 1) / 15;
					RefreshAvatars();
					
					ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
					nicknametemp = string.Empty;
					ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
					
					OptionsPointer.transform.localPosition = new Vector3 (0.38f, 4.449999f, 1f);
					StatsPage.SetActive(false);
					ProfilePage.SetActive(true);
					RanksPage.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "CollectionButton")
				{
					// casinoMode remembers the last casino sub-page so JackpotText can return to
					// it; 5 is the collection page.
					casinoMode = 5;
					
					bclick1.Play ();
					CollectionPage.SetActive (true);
					
					Camera.main.transform.position = new Vector3 (20, 0, -9);
					
					JackpotTextMesh.text = "COLLECTION";
					
					// Resets the reward label shown on swipeScript's rank-up display.
					swipeScript.RankUpRewardNumber.text = "+0";
					
					GamblingMenu.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "NamechangeConfirm")
				{
					bclick1.Play ();
					
					// Confirm with nothing typed is ignored; return ends Update for this frame.
					if (nicknametemp.Length == 0)
					{
						return;
					}
					
					if (nicknametemp.Length > 16) // this shouldnt happen but just in case
					{
						nicknametemp = nicknametemp.Remove(16, nicknametemp.Length - 16);
					}
					
					// The new name is stored and saved; nicknametemp and the tip are reset so a
					// second confirm does nothing.
					sScript.p_nickname = nicknametemp;
					ChangeNickname.text = "Change Nickname - " + sScript.p_nickname;
					
					nicknametemp = string.Empty;
					ChangeNicknameTip.text = "Type new nickname (max 16 characters)";
					
					// Stops keyboard polling so later typing cannot refill nicknametemp.
					keyboardOn = false;
					
					sScript.Save();
				}
				else if (hit.transform.gameObject.name == "homeIcon")
				{
					bclick1.Play ();
					// Returns to the screen recorded in profileSource: 0 the inventory page at (0,
					// 10), 1 the casino menu at (20, 10), 2 the collection page at (20, 0).
					if (profileSource == 0)
					{
						Camera.main.transform.position = new Vector3 (0, 10, -9);
						
						Page4.SetActive(false);
						Page2.SetActive(true);
						RefreshProfile();
						
						HeaderMain.SetActive(true);
						HeaderProfile.SetActive(false);
						
						// Each exit also ends nickname polling.
						keyboardOn = false;
					}
					else if (profileSource == 1)
					{
						Camera.main.transform.position = new Vector3 (20, 10, -9);
						
						Page4.SetActive(false);
						
						GamblingMenu.SetActive(true);
						
						RefreshProfile();
						
						HeaderMain.SetActive(true);
						HeaderProfile.SetActive(false);
						
						keyboardOn = false;
					}
					else if (profileSource == 2)
					{
						Camera.main.transform.position = new Vector3 (20, 0, -9);
						
						Page4.SetActive(false);
						CollectionPage.SetActive(true);
						RefreshProfile();
						
						HeaderMain.SetActive(true);
						HeaderProfile.SetActive(false);
						
						keyboardOn = false;
					}
				}
				else if (hit.transform.gameObject.name == "OptionsText")
				{
					bclick1.Play ();
					// Tab pointer x positions: 0.38 options, 1.88 ranks, -1.112 stats; each tween
					// takes 0.5 seconds.
					OptionsPointer.transform.DOLocalMoveX (0.38f, 0.5f).SetEase(Ease.OutCubic);
					StatsPage.SetActive(false);
					ProfilePage.SetActive(true);
					
					RanksPage.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "NameChangeStripe")
				{
					bclick1.Play ();
					
					// Opens the keyboard prefilled with the current nickname; the polling block
					// then copies the text into nicknametemp every frame.
					nicknamekeyboard = TouchScreenKeyboard.Open(sScript.p_nickname, TouchScreenKeyboardType.Default);
					keyboardOn = true;
				}
				else if (hit.transform.gameObject.name == "RanksText")
				{
					bclick1.Play ();
					OptionsPointer.transform.DOLocalMoveX (1.88f, 0.5f).SetEase(Ease.OutCubic);
					StatsPage.SetActive(false);
					ProfilePage.SetActive(false);
					
					RanksPage.SetActive(true);
				}
				else if (hit.transform.gameObject.name == "StatsButton")
				{
					// Opens the stats overlay on the cases tab; StatsText and LabelCases build the
					// same cases tab and differ only in which pages they also switch.
					bclick1.Play ();
					StatsMain.SetActive(true);
					SkinsTab.SetActive(false);
					CasesTab.SetActive(true);
					GamblingTab.SetActive(false);
					
					LabelSkins.color = new Color32 (98,98,98,255);
					LabelCases.color = new Color32 (255,255,255,255);
					LabelGambling.color = new Color32 (98,98,98,255);
					
					// s_totalTime is split into days, hours and minutes with 1440 and 60 per unit:
					// 3000 gives 2d (2880), then 120 left gives 2h, then 0m, so "2d 2h 0m".
					int remainingTime = sScript.s_totalTime;
					string timeText = string.Empty;
					
					if (remainingTime >= 1440)
					{
						timeText += (remainingTime / 1440).ToString() + "d ";
						// Subtracting the whole days equals remainingTime % 1440; the hour step
						// does the same with 60.
						remainingTime -= (remainingTime / 1440) * 1440;
					}
					else
					{
						// Zero parts are still printed, so the text always has all three parts.
						timeText += "0d ";
					}
					
					if (remainingTime >= 60)
					{
						timeText += (remainingTime / 60).ToString() + "h ";
						remainingTime -= (remainingTime / 60) * 60;
					}
					else
					{
						timeText += "0h ";
					}
					
					timeText += remainingTime.ToString () + "m";
					
					// Slot 0 holds the time, slots 1 to 3 the case, souvenir and special totals,
					// and slots 4 to 29 the per-case counts s_totalOpened[0] to [25], each offset
					// by 4.
					t_CasesText[0].text = timeText;
                    t_CasesText[1].text = sScript.s_totalCase.ToString();
                    t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
                    t_CasesText[3].text = sScript.s_totalSpecial.ToString();
                    t_CasesText[4].text = sScript.s_totalOpened[0].ToString();
                    t_CasesText[5].text = sScript.s_totalOpened[1].ToString();
                    t_CasesText[6].text = sScript.s_totalOpened[2].ToString();
                    t_CasesText[7].text = sScript.s_totalOpened[3].ToString();
                    t_CasesText[8].text = sScript.s_totalOpened[4].ToString();
                    t_CasesText[9].text = sScript.s_totalOpened[5].ToString();
                    t_CasesText[10].text = sScript.s_totalOpened[6].ToString();
                    t_CasesText[11].text = sScript.s_totalOpened[7].ToString();
                    t_CasesText[12].text = sScript.s_totalOpened[8].ToString();
                    t_CasesText[13].text = sScript.s_totalOpened[9].ToString();
                    t_CasesText[14].text = sScript.s_totalOpened[10].ToString();
                    t_CasesText[15].text = sScript.s_totalOpened[11].ToString();
                    t_CasesText[16].text = sScript.s_totalOpened[12].ToString();
                    t_CasesText[17].text = sScript.s_totalOpened[13].ToString();
                    t_CasesText[18].text = sScript.s_totalOpened[14].ToString();
                    t_CasesText[19].text = sScript.s_totalOpened[15].ToString();
                    t_CasesText[20].text = sScript.s_totalOpened[16].ToString();
                    t_CasesText[21].text = sScript.s_totalOpened[17].ToString();
                    t_CasesText[22].text = sScript.s_totalOpened[18].ToString();
                    t_CasesText[23].text = sScript.s_totalOpened[19].ToString();
                    t_CasesText[24].text = sScript.s_totalOpened[20].ToString();
                    t_CasesText[25].text = sScript.s_totalOpened[21].ToString();
                    t_CasesText[26].text = sScript.s_totalOpened[22].ToString();
                    t_CasesText[27].text = sScript.s_totalOpened[23].ToString();
                    t_CasesText[28].text = sScript.s_totalOpened[24].ToString();
                    t_CasesText[29].text = sScript.s_totalOpened[25].ToString();
				}
				else if (hit.transform.gameObject.name == "StatsText")
				{
					// Same cases-tab build as StatsButton, but it also moves the pointer to the
					// stats tab and swaps ProfilePage for StatsPage.
					bclick1.Play ();
					OptionsPointer.transform.DOLocalMoveX (-1.112f, 0.5f).SetEase(Ease.OutCubic);
					StatsPage.SetActive(true);
					ProfilePage.SetActive(false);
					
					RanksPage.SetActive(false);
					
					StatsMain.SetActive(true);
					SkinsTab.SetActive(false);
					CasesTab.SetActive(true);
					GamblingTab.SetActive(false);
					
					LabelSkins.color = new Color32 (98,98,98,255);
					LabelCases.color = new Color32 (255,255,255,255);
					LabelGambling.color = new Color32 (98,98,98,255);
					
					int remainingTime = sScript.s_totalTime;
					string timeText = string.Empty;
					
					if (remainingTime >= 1440)
					{
						timeText += (remainingTime / 1440).ToString() + "d ";
						remainingTime -= (remainingTime / 1440) * 1440;
					}
					else
					{
						timeText += "0d ";
					}
					
					if (remainingTime >= 60)
					{
						timeText += (remainingTime / 60).ToString() + "h ";
						remainingTime -= (remainingTime / 60) * 60;
					}
					else
					{
						timeText += "0h ";
					}
					
					timeText += remainingTime.ToString () + "m";
					
					t_CasesText[0].text = timeText;
                    t_CasesText[1].text = sScript.s_totalCase.ToString();
                    t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
                    t_CasesText[3].text = sScript.s_totalSpecial.ToString();
                    t_CasesText[4].text = sScript.s_totalOpened[0].ToString();
                    t_CasesText[5].text = sScript.s_totalOpened[1].ToString();
                    t_CasesText[6].text = sScript.s_totalOpened[2].ToString();
                    t_CasesText[7].text = sScript.s_totalOpened[3].ToString();
                    t_CasesText[8].text = sScript.s_totalOpened[4].ToString();
                    t_CasesText[9].text = sScript.s_totalOpened[5].ToString();
                    t_CasesText[10].text = sScript.s_totalOpened[6].ToString();
                    t_CasesText[11].text = sScript.s_totalOpened[7].ToString();
                    t_CasesText[12].text = sScript.s_totalOpened[8].ToString();
                    t_CasesText[13].text = sScript.s_totalOpened[9].ToString();
                    t_CasesText[14].text = sScript.s_totalOpened[10].ToString();
                    t_CasesText[15].text = sScript.s_totalOpened[11].ToString();
                    t_CasesText[16].text = sScript.s_totalOpened[12].ToString();
                    t_CasesText[17].text = sScript.s_totalOpened[13].ToString();
                    t_CasesText[18].text = sScript.s_totalOpened[14].ToString();
                    t_CasesText[19].text = sScript.s_totalOpened[15].ToString();
                    t_CasesText[20].text = sScript.s_totalOpened[16].ToString();
                    t_CasesText[21].text = sScript.s_totalOpened[17].ToString();
                    t_CasesText[22].text = sScript.s_totalOpened[18].ToString();
                    t_CasesText[23].text = sScript.s_totalOpened[19].ToString();
                    t_CasesText[24].text = sScript.s_totalOpened[20].ToString();
                    t_CasesText[25].text = sScript.s_totalOpened[21].ToString();
                    t_CasesText[26].text = sScript.s_totalOpened[22].ToString();
                    t_CasesText[27].text = sScript.s_totalOpened[23].ToString();
                    t_CasesText[28].text = sScript.s_totalOpened[24].ToString();
                    t_CasesText[29].text = sScript.s_totalOpened[25].ToString();
				}
				else if (hit.transform.gameObject.name == "LabelCases")
				{
					// Same cases-tab build again; it switches the pages without moving the tab
					// pointer.
					bclick1.Play ();
					StatsPage.SetActive(true);
					ProfilePage.SetActive(false);
					
					RanksPage.SetActive(false);
					
					StatsMain.SetActive(true);
					SkinsTab.SetActive(false);
					CasesTab.SetActive(true);
					GamblingTab.SetActive(false);
					
					LabelSkins.color = new Color32 (98,98,98,255);
					LabelCases.color = new Color32 (255,255,255,255);
					LabelGambling.color = new Color32 (98,98,98,255);
					
					int remainingTime = sScript.s_totalTime;
					string timeText = string.Empty;
					
					if (remainingTime >= 1440)
					{
						timeText += (remainingTime / 1440).ToString() + "d ";
						remainingTime -= (remainingTime / 1440) * 1440;
					}
					else
					{
						timeText += "0d ";
					}
					
					if (remainingTime >= 60)
					{
						timeText += (remainingTime / 60).ToString() + "h ";
						remainingTime -= (remainingTime / 60) * 60;
					}
					else
					{
						timeText += "0h ";
					}
					
					timeText += remainingTime.ToString () + "m";
					
					t_CasesText[0].text = timeText;
                    t_CasesText[1].text = sScript.s_totalCase.ToString();
                    t_CasesText[2].text = sScript.s_totalSouvenir.ToString();
                    t_CasesText[3].text = sScript.s_totalSpecial.ToString();
                    t_CasesText[4].text = sScript.s_totalOpened[0].ToString();
                    t_CasesText[5].text = sScript.s_totalOpened[1].ToString();
                    t_CasesText[6].text = sScript.s_totalOpened[2].ToString();
                    t_CasesText[7].text = sScript.s_totalOpened[3].ToString();
                    t_CasesText[8].text = sScript.s_totalOpened[4].ToString();
                    t_CasesText[9].text = sScript.s_totalOpened[5].ToString();
                    t_CasesText[10].text = sScript.s_totalOpened[6].ToString();
                    t_CasesText[11].text = sScript.s_totalOpened[7].ToString();
                    t_CasesText[12].text = sScript.s_totalOpened[8].ToString();
                    t_CasesText[13].text = sScript.s_totalOpened[9].ToString();
                    t_CasesText[14].text = sScript.s_totalOpened[10].ToString();
                    t_CasesText[15].text = sScript.s_totalOpened[11].ToString();
                    t_CasesText[16].text = sScript.s_totalOpened[12].ToString();
                    t_CasesText[17].text = sScript.s_totalOpened[13].ToString();
                    t_CasesText[18].text = sScript.s_totalOpened[14].ToString();
                    t_CasesText[19].text = sScript.s_totalOpened[15].ToString();
                    t_CasesText[20].text = sScript.s_totalOpened[16].ToString();
                    t_CasesText[21].text = sScript.s_totalOpened[17].ToString();
                    t_CasesText[22].text = sScript.s_totalOpened[18].ToString();
                    t_CasesText[23].text = sScript.s_totalOpened[19].ToString();
                    t_CasesText[24].text = sScript.s_totalOpened[20].ToString();
                    t_CasesText[25].text = sScript.s_totalOpened[21].ToString();
                    t_CasesText[26].text = sScript.s_totalOpened[22].ToString();
                    t_CasesText[27].text = sScript.s_totalOpened[23].ToString();
                    t_CasesText[28].text = sScript.s_totalOpened[24].ToString();
					t_CasesText[29].text = sScript.s_totalOpened[25].ToString();
				}
				else if (hit.transform.gameObject.name == "LabelSkins")
				{
					// Skins tab: white marks the active tab label, grey (98) the others.
					bclick1.Play ();
					StatsMain.SetActive(true);
					SkinsTab.SetActive(true);
					CasesTab.SetActive(false);
					GamblingTab.SetActive(false);
					
					LabelSkins.color = new Color32 (255,255,255,255);
					LabelCases.color = new Color32 (98,98,98,255);
					LabelGambling.color = new Color32 (98,98,98,255);
					
					// Slot 0 is the total, 1 to 7 the per-rarity counts, 8 the StatTrak count, 9
					// and 10 the contract counts that cButtonRight increments.
					t_SkinsText[0].text = sScript.s_totalSkins.ToString();
					t_SkinsText[1].text = sScript.s_totalWhite.ToString();
					t_SkinsText[2].text = sScript.s_totalLightb.ToString();
					t_SkinsText[3].text = sScript.s_totalBlue.ToString();
					t_SkinsText[4].text = sScript.s_totalViolet.ToString();
					t_SkinsText[5].text = sScript.s_totalPink.ToString();
					t_SkinsText[6].text = sScript.s_totalRed.ToString();
					t_SkinsText[7].text = sScript.s_totalRare.ToString();
					t_SkinsText[8].text = sScript.s_totalStattrak.ToString();
					t_SkinsText[9].text = sScript.s_totalContract.ToString();
					t_SkinsText[10].text = sScript.s_totalStattrakContract.ToString();
				}
				else if (hit.transform.gameObject.name == "LabelGambling")
				{
					// Gambling tab: jackpot and coinflip amounts are money shown with "F";
					// roulette earnings and losses print as plain integers.
					bclick1.Play ();
					StatsMain.SetActive(true);
					SkinsTab.SetActive(false);
					CasesTab.SetActive(false);
					GamblingTab.SetActive(true);
					
					LabelSkins.color = new Color32 (98,98,98,255);
					LabelCases.color = new Color32 (98,98,98,255);
					LabelGambling.color = new Color32 (255,255,255,255);
					
					t_GamblingText[0].text = sScript.s_totalJackpot.ToString();
					t_GamblingText[1].text = "$" + sScript.s_totalJackpotearn.ToString("F");
					t_GamblingText[2].text = "$" + sScript.s_totalJackpotlost.ToString("F");
					t_GamblingText[3].text = sScript.s_totalJackpotwin.ToString();
					t_GamblingText[4].text = sScript.s_totalJackpotlose.ToString();
					
					t_GamblingText[5].text = sScript.s_totalCoinflip.ToString();
					t_GamblingText[6].text = "$" + sScript.s_totalCoinflipearn.ToString("F");
					t_GamblingText[7].text = "$" + sScript.s_totalCoinfliplost.ToString("F");
					t_GamblingText[8].text = sScript.s_totalCoinflipwin.ToString();
					t_GamblingText[9].text = sScript.s_totalCoinfliplose.ToString();
					
					t_GamblingText[10].text = sScript.s_totalRoulette.ToString();
					t_GamblingText[11].text = sScript.s_totalRouletteearn.ToString();
					t_GamblingText[12].text = sScript.s_totalRoulettelost.ToString();
				}
				else if (hit.transform.gameObject.name == "Stats")
				{
					bclick1.Play ();
					StatsMain.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "InvSellButton")
				{
					// currentItemGemPrice was set when the details panel opened; zero means the
					// item can't be sold and the tap does nothing.
					if (currentItemGemPrice > 0)
					{
						// The item is looked up again by selectedItem and its gem value recomputed
						// with the same price index and times-10 rule, then removed from the save.
						saveInfo curSkin = sScript.gameSave.Single(r => r.uniqueid == selectedItem);
						int statt = 0;
						
						if (curSkin.stattrak)
						{
							statt = 5;
						}
						
						if (pricez.PricesDatabase[curSkin.id].p_price[statt + 4 - curSkin.worn] > 0)
						{
							sell1.Play ();
							sScript.p_currentGem += (int)(pricez.PricesDatabase[curSkin.id].p_price[statt + 4 - curSkin.worn] * 10);
							sScript.gameSave.Remove(curSkin);
						}
						
						// Save and the inventory refresh run even if the price check fails, then
						// the panel closes and the selection clears.
						sScript.Save ();
						
						refreshInventory ();
						
						InventoryDetails.SetActive(false);
						selectedItem = -1;
					}
				}
				else if (hit.transform.gameObject.name == "InvRemoveButton")
				{
					// Removes the item without any gem credit, then saves and redraws like a sale.
					brollover1.Play ();

					saveInfo curSkin = sScript.gameSave.Single(r => r.uniqueid == selectedItem);
					sScript.gameSave.Remove(curSkin);
					
					sScript.Save ();
					
					refreshInventory ();
					
					InventoryDetails.SetActive(false);
					selectedItem = -1;
				}
				else if (hit.transform.gameObject.name == "FadeLeft")
				{
					pagescroll1.Play();
					// Page index changes without a range check here.
					currentPage--;
					
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "InventoryDetails" || hit.transform.gameObject.name == "invX")
				{
					bclick1.Play ();

					InventoryDetails.SetActive(false);
					selectedItem = -1;
				}
				else if(hit.transform.gameObject.name == "JackpotConfirmButton")
				{
					// Closes a finished jackpot round: resets the jackpot list page, may show an
					// interstitial, re-enables the menu and clears both the pick list and the
					// jackpot list before redrawing.
					bclick1.Play();
					jackpotScript.JackpotListPage = 0;
					
					adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
					
					DisableMenu(false);
					
					contractSelectedItems.Clear();
					jackpotScript.JackpotList.Clear();
					
					jackpotScript.JackpotEnded.SetActive(false);
					jackpotScript.JackpotButtonPanel.SetActive(true);
					
					jackpotScript.activateJackpot (false);
					jackpotScript.UpdateButtons();
					
					jackpotScript.UpdateList();
					
					jackpotScript.JackpotStar2.GetComponent<SpriteRenderer> ().color = new Color32 (12,9,10,255);
					
					// Texts reset to an empty pot: no skins, 0% chance, $0.00.
					jackpotScript.JackpotSkinsAmount.text = "0/50";
					
					jackpotScript.JackpotChance.text = "Chance: 0%";
					jackpotScript.JackpotTotalPrice.text = "Total: $0.00";
					
					// -2.49 is the same start x the case strip is reset to in startButton.
					jackpotScript.JackpotDropStrip.transform.localPosition = new Vector3 (-2.49f, 0, 0);
				}
				else if(hit.transform.gameObject.name == "JackpotAddButton")
				{
					bclick1.Play ();
					// Starts a fresh pick: earlier picks are dropped before the selection screen
					// opens, and the confirm button starts grayed until the tag block ungrays it.
					contractSelectedItems.Clear();
					jackpotScript.activateJackpot (true);
					jackpotScript.refreshJackpotContract ();
					jackpotScript.JackpotSelectSkins();
					jackpotScript.JackpotTiles.SetActive(true);
					
					casesBackground.SetActive(true);
					
					jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
				}
				else if(hit.transform.gameObject.name == "JackpotDiffButton")
				{
					bclick1.Play ();
					
					// Cycles difficulty 0 through 5 and back to 0: after 5 the increment gives 6,
					// which wraps.
					jackpotScript.difficulty ++;
					if (jackpotScript.difficulty > 5)
					{
						jackpotScript.difficulty = 0;
					}
				
					jackpotScript.UpdateButtons();
				}
				else if(hit.transform.gameObject.name == "CoinflipTriggerCT")
				{
					bclick1.Play ();
					// The argument is true when the tapped side is the player's side: CoinCTIcon
					// sets CoinflipPlayerSide false, so a CT tap with false passes true.
					if (!cScr.CoinflipPlayerSide)
					{
						cScr.CoinflipMainDetailsShow(true);
					}
					else
					{
						cScr.CoinflipMainDetailsShow(false);
					}
				}
				else if(hit.transform.gameObject.name == "CoinflipTriggerT")
				{
					bclick1.Play ();
					// Mirror of the CT trigger: true when CoinflipPlayerSide is true, the value
					// CoinTIcon sets.
					if (!cScr.CoinflipPlayerSide)
					{
						cScr.CoinflipMainDetailsShow(false);
					}
					else
					{
						cScr.CoinflipMainDetailsShow(true);
					}
				}
				else if(hit.transform.gameObject.name == "CoinflipMainDetailsButton")
				{
					bclick1.Play ();
					cScr.CoinflipMainDetails.SetActive (false);
				}
				else if(hit.transform.gameObject.name == "c_JoinButton0")
				{
					bclick1.Play ();
					// Join buttons 0 to 5 pass their own index to c_UpdateOfferConfirm.
					cScr.c_UpdateOfferConfirm(0);
				}
				else if(hit.transform.gameObject.name == "c_JoinButton1")
				{
					bclick1.Play ();
					cScr.c_UpdateOfferConfirm(1);
				}
				else if(hit.transform.gameObject.name == "c_JoinButton2")
				{
					bclick1.Play ();
					cScr.c_UpdateOfferConfirm(2);
				}
				else if(hit.transform.gameObject.name == "c_JoinButton3")
				{
					bclick1.Play ();
					cScr.c_UpdateOfferConfirm(3);
				}
				else if(hit.transform.gameObject.name == "c_JoinButton4")
				{
					bclick1.Play ();
					cScr.c_UpdateOfferConfirm(4);
				}
				else if(hit.transform.gameObject.name == "c_JoinButton5")
				{
					bclick1.Play ();
					cScr.c_UpdateOfferConfirm(5);
				}
				else if(hit.transform.gameObject.name == "CoinflipOfferLeaveButton")
				{
					bclick1.Play ();
					cScr.co_Confirm.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "PlayRouletteButton")
				{
					bclick1.Play ();
					
					Jackpot.SetActive(false);
					Coinflip.SetActive(false);
					RouletteMain.SetActive(true);
					
					casesBackground.SetActive(true);
					RouletteResult.gameObject.SetActive(false);
					RouletteRefresh2();
					RouletteBetGem.gameObject.SetActive(false);
					// The label states the bet range; the bet gem icon is hidden while it shows.
					RouletteBetText.text = "Your bet (10 - 100000)";
					Camera.main.transform.position = new Vector3 (0, -50, -9);
					casinoMode = 3;
					JackpotTextMesh.text = "ROULETTE";
				}
				else if(hit.transform.gameObject.name == "CoinflipOfferJoinButton")
				{
					bclick1.Play ();
					
					// Join and create share the same setup; only CoinflipJoining differs, true
					// here and false for CoinflipCreateButton.
					cScr.CoinflipJoining = true;
					
					cScr.c_CurrentPlayer.Clear();
					cScr.activateCoinflip(true);
					cScr.co_CSelect.SetActive (true);
					cScr.refreshCoinflipContract ();
					cScr.CoinflipSelectSkins();
					cScr.CoinflipTiles.SetActive(true);
					
					// The menu is disabled during skin picking; CoinflipButtonLeft,
					// CoinflipSideLeaveButton, CoinflipMainLeaveButton and
					// CoinflipMainConfirmButton enable it again.
					DisableMenu(true);
				}
				else if(hit.transform.gameObject.name == "CoinflipCreateButton")
				{
					bclick1.Play ();
					
					cScr.CoinflipJoining = false;
					
					cScr.c_CurrentPlayer.Clear();
					cScr.activateCoinflip(true);
					cScr.co_CSelect.SetActive (true);
					cScr.refreshCoinflipContract ();
					cScr.CoinflipSelectSkins();
					cScr.CoinflipTiles.SetActive(true);
					
					DisableMenu(true);
				}
				else if(hit.transform.gameObject.name == "CoinflipButtonLeft")
				{
					bclick1.Play ();
					
					// (0, -40) is the coinflip lobby.
					Camera.main.transform.position = new Vector3 (0, -40, -9);
					
					cScr.co_CSelect.SetActive (false);
					cScr.activateCoinflip(false);
					
					DisableMenu(false);
				}
				else if(hit.transform.gameObject.name == "CoinflipButtonRight")
				{
					bclick1.Play ();
					
					// Moves on to the coinflip main screen at (0, -70) and leaves the menu
					// disabled; the leave and confirm buttons there enable it again.
					Camera.main.transform.position = new Vector3 (0, -70, -9);
					
					cScr.co_CSelect.SetActive (false);
					cScr.activateCoinflip(false);
					
					cScr.CoinflipMainHandler();
				}
				else if(hit.transform.gameObject.name == "CoinCTIcon")
				{
					bclick1.Play ();
					// false selects the CT side and true (CoinTIcon) the T side; either choice
					// makes the accept button green and tappable and moves the highlight.
					cScr.CoinflipPlayerSide = false;
					cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
					
					cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
					
					cScr.CoinCTIconHighlight.SetActive(true);
					cScr.CoinTIconHighlight.SetActive(false);
				}
				else if(hit.transform.gameObject.name == "CoinTIcon")
				{
					bclick1.Play ();
					cScr.CoinflipPlayerSide = true;
					cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
					
					cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
					
					cScr.CoinCTIconHighlight.SetActive(false);
					cScr.CoinTIconHighlight.SetActive(true);
				}
				else if(hit.transform.gameObject.name == "CoinflipSideLeaveButton")
				{
					bclick1.Play ();
					cScr.CoinflipMain.SetActive (false);
					
					Camera.main.transform.position = new Vector3 (0, -40, -9);
					
					DisableMenu(false);
				}
				else if(hit.transform.gameObject.name == "CoinflipMainLeaveButton")
				{
					bclick1.Play ();
					
					// Running shadow tweens are killed before the page hides so they stop updating
					// hidden objects.
					cScr.CoinflipShadowCTTween.Kill();
					cScr.CoinflipShadowTTween.Kill();
					
					cScr.CoinflipMain.SetActive (false);
					
					Camera.main.transform.position = new Vector3 (0, -40, -9);
					
					DisableMenu(false);
				}
				else if(hit.transform.gameObject.name == "CoinflipMainConfirmButton")
				{
					bclick1.Play ();
					
					cScr.CoinflipMain.SetActive (false);
					Camera.main.transform.position = new Vector3 (0, -40, -9);
					
					cScr.co_Confirm.SetActive(false);
					
					DisableMenu(false);
					
					// The player's coinflip picks are cleared after the round is confirmed.
					cScr.c_CurrentPlayer.Clear();
					
					adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
				}
				else if(hit.transform.gameObject.name == "CoinflipSideAcceptButton")
				{
					bclick1.Play ();
					
					cScr.CoinflipMainSetup();
				}
				else if(hit.transform.gameObject.name == "CoinflipMainStartButton")
				{
					bclick1.Play ();
					cScr.CoinflipMainStartBox.SetActive(false);
					cScr.CoinflipMainStarted.SetActive(true);
					// The current offer is applied before the coin animation starts.
					cScr.c_OfferChanger(cScr.currentOffer);
					cScr.CoinflipAnimation();
				}
				else if(hit.transform.gameObject.name == "selectCaseKeyIcon")
				{
					// Checks the icon's itemName child; only when its text equals one specific
					// title does the tap open an external page through Application.OpenURL.
					foreach (Transform child in hit.transform)
					{
						if (child.name == "itemName" && child.gameObject.GetComponent<TextMesh>().text == "Case Simulator 2")
						{
							Application.OpenURL("http://profiles.example/profiles/0");
						}
					}
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "RankUpConfirm")
				{
					swipeScript.RankUpPage.SetActive(false);
					swipeScript.RankUpPageActive = false;
					// Along with closing the page, raises swipeScript's RankUpIgnoreNextTouch
					// flag.
					swipeScript.RankUpIgnoreNextTouch = true;
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "CollectionCasesLabel")
				{
					// ChangeList's first argument picks the list, 0 for cases and 1 for knives,
					// with -1 for the other two.
					swipeScript.ChangeList(0, -1, -1);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "CollectionKnivesLabel")
				{
					swipeScript.ChangeList(1, -1, -1);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "CollectionCheckBackButton")
				{
					swipeScript.CollectionCheck.SetActive(false);
					Camera.main.transform.position = new Vector3 (20, 0, -9);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "CollectionItemButton")
				{
					bclick1.Play ();

					// Returns to whichever list swipeScript.CollectionType says is current.
					if (swipeScript.CollectionType == 0)
					{
						swipeScript.ChangeList(0, -1, -1);
					}
					else if (swipeScript.CollectionType == 1)
					{
						swipeScript.ChangeList(1, -1, -1);
					}
				}
				else if (hit.transform.gameObject.name == "menu0")
				{
					// menu buttons set the contract input: menu0 and menu1 quality 1, menu2 and
					// menu3 quality 2, menu4 and menu5 quality 3, menu6 and menu7 quality 4, the
					// odd ones StatTrak; menu8 is quality 0, plain.
					contractQuality = 1;
					contractStatTrak = false;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu1")
				{
					contractQuality = 1;
					contractStatTrak = true;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu2")
				{
					contractQuality = 2;
					contractStatTrak = false;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu3")
				{
					contractQuality = 2;
					contractStatTrak = true;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu4")
				{
					contractQuality = 3;
					contractStatTrak = false;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu5")
				{
					contractQuality = 3;
					contractStatTrak = true;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu6")
				{
					contractQuality = 4;
					contractStatTrak = false;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu7")
				{
					contractQuality = 4;
					contractStatTrak = true;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "menu8")
				{
					// The only entry with quality 0.
					contractQuality = 0;
					contractStatTrak = false;
					
					activateContract (true);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
					
					bclick1.Play ();
				}
				else if (hit.transform.gameObject.name == "FadeRight")
				{
					pagescroll1.Play();
					// Page index changes without a range check here.
					currentPage ++;
					
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "ContractFadeLeft")
				{
					pagescroll1.Play();
					// Contract inventory paging uses its own counter, ccurrentPage.
					ccurrentPage --;
					
					refreshConInventory();
				}
				else if (hit.transform.gameObject.name == "ContractFadeRight")
				{
					pagescroll1.Play();
					ccurrentPage ++;
					
					refreshConInventory();
				}
				else if (hit.transform.gameObject.name == "JackpotFadeLeft")
				{
					pagescroll1.Play();
					// Jackpot paging uses jackpotScript's counter.
					jackpotScript.JackpotcurrentPage --;
					
					jackpotScript.refreshJackpotInventory();
				}
				else if (hit.transform.gameObject.name == "JackpotFadeRight")
				{
					pagescroll1.Play();
					jackpotScript.JackpotcurrentPage ++;
					
					jackpotScript.refreshJackpotInventory();
				}
				else if (hit.transform.gameObject.name == "CoinflipFadeLeft")
				{
					pagescroll1.Play();
					// Coinflip paging uses cScr's counter.
					cScr.CoinflipcurrentPage --;
					cScr.refreshcoinflipInventory();
				}
				else if (hit.transform.gameObject.name == "CoinflipFadeRight")
				{
					pagescroll1.Play();
					cScr.CoinflipcurrentPage ++;
					cScr.refreshcoinflipInventory();
				}
                else if (hit.transform.gameObject.name == "cButtonLeft")
                {
					// Cancels the contract: hides it, grays the back button and drops both the
					// picks and the sorted inventory before redrawing.
					bclick1.Play ();
					activateContract (false);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
					contractSelectedItems.Clear();
					conSorted.Clear();
					refreshContract();
					
					ConInvInfoText.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "JackpotButtonLeft")
				{
					// Cancels jackpot picking and returns to the jackpot view at (0, -20) with an
					// empty list.
					bclick1.Play ();
					jackpotScript.activateJackpot (false);
					contractSelectedItems.Clear();
					conSorted.Clear();
					jackpotScript.JackpotList.Clear();
					jackpotScript.UpdateButtons();
					
					jackpotScript.JackpotInvInfoText.SetActive(false);
					
					jackpotScript.JackpotBox.SetActive(true);
					jackpotScript.JackpotStar.SetActive(true);
					
					jackpotScript.UpdateList();
					
					Camera.main.transform.position = new Vector3 (0, -20, -9);
					jackpotScript.JackpotSelect.SetActive (false);
					
					casesBackground.SetActive(false);
				}
                else if (hit.transform.gameObject.name == "ContractMiddle")
                {
					// Shows the middle dim overlay at alpha 187 and enables its collider.
					ContractMiddleGray.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 187);
					ContractMiddleGray.GetComponent<BoxCollider2D>().enabled = true;
					
					ContractsInfoText.SetActive(false);
					
					bclick1.Play ();
					
					// Closes the contract result screen and resets contract state; the ad check
					// runs last.
					cWinScreen.SetActive (false);
					csmallSeal.SetActive (false);
					cbigSeal.SetActive (false);
					
					activateContract (false);
					
					contractSelectedItems.Clear();
					conSorted.Clear();
					refreshContract();
					
					adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
				}
				else if (hit.transform.gameObject.name == "cButtonRight")
				{
					bclick1.Play ();
					
					// The confirm button grays at once so the same picks aren't traded twice.
					cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
					
					// Picks one of the 10 inputs at random; its collection and quality decide the
					// outcome pool. The range 0 to 9 matches the exactly-10 rule under which the
					// tag block ungrays this button.
					var rnd = UnityEngine.Random.Range(0, 10);
					
					// Pool: every database weapon in the same collection as the chosen input's
					// weapon with quality one higher than the input's saved quality, e.g. an input
					// of quality 2 from collection 12 yields the quality-3 weapons of collection
					// 12.
					var candidates = from weapons in itemz.WeaponsDatabase
							where weapons.collection == itemz.WeaponsDatabase[contractSelectedItems[rnd].id].collection && weapons.quality == contractSelectedItems[rnd].quality + 1
							select weapons;
					
					List<Weapon> candidateWeapons = candidates.ToList();

					if (candidateWeapons.Count > 0)
					{
						// The pool is counted again through the query; with the database unchanged
						// this equals candidateWeapons.Count.
						rnd = UnityEngine.Random.Range(0, candidates.Count());
						
						sScript.s_totalSkins ++;
						// XP by outcome quality: 0 gives 3, 1 gives 4, 2 gives 5, 3 and 4 give 7,
						// 5 and 6 give 10; each also bumps its rarity counter.
						int ci = candidateWeapons[rnd].quality;
						if (ci == 0)
						{
							AddXP (3);
							sScript.s_totalWhite ++;
						}
						else if (ci == 1)
						{
							AddXP (4);
							sScript.s_totalLightb ++;
						}
						else if (ci == 2)
						{
							AddXP (5);
							sScript.s_totalBlue ++;
						}
						else if (ci == 3)
						{
							AddXP (7);
							sScript.s_totalViolet ++;
						}
						else if (ci == 4)
						{
							AddXP (7);
							sScript.s_totalPink ++;
						}
						else if (ci == 5)
						{
							AddXP (10);
							sScript.s_totalRed ++;
						}
						else if (ci == 6)
						{
							AddXP (10);
							sScript.s_totalRare ++;
						}
						if (contractStatTrak)
						{
							sScript.s_totalStattrak ++;
						}
						
						// Contracts count as plain or StatTrak by contractStatTrak; StatTrak ones
						// also bump s_totalStattrak above.
						if (!contractStatTrak)
						{
							sScript.s_totalContract ++;
						}
						else
						{
							sScript.s_totalStattrakContract ++;
						}
						
						// Wear is uniform over 0 to 4, independent of the inputs' wear.
						int curWorn = UnityEngine.Random.Range(0,5);
						
						// The result is added before the inputs are removed.
						AddSkin (new saveInfo(sScript.openedCases, candidateWeapons[rnd].id, candidateWeapons[rnd].quality, curWorn, contractStatTrak));
						
						// Each input is removed by the index FindWeaponIndex returns, so the
						// lookup runs fresh after every removal shifts the list.
						for (int i = 0; i < contractSelectedItems.Count; i ++)
						{
							sScript.gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
						}
						
						// One save covers the new skin, the removed inputs and all counters.
						sScript.Save();
						cWinScreen.SetActive(true);
						csmallSeal.SetActive(true);
						cbigSeal.SetActive(true);
							
						cwinPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[candidateWeapons[rnd].id].sprite];
						
						// statt picks the price half like the inventory panel: 0 plain, 5
						// StatTrak; the price index is statt + 4 - curWorn.
						int statt = 0;
						
						if (!contractStatTrak)
						{
							cwinFooter.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[candidateWeapons[rnd].id].name;
							cwinFooterShadow.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[candidateWeapons[rnd].id].name;
							
							statt = 0;
						}
						else
						{
							string skinNameITW = "StatTrak™ " + itemz.WeaponsDatabase[candidateWeapons[rnd].id].name;
							
							cwinFooter.GetComponent<TextMesh>().text = skinNameITW;
							cwinFooterShadow.GetComponent<TextMesh>().text = skinNameITW;
							
							statt = 5;
						}
						
						if (curWorn == 0)
						{
							cwinWorn.GetComponent<TextMesh>().text = "Factory New";
							cwinWornShadow.GetComponent<TextMesh>().text = "Factory New";
						}
						else if (curWorn == 1)
						{
							cwinWorn.GetComponent<TextMesh>().text = "Minimal Wear";
							cwinWornShadow.GetComponent<TextMesh>().text = "Minimal Wear";
						}
						else if (curWorn == 2)
						{
							cwinWorn.GetComponent<TextMesh>().text = "Field-Tested";
							cwinWornShadow.GetComponent<TextMesh>().text = "Field-Tested";
						}
						else if (curWorn == 3)
						{
							cwinWorn.GetComponent<TextMesh>().text = "Well-Worn";
							cwinWornShadow.GetComponent<TextMesh>().text = "Well-Worn";
						}
						else if (curWorn == 4)
						{
							cwinWorn.GetComponent<TextMesh>().text = "Battle-Scarred";
							cwinWornShadow.GetComponent<TextMesh>().text = "Battle-Scarred";
						}
						
						// Price 0 or below shows "n/a" instead of a dollar value.
						if (pricez.PricesDatabase[candidateWeapons[rnd].id].p_price[statt + 4 - curWorn] > 0)
						{
							cwinWorn.GetComponent<TextMesh>().text = cwinWorn.GetComponent<TextMesh>().text + " - $" + pricez.PricesDatabase[candidateWeapons[rnd].id].p_price[statt + 4 - curWorn].ToString("F");
							cwinWornShadow.GetComponent<TextMesh>().text = cwinWornShadow.GetComponent<TextMesh>().text + " - $" + pricez.PricesDatabase[candidateWeapons[rnd].id].p_price[statt + 4 - curWorn].ToString("F");
						}
						else
						{
							cwinWorn.GetComponent<TextMesh>().text += " - n/a";
							cwinWornShadow.GetComponent<TextMesh>().text += " - n/a";
						}
						
						// Each quality has its own sound and seal color; sparkles show from
						// quality 3 up, and the big seal uses the small seal's color at alpha 110.
						int curQuality = itemz.WeaponsDatabase[candidateWeapons[rnd].id].quality;
						
						if (curQuality == 0)
						{
							unbox1.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(false);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
						}
						else if (curQuality == 1)
						{
							unbox1.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(false);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(80, 106, 132, 255);
						}
						else if (curQuality == 2)
						{
							unbox2.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(false);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(25, 59, 182, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(25, 59, 182, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(80, 100, 150, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(80, 100, 150, 255);
						}
						else if (curQuality == 3)
						{
							unbox3.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(123, 53, 201, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(123, 53, 201, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(150, 120, 150, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(150, 120, 150, 255);
						}
						else if (curQuality == 4)
						{
							unbox4.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(177, 55, 89, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(177, 55, 89, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(150, 100, 100, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(150, 100, 100, 255);
						}
						else if (curQuality == 5)
						{
							unbox5.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(193, 38, 38, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(193, 38, 38, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(197, 61, 61, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(197, 61, 61, 255);
						}
						else if (curQuality == 6)
						{
							unbox6.GetComponent<AudioSource>().Play();
							cpSparkles.SetActive(true);
							csmallSeal.GetComponent<SpriteRenderer> ().color = new Color32(255, 255, 0, 255);
							cbigSeal.GetComponent<SpriteRenderer> ().color = new Color32(255, 255, 0, 110);
							cwinScreenHeader.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
							cwinScreenFooter.GetComponent<SpriteRenderer> ().color = new Color32(68, 68, 68, 255);
						}
					}
					else
					{
						// With an empty pool the contract is cancelled like cButtonLeft, and the
						// inputs stay in the save.
						activateContract (false);
						cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
						contractSelectedItems.Clear();
						conSorted.Clear();
						refreshContract();
						
						ConInvInfoText.SetActive(false);
					}
				}
				else if (hit.transform.gameObject.name == "JackpotButtonRight")
				{
					bclick1.Play ();

					// Builds the player's jackpot entry from the picks and returns to the jackpot
					// view.
					casesBackground.SetActive(false);
					jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
					jackpotScript.JackpotSelect.SetActive (false);
					
					jackpotScript.JackpotList.Clear();
					
					for (int i=0; i< contractSelectedItems.Count; i++)
					{
						// Each entry carries the item's price using the same statt + 4 - worn
						// index as elsewhere.
						jackpotScript.JackpotList.Add(new JackpotSkin (contractSelectedItems[i].uniqueid, 
											  	          			   contractSelectedItems[i].id,
																	   contractSelectedItems[i].worn,
											  	          			   pricez.PricesDatabase[contractSelectedItems[i].id].p_price[(contractSelectedItems[i].stattrak ? 5 : 0) + 4 - contractSelectedItems[i].worn],
											  	          			   contractSelectedItems[i].stattrak));
					}
					
					// Sorted by price, highest first; OrderByDescending is stable, so equal prices
					// keep pick order. E.g. 1.20, 5.00, 0.30 becomes 5.00, 1.20, 0.30.
					jackpotScript.JackpotList = jackpotScript.JackpotList.OrderByDescending (o => o.price).ToList ();
					
					jackpotScript.UpdateList();
					jackpotScript.UpdateButtons();
					
					jackpotScript.JackpotBox.SetActive(true);
					jackpotScript.JackpotStar.SetActive(true);
					
					Camera.main.transform.position = new Vector3 (0, -20, -9);
				}
				else if (hit.transform.gameObject.name == "JackpotStartButton")
				{
					bclick1.Play ();
					
					// The menu is disabled while the round runs; JackpotConfirmButton enables it
					// again.
					DisableMenu(true);
					jackpotScript.JackpotAddSkins (0);
					jackpotScript.JackpotButtonPanel.SetActive (false);
					jackpotScript.JackpotStarting.SetActive (true);
				}
				else if (hit.transform.gameObject.name == "CasesText")
				{
					// Header tab for case opening: hides every other page and moves cameraa to (0,
					// 0). Header pointer positions are -0.128 cases, -0.0424 inventory, 0.0424
					// contracts, 0.128 casino.
					ContractTiles.SetActive(false);
					ContractInventory.SetActive(false);
					ContractMenu.SetActive(false);
					FadeLeft.SetActive(false);
					FadeRight.SetActive(false);
					Page2.SetActive(false);
					
					Coinflip.SetActive(false);
					
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(false);
					ShopBuy.SetActive(false);
					
					Page4.SetActive(false);
					GamblingMenu.SetActive(false);
					
					ShopMenu.SetActive(false);
					CollectionPage.SetActive(false);
					RouletteMain.SetActive(false);
					
					// Each of the first itemsamount icon renderers is switched off and on again in
					// the same frame, leaving them all enabled.
					for (int i=0; i<itemsamount; i++)
					{
						itemIconPic[i].enabled = false;
						itemIconPic[i].enabled = true;
					}
					
					bclick1.Play ();
					
					cameraa.transform.position = new Vector3 (0, 0, -10);
					
					headerPointer.transform.DOLocalMoveX (-0.128f, 0.5f).SetEase(Ease.OutCubic);
					Jackpot.SetActive(false);
					
					casesBackground.SetActive(true);
				}
				else if (hit.transform.gameObject.name == "InventoryText")
				{
					// Header tab for the inventory page at (0, 10): closes all three filter
					// dropdowns and redraws the inventory.
					ContractTiles.SetActive(false);
					ContractInventory.SetActive(false);
					ContractMenu.SetActive(false);
					
					Coinflip.SetActive(false);
					
					FadeLeft.SetActive(true);
					FadeRight.SetActive(true);
					Page2.SetActive(true);
					RefreshProfile();
					
					bclick1.Play ();
					
					
					
					cameraa.transform.position = new Vector3 (0, 10, -10);
					
					headerPointer.transform.DOLocalMoveX (-0.0424f, 0.5f).SetEase(Ease.OutCubic);
					
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					refreshInventory();
					Jackpot.SetActive(false);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(false);
					ShopBuy.SetActive(false);
					
					casesBackground.SetActive(true);
					
					RouletteMain.SetActive(false);
					Page4.SetActive(false);
					GamblingMenu.SetActive(false);
					
					ShopMenu.SetActive(false);
					CollectionPage.SetActive(false);
					RouletteMain.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "ContractsText")
				{
					// Header tab for contracts at (0, 20): resets any contract in progress before
					// showing the menu.
					ContractTiles.SetActive(true);
					ContractInventory.SetActive(true);
					
					activateContract (false);
					cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
					contractSelectedItems.Clear();
					conSorted.Clear();
					refreshContract();
					
					ConInvInfoText.SetActive(false);
					
					ContractMenu.SetActive(true);
					FadeLeft.SetActive(false);
					FadeRight.SetActive(false);
					
					Coinflip.SetActive(false);
					
					Page2.SetActive(false);
					
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(false);
					ShopBuy.SetActive(false);
					
					RouletteMain.SetActive(false);
					Page4.SetActive(false);
					GamblingMenu.SetActive(false);
					
					ShopMenu.SetActive(false);
					CollectionPage.SetActive(false);
					RouletteMain.SetActive(false);
					
					bclick1.Play ();
					cameraa.transform.position = new Vector3 (0, 20, -10);
					
					headerPointer.transform.DOLocalMoveX (0.0424f, 0.5f).SetEase(Ease.OutCubic);
					refreshContract();
					refreshConInventory();
					
					Jackpot.SetActive(false);
					casesBackground.SetActive(true);
				}
				else if (hit.transform.gameObject.name == "JackpotButton")
				{
					// casinoMode 1 is jackpot, 2 coinflip, 3 roulette, 4 shop, 5 collection, 0 the
					// casino menu; JackpotText uses it to reopen the last page.
					casinoMode = 1;
					
					bclick1.Play ();
					cameraa.transform.position = new Vector3 (0, -20, -9);
					Jackpot.SetActive(true);
					
					jackpotScript.JackpotStar.SetActive(true);
					jackpotScript.JackpotBox.SetActive(true);
					jackpotScript.JackpotChance.gameObject.SetActive(true);
					// The jackpot list is cleared on entry, so the view always opens empty.
					jackpotScript.JackpotList.Clear();
					jackpotScript.UpdateList();	
					
					jackpotScript.UpdateButtons();
					
					casesBackground.SetActive(false);
					JackpotTextMesh.text = "JACKPOT";
					
					GamblingMenu.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "CoinflipButton")
				{
					casinoMode = 2;
					
					bclick1.Play ();
					Coinflip.SetActive(true);
					Camera.main.transform.position = new Vector3 (0, -40, -9);
					
					JackpotTextMesh.text = "COINFLIP";
					
					GamblingMenu.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "RouletteButton")
				{
					casinoMode = 3;
					
					bclick1.Play ();
					RouletteMain.SetActive(true);
					RouletteRefresh2();
					Camera.main.transform.position = new Vector3 (0, -50, -9);
					
					JackpotTextMesh.text = "ROULETTE";
					
					GamblingMenu.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "ShopButton")
				{
					casinoMode = 4;
					
					bclick1.Play ();
					WeaponsLabel.color = new Color32 (255,255,255,255);
					SpecialLabel.color = new Color32 (98,98,98,255);
					KnivesLabel.color = new Color32 (98,98,98,255);
					
					ShopMenu.SetActive(true);
					WeaponShop.SetActive(true);
					SpecialShop.SetActive(false);
					KnivesShop.SetActive(false);
					Camera.main.transform.position = new Vector3 (30, 10, -9);
					
					JackpotTextMesh.text = "SHOP";
					
					GamblingMenu.SetActive(false);
					
					ShopBlock.SetActive(false);
					ShopBlockLevel.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "CoinflipJackpotBackButton" || hit.transform.gameObject.name == "JackpotCoinflipButton" || hit.transform.gameObject.name == "RouletteBackButton" || hit.transform.gameObject.name == "ShopCasinoBack" || hit.transform.gameObject.name == "CollectionCasinoBack")
				{
					// All five back buttons return to the casino menu at (20, 10) and reset
					// casinoMode to 0.
					bclick1.Play ();
					
					ContractTiles.SetActive(false);
					ContractInventory.SetActive(false);
					ContractMenu.SetActive(false);
					FadeLeft.SetActive(false);
					FadeRight.SetActive(false);
					Jackpot.SetActive(false);
					Coinflip.SetActive(false);
					RouletteMain.SetActive(false);
					
					Page2.SetActive(false);
					
					Page4.SetActive(false);
					GamblingMenu.SetActive(true);
					
					ShopMenu.SetActive(false);
					
					CollectionPage.SetActive(false);
					
					casesBackground.SetActive(true);
					
					Camera.main.transform.position = new Vector3 (20, 10, -9);
					
					casinoMode = 0;
					
					JackpotTextMesh.text = "CASINO";
					
					RouletteFlyingGems.gameObject.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "JackpotText")
				{
					// Casino header tab: hides everything, then reopens the page for the
					// remembered casinoMode.
					bclick1.Play ();
					
					headerPointer.transform.DOLocalMoveX (0.128f, 0.5f).SetEase(Ease.OutCubic);
					
					ContractTiles.SetActive(false);
					ContractInventory.SetActive(false);
					ContractMenu.SetActive(false);
					FadeLeft.SetActive(false);
					FadeRight.SetActive(false);
					Jackpot.SetActive(false);
					Coinflip.SetActive(false);
					RouletteMain.SetActive(false);
					Page2.SetActive(false);
					Page4.SetActive(false);
					GamblingMenu.SetActive(false);
					casesBackground.SetActive(true);
					
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(false);
					ShopBuy.SetActive(false);
					CollectionPage.SetActive(false);
					
					if (casinoMode == 0)
					{
						Camera.main.transform.position = new Vector3 (20, 10, -9);
						
						GamblingMenu.SetActive(true);
					}
					// A plain if after the mode-0 check; since casinoMode holds one value, only
					// one branch runs.
					if (casinoMode == 1)
					{
						cameraa.transform.position = new Vector3 (0, -20, -9);
						
						headerPointer.transform.DOLocalMoveX (0.128f, 0.5f).SetEase(Ease.OutCubic);
						
						Jackpot.SetActive(true);
						jackpotScript.JackpotStar.SetActive(true);
						jackpotScript.JackpotBox.SetActive(true);
						jackpotScript.JackpotChance.gameObject.SetActive (true);
						// As on the JackpotButton path, the jackpot list is cleared on return.
						jackpotScript.JackpotList.Clear();
						jackpotScript.UpdateList();	
						
						jackpotScript.UpdateButtons();
						
						casesBackground.SetActive(false);
					}
					else if (casinoMode == 2)
					{
						Coinflip.SetActive(true);
						Camera.main.transform.position = new Vector3 (0, -40, -9);
					}
					else if (casinoMode == 3)
					{
						RouletteMain.SetActive(true);
						RouletteRefresh2();
						Camera.main.transform.position = new Vector3 (0, -50, -9);
					}
					else if (casinoMode == 4)
					{
						WeaponsLabel.color = new Color32 (255,255,255,255);
						SpecialLabel.color = new Color32 (98,98,98,255);
						KnivesLabel.color = new Color32 (98,98,98,255);
						
						ShopMenu.SetActive(true);
						WeaponShop.SetActive(true);
						SpecialShop.SetActive(false);
						KnivesShop.SetActive(false);
						Camera.main.transform.position = new Vector3 (30, 10, -9);
						
						ShopBlock.SetActive(false);
						ShopBlockLevel.SetActive(false);
					}
					else if (casinoMode == 5)
					{
						CollectionPage.SetActive (true);
						
						Camera.main.transform.position = new Vector3 (20, 0, -9);
					}
				}
				else if (hit.transform.gameObject.name == "ChangeShopPageLeft")
				{
					bclick1.Play ();
					
					// Shop page index changes without a range check here.
					ShopSkinPage --;
					
					RefreshShopSkin();
				}
				else if (hit.transform.gameObject.name == "ChangeShopPageRight")
				{
					bclick1.Play ();
					
					ShopSkinPage ++;
					
					RefreshShopSkin();
				}
				else if (hit.transform.gameObject.name == "WeaponsLabel")
				{
					bclick1.Play ();
					WeaponsLabel.color = new Color32 (255,255,255,255);
					SpecialLabel.color = new Color32 (98,98,98,255);
					KnivesLabel.color = new Color32 (98,98,98,255);
					
					WeaponShop.SetActive(true);
					SpecialShop.SetActive(false);
					KnivesShop.SetActive(false);
					
					ShopBlock.SetActive(false);
					ShopBlockLevel.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "SpecialLabel")
				{
					bclick1.Play ();
					WeaponsLabel.color = new Color32 (98,98,98,255);
					SpecialLabel.color = new Color32 (255,255,255,255);
					KnivesLabel.color = new Color32 (98,98,98,255);
					
					WeaponShop.SetActive(false);
					SpecialShop.SetActive(true);
					KnivesShop.SetActive(false);
					
					ShopBlock.SetActive(false);
					ShopBlockLevel.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "KnivesLabel")
				{
					bclick1.Play ();
					WeaponsLabel.color = new Color32 (98,98,98,255);
					SpecialLabel.color = new Color32 (98,98,98,255);
					KnivesLabel.color = new Color32 (255,255,255,255);
					
					WeaponShop.SetActive(false);
					SpecialShop.SetActive(false);
					KnivesShop.SetActive(true);
					
					ShopBlock.SetActive(false);
					ShopBlockLevel.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "quality0")
				{
					// Wear buttons map to price indexes: quality0 to quality4 give 4 down to 0
					// (plain worn 0 to 4 by statt + 4 - worn), quality5 to quality9 give 9 down to
					// 5 (StatTrak worn 0 to 4). E.g. quality6 gives 8 = 5 + 4 - 1, StatTrak worn
					// 1.
					ShowBuyConfirm(currentShopBuySkin, 4);
				}
				else if (hit.transform.gameObject.name == "quality1")
				{
					ShowBuyConfirm(currentShopBuySkin, 3);
				}
				else if (hit.transform.gameObject.name == "quality2")
				{
					ShowBuyConfirm(currentShopBuySkin, 2);
				}
				else if (hit.transform.gameObject.name == "quality3")
				{
					ShowBuyConfirm(currentShopBuySkin, 1);
				}
				else if (hit.transform.gameObject.name == "quality4")
				{
					ShowBuyConfirm(currentShopBuySkin, 0);
				}
				else if (hit.transform.gameObject.name == "quality5")
				{
					ShowBuyConfirm(currentShopBuySkin, 9);
				}
				else if (hit.transform.gameObject.name == "quality6")
				{
					ShowBuyConfirm(currentShopBuySkin, 8);
				}
				else if (hit.transform.gameObject.name == "quality7")
				{
					ShowBuyConfirm(currentShopBuySkin, 7);
				}
				else if (hit.transform.gameObject.name == "quality8")
				{
					ShowBuyConfirm(currentShopBuySkin, 6);
				}
				else if (hit.transform.gameObject.name == "quality9")
				{
					ShowBuyConfirm(currentShopBuySkin, 5);
				}
				else if (hit.transform.gameObject.name == "BuyConfirmYes")
				{
					sell1.Play();
					adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
					
					// Cost is the price times 16, truncated, with a floor of 50 gems: 2.50 gives
					// 40, raised to 50; 10.00 gives 160.
					int curCost = (int)(pricez.PricesDatabase[currentShopBuySkin].p_price[currentShopBuyQuality] * 16);
					
					if (curCost < 50)
					{
						curCost = 50;
					}
					
					// The cost comes off the gem balance before the skin is added.
					sScript.p_currentGem -= curCost;
					
					bool isStatTrak = false;
					
					// Turns the price index back into wear: indexes 5 to 9 are StatTrak, so 5 is
					// subtracted first; then 4 and 0 swap and 3 and 1 swap, leaving 2, which
					// equals worn = 4 - index. E.g. index 8 becomes StatTrak, 3, then worn 1.
					if (currentShopBuyQuality >= 5)
					{
						isStatTrak = true;
						currentShopBuyQuality -= 5;
					}
					
					if (currentShopBuyQuality == 4)
					{
						currentShopBuyQuality = 0;
					}
					else if (currentShopBuyQuality == 3)
					{
						currentShopBuyQuality = 1;
					}
					else if (currentShopBuyQuality == 1)
					{
						currentShopBuyQuality = 3;
					}
					else if (currentShopBuyQuality == 0)
					{
						currentShopBuyQuality = 4;
					}
					
					ShopBuySkinBalanceNumber.text = sScript.p_currentGem.ToString("N0");
					
					
					// p_shopXP is assigned, not added: the bought weapon's quality times 50.
					sScript.p_shopXP = itemz.WeaponsDatabase[currentShopBuySkin].quality * 50;
					
					// After the mapping above, currentShopBuyQuality holds the wear, which is what
					// saveInfo receives.
					AddSkin(new saveInfo(sScript.openedCases, currentShopBuySkin, itemz.WeaponsDatabase[currentShopBuySkin].quality, currentShopBuyQuality, isStatTrak));
					
					sScript.Save();
					
					// After a purchase the shop returns to its menu on the weapons tab.
					WeaponsLabel.color = new Color32 (255,255,255,255);
					SpecialLabel.color = new Color32 (98,98,98,255);
					KnivesLabel.color = new Color32 (98,98,98,255);
					
					BuyConfirm.SetActive(false);
					ShopBuy.SetActive(false);
					
					ShopMenu.SetActive(true);
					WeaponShop.SetActive(true);
					SpecialShop.SetActive(false);
					KnivesShop.SetActive(false);
					Camera.main.transform.position = new Vector3 (30, 10, -9);
					
					ShopBlock.SetActive(false);
					ShopBlockLevel.SetActive(false);
				}
				else if (hit.transform.gameObject.name == "BuyConfirmNo")
				{
					bclick1.Play();
					BuyConfirm.SetActive(false);
					RefreshShopBuy (currentShopBuySkin);
					
					// -1 marks no pending purchase.
					currentShopBuyQuality = -1;
				}
				else if (hit.transform.gameObject.name == "shopcase1")
				{
					// Each shop case tile lists the database weapons with one crate number,
					// highest quality first; the crate numbers match the first argument the caseN
					// handlers pass to refreshCases (shopcase1 and case1 both use 0).
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 0
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					// New lists always open at page 0; (40, 10) is the skin list page.
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Weapon Case 1";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase2")
				{
					// Crate 5, the same number case2 passes to refreshCases.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 5
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "eSports Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase3")
				{
					// Crate 1, used by case3.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 1
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Weapon Case 2";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase4")
				{
					// Crate 10, used by case4.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 10
							orderby weapons.quality descending
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Bravo Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase5")
				{
					// Crate 14, used by case5.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 14
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Winter Offensive Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase6")
				{
					// Crate 6, used by case6.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 6
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "eSports Winter Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase7")
				{
					// Crate 2, used by case7.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 2
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Weapon Case 3";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase8")
				{
					// Crate 12, used by case8.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 12
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Phoenix Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase9")
				{
					// Crate 9, used by case9.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 9
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Huntsman Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase10")
				{
					// Crate 11, used by case10.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 11
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Breakout Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase11")
				{
					// Crate 7, used by case11.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 7
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "eSports Summer Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase12")
				{
					// Crate 13, used by case12.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 13
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Vanguard Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase13")
				{
					// Crate 3, used by case13.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 3
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Chroma Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase14")
				{
					// Crate 4, used by case14.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 4
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Chroma 2";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase15")
				{
					// Crate 8, used by case15.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 8
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Falchion Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase16")
				{
					// Crate 22, used by case16.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 22
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Shadow Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase17")
				{
					// Crate 24, used by case17.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 24
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Revolver Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase18")
				{
					// Crate 31, used by case18.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 31
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Operation Wildfire Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase19")
				{
					// Crate 32, used by case19.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 32
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Chroma 3 Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase20")
				{
					// Crate 33, used by case20.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 33
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Gamma Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase21")
				{
					// Crate 34, used by case21.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 34
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Gamma 2 Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase22")
				{
					// Crate 37, used by case22.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 37
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Glove Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase23")
				{
					// Crate 38, used by case23.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 38
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Spectrum Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase24")
				{
					// Crate 39, used by case24.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 39
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Hydra Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);

					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopcase25")
				{
					// Crate 40, used by case25.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 40
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Spectrum 2 Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir1")
				{
					// Souvenir lists use crates 15 to 21 and 41, the same numbers the souvenirN
					// handlers pass to refreshCases; this one is 15, as in souvenir1.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 15
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Dust 2";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir2")
				{
					// Crate 16, used by souvenir2.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 16
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Inferno";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir3")
				{
					// Crate 17, used by souvenir3.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 17
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Nuke";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir4")
				{
					// Crate 18, used by souvenir4.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 18
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Mirage";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir5")
				{
					// Crate 19, used by souvenir5.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 19
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Cache";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir6")
				{
					// Crate 20, used by souvenir6.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 20
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Overpass";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir7")
				{
					// Crate 21, used by souvenir7.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 21
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Souvenir Cobblestone";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopsouvenir8")
				{
					// Crate 41, used by souvenir8.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 41
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "The Assault Collection";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopspec1")
				{
					// Special lists use crates 23, 30, 35 and 36, as spec1 to spec4 do; this one
					// is 23.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 23
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Gods and Monsters";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopspec2")
				{
					// Crate 30, used by spec2.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 30
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Huntsman (Old) Case";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopspec3")
				{
					// Crate 35, used by spec3.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 35
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "The Rising Sun";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "shopspec4")
				{
					// Crate 36, used by spec4.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.crate == 36
							orderby weapons.quality descending
							select weapons.id;
					
					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "The Chop Shop";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop1")
				{
					// Quality-6 weapons whose name contains "Bayonet |" but not "M9 Bayonet |",
					// since the shorter text also matches M9 names; knife lists are sorted by name
					// rather than quality.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Bayonet |") && !weapons.name.Contains("M9 Bayonet |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Bayonet Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop2")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Bowie |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Bowie Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop3")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Butterfly |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Butterfly Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop4")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Falchion |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Falchion Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop5")
				{
					// Flip knives exclude ids 770 through 775 inclusive.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Flip Knife |") && (weapons.id < 770 || weapons.id > 775)
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Flip Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop6")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Gut Knife |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Gut Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop7")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Huntsman |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Huntsman Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop8")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("Karambit |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Karambit Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop9")
				{
					// The M9 entries that the Bayonet list leaves out.
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("M9 Bayonet |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "M9 Bayonet Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				else if (hit.transform.gameObject.name == "knifeshop10")
				{
					var shopIds = from weapons in itemz.WeaponsDatabase
							where weapons.quality == 6 && weapons.name.Contains("S. Daggers |")
							orderby weapons.name
							select weapons.id;

					ShopItemList = shopIds.ToList();
					
					ShopSkinPage = 0;
					RefreshShopSkin();
					
					ShopSkinCollectionText.text = "Shadow Daggers Knives";
					Camera.main.transform.position = new Vector3 (40, 10, -9);
					ShopMenu.SetActive(false);
					ShopSkin.SetActive(true);
					
					bclick1.Play();
				}
				
				
				else if (hit.transform.gameObject.name == "ShopBuyBackButton")
				{
					// Back from the buy page to the skin list at (40, 10), redrawn first.
					bclick1.Play();
					
					RefreshShopSkin();
					
					ShopBuy.SetActive(false);
					ShopSkin.SetActive(true);
					
					Camera.main.transform.position = new Vector3 (40, 10, -9);
				}
				else if (hit.transform.gameObject.name == "ShopBackButton")
				{
					// Back to the shop menu at (30, 10).
					bclick1.Play();
					ShopMenu.SetActive(true);
					ShopSkin.SetActive(false);
					
					Camera.main.transform.position = new Vector3 (30, 10, -9);
				}
				else if (hit.transform.gameObject.tag == "shopTile")
				{
					bclick1.Play();
					ShopSkin.SetActive(false);
					
					ShopBuy.SetActive(true);
					BuyConfirm.SetActive(false);
					
					// A shop tile's name is the weapon id whose buy page opens at (50, 10).
					int curShop = int.Parse(hit.transform.gameObject.name);
					Camera.main.transform.position = new Vector3 (50, 10, -9);
					
					RefreshShopBuy(curShop);
				}
				else if (hit.transform.gameObject.name == "selectCaseCaseIcon")
				{
					// Stops and hides the highlight pulse before the case selection fade is shown.
					selectCaseIconHighlight.DOKill();
					selectCaseIconHighlight.gameObject.SetActive(false);
					
					bclick1.Play();
					fade.gameObject.SetActive(true);
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
				}
				else if (hit.transform.gameObject.name == "fade" || hit.transform.gameObject.name == "fadeX")
				{
					bclick1.Play();
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
				}
				else if (hit.transform.gameObject.name == "JackpotBackgroundCollider")
				{
					bclick1.Play();
					// The jackpot list shows 16 entries per page and a tap advances or wraps: with
					// 40 entries page 0 goes to 1 (16 < 40), 1 to 2 (32 < 40), and 2 back to 0 (48
					// >= 40).
					if ((1 + jackpotScript.JackpotListPage)*16 < jackpotScript.JackpotList.Count)
					{
						jackpotScript.JackpotListPage ++;
					}
					else
					{
						jackpotScript.JackpotListPage = 0;
					}
					
					jackpotScript.UpdateList();
				}
				
				
				
				
				
				
				else if (hit.transform.gameObject.name == "startButton")
				{
					bclick1.Play();
					
					// startButton toggles: when not spinning it fills and launches the strip;
					// while spinning, with the label reading "Confirm", it resets the case screen.
					if (!spinning)
					{
						DisableJackpot (true);
						
						// Strip colliders go off for the whole spin so taps can't hit the tiles.
						for (int i=0; i<spincolliders.Length; i++)
						{
							spincolliders[i].enabled = false;
						}
						
						crateopen1.Play();
						startButtonText.GetComponent<TextMesh>().text = "Confirm";
						startButtonTextShadow.GetComponent<TextMesh>().text = "Confirm";
						

						// Case statistics: CaseType 0 with SelectedCase 0 to 24 counts per-case
						// and total opens, 1 counts special, 2 souvenir; SelectedCase -1 with
						// CaseType 0 counts nothing.
						if (CaseType == 0 && SelectedCase >= 0)
						{
							sScript.s_totalOpened[SelectedCase] ++;
							sScript.s_totalCase ++;
						}
						else if (CaseType == 1)
						{
							sScript.s_totalSpecial ++;
						}
						else if (CaseType == 2)
						{
							sScript.s_totalSouvenir ++;
						}
						
						// 10 is above the threshold of 5, so the first spinning frame runs the
						// visibility pass at once.
						nextCheck = 10;
						containerInfo.SetActive(true);
						// The strip starts at x -2.49 each time; the tween below moves it from
						// there.
						dropStrip.transform.localPosition = new Vector3 (-2.49f, 0, 0);
						
						// Every child of dropStrip is refilled with a new random item.
						foreach (Transform cont in dropStrip.transform)
						{
						
							List<int> containerList = new List<int>();
							// One roll in 0 to 99999 per tile is compared against cumulative
							// chances bands: with the case weights 0, 0, 77200, 17500, 3300, 1500,
							// 500, a roll of 95000 misses the bands ending at 0, 0, 77200 and
							// 94700 and falls under 98000, so quality 4.
							int rarityRoll = UnityEngine.Random.Range (0, 100000);
							
							if (rarityRoll < chances[0])
							{
								// Collects the ids in list with the band's quality and picks one
								// uniformly.
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 0)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								// The tile is renamed to the chosen id; the StatTrak test below
								// reads this name.
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							else if (rarityRoll < chances[0] + chances[1])
							{
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 1)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							else if (rarityRoll < chances[0] + chances[1] + chances[2])
							{
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 2)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							else if (rarityRoll < chances[0] + chances[1] + chances[2] + chances[3])
							{
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 3)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							else if (rarityRoll < chances[0] + chances[1] + chances[2] + chances[3] + chances[4])
							{
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 4)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							else if (rarityRoll < chances[0] + chances[1] + chances[2] + chances[3] + chances[4] + chances[5])
							{
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 5)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							else if (rarityRoll < chances[0] + chances[1] + chances[2] + chances[3] + chances[4] + chances[5] + chances[6])
							{
								// Last band; every weight set in this file sums to 100000, so each
								// roll lands in one of the bands.
								for (int i=0; i<list.Count; i++)
								{
									if (list[i].quality == 6)
									{
										containerList.Add(list[i].id);
									}
								}
								
								int ch = UnityEngine.Random.Range(0, containerList.Count);
								
								setItemIcon(cont.gameObject, containerList[ch]);
								
								cont.gameObject.name = containerList[ch].ToString();
								
								containerList.Clear();
							}
							
							// setting statTrak
							
							int statTrakRoll = UnityEngine.Random.Range(0, 1000);
							
							// StatTrak chance is 85 in 1000 (8.5%) per tile, skipped for the tile
							// named "740"; it only prefixes the itemName and itemNameShadow texts.
							if (statTrakRoll < 85 && cont.name != "740")
							{
								// No prefix for currentCase 15 to 21, 23, 35, 36 or 41, the crate
								// numbers the souvenir and spec handlers pass to refreshCases.
								if (currentCase < 15 || (currentCase > 21 && currentCase != 23 && currentCase != 35 && currentCase != 36 && currentCase != 41))
								{
									foreach (Transform cont1 in cont.transform)
									{
										if (cont1.name == "itemName")
										{
											cont1.GetComponent<TextMesh>().text = "StatTrak™ " + cont1.GetComponent<TextMesh>().text;
										}
										else if (cont1.name == "itemNameShadow")
										{
											cont1.GetComponent<TextMesh>().text = "StatTrak™ " + cont1.GetComponent<TextMesh>().text;
										}
									}
								}
							}
						}
						
						
						
						
						
						// The start button is grayed during the spin.
						startButtonGray.GetComponent<ButtonFader>().EnableGray (true);
						

						
						// Swaps the case selection view for the spinning strip view.
						selectCase.gameObject.SetActive(false);
						spinWheel.gameObject.SetActive(true);
						caseInfoText.SetActive(false);
						
						// Slides to a random x between -28.91 and -30.03 over 9 seconds with
						// OutCubic; spinFinish runs when it stops.
						dropStrip.transform.DOLocalMoveX(UnityEngine.Random.Range(-28.91f, -30.03f), 9f).SetEase(Ease.OutCubic).OnComplete(() => {
						{
							spinFinish();
						}});						

						// Enables the tick and visibility block at the top of Update.
						spinning = true;
					}
					else
					{
						// Confirm: restores the selection screen and label, clears spinning and
						// redraws the inventory so the new skin shows.
						DisableJackpot (false);
						
						winScreen.SetActive(false);
						
						smallSeal.SetActive(false);
						bigSeal.SetActive(false);
						
						startButtonText.GetComponent<TextMesh>().text = "Open Case";
						startButtonTextShadow.GetComponent<TextMesh>().text = "Open Case";
						
						selectCase.gameObject.SetActive(true);
						spinWheel.gameObject.SetActive(false);
						caseInfoText.SetActive(true);
						
						spinning = false;
						
						refreshInventory();
						
						for (int i=0; i<itemsamount; i++)
						{
							itemIconPic[i].enabled = false;
							itemIconPic[i].enabled = true;
						}
						
						// The ad check runs after a case is confirmed, as it does after contracts,
						// coinflip and jackpot rounds.
						adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
					}
				}
				else if (hit.transform.gameObject.name == "FilterQualityMain")
				{
					bclick1.Play();
					// Each dropdown toggles; opening one closes the other two and records which
					// one is open in FilterOpened: 0 special, 1 type, 2 rarity.
					if (FilterQuality.activeSelf)
					{
						FilterQuality.SetActive(false);
					}
					else
					{
						FilterQuality.SetActive(true);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(false);
						FilterOpened = 0;
					}
				}
				else if (hit.transform.gameObject.name == "FilterQualityMain1")
				{
					bclick1.Play();
					if (FilterQuality1.activeSelf)
					{
						FilterQuality1.SetActive(false);
					}
					else
					{
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(true);
						FilterQuality2.SetActive(false);
						FilterOpened = 1;
					}
				}
				else if (hit.transform.gameObject.name == "FilterQualityMain2")
				{
					bclick1.Play();
					if (FilterQuality2.activeSelf)
					{
						FilterQuality2.SetActive(false);
					}
					else
					{
						FilterQuality.SetActive(false);
						FilterQuality1.SetActive(false);
						FilterQuality2.SetActive(true);
						FilterOpened = 2;
					}
				}
				else if (hit.transform.gameObject.name == "FilterQuality1")
				{
					bclick1.Play();
					// Option n of the open dropdown writes n - 1 into FilterData[FilterOpened]:
					// FilterQuality1 writes 0 and FilterQuality8 writes 7, and refreshInventory
					// then redraws with it.
					FilterData[FilterOpened] = 0;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 0)
					{
						// Value 0 restores the dropdown's own title.
						FilterText.text = "Special";
					}
					else if (FilterOpened == 1)
					{
						FilterText1.text = "Type";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Rarity";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality2")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 1;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 0)
					{
						FilterText.text = "Stattraks";
					}
					else if (FilterOpened == 1)
					{
						FilterText1.text = "Pistols";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "White";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality3")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 2;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 0)
					{
						FilterText.text = "Non-Stattraks";
					}
					else if (FilterOpened == 1)
					{
						FilterText1.text = "Rifles";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Light Blue";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality4")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 3;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					// Options 4 to 8 have labels only for the type and rarity dropdowns; the
					// special dropdown uses values 0 to 2.
					if (FilterOpened == 1)
					{
						FilterText1.text = "Sniper Rifles";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Blue";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality5")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 4;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 1)
					{
						FilterText1.text = "SMGs";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Purple";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality6")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 5;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 1)
					{
						FilterText1.text = "Shotguns";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Pink";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality7")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 6;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 1)
					{
						FilterText1.text = "Machineguns";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Red";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "FilterQuality8")
				{
					bclick1.Play();
					FilterData[FilterOpened] = 7;
					FilterQuality.SetActive(false);
					FilterQuality1.SetActive(false);
					FilterQuality2.SetActive(false);
					
					if (FilterOpened == 1)
					{
						FilterText1.text = "Knives";
					}
					else if (FilterOpened == 2)
					{
						FilterText2.text = "Gold";
					}
					refreshInventory();
				}
				else if (hit.transform.gameObject.name == "case1")
				{
					// Each caseN tile sets the case and key icons, the seven rarity weights, the
					// item pool through refreshCases and the stat slot, then hides the welcome
					// screen.
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 288);
					setItemIcon(keyicon, 310);
					
					// Weights are out of 100000 and sum to it: 0 + 0 + 77200 + 17500 + 3300 + 1500
					// + 500, i.e. 77.2% quality 2 down to 0.5% quality 6.
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					// Crate 0, the same number shopcase1 lists.
					refreshCases(0, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					// caseInfoText is switched off then on, leaving it active.
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					// SelectedCase is the s_totalOpened slot counted when this case is opened;
					// case1 to case25 use 0 to 24.
					SelectedCase = 0;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case2")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 289);
					setItemIcon(keyicon, 311);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					// Crate 5 with the same weights; the case handlers differ only in icons,
					// refreshCases arguments and SelectedCase.
					refreshCases(5, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 1;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case3")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 290);
					setItemIcon(keyicon, 310);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(1, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 2;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case4")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 291);
					setItemIcon(keyicon, 310);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(10, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 3;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case5")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 292);
					setItemIcon(keyicon, 312);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(14, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 4;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case6")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 293);
					setItemIcon(keyicon, 311);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(6, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 5;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case7")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 294);
					setItemIcon(keyicon, 310);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(2, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 6;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case8")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 295);
					setItemIcon(keyicon, 313);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(12, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 7;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case9")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 296);
					setItemIcon(keyicon, 314);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					// The second refreshCases argument varies between handlers (4 here) while the
					// weights stay the same.
					refreshCases(9, 4);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 8;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case10")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 297);
					setItemIcon(keyicon, 315);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(11, 2);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 9;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case11")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 298);
					setItemIcon(keyicon, 311);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(7, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 10;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case12")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 299);
					setItemIcon(keyicon, 316);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(13, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 11;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case13")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 300);
					setItemIcon(keyicon, 317);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(3, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 12;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case14")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 301);
					setItemIcon(keyicon, 318);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(4, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 13;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case15")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 302);
					setItemIcon(keyicon, 319);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(8, 3);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 14;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case16")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 459);
					setItemIcon(keyicon, 460);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(22, 5);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 15;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case17")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 522);
					setItemIcon(keyicon, 523);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(24, 1);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 16;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case18")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 570);
					setItemIcon(keyicon, 571);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(31, 6);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 17;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case19")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 590);
					setItemIcon(keyicon, 591);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(32, 7);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 18;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case20")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 593);
					setItemIcon(keyicon, 594);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(33, 8);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 19;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case21")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 660);
					setItemIcon(keyicon, 661);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(34, 8);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 20;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case22")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 714);
					setItemIcon(keyicon, 715);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(37, 9);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 21;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case23")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 788);
					setItemIcon(keyicon, 789);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(38, 10);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 22;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case24")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 808);
					setItemIcon(keyicon, 809);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(39, 9);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 23;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "case25")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 827);
					setItemIcon(keyicon, 828);
					
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1500;
					chances[6] = 500;
					
					refreshCases(40, 10);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = 24;
					CaseType = 0;
				}
				else if (hit.transform.gameObject.name == "spec1")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 524);
					setItemIcon(keyicon, 320);
					
					// Special weights fill only bands 0 to 5 and total 100000 (65250 + 16700 +
					// 10000 + 5550 + 2000 + 500), so the roll never reaches chances[6].
					chances[0] = 65250;
					chances[1] = 16700;
					chances[2] = 10000;
					chances[3] = 5550;
					chances[4] = 2000;
					chances[5] = 500;
					
					refreshCases(23, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					// -1 means no per-case counter; CaseType 1 counts the open under
					// s_totalSpecial.
					SelectedCase = -1;
					CaseType = 1;
				}
				else if (hit.transform.gameObject.name == "spec2")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(caseicon, 540);
					setItemIcon(keyicon, 314);
					
					// Like the regular cases but with 1600 and 400 in the top two bands, still
					// 100000 in total.
					chances[0] = 0;
					chances[1] = 0;
					chances[2] = 77200;
					chances[3] = 17500;
					chances[4] = 3300;
					chances[5] = 1600;
					chances[6] = 400;
					
					refreshCases(30, 4);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 1;
				}
				else if (hit.transform.gameObject.name == "spec3")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 678);
					
					// 40000 + 25000 + 18000 + 13500 + 2600 + 900 = 100000, spread over bands 0 to
					// 5.
					chances[0] = 40000;
					chances[1] = 25000;
					chances[2] = 18000;
					chances[3] = 13500;
					chances[4] = 2600;
					chances[5] = 900;
					
					refreshCases(35, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 1;
				}
				else if (hit.transform.gameObject.name == "spec4")
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 696);
					
					chances[0] = 65250;
					chances[1] = 16700;
					chances[2] = 10500;
					chances[3] = 5550;
					chances[4] = 2000;
					// chances[5] is 0, so quality 5 can't drop; 65250 + 16700 + 10500 + 5550 +
					// 2000 = 100000.
					chances[5] = 0;
					
					refreshCases(36, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 1;
				}


				else if (hit.transform.gameObject.name == "souvenir1") // Dust 2
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 303);
					
					// 39500 + 31000 + 16000 + 11000 + 2500 = 100000; nothing above quality 4 can
					// drop.
					chances[0] = 39500;
					chances[1] = 31000;
					chances[2] = 16000;
					chances[3] = 11000;
					chances[4] = 2500;
					chances[5] = 0;
					
					refreshCases(15, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					// CaseType 2 counts the open under s_totalSouvenir.
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir2") //Inferno
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 304);
					
					// 80% quality 0, 13% quality 1, 7% quality 2; nothing higher.
					chances[0] = 80000;
					chances[1] = 13000;
					chances[2] = 7000;
					chances[3] = 0;
					chances[4] = 0;
					chances[5] = 0;
					
					refreshCases(16, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir3") //Nuke
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 305);
					
					// 75000 + 13000 + 7000 + 5000 = 100000, so quality 3 is the top drop.
					chances[0] = 75000;
					chances[1] = 13000;
					chances[2] = 7000;
					chances[3] = 5000;
					chances[4] = 0;
					chances[5] = 0;
					
					refreshCases(17, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir4") //Mirage
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 306);
					
					chances[0] = 75000;
					chances[1] = 13000;
					chances[2] = 7000;
					chances[3] = 5000;
					chances[4] = 0;
					chances[5] = 0;
					
					refreshCases(18, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir5") //Cache
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 307);
					
					// Quality 0 has weight 0, so rolls start in band 1 with 85.5%, then 9% and
					// 5.5%.
					chances[0] = 0;
					chances[1] = 85500;
					chances[2] = 9000;
					chances[3] = 5500;
					chances[4] = 0;
					chances[5] = 0;
					
					refreshCases(19, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir6") //Overpass
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 308);
					
					// 75000 + 11000 + 7000 + 5000 + 2000 = 100000, reaching up to quality 4.
					chances[0] = 75000;
					chances[1] = 11000;
					chances[2] = 7000;
					chances[3] = 5000;
					chances[4] = 2000;
					chances[5] = 0;
					
					refreshCases(20, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir7") //Cobblestone
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 309);
					
					// 75200 + 11000 + 7000 + 4500 + 2000 + 300 = 100000; the only souvenir weights
					// with a quality-5 chance.
					chances[0] = 75200;
					chances[1] = 11000;
					chances[2] = 7000;
					chances[3] = 4500;
					chances[4] = 2000;
					chances[5] = 300;
					
					refreshCases(21, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
				else if (hit.transform.gameObject.name == "souvenir8") //Cobblestone
				{
					fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
					startButtonGray.GetComponent<ButtonFader>().EnableGray (false);
					
					setItemIcon(keyicon, 320);
					setItemIcon(caseicon, 836);
					
					// Same weights as souvenir5, drawing from crate 41.
					chances[0] = 0;
					chances[1] = 85500;
					chances[2] = 9000;
					chances[3] = 5500;
					chances[4] = 0;
					chances[5] = 0;
					
					refreshCases(41, 0);
					
					crateselect1.Play();
					
					selectCaseStar.SetActive(false);
					
					WelcomeScreen.SetActive(false);
					caseInfoText.SetActive(false);
					caseInfoText.SetActive(true);
					
					SelectedCase = -1;
					CaseType = 2;
				}
			}
		}
	}
}
