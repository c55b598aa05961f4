/*
 * Sorts BattleEnterData by m_enterInfo.nStageNum in ascending order. CaseInsensitiveComparer only
 * changes how strings compare, so these two ints use the default comparison.
 */
using System.Collections.Generic;

/// <summary>
/// 卡排序
/// </summary>
public class BattleEnterComparer : IComparer<BattleEnterData>
{
    /// <summary>
    /// 构造
    /// </summary>
    public BattleEnterComparer()
    {
    }

    public int Compare(BattleEnterData x , BattleEnterData y)
    {
        int xn = x.m_enterInfo.nStageNum;
        int yn = y.m_enterInfo.nStageNum;
        return new System.Collections.CaseInsensitiveComparer().Compare(xn, yn);
    }
}
