/*
 * Drives the menu screens by reading and writing the shared save object sScript and looking up
 * sprites in dictSprites by string key. RefreshProfile clamps the saved profile values in place
 * and then draws rank, XP bar and avatar. For contracts, activateContract builds conSorted from
 * the full save, and refreshConInventory then filters that list again, drops banned ids and fills
 * one page of nine tiles; refreshContract draws the items already picked. AddXP credits XP,
 * applies at most one level-up per call, pays a gem reward and chains DOTween callbacks for the
 * rank-up banner. RefreshAvatars pages through avatar IDs 1 to 88.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public partial class touchHandler : MonoBehaviour {

    #region UIRefresh
    /// <summary>
    /// Repairs saved values in place before drawing, so later code can index tables safely: a
    /// nickname longer than 16 characters is replaced, a negative level or XP becomes 0, and an
    /// invalid avatar falls back to 88.
    /// </summary>
    void RefreshProfile() {
        if (sScript.p_nickname.Length > 16) {
            sScript.p_nickname = "[unassigned]";
        }

        PlayerName.text = sScript.p_nickname;

        // Levels 0 to 17 take their name and XP threshold from the per-level tables. Level 18 and
        // above share a fixed 3000 XP step, and the title counts up from 1, so level 19 shows "The
        // Global Elite 2".
        if (sScript.p_currentLevel < 18) {
            if (sScript.p_currentLevel < 0) {
                sScript.p_currentLevel = 0;
            }

            if (sScript.p_currentXP < 0) {
                sScript.p_currentXP = 0;
            }

            // Rank sprite keys are one-based: level 0 uses "r1" and level 17 uses "r18", the same
            // key the elite branch uses.
            RankIcon.sprite = dictSprites["r" + (sScript.p_currentLevel + 1).ToString()];
            RankText.text = LevelName[sScript.p_currentLevel];
            XPText.text = "XP: " + sScript.p_currentXP + "/" + LevelXPNeeded[sScript.p_currentLevel];
            // The x scale is the XP fraction times the full bar width. The float cast avoids
            // integer division: 250 of 500 gives half width, not 0.
            XPBar.transform.localScale = new Vector3((36.09646f * ((float)sScript.p_currentXP / LevelXPNeeded[sScript.p_currentLevel])), 0.5943527f, 2.241937f);
        } else {
            if (sScript.p_currentXP < 0) {
                sScript.p_currentXP = 0;
            }

            RankIcon.sprite = dictSprites["r18"];
            RankText.text = "The Global Elite " + (sScript.p_currentLevel - 17);
            XPText.text = "XP: " + sScript.p_currentXP + "/3000";
            // Dividing by 3000f keeps this division in floating point as well, so 1500 XP fills
            // half the bar.
            XPBar.transform.localScale = new Vector3((36.09646f * (sScript.p_currentXP / 3000f)), 0.5943527f, 2.241937f);
        }

        // Valid avatar IDs run from 1 to 88. Zero, negative values and anything above 88 all fall
        // back to avatar 88.
        if (sScript.p_currentAvatar > 88 || sScript.p_currentAvatar < 0) {
            sScript.p_currentAvatar = 88;
        }

        if (sScript.p_currentAvatar == 0) {
            sScript.p_currentAvatar = 88;
        }

        // Avatar sprites are keyed by the bare numeric ID string, for example "42".
        PlayerAvatar.sprite = dictSprites[sScript.p_currentAvatar.ToString()];
    }

    /// <summary>
    /// Passing true greys the four header entries and the pointer to (128,128,128) and turns their
    /// colliders off, so taps stop reaching them; it also hides JackpotCoinflip. Passing false
    /// restores white, the colliders and the coinflip object.
    /// </summary>
    void DisableMenu(bool disable) {
        if (disable) {
            CasesTextMesh.color = new Color32(128, 128, 128, 255);
            InventoryTextMesh.color = new Color32(128, 128, 128, 255);
            ContractsTextMesh.color = new Color32(128, 128, 128, 255);
            JackpotTextMesh.color = new Color32(128, 128, 128, 255);

            CasesTextCollider.enabled = false;
            InventoryTextCollider.enabled = false;
            ContractsTextCollider.enabled = false;
            JackpotTextCollider.enabled = false;

            HeaderPointerRenderer.color = new Color32(128, 128, 128, 255);

            JackpotCoinflip.SetActive(false);
        } else {
            CasesTextMesh.color = new Color32(255, 255, 255, 255);
            InventoryTextMesh.color = new Color32(255, 255, 255, 255);
            ContractsTextMesh.color = new Color32(255, 255, 255, 255);
            JackpotTextMesh.color = new Color32(255, 255, 255, 255);

            CasesTextCollider.enabled = true;
            InventoryTextCollider.enabled = true;
            ContractsTextCollider.enabled = true;
            JackpotTextCollider.enabled = true;

            HeaderPointerRenderer.color = new Color32(255, 255, 255, 255);

            JackpotCoinflip.SetActive(true);
        }
    }

    /// <summary>
    /// Works like DisableMenu but only on the jackpot entry, and leaves JackpotCoinflip untouched.
    /// </summary>
    void DisableJackpot(bool disable) {
        if (disable) {
            JackpotTextMesh.color = new Color32(128, 128, 128, 255);

            JackpotTextCollider.enabled = false;
        } else {
            JackpotTextMesh.color = new Color32(255, 255, 255, 255);

            JackpotTextCollider.enabled = true;

        }

    }

    #endregion
    public void PlayBragSound() {
        // The integer Range excludes its maximum, so this picks 0 to 18. bragsounds therefore
        // needs at least 19 entries, each with an AudioSource.
        int sound = UnityEngine.Random.Range(0, 19);
        bragsounds[sound].GetComponent<AudioSource>().Play();
    }


    /// <summary>
    /// Passing true builds the candidate list from the whole save and swaps the contract menu for
    /// the inventory panel. Passing false resets paging, restores the menu, greys both page arrows
    /// and hides the info text.
    /// </summary>
    void activateContract(bool active) {
        if (active) {
            ContractActive = true;
            IOrderedEnumerable<saveInfo> weaponSorted;

            weaponSorted = from weapons in sScript.gameSave where weapons.quality == contractQuality && weapons.stattrak == contractStatTrak orderby weapons.id descending select weapons;

            conSorted = weaponSorted.ToList<saveInfo>();

            ContractInventory.gameObject.SetActive(true);
            ContractMenu.gameObject.SetActive(false);
            // The refresh runs before ccurrentPage is reset below, so this first draw uses the
            // previous page value clamped to the valid range.
            refreshConInventory();

            ccurrentPage = 0;
        } else {
            ContractActive = false;
            ccurrentPage = 0;

            ContractInventory.gameObject.SetActive(false);
            ContractMenu.gameObject.SetActive(true);

            cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);

            ContractsInfoText.SetActive(false);
        }
    }

    /// <summary>
    /// Fills each child tagged "con2Tile", in child order, with the next entry of
    /// contractSelectedItems and hides the tiles past the end. Only tagged children advance the
    /// index, so other children can sit between the tiles.
    /// </summary>
    void refreshContract() {
        int contractIndex = 0;

        if (contractSelectedItems.Count() == 0) {
            ContractsInfoText.SetActive(true);
        } else {
            ContractsInfoText.SetActive(false);
        }
        foreach (Transform child in ContractTiles.transform) {
            if (child.tag == "con2Tile") {
                if (contractIndex < contractSelectedItems.Count) {
                    child.gameObject.SetActive(true);
                    // The tile's name carries its index into contractSelectedItems.
                    child.gameObject.name = contractIndex.ToString();

                    foreach (Transform grandChild in child.transform) {
                        if (grandChild.name == "itemName") {
                            // Database names are split at "|". For "AK | Foo", IndexOf gives 3,
                            // the weapon part is Substring(0, 2) = "AK" and the skin part starts
                            // at 5 with length 3 = "Foo". A name without "|" makes Substring throw
                            // ArgumentOutOfRangeException.
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.Substring(0, (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.IndexOf("|") - 1));
                            if (contractSelectedItems[contractIndex].stattrak == true) {
                                grandChild.GetComponent<TextMesh>().text = "StatTrak™ " + grandChild.GetComponent<TextMesh>().text;
                            }
                        } else if (grandChild.name == "itemNameShadow") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.Substring(0, (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.IndexOf("|") - 1));
                            if (contractSelectedItems[contractIndex].stattrak == true) {
                                grandChild.GetComponent<TextMesh>().text = "StatTrak™ " + grandChild.GetComponent<TextMesh>().text;
                            }
                        } else if (grandChild.name == "itemSkin") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.Substring((itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.IndexOf("|") + 2), (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.Length - (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.IndexOf("|") + 2)));
                        } else if (grandChild.name == "itemSkinShadow") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.Substring((itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.IndexOf("|") + 2), (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.Length - (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].name.IndexOf("|") + 2)));
                        } else if (grandChild.name == "itemPic") {
                            grandChild.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].sprite];
                        } else if (grandChild.name == "itemRarity") {
                            // Only quality values 0 to 6 have a rarity colour. For any other value
                            // the tile keeps its earlier colour.
                            if (itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].quality >= 0 && itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].quality <= 6) {
                                grandChild.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[contractSelectedItems[contractIndex].id].quality];
                            }
                        } else if (grandChild.name == "itemQuality") {
                            // Wear codes 0 to 4 map to labels. Any other value leaves whatever
                            // text the reused tile showed before.
                            if (contractSelectedItems[contractIndex].worn == 0) {
                                grandChild.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (contractSelectedItems[contractIndex].worn == 1) {
                                grandChild.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (contractSelectedItems[contractIndex].worn == 2) {
                                grandChild.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (contractSelectedItems[contractIndex].worn == 3) {
                                grandChild.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (contractSelectedItems[contractIndex].worn == 4) {
                                grandChild.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                    }
                } else {
                    child.gameObject.SetActive(false);
                }
                contractIndex++;
            }
        }
    }

    /// <summary>
    /// Filters conSorted again by the current contractQuality and contractStatTrak, not the full
    /// save, then removes banned ids and draws one page of nine "conTile" children starting at
    /// ccurrentPage.
    /// </summary>
    void refreshConInventory() {
        IOrderedEnumerable<saveInfo> weaponSorted;

        weaponSorted = from weapons in conSorted where weapons.quality == contractQuality && weapons.stattrak == contractStatTrak orderby weapons.id descending select weapons;

        conSorted = weaponSorted.ToList<saveInfo>();

        // The loop walks backwards so that RemoveAt only shifts entries already checked. The break
        // stops the ban scan once the item is gone, because index i now points at a different
        // entry.
        for (int i = conSorted.Count - 1; i >= 0; i--) {
            for (int j = 0; j < bannedWeapons.Length; j++) {
                if (conSorted[i].id == bannedWeapons[j]) {
                    conSorted.RemoveAt(i);
                    break;
                }
            }
        }


        // The empty-inventory hint appears only while the contract menu panel is hidden.
        if (conSorted.Count() == 0 && !ContractMenu.activeSelf) {
            ConInvInfoText.SetActive(true);
        } else {
            ConInvInfoText.SetActive(false);
        }

        selectedItem = -1;
        int count = conSorted.Count;

        // Nine items per page: 9 items give maxPage 0 and 10 items give 1. With 0 items, (-1)/9
        // truncates to 0 in C#, so an empty list still has page 0.
        int maxPage = (count - 1) / 9;

        if (ccurrentPage > maxPage) {
            ccurrentPage = maxPage;
        }

        if (ccurrentPage < 0) {
            ccurrentPage = 0;
        }

        // Each edge fade shows only when there is another page in that direction. On a single page
        // both fades are hidden.
        if (ccurrentPage == 0) {
            ContractFadeLeft.gameObject.SetActive(false);
        } else {
            ContractFadeLeft.gameObject.SetActive(true);
        }

        if (ccurrentPage == maxPage) {
            ContractFadeRight.gameObject.SetActive(false);
        } else {
            ContractFadeRight.gameObject.SetActive(true);
        }

        // The first item index for the page: page 2 starts at item 18. Tiles whose index reaches
        // count are hidden.
        int index = ccurrentPage * 9;
        int st = 0;

        foreach (Transform child in ContractInventory.transform) {
            if (child.tag == "conTile") {
                if (index < count) {
                    // The tile stays inactive while its children are rewritten and is switched
                    // back on after the loop.
                    child.gameObject.SetActive(false);
                    child.gameObject.name = index.ToString();

                    foreach (Transform grandChild in child.transform) {

                        if (grandChild.name == "itemName") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[index].id].name.Substring(0, (itemz.WeaponsDatabase[conSorted[index].id].name.IndexOf("|") - 1));
                            if (conSorted[index].stattrak == true) {
                                grandChild.GetComponent<TextMesh>().text = "StatTrak™ " + grandChild.GetComponent<TextMesh>().text;
                            }
                        } else if (grandChild.name == "itemNameShadow") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[index].id].name.Substring(0, (itemz.WeaponsDatabase[conSorted[index].id].name.IndexOf("|") - 1));
                            if (conSorted[index].stattrak == true) {
                                grandChild.GetComponent<TextMesh>().text = "StatTrak™ " + grandChild.GetComponent<TextMesh>().text;
                                // st is set only in the shadow-name branch and read by the price
                                // branches below. The itemNameShadow child must therefore come
                                // before itemPrice in each tile, or the price uses the previous
                                // tile's offset.
                                st = 5;
                            } else {
                                st = 0;
                            }

                        } else if (grandChild.name == "itemSkin") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[index].id].name.Substring((itemz.WeaponsDatabase[conSorted[index].id].name.IndexOf("|") + 2), (itemz.WeaponsDatabase[conSorted[index].id].name.Length - (itemz.WeaponsDatabase[conSorted[index].id].name.IndexOf("|") + 2)));

                        } else if (grandChild.name == "itemSkinShadow") {
                            grandChild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[index].id].name.Substring((itemz.WeaponsDatabase[conSorted[index].id].name.IndexOf("|") + 2), (itemz.WeaponsDatabase[conSorted[index].id].name.Length - (itemz.WeaponsDatabase[conSorted[index].id].name.IndexOf("|") + 2)));

                        } else if (grandChild.name == "itemPic") {
                            grandChild.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[conSorted[index].id].sprite];
                        } else if (grandChild.name == "itemRarity") {
                            if (itemz.WeaponsDatabase[conSorted[index].id].quality >= 0 && itemz.WeaponsDatabase[conSorted[index].id].quality <= 6) {
                                grandChild.GetComponent<SpriteRenderer>().color = RarityColors[itemz.WeaponsDatabase[conSorted[index].id].quality];
                            }
                        } else if (grandChild.name == "itemQuality") {
                            if (conSorted[index].worn == 0) {
                                grandChild.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (conSorted[index].worn == 1) {
                                grandChild.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (conSorted[index].worn == 2) {
                                grandChild.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (conSorted[index].worn == 3) {
                                grandChild.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (conSorted[index].worn == 4) {
                                grandChild.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        } else if (grandChild.name == "itemPrice") {
                            // p_price is read at st + 4 - worn. A normal Factory New item (worn 0)
                            // reads slot 4, Battle-Scarred (worn 4) reads slot 0, and a StatTrak
                            // Factory New item reads slot 9. A price of zero or less shows no
                            // text.
                            if (pricez.PricesDatabase[conSorted[index].id].p_price[(st + 4 - conSorted[index].worn)] > 0) {
                                grandChild.GetComponent<TextMesh>().text = "$" + (pricez.PricesDatabase[conSorted[index].id].p_price[(st + 4 - conSorted[index].worn)]).ToString("F");
                            } else {
                                grandChild.GetComponent<TextMesh>().text = string.Empty;
                            }
                        } else if (grandChild.name == "itemPriceShadow") {
                            if (pricez.PricesDatabase[conSorted[index].id].p_price[(st + 4 - conSorted[index].worn)] > 0) {
                                grandChild.GetComponent<TextMesh>().text = "$" + (pricez.PricesDatabase[conSorted[index].id].p_price[(st + 4 - conSorted[index].worn)]).ToString("F");
                            } else {
                                grandChild.GetComponent<TextMesh>().text = string.Empty;
                            }
                        }
                    }
                    child.gameObject.SetActive(true);
                } else {
                    child.gameObject.SetActive(false);
                }
                index++;
            }
        }
    }

    /// <summary>
    /// Adds xp to the current total and takes the same amount from p_shopXP. A single if handles
    /// the level-up, so one call raises the level at most once, and any XP beyond that threshold
    /// stays in p_currentXP.
    /// </summary>
    void AddXP(int xp) {
        sScript.p_currentXP += xp;
        sScript.p_shopXP -= xp;

        if (sScript.p_currentLevel < 18) {
            if (sScript.p_currentXP >= LevelXPNeeded[sScript.p_currentLevel]) {
                sScript.p_currentXP -= LevelXPNeeded[sScript.p_currentLevel];
                sScript.p_currentLevel++;

                // Range(0, 26) yields 0 to 25, so reaching level 5 pays 500 plus 0 to 250 in steps
                // of 10, that is 500 to 750 gems.
                int amount = 100 * sScript.p_currentLevel + (UnityEngine.Random.Range(0, 26) * 10);

                // Banner pieces are put back at their start positions before animating, so a
                // rank-up always begins from the same pose.
                Notification.transform.localPosition = new Vector3(0, 7.1f, 0);
                RewardMain.transform.localPosition = new Vector3(0, -0.48f, 0);
                NotificationBackground.transform.localScale = new Vector3(4.775253f, 12.37149f, 1);

                // This check uses the new level, so reaching level 18 already shows the "r18" icon
                // and the elite title.
                if (sScript.p_currentLevel < 18) {
                    RankupIcon.sprite = dictSprites["r" + (sScript.p_currentLevel + 1).ToString()];
                    RankupText.text = LevelName[sScript.p_currentLevel];
                    RewardNumber.text = ("+" + amount.ToString("N0"));
                    sScript.p_currentGem += amount;
                } else {
                    RankupIcon.sprite = dictSprites["r18"];
                    RankupText.text = "The Global Elite " + (sScript.p_currentLevel - 17);
                    RewardNumber.text = ("+" + amount.ToString("N0"));
                    sScript.p_currentGem += amount;
                }

                Notification.SetActive(true);
                // Timeline: after 2 s the banner drops in over 0.5 s, and landing plays the sound.
                // After a further 1 s the panel expands and the particles and brag sound start.
                // About 6.1 s later everything retracts and the banner slides up and deactivates.
                Notification.transform.DOLocalMoveY(3.35f, 0.5f).SetDelay(2).SetEase(Ease.OutBounce).OnComplete(() => {
                    unbox4.GetComponent<AudioSource>().Play();

                    int timer = 0;
                    // This tween only carries timing: the counter goes from 0 to 1, and its
                    // OnStart and OnComplete callbacks mark the start and end of the expanded
                    // display.
                    DOTween.To(() => {
                        return timer;
                    }, (int x) => {
                        timer = x;
                    }, (timer + 1), 6.1f).SetDelay(1).OnStart(() => {
                        RewardMain.transform.DOLocalMoveY(-0.915f, 0.5f).SetEase(Ease.OutBounce);
                        NotificationBackground.transform.DOScaleX(6.119648f, 0.5f).SetEase(Ease.OutBounce);
                        RankupParticle.gameObject.SetActive(true);
                        PlayBragSound();
                    }).OnComplete(() => {
                        RewardMain.transform.DOLocalMoveY(-0.48f, 0.5f).SetEase(Ease.InExpo);
                        NotificationBackground.transform.DOScaleX(4.775253f, 0.5f).SetEase(Ease.InExpo);
                        RankupParticle.gameObject.SetActive(false);
                        Notification.transform.DOLocalMoveY(7.1f, 0.5f).SetEase(Ease.InExpo).OnComplete(() => {
                            Notification.SetActive(false);
                        });
                    });
                });
            }
        } else {
            // From level 18 upward every level costs a flat 3000 XP. Level 18 with 3100 XP becomes
            // level 19 with 100 XP left.
            if (sScript.p_currentXP >= 3000) {
                sScript.p_currentXP -= 3000;
                sScript.p_currentLevel++;

                int amount = 100 * sScript.p_currentLevel + (UnityEngine.Random.Range(0, 26) * 10);

                Notification.transform.localPosition = new Vector3(0, 7.1f, 0);
                RewardMain.transform.localPosition = new Vector3(0, -0.48f, 0);
                NotificationBackground.transform.localScale = new Vector3(4.775253f, 12.37149f, 1);

                if (sScript.p_currentLevel < 18) {
                    RankupIcon.sprite = dictSprites["r" + (sScript.p_currentLevel + 1).ToString()];
                    RankupText.text = LevelName[sScript.p_currentLevel];
                    RewardNumber.text = ("+" + amount.ToString("N0"));
                    sScript.p_currentGem += amount;
                } else {
                    RankupIcon.sprite = dictSprites["r18"];
                    RankupText.text = "The Global Elite " + (sScript.p_currentLevel - 17);
                    RewardNumber.text = ("+" + amount.ToString("N0"));
                    sScript.p_currentGem += amount;
                }

                // Same banner timeline as in the lower-level branch: drop in, hold with particles
                // and brag sound, then retract and hide.
                Notification.SetActive(true);
                Notification.transform.DOLocalMoveY(3.35f, 0.5f).SetDelay(2).SetEase(Ease.OutBounce).OnComplete(() => {
                    unbox4.GetComponent<AudioSource>().Play();

                    int timer = 0;
                    DOTween.To(() => {
                        return timer;
                    }, (int x) => {
                        timer = x;
                    }, (timer + 1), 6.1f).SetDelay(1).OnStart(() => {
                        RewardMain.transform.DOLocalMoveY(-0.915f, 0.5f).SetEase(Ease.OutBounce);
                        NotificationBackground.transform.DOScaleX(6.119648f, 0.5f).SetEase(Ease.OutBounce);
                        RankupParticle.gameObject.SetActive(true);
                        PlayBragSound();
                    }).OnComplete(() => {
                        RewardMain.transform.DOLocalMoveY(-0.48f, 0.5f).SetEase(Ease.InExpo);
                        NotificationBackground.transform.DOScaleX(4.775253f, 0.5f).SetEase(Ease.InExpo);
                        RankupParticle.gameObject.SetActive(false);
                        Notification.transform.DOLocalMoveY(7.1f, 0.5f).SetEase(Ease.InExpo).OnComplete(() => {
                            Notification.SetActive(false);
                        });

                    });

                });
            }
        }




    }

    /// <summary>
    /// Shows avatar page Avatarpage, wrapping between 0 and 5. Each child tile takes the next
    /// consecutive ID, and each page starts 15 IDs after the one before.
    /// </summary>
    void RefreshAvatars() {
        if (Avatarpage > 5) {
            Avatarpage = 0;
        }

        if (Avatarpage < 0) {
            Avatarpage = 5;
        }

        // Page p starts at ID 15p + 1, so page 5 starts at 76.
        int currentID = (Avatarpage * 15) + 1;

        foreach (Transform child in AvatarTiles.transform) {
            // IDs above 88 do not exist, so the trailing tiles on the last page are hidden.
            if (currentID > 88) {
                child.gameObject.SetActive(false);
            } else {
                child.GetComponent<SpriteRenderer>().sprite = dictSprites[(currentID).ToString()];
                // The tile's name stores its avatar ID.
                child.gameObject.name = currentID.ToString();
                child.gameObject.SetActive(true);
                // Tiles are reused across pages, so the highlight is switched on or off explicitly
                // on every tile. Only the tile whose ID matches the saved avatar stays lit.
                if (currentID == sScript.p_currentAvatar) {
                    foreach (Transform grandChild in child.transform) {
                        if (grandChild.name == "AvatarHighlight") {
                            grandChild.gameObject.SetActive(true);
                        }
                    }
                } else {
                    foreach (Transform grandChild in child.transform) {
                        if (grandChild.name == "AvatarHighlight") {
                            grandChild.gameObject.SetActive(false);
                        }
                    }
                }
            }
            currentID++;
        }
    }
}
