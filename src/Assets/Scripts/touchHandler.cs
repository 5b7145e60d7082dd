/*
 * Resolves the outcome of a finished case spin and prepares a case's drop list. spinFinish reads
 * the tile under a fixed world point. It swaps special placeholder IDs for a random weapon from a
 * filtered pool, then fills the win screen with name, wear and price. It then records the skin, XP
 * and counters, saves, and starts the reveal tweens. refreshCases collects the weapons for a
 * crate, optionally appends one of the same placeholder IDs that spinFinish expands, orders them
 * by quality and shows one drop tile per entry. Both look up itemz.WeaponsDatabase by item ID;
 * spinFinish also reads pricez.PricesDatabase by that ID and updates the stats held in sScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using System;

public partial class touchHandler : MonoBehaviour {

	/// <summary>
	/// Runs when a spin has stopped. It turns the spin colliders back on and takes the start button
	/// out of its gray state, then works out the winning item from the spinner itself. The item ID
	/// comes from the name of the GameObject the raycast hits, so every spinner tile must be named
	/// with a plain integer for int.Parse to succeed.
	/// </summary>
	private void spinFinish() {
		for (int i=0; i < spincolliders.Length; i++) {
			spincolliders[i].enabled = true;
		}
		startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
		bool stattrak = false;

		int itemID;
		// Both Vector3 arguments convert to Vector2, dropping z, so the ray starts at (0.023, 3).
		// Whichever tile sits under that point when the spinner stops is taken as the winner.
		RaycastHit2D hit = Physics2D.Raycast(new Vector3(0.023f, 3f, -10f), new Vector3(0.023f, 3f, 1f));
		itemID = int.Parse(hit.transform.gameObject.name);

		foreach (Transform child in hit.transform) { // look in spinner for StatTrak specification (because of database design)
			if (child.name == "itemName") {
				// Only the label text on the tile decides the flag. A tile whose itemName text
				// lacks the substring yields a plain item; the comparison is case-sensitive.
				if (child.GetComponent<TextMesh>().text.IndexOf("StatTrak") != -1) {
					stattrak = true;
				}
			}
		}

		//SPECIAL CASES
		if (itemID == 455) {
				// The IDs in this chain are exactly the ones refreshCases can append as a case's
				// special item. Each is a placeholder that is replaced here by a random weapon
				// from its pool. The stattrak flag read from the tile carries over unless a branch
				// clears it.
				IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
					where weapons.collection == 41
						select weapons;
				List<Weapon> tempList = filteredWeapon.ToList();

				// Random.Range with int arguments excludes the upper bound. With 12 matching
				// weapons, for example, the index is 0 to 11, each equally likely. itemID then
				// becomes that weapon's own id, not its list position.
				int tempRand = UnityEngine.Random.Range(0, tempList.Count);
				itemID = tempList[tempRand].id;
				
		}
		else if (itemID == 456) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 42
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		else if (itemID == 457) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 43
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		else if (itemID == 458) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 44
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		
		//OPERATION BRAVO
		else if (itemID == 490) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 50
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();

			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		//OPERATION PHOENIX
		else if (itemID == 572) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 63
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		//OPERATION BREAKOUT - CHROMA KNIFE
		else if (itemID == 592) {
			// Narrows the pool to quality 6 weapons in collection 41 whose names contain one of
			// six finish substrings. For example, a name containing Doppler qualifies; Contains is
			// case-sensitive.
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.quality == 6 && weapons.collection == 41 &&
					(weapons.name.Contains("Damascus Steel") || weapons.name.Contains("Doppler") || weapons.name.Contains("Marble Fade")
					|| weapons.name.Contains("Tiger Tooth") || weapons.name.Contains("Rust Coat") || weapons.name.Contains("Ultraviolet"))
						select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		//OPERATION BREAKOUT - GUN KNIFE
		else if (itemID == 642) {
			// Unlike the branch above, no collection filter applies here. Any quality 6 weapon
			// whose name contains one of these six substrings is a candidate, across all
			// collections.
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.quality == 6 && 
					(weapons.name.Contains("Lore") || weapons.name.Contains("Black Laminate") || weapons.name.Contains("Gamma Doppler")
					|| weapons.name.Contains("Autotronic") || weapons.name.Contains("Bright Water") || weapons.name.Contains("Freehand"))
						select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
		}
		//OPERATION GAMMA
		else if (itemID == 740) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 71
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;

			stattrak = false; // never actually StatTrak
		}
		//OPERATION BROKEN FANG
		else if (itemID == 790) {
			IEnumerable<Weapon> filteredWeapon = from Weapon weapons in itemz.WeaponsDatabase
				where weapons.collection == 73
					select weapons;
			List<Weapon> tempList = filteredWeapon.ToList();
			
			int tempRand = UnityEngine.Random.Range(0, tempList.Count);
			itemID = tempList[tempRand].id;
			
			stattrak = false; // also, never actually StatTrak
		}
		
		//MAIN STUFF
		winScreen.SetActive(true);
		smallSeal.SetActive(true);
		bigSeal.SetActive(true);
		// From here on itemID is final. Both databases are indexed directly by it, so the entry at
		// position itemID must be the weapon with that ID.
		winPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[itemID].sprite];
		// Random.Range(0, 5) yields 0 to 4, one per wear label below: 0 maps to Factory New and 4
		// to Battle-Scarred.
		int wornVar = UnityEngine.Random.Range(0, 5);

		int priceOffset;

		if (!stattrak) {
			// The footer and its shadow always receive identical text so the shadow matches the
			// visible label.
			winFooter.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[itemID].name;
			winFooterShadow.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[itemID].name;
			priceOffset = 0; // prices database
		} else {
			string tempString = "StatTrak™ " + itemz.WeaponsDatabase[itemID].name;
			winFooter.GetComponent<TextMesh>().text = tempString;
			winFooterShadow.GetComponent<TextMesh>().text = tempString;
			priceOffset = 5; // prices are offset by 5
		}

		if (wornVar == 0) {
			winWorn.GetComponent<TextMesh>().text = "Factory New";
			winWornShadow.GetComponent<TextMesh>().text = "Factory New";
		} else if (wornVar == 1) {
			winWorn.GetComponent<TextMesh>().text = "Minimal Wear";
			winWornShadow.GetComponent<TextMesh>().text = "Minimal Wear";
		} else if (wornVar == 2) {
			winWorn.GetComponent<TextMesh>().text = "Field-Tested";
			winWornShadow.GetComponent<TextMesh>().text = "Field-Tested";
		} else if (wornVar == 3) {
			winWorn.GetComponent<TextMesh>().text = "Well-Worn";
			winWornShadow.GetComponent<TextMesh>().text = "Well-Worn";
		} else if (wornVar == 4) {
			winWorn.GetComponent<TextMesh>().text = "Battle-Scarred";
			winWornShadow.GetComponent<TextMesh>().text = "Battle-Scarred";
		}

		// check if price is 0; if it isnt, display. otherwise display n/a
		if (pricez.PricesDatabase[itemID].p_price[priceOffset + 4 - wornVar] > 0) {
			// The price slot is priceOffset + 4 - wornVar, so wear order is reversed in the price
			// array. Factory New (0) reads index 4 and Battle-Scarred (4) reads index 0, and a
			// stattrak item shifts by 5. For example, stattrak Field-Tested reads 5 + 4 - 2 = 7.
			// ToString("F") prints two decimals.
			winWorn.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[itemID].p_price[priceOffset + 4 - wornVar].ToString("F");
			winWornShadow.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[itemID].p_price[priceOffset + 4 - wornVar].ToString("F");
		} else {
			winWorn.GetComponent<TextMesh>().text += " - n/a";
			winWornShadow.GetComponent<TextMesh>().text += " - n/a";
		}

		// The saved record stores the wear index wornVar rather than the label text, together with
		// the opened-case count, id, quality and stattrak flag.
		AddSkin(new saveInfo(sScript.openedCases, itemz.WeaponsDatabase[itemID].id, itemz.WeaponsDatabase[itemID].quality, wornVar, stattrak));
		sScript.s_totalSkins++;

		//SKIN QUALITY CONFIGS
		int _quality = itemz.WeaponsDatabase[itemID].quality;
		// XP rises with quality, from 5 for quality 0 to 10 for quality 5, and quality 6 also
		// gives 10. Stattrak adds 3 more, so a stattrak quality 4 item gives 9 + 3 = 12. A quality
		// outside 0 to 6 gives no XP and bumps no per-quality counter.
		if (_quality == 0) {
			AddXP(5);
			sScript.s_totalWhite++;
		} else if (_quality == 1) {
			AddXP(6);
			sScript.s_totalLightb++;
		} else if (_quality == 2) {
			AddXP(7);
			sScript.s_totalBlue++;
		} else if (_quality == 3) {
			AddXP(8);
			sScript.s_totalViolet++;
		} else if (_quality == 4) {
			AddXP(9);
			sScript.s_totalPink++;
		} else if (_quality == 5) {
			AddXP(10);
			sScript.s_totalRed++;
		} else if (_quality == 6) {
			AddXP(10);
			sScript.s_totalRare++;
		}
		
		if (stattrak) {
			AddXP(3);
			sScript.s_totalStattrak++;
		}
		// Called once, after the skin record, every counter and the XP have been updated, so a
		// single save covers the whole result.
		sScript.Save();
		
		// Start scales for the reveal, one per quality. Each seal and the picture begin at this
		// fraction of their final size and grow back in the tweens at the end. Quality 6 starts at
		// half size and pops the most, while quality 0 starts at 0.928 and barely moves.
		float[] sealScales = new float[] { 0.928f, 0.857f, 0.785f, 0.714f, 0.642f, 0.571f, 0.5f };
		
		// Each quality branch picks its own sound, sparkle visibility and colours. Qualities 3 and
		// up show sparkles, and 4 and up also play the brag sound. The big seal uses alpha 110,
		// against 255 for the small seal, header and footer, so it is drawn translucent.
		if (_quality == 0) {
			unbox1.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(false);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[0], 0.8f * sealScales[0], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[0], 1f * sealScales[0], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[0], 0.04f * sealScales[0], 1f);
			// The picture also starts rotated by -45 times the same factor, for example -41.76
			// degrees for quality 0 and -22.5 for quality 6, before tweening back to upright.
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[0]);
		}
		else if (_quality == 1) {
			unbox1.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(false);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[1], 0.8f * sealScales[1], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[1], 1f * sealScales[1], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[1], 0.04f * sealScales[1], 1f);
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[1]);
		}
		else if (_quality == 2) {
			unbox2.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(false);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[2], 0.8f * sealScales[2], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[2], 1f * sealScales[2], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[2], 0.04f * sealScales[2], 1f);
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[2]);
		}
		else if (_quality == 3) {
			unbox3.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[3], 0.8f * sealScales[3], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[3], 1f * sealScales[3], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[3], 0.04f * sealScales[3], 1f);
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[3]);
		}
		else if (_quality == 4) {
			PlayBragSound();
			unbox4.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[4], 0.8f * sealScales[4], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[4], 1f * sealScales[4], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[4], 0.04f * sealScales[4], 1f);
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[4]);
		}
		else if (_quality == 5) {
			PlayBragSound();
			unbox5.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[5], 0.8f * sealScales[5], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[5], 1f * sealScales[5], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[5], 0.04f * sealScales[5], 1f);
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[5]);
		}
		else if (_quality == 6) {
			PlayBragSound();
			unbox6.GetComponent<AudioSource>().Play();
			pSparkles.SetActive(true);
			smallSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 255);
			bigSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 110);
			winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
			winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
			smallSeal.transform.localScale = new Vector3 (0.8f * sealScales[6], 0.8f * sealScales[6], 1f);
			bigSeal.transform.localScale = new Vector3 (1f * sealScales[6], 1f * sealScales[6], 1f);
			winPic.transform.localScale = new Vector3 (0.04f * sealScales[6], 0.04f * sealScales[6], 1f);
			winPic.transform.rotation = Quaternion.Euler(0, 0, -45f * sealScales[6]);
		}
		
		// These final values match the base factors above (0.8, 1 and 0.04), so each element
		// tweens from its scaled start to full size over 0.75 seconds. OutBack overshoots slightly
		// before settling. If _quality matched no branch, the elements start from whatever scale
		// and rotation they already had.
		smallSeal.transform.DOScale (new Vector3(0.8f, 0.8f, 1), 0.75f).SetEase(Ease.OutBack);
		bigSeal.transform.DOScale (new Vector3(1f, 1f, 1), 0.75f).SetEase(Ease.OutBack);
		winPic.transform.DOScale (new Vector3(0.04f, 0.04f, 1), 0.75f).SetEase(Ease.OutBack);
		winPic.transform.DOLocalRotate (new Vector3(0f, 0f, 0f), 0.75f).SetEase(Ease.OutBack);
	}

	/// <summary>
	/// Prepares the drop preview for a crate. It collects every weapon whose crate field matches
	/// and optionally adds one placeholder from specialItems. It then updates the list, currentCase
	/// and itemsamount fields that drive the tiles.
	/// </summary>
	private void refreshCases(int crate, int special) {
		// special is 1-based: 0 adds nothing and n adds specialItems[n - 1], so special 1 adds
		// item 455. These IDs are the placeholders spinFinish replaces with a random weapon.
		int[] specialItems = new int[] { 455, 456, 457, 458, 490, 572, 592, 642, 740, 790 };
		IEnumerable<Weapon> caseWeapons = from Weapon weapons in itemz.WeaponsDatabase
			where weapons.crate == crate
				select weapons;
		list = caseWeapons.ToList();

		if (special > 0) {
			list.Add(itemz.WeaponsDatabase[specialItems[special - 1]]);
		}

		// OrderByDescending is a stable sort, so items of equal quality keep their database order,
		// with the appended special item last among its quality.
		list = list.OrderByDescending(o => o.quality).ToList(); // best first
		currentCase = crate;
		itemsamount = list.Count;

		int i = 0;
		// Tiles under possibledrops are filled in child order, so the first tile shows the
		// highest-quality item. Tiles beyond itemsamount are hidden, and if there are more items
		// than tiles, the extra items get no tile.
		foreach (Transform tile in possibledrops.transform) {
			if (i < itemsamount) {
				setItemIcon(tile.gameObject, list[i].id);
				tile.gameObject.SetActive(true);
			} else {
				tile.gameObject.SetActive(false);
			}
			i++;
		}
	}
}
