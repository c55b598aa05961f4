/*
 * Plain data holders for per-stage play counts, stage star numbers, reward id/count pairs and
 * sweep reward lists. Each one is set entirely by its constructor, with no checks.
 */
using System.Collections.Generic;
using tcgData;
using UnityEngine;

public class StageCountData
{
    public int m_nStageId;
    public int m_nMaxCount;
    public int m_nRemainCount;
    public int m_nBuyCount;

    public StageCountData(int nStageId, int nMaxCount, int nRemainCount, int nBuyCount)
    {
        m_nStageId = nStageId;
        m_nMaxCount = nMaxCount;
        m_nRemainCount = nRemainCount;
        m_nBuyCount = nBuyCount;
    }
}
public class StageStarData
{
    public int m_nStageId;
    public int m_nStarNum;

    public StageStarData(int nStageId, int nStarNum)
    {
        m_nStageId = nStageId;
        m_nStarNum = nStarNum;
    }
}
public class RewardObjectData
{
    public int m_nRewardId;
    public int m_nRewardNum;

    public RewardObjectData(int nRewardId, int nRewardNum)
    {
        m_nRewardId = nRewardId;
        m_nRewardNum = nRewardNum;
    }
}
public class SweepRewardData
{
    public List<RewardObjectData> m_listSweepReward = new List<RewardObjectData>();

    public SweepRewardData(List<RewardObjectData> listSweepReward)
    {
        // Replaces the empty list from the field initializer with the caller's list reference.
        // Passing null leaves the field null, and later changes to the caller's list show up here.
        m_listSweepReward = listSweepReward;
    }
}
