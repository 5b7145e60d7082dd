using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public partial class touchHandler : MonoBehaviour {
	
	void refreshInventory()
	{
		List<saveInfo> asdf = new List<saveInfo>();
		float asdfff = 0;
		asdf = sScript.gameSave;
		for(int l=0; l<asdf.Count; l++)
		{
			if(pricez.PricesDatabase[asdf[l].id].p_price[(asdf[l].stattrak ? 5 : 0) + 4-asdf[l].worn] > 0)
			{
				asdfff += (float)pricez.PricesDatabase[asdf[l].id].p_price[(asdf[l].stattrak ? 5 : 0) + 4-asdf[l].worn];
			}
		}
		InvValue.text = "<color=#FADB47>$" + asdfff.ToString("F") + "</color>";
		InvBalanceText.text = sScript.p_currentGem.ToString("N0");
		int aaa = 0;
		if(FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] == 0)
		{
			asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).ToList();
			aaa = asdf.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] == 0)
		{
			if(FilterData[0] == 1)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true).ToList();
				aaa = asdf.Count();
			}
			else if(FilterData[0] == 2)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false).ToList();
				aaa = asdf.Count();
			}
		}
		else if(FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] == 0)
		{
			asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).ToList();
			aaa = asdf.Count();
			for(int i=aaa-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[asdf[i].id].type != FilterData[1])
				{
					asdf.RemoveAt(i);
				}
			}
			aaa = asdf.Count();
		}
		else if(FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] != 0)
		{
			asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.quality == (FilterData[2] - 1)).ToList();
			aaa = asdf.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] == 0)
		{
			if(FilterData[0] == 1)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true).ToList();
				aaa = asdf.Count();
			}
			else if(FilterData[0] == 2)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false).ToList();
				aaa = asdf.Count();
			}
			for(int i=aaa-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[asdf[i].id].type != FilterData[1])
				{
					asdf.RemoveAt(i);
				}
			}
			aaa = asdf.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] != 0)
		{
			if(FilterData[0] == 1)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true && o.quality == (FilterData[2] - 1)).ToList();
				aaa = asdf.Count();
			}
			else if(FilterData[0] == 2)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false && o.quality == (FilterData[2] - 1)).ToList();
				aaa = asdf.Count();
			}
		}
		else if(FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] != 0)
		{
			asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.quality == (FilterData[2] - 1)).ToList();
			aaa = asdf.Count();
			for(int i=aaa-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[asdf[i].id].type != FilterData[1])
				{
					asdf.RemoveAt(i);
				}
			}
			aaa = asdf.Count();
		}
		else if(FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] != 0)
		{
			if(FilterData[0] == 1)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == true && o.quality == (FilterData[2] - 1)).ToList();
				aaa = asdf.Count();
			}
			else if(FilterData[0] == 2)
			{
				asdf = sScript.gameSave.OrderByDescending(o => o.quality).ThenByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4-o.worn]).Where(o => o.stattrak == false && o.quality == (FilterData[2] - 1)).ToList();
				aaa = asdf.Count();
			}
			for(int i=aaa-1; i>=0; i--)
			{
				if(itemz.WeaponsDatabase[asdf[i].id].type != FilterData[1])
				{
					asdf.RemoveAt(i);
				}
			}
			aaa = asdf.Count();
		}
		if(aaa == 0)
		{
			InventoryInfoText.SetActive(true);
		}
		else
		{
			InventoryInfoText.SetActive(false);
		}
		selectedItem = -1;
		int aa = asdf.Count;
		int ss = (aa-1)/12;
		if(currentPage>ss)
		{
			currentPage = ss;
		}
		if(currentPage<0)
		{
			currentPage = 0;
		}
		if(currentPage==0)
		{
			FadeLeft.gameObject.SetActive(false);
		}
		else
		{
			FadeLeft.gameObject.SetActive(true);
		}
		if(currentPage==ss)
		{
			FadeRight.gameObject.SetActive(false);
		}
		else
		{
			FadeRight.gameObject.SetActive(true);
		}

		int bb = currentPage*12;
		int sdf = 0;
		PageText.GetComponent<TextMesh>().text = "Page " + (currentPage+1) + "/" + (ss+1);
		ItemsText.GetComponent<TextMesh>().text = aa.ToString() + " items";
		foreach(Transform slots in InventoryTiles.transform)
		{
			
			if(bb < aa)
			{
				slots.gameObject.SetActive(false);
				slots.name = asdf[bb].uniqueid.ToString();
				foreach(Transform child in slots.transform)
				{
					if(child.name == "itemName")
					{
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[asdf[bb].id].name.Substring(0, itemz.WeaponsDatabase[asdf[bb].id].name.IndexOf("|")-1);
						if(asdf[bb].stattrak)
						{
							child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
						}
					}
					else if(child.name == "itemNameShadow")
					{
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[asdf[bb].id].name.Substring(0, itemz.WeaponsDatabase[asdf[bb].id].name.IndexOf("|")-1);
						if(asdf[bb].stattrak)
						{
							child.GetComponent<TextMesh>().text = "StatTrak™ " + child.GetComponent<TextMesh>().text;
							sdf = 5;
						}
						else
						{
							sdf = 0;
						}
					}
					else if(child.name == "itemSkin")
					{
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[asdf[bb].id].name.Substring(itemz.WeaponsDatabase[asdf[bb].id].name.IndexOf("|")+2, itemz.WeaponsDatabase[asdf[bb].id].name.Length-itemz.WeaponsDatabase[asdf[bb].id].name.IndexOf("|")-2);
					}
					else if(child.name == "itemSkinShadow")
					{
						child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[asdf[bb].id].name.Substring(itemz.WeaponsDatabase[asdf[bb].id].name.IndexOf("|")+2, itemz.WeaponsDatabase[asdf[bb].id].name.Length-itemz.WeaponsDatabase[asdf[bb].id].name.IndexOf("|")-2);
					}
					else if(child.name == "itemPic")
					{
						SpriteRenderer rend = child.GetComponent<SpriteRenderer>();
						Sprite TextureSheet = dictSprites[itemz.WeaponsDatabase[asdf[bb].id].sprite];
						child.GetComponent<SpriteRenderer>().sprite = TextureSheet;
						rend.sprite = TextureSheet;
					}
					else if(child.name == "itemRarity")
					{
						if(itemz.WeaponsDatabase[asdf[bb].id].quality >= 0 && itemz.WeaponsDatabase[asdf[bb].id].quality <= 6)
						{
							child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[asdf[bb].id].quality];
						}
					}
					else if(child.name == "itemQuality")
					{
						if(asdf[bb].worn == 0)
						{
							child.GetComponent<TextMesh>().text = "Factory New";
						}
						if(asdf[bb].worn == 1)
						{
							child.GetComponent<TextMesh>().text = "Minimal Wear";
						}
						if(asdf[bb].worn == 2)
						{
							child.GetComponent<TextMesh>().text = "Field-Tested";
						}
						if(asdf[bb].worn == 3)
						{
							child.GetComponent<TextMesh>().text = "Well-Worn";
						}
						if(asdf[bb].worn == 4)
						{
							child.GetComponent<TextMesh>().text = "Battle-Scarred";
						}
					}
					else if(child.name == "itemPrice")
					{
						if(pricez.PricesDatabase[asdf[bb].id].p_price[sdf + 4-asdf[bb].worn] > 0)
						{
							child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[asdf[bb].id].p_price[sdf + 4-asdf[bb].worn].ToString("F");
						}
						else
						{
							child.GetComponent<TextMesh>().text = string.Empty;
						}
					}
					else if(child.name == "itemPriceShadow")
					{
						if(pricez.PricesDatabase[asdf[bb].id].p_price[sdf + 4-asdf[bb].worn] > 0)
						{
							child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[asdf[bb].id].p_price[sdf + 4-asdf[bb].worn].ToString("F");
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
				slots.gameObject.SetActive(false);
			}
			bb++;
		}
	}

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
				child.GetComponent<TextMesh>().text = fullName.Substring(fullName.IndexOf("|")+2);
			}
			else if(child.name == "itemPic")
			{
				child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
				hasPic = true;
			}
			else if(child.name == "itemRarity")
			{
				child.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[id].quality];
			}
		}
		if(!hasPic)
		{
			tile.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
		}
	}
}
