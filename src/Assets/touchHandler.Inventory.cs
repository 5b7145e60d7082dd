/*
 * Renders the inventory screen from the saved items. refreshInventory adds up the items' prices
 * and shows the balance. It then sorts the items and filters them by up to three settings in
 * FilterData, clamps currentPage, and fills the child slots of InventoryTiles with twelve items
 * per page. setItemIcon fills a single tile for one weapon id. Both methods split names the same
 * way and look up sprites in dictSprites, data in itemz.WeaponsDatabase and colors in
 * RarityColors. Prices are indexed as (stattrak ? 5 : 0) + 4 - worn: a Factory New item (worn 0)
 * reads p_price[4], and a StatTrak Minimal Wear item reads 5+4-1 = p_price[8].
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public partial class touchHandler : MonoBehaviour {
	
	void refreshInventory()
	{
		List<saveInfo> items = sScript.gameSave;
		float inventoryValue = 0;
		for(int l=0; l<items.Count; l++)
		{
			// Only positive prices are added, so an item with no price (zero or less) adds nothing
			// to the total.
			if(pricez.PricesDatabase[items[l].id].p_price[(items[l].stattrak ? 5 : 0) + 4-items[l].worn] > 0)
			{
				inventoryValue += (float)pricez.PricesDatabase[items[l].id].p_price[(items[l].stattrak ? 5 : 0) + 4-items[l].worn];
			}
		}
		// "F" is fixed-point format, and the value is wrapped in a rich-text color tag.
		InvValue.text = "<color=#FADB47>$" + inventoryValue.ToString("F") + "</color>";
		// "N0" adds digit grouping and drops all decimals.
		InvBalanceText.text = sScript.p_currentGem.ToString("N0");
		int itemCount = 0;
		// The branches cover every set/unset combination of three filters. FilterData[0] == 1
		// keeps StatTrak items and 2 keeps the others. A nonzero FilterData[1] must equal the
		// weapon's type. A nonzero FilterData[2] keeps saved quality FilterData[2]-1. Each branch
		// sorts by quality, highest first, then by the item's own price, highest first.
		if(FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] == 0)
		{
			items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).ToList();
			itemCount = items.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] == 0)
		{
			if(FilterData[0] == 1)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true).ToList();
				itemCount = items.Count();
			}
			else if(FilterData[0] == 2)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false).ToList();
				itemCount = items.Count();
			}
		}
		else if(FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] == 0)
		{
			items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).ToList();
			itemCount = items.Count();
			// The loop walks backwards so that RemoveAt never shifts an entry that has not been
			// checked yet.
			for(int i=itemCount-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[items[i].id].type != FilterData[1])
				{
					items.RemoveAt(i);
				}
			}
			itemCount = items.Count();
		}
		else if(FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] != 0)
		{
			// FilterData[2] is offset by one so that 0 can mean no filter: a value of 3 keeps
			// items whose quality is 2.
			items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.quality == (FilterData[2] - 1)).ToList();
			itemCount = items.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] == 0)
		{
			if(FilterData[0] == 1)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true).ToList();
				itemCount = items.Count();
			}
			else if(FilterData[0] == 2)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false).ToList();
				itemCount = items.Count();
			}
			for(int i=itemCount-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[items[i].id].type != FilterData[1])
				{
					items.RemoveAt(i);
				}
			}
			itemCount = items.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] != 0)
		{
			if(FilterData[0] == 1)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true && o.quality == (FilterData[2] - 1)).ToList();
				itemCount = items.Count();
			}
			else if(FilterData[0] == 2)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false && o.quality == (FilterData[2] - 1)).ToList();
				itemCount = items.Count();
			}
		}
		else if(FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] != 0)
		{
			items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.quality == (FilterData[2] - 1)).ToList();
			itemCount = items.Count();
			for(int i=itemCount-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[items[i].id].type != FilterData[1])
				{
					items.RemoveAt(i);
				}
			}
			itemCount = items.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] != 0)
		{
			if(FilterData[0] == 1)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true && o.quality == (FilterData[2] - 1)).ToList();
				itemCount = items.Count();
			}
			else if(FilterData[0] == 2)
			{
				items = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false && o.quality == (FilterData[2] - 1)).ToList();
				itemCount = items.Count();
			}
			for(int i=itemCount-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[items[i].id].type != FilterData[1])
				{
					items.RemoveAt(i);
				}
			}
			itemCount = items.Count();
		}
		// The info text is shown only when the filters leave nothing to list.
		if(itemCount == 0)
		{
			InventoryInfoText.SetActive(true);
		}
		else
		{
			InventoryInfoText.SetActive(false);
		}
		selectedItem = -1;
		int count = items.Count;
		// Pages hold 12 items: 12 items give (11)/12 = 0, one page, and 13 give 1, two pages. With
		// 0 items, (-1)/12 truncates to 0, so the page reads "Page 1/1".
		int maxPage = (count-1)/12;
		// The page is clamped because filtering can shrink the list below the page that was open.
		if(currentPage>maxPage)
		{
			currentPage = maxPage;
		}
		if(currentPage<0)
		{
			currentPage = 0;
		}
		// The left and right fades appear only when an earlier or a later page exists.
		if(currentPage==0)
		{
			FadeLeft.gameObject.SetActive(false);
		}
		else
		{
			FadeLeft.gameObject.SetActive(true);
		}
		if(currentPage==maxPage)
		{
			FadeRight.gameObject.SetActive(false);
		}
		else
		{
			FadeRight.gameObject.SetActive(true);
		}

		// index starts at the page's first item and goes up once per slot child, whether or not
		// that slot is shown.
		int index = currentPage*12;
		int st = 0;
		PageText.GetComponent<TextMesh>().text = "Page " + (currentPage+1) + "/" + (maxPage+1);
		ItemsText.GetComponent<TextMesh>().text = count.ToString() + " items";
		foreach(Transform slots in InventoryTiles.transform)
		{
			
			if(index < count)
			{
				// The slot stays hidden while its children are filled and is turned back on below.
				slots.gameObject.SetActive(false);
				// Renaming the slot to the item's uniqueid ties the tile to that saved item.
				slots.name = items[index].uniqueid.ToString();
				foreach(Transform child in slots.transform)
				{
					if(child.name == "itemName")
					{
						// Names take the form "Weapon | Skin". Cutting at IndexOf("|")-1 drops the
						// space before the bar, so "AK-47 | Redline" gives "AK-47". A name without
						// "|" makes the length negative, and Substring throws.
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[index].id].name.Substring(0, itemz.WeaponsDatabase[items[index].id].name.IndexOf("|")-1);
						if(items[index].stattrak)
						{
							child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
						}
					}
					else if(child.name == "itemNameShadow")
					{
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[index].id].name.Substring(0, itemz.WeaponsDatabase[items[index].id].name.IndexOf("|")-1);
						if(items[index].stattrak)
						{
							child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
							// st is set only here, and the price children read it. itemNameShadow
							// must therefore come before them in the slot's child order, or they
							// use the previous slot's value.
							st = 5;
						}
						else
						{
							st = 0;
						}
					}
					else if(child.name == "itemSkin")
					{
						// The skin starts two characters after the bar and runs to the end of the
						// name: "AK-47 | Redline" gives "Redline".
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[index].id].name.Substring(itemz.WeaponsDatabase[items[index].id].name.IndexOf("|")+2, itemz.WeaponsDatabase[items[index].id].name.Length-itemz.WeaponsDatabase[items[index].id].name.IndexOf("|")-2);
					}
					else if(child.name == "itemSkinShadow")
					{
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[items[index].id].name.Substring(itemz.WeaponsDatabase[items[index].id].name.IndexOf("|")+2, itemz.WeaponsDatabase[items[index].id].name.Length-itemz.WeaponsDatabase[items[index].id].name.IndexOf("|")-2);
					}
					else if(child.name == "itemPic")
					{
						child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[items[index].id].sprite];
					}
					else if(child.name == "itemRarity")
					{
						// Qualities outside 0–6 leave the sprite's current color in place instead
						// of reading past RarityColors.
						if(itemz.WeaponsDatabase[items[index].id].quality >= 0 && itemz.WeaponsDatabase[items[index].id].quality <= 6)
						{
							child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[items[index].id].quality];
						}
					}
					else if(child.name == "itemQuality")
					{
						// Wear 0–4 maps to the five labels. Any other value leaves the earlier
						// text in place.
						if(items[index].worn == 0)
						{
							child.GetComponent<TextMesh>().text = "Factory New";
						}
						if(items[index].worn == 1)
						{
							child.GetComponent<TextMesh>().text = "Minimal Wear";
						}
						if(items[index].worn == 2)
						{
							child.GetComponent<TextMesh>().text = "Field-Tested";
						}
						if(items[index].worn == 3)
						{
							child.GetComponent<TextMesh>().text = "Well-Worn";
						}
						if(items[index].worn == 4)
						{
							child.GetComponent<TextMesh>().text = "Battle-Scarred";
						}
					}
					else if(child.name == "itemPrice")
					{
						// This uses the same price index as the total above. A missing price shows
						// an empty string instead of "$0.00".
						if(pricez.PricesDatabase[items[index].id].p_price[st + 4-items[index].worn] > 0)
						{
							child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[items[index].id].p_price[st + 4-items[index].worn].ToString("F");
						}
						else
						{
							child.GetComponent<TextMesh>().text = string.Empty;
						}
					}
					else if(child.name == "itemPriceShadow")
					{
						if(pricez.PricesDatabase[items[index].id].p_price[st + 4-items[index].worn] > 0)
						{
							child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[items[index].id].p_price[st + 4-items[index].worn].ToString("F");
						}
						else
						{
							child.GetComponent<TextMesh>().text = string.Empty;
						}
					}
				}
				slots.gameObject.SetActive(true);
			}
			else
			{
				// Slots beyond the last item on this page are hidden.
				slots.gameObject.SetActive(false);
			}
			index++;
		}
	}

	/// <summary>
	/// Fills one tile's name, skin, sprite and rarity color for weapon id, with the same "Weapon |
	/// Skin" split as refreshInventory. No wear, price or StatTrak prefix is written here.
	/// </summary>
	void setItemIcon(GameObject tile, int id)
	{
		string fullName = itemz.WeaponsDatabase[id].name;
		bool hasPic = false;
		foreach(Transform child in tile.transform)
		{
			if(child.name == "itemName" || child.name == "itemNameShadow")
			{
				child.GetComponent<TextMesh>().text = fullName.Substring(0, fullName.IndexOf("|")-1);
			}
			else if(child.name == "itemSkin" || child.name == "itemSkinShadow")
			{
				// With no length given, the skin runs from two characters after the bar to the end
				// of the name.
				child.GetComponent<TextMesh>().text = fullName.Substring(fullName.IndexOf("|")+2);
			}
			else if(child.name == "itemPic")
			{
				child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
				hasPic = true;
			}
			else if(child.name == "itemRarity")
			{
				// There is no 0–6 check here, so the weapon's quality must be a valid index into
				// RarityColors.
				child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[id].quality];
			}
		}
		// A tile without an itemPic child gets the sprite on its own SpriteRenderer.
		if(!hasPic)
		{
			tile.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
		}
	}
}
