/*
 * Holds one player's arena run: a mode flag, the chosen hero, win and loss counts, the best
 * result, rewards, base cards, hero card ids and two card-group id arrays. Clear returns every
 * field to its constructed state and gives the jagged array two new empty rows.
 */
using System.Collections.Generic;

public class ArenaData
{
    public int m_nStatus;                                                   // 0:pve 其他是pvp
    public int m_nHeroId;                                                   // 英雄的Id
    public int m_nWin;                                                      // 胜利次数
    public int m_nFail;                                                     // 失败次数
    public int m_nBestWinNum;                                               // 当前周段位历史最高战绩
    public List<RewardObjectData> m_listReward = new List<RewardObjectData>(); // 奖励物品列表
    public List<CardInGroupData> m_listBaseCard = new List<CardInGroupData>(); // 卡牌列表
    public List<int> m_listHeroID = new List<int>();                        // 英雄的卡牌id列表
    /// <summary>
    /// Has two rows after construction or Clear, so indexes 0 and 1 are valid at those points.
    /// </summary>
    public int[][] m_cardGroupID = { new int[0], new int[0] };

    public ArenaData()
    {
 
    }

    public void Clear()
    {
        m_listReward.Clear();
        m_listBaseCard.Clear();
        m_listHeroID.Clear();
        m_cardGroupID = new int[][] { new int[0], new int[0] };
        m_nStatus = 0;
        m_nHeroId = 0;
        m_nWin = 0;
        m_nFail = 0;
        m_nBestWinNum = 0;
    }
}
