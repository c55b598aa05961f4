/*
 * Keeps static cost tables keyed by ID. They cover resetting difficult stages, buying vitality,
 * buying gold (as BuyGoldInfo records) and refreshing the team shop, along with the highest
 * refresh ID seen. Each Add method overwrites any earlier entry with the same ID.
 */
using System.Collections.Generic;
using tcgData;

/// <summary>
/// Holds one gold purchase option, where the config's Rmb value becomes the diamond cost.
/// </summary>
public class BuyGoldInfo
{
	public int m_nID;

	public int m_nGoldValue;

	public int m_nNeedDiamond;

    public BuyGoldInfo(BuyGoldConfig data)
    {
        m_nID = data.ID;
        m_nGoldValue = data.Gold;
        m_nNeedDiamond = data.Rmb;
    }
};

public class BuyMaxInfo : Singleton<BuyMaxInfo>
{
    public static Dictionary<int, int> m_dicResetDifStage = new Dictionary<int, int>();
    public static Dictionary<int, int> m_dicBuyVitality = new Dictionary<int, int>();
    public static Dictionary<int, BuyGoldInfo> m_dicBuyGold = new Dictionary<int, BuyGoldInfo>();
	public static Dictionary<int, int> m_dicRefreshTeamShop = new Dictionary<int, int>();

	//最大刷新次数
	public static int m_nMaxRefresh = 0;
    /// <summary>
    /// Only three tables are cleared, so the team shop refresh costs and m_nMaxRefresh keep their
    /// values.
    /// </summary>
    public static void CleanData()
    {
        m_dicResetDifStage.Clear();
        m_dicBuyVitality.Clear();
        m_dicBuyGold.Clear();
    }

    public static void AddResetDifStage(int nId, int nCost)
    {
        if (BuyMaxInfo.m_dicResetDifStage == null)
            return;
        BuyMaxInfo.m_dicResetDifStage[nId] = nCost;
    }

    public static void AddBuyVitality(int nId, int nCost)
    {
        if (BuyMaxInfo.m_dicBuyVitality == null)
            return;
        BuyMaxInfo.m_dicBuyVitality[nId] = nCost;
    }

    public static void AddBuyGold(BuyGoldConfig data)
    {
        if (BuyMaxInfo.m_dicBuyGold == null)
        {
            return;
        }
            

        BuyGoldInfo info = new BuyGoldInfo(data);
        BuyMaxInfo.m_dicBuyGold[info.m_nID] = info;
    }

	public static void AddRefreshTeamShop(int nId, int nCost)
	{
		// m_nMaxRefresh tracks the largest ID passed in, so adding 1, 3 and then 2 leaves it at 3.
		// It is updated before the null check.
		if (nId > m_nMaxRefresh)
			m_nMaxRefresh = nId;

		if (BuyMaxInfo.m_dicRefreshTeamShop == null)
			return;
		BuyMaxInfo.m_dicRefreshTeamShop[nId] = nCost;
	}
}
