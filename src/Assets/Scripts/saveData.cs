/*
 * Keeps the player's progress and statistics in public fields and persists them as JSON in one
 * file. Awake overwrites the defaults declared here with the saved file when it exists, so a field
 * absent from the file keeps its default. Save serializes the fields back and replaces the whole
 * file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class saveData : MonoBehaviour
{
    public int p_currentGem;
    public int p_currentLevel;
    public int p_currentXP;
    public int p_shopXP;
    public int p_currentAvatar = 88;
    public string p_nickname = "[unassigned]";
    /// <summary>
    /// 837 × 15 = 12,555 flags, all of them written to the file on each Save.
    /// </summary>
    public bool[] p_collectionItemsz = new bool[837 * 15];
    public List<saveInfo> gameSave = new List<saveInfo>();
    public int openedCases;

    public int[] s_totalOpened = new int[26];
    public int s_totalCase, s_totalSouvenir, s_totalSpecial;
    public int s_totalSkins, s_totalWhite, s_totalLightb, s_totalBlue, s_totalViolet, s_totalPink, s_totalRed, s_totalRare;
    public int s_totalStattrak, s_totalContract, s_totalStattrakContract;
    public int s_totalJackpot, s_totalJackpotwin, s_totalJackpotlose;
    public double s_totalJackpotearn, s_totalJackpotlost;
    public int s_totalCoinflip, s_totalCoinflipwin, s_totalCoinfliplose;
    public double s_totalCoinflipearn, s_totalCoinfliplost;
    public int s_totalRoulette, s_totalRouletteearn, s_totalRoulettelost;
    public int s_totalTime;

    public int collectionCurrentCount, collectionLastCount;
    public bool collectionScanned = true; // a new player has no old items to scan

    void Awake()
    {
        if (File.Exists(SavePath()))
        {
            JsonUtility.FromJsonOverwrite(File.ReadAllText(SavePath()), this);
        }
    }

    public void Save()
    {
        File.WriteAllText(SavePath(), JsonUtility.ToJson(this));
    }

    string SavePath()
    {
        // Awake and Save both build the path here, so they always read and write the same file.
        return Application.persistentDataPath + "/save.json";
    }
}
