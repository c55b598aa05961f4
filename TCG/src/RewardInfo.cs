/*
 * Collects stage reward rows into a static dictionary keyed by ID, with each ID holding its
 * distinct item IDs as boxed ints in an ArrayList.
 */
using System.Collections;
using System.Collections.Generic;

public class RewardInfo
{
    public int nID;// 道具掉落id
    public int nItemID;// 道具的掉落ID；

    public RewardInfo()
    {
    }

    public static Dictionary<int, ArrayList> m_dicStageReward = new Dictionary<int, ArrayList>();// 整个游戏关卡奖励的总和

    public void Parse(tcgData.StageRewardConfig sData)
    {
        nID = sData.ID;
        nItemID = sData.ItemID;
        ArrayList arrSema = null;
        // An existing list is scanned for the item first, so duplicate rows add nothing: rows (5,
        // 100), (5, 100), (5, 200) leave ID 5 with [100, 200].
        if (m_dicStageReward.TryGetValue(nID, out arrSema))
        {
            bool bIsExist = false;

            for (int i = 0; i < arrSema.Count; ++i)
            {
                if (nItemID == (int)arrSema[i])
                {
                    bIsExist = true;
                    break;
                }
            }

            if(bIsExist == false)
            {
                arrSema.Add(nItemID);

                m_dicStageReward[nID] = arrSema;
            }

        }
        else
        {
            arrSema = new ArrayList();
            arrSema.Add(nItemID);

            m_dicStageReward[nID] = arrSema;
        }
    }
}
