/*
 * Sorts reward items by rarity, highest first, then by item ID ascending. Rarity 4 comes before
 * rarity 2, and at equal rarity ID 10 comes before ID 12.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 掉落排序
/// </summary>
public class RewardItemComparer : IComparer<RewardItemData>
{
    /// <summary>
    /// 构造
    /// </summary>
    public RewardItemComparer()
    {
    }

    public int Compare(RewardItemData x , RewardItemData y)
    {
        int RX = x.m_itemInfo.nRare;
        int RY = y.m_itemInfo.nRare;
        if (RX != RY)
        {
            return RY.CompareTo(RX);
        }
        else
        {
            int IX = x.m_itemInfo.nID;
            int IY = y.m_itemInfo.nID;
            return IX.CompareTo(IY);
        }
    }
}
