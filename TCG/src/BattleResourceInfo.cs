/*
 * Maps battle-area resource IDs to prefab paths. Parse fills one record from BattleResourceConfig,
 * and AddData registers it in a static ID table and, when flagged, in a random pool.
 * GetBatResByType and RandomBatRes both build paths under "Prefab/BattleArea/" and fall back to
 * "skeleton" when nothing matches.
 */
using System;
using System.Collections.Generic;
using tcgData;

public class BattleResourceInfo
{
    public int m_nID;
    public string m_strResName;
    public bool m_bIsCanRandom;

    /// <summary>
    /// Adding a record whose ID is already present replaces the earlier one.
    /// </summary>
    static Dictionary<int, BattleResourceInfo> ms_batResInfo = new Dictionary<int, BattleResourceInfo>();
    static List<BattleResourceInfo> ms_randomBatResList = new List<BattleResourceInfo>();

    public void Parse(BattleResourceConfig sData)
    {
        m_nID = sData.ID;
        m_strResName = sData.ResName;
        // Any nonzero config value counts as true.
        m_bIsCanRandom = sData.IsCanRandom == 0 ? false : true;
    }

    /// <summary>
    /// Only the ID table is reset here. The random pool keeps its records, so records added again
    /// after CleanData appear in the pool twice.
    /// </summary>
    public static void CleanData()
    {
        ms_batResInfo = new Dictionary<int, BattleResourceInfo>();
    }

    public static void AddData(BattleResourceInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (ms_batResInfo == null)
        {
            ms_batResInfo = new Dictionary<int, BattleResourceInfo>();
        }
        if (ms_batResInfo == null)
        {
            return;
        }
        ms_batResInfo[info.m_nID] = info;
        if (info.m_bIsCanRandom)
        {
            ms_randomBatResList.Add(info);
        }
    }

    /// <summary>
    /// For an ID that is not registered, such as 99, the result is "Prefab/BattleArea/skeleton".
    /// </summary>
    public static string GetBatResByType(int nType)
    {
        string strResName = "skeleton";
        string strPath = string.Empty;

        if (ms_batResInfo != null && ms_batResInfo.ContainsKey(nType))
        {
            BattleResourceInfo batInfo = ms_batResInfo[nType];
            strResName = batInfo.m_strResName;
        }

        strPath = "Prefab/BattleArea/" + strResName;

        return strPath;
    }

    public static string RandomBatRes()
    {
        string strResName = "skeleton";
        string strPath = string.Empty;

        System.Random randomObj = new System.Random();
        // With an empty pool, Next(0, 0) returns 0, the range check fails, and the skeleton path
        // is returned. A new Random is created on each call.
        int index = randomObj.Next(0, ms_randomBatResList.Count);
        if (index >= 0 && index < ms_randomBatResList.Count)
        {
            strResName = ms_randomBatResList[index].m_strResName;
        }

        strPath = "Prefab/BattleArea/" + strResName;

        return strPath;
    }
}
