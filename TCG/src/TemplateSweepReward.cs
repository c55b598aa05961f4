/*
 * Fills one row of a sweep result. SetSweepReward shows the run index and the gold and experience
 * totals, then builds a reward icon for each reward entry in the given data. Each icon sits under
 * a grid and is configured through TemplateRewardItem, and the grid is repositioned once all icons
 * are set.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

// pve奖励显示的UI，用于扫荡
public class TemplateSweepReward : TemplateBase
{
	private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    /// <summary>
    /// Data from the last SetSweepReward call, whose reward list RewardItem reads.
    /// </summary>
    private SweepRewardData m_SweepData;
    private List<GameObject> m_listRewardObj = new List<GameObject>();

    private UILabel m_labTimes;
    private UILabel m_labGold;
    private UILabel m_labExp;
    private UIGrid m_gridReward;

    private GameObject m_obj;

    public TemplateSweepReward()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;
        m_labTimes = MGUtility.GetCompt <UILabel> (m_obj, "MainWidget/TitleCleanTimeLab");
        m_labGold = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/GainCoin");
        m_labExp = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/GainEXP");
        m_gridReward = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/GainRewardGrid");
    }

    public void SetSweepReward(int nIndex, SweepRewardData data)
    {
        m_SweepData = data;
        m_labTimes.text = nIndex.ToString();
        // The gold and experience come from the shared PVE data, not from the data argument.
        m_labGold.text = "+" + ModuleGIMainMenu.Instance.m_pveData.m_nSweepRewardGold;
        m_labExp.text = "+" + ModuleGIMainMenu.Instance.m_pveData.m_nSweepRewardExp;
        RewardItem();
    }

    protected override void OnSafeDestroy()
    {
        // Destroys every tracked icon immediately, then clears the list.
        for (int i = 0; i < m_listRewardObj.Count; i++)
        {
            DestroyImmediate(m_listRewardObj[i]);
        }
        m_listRewardObj.Clear();
    }

    public void RewardItem()
    {
        int nCount = m_SweepData.m_listSweepReward.Count;
        for (int i = 0; i < nCount; i++)
        {
            RewardItemData rewardItemData = new RewardItemData(m_SweepData.m_listSweepReward[i].m_nRewardId);
            GameObject obj;
            // An icon already tracked at this index is reconfigured in place. Otherwise a new one
            // is instantiated from REWARD_ITEM_PATH, attached to the grid and named by its index,
            // for example "Item0".
            if (i < m_listRewardObj.Count)
            {
                obj = m_listRewardObj[i];
                TemplateRewardItem rewardItem = obj.GetComponent<TemplateRewardItem>();
                rewardItem.SetRewardAtt(rewardItemData, true, m_SweepData.m_listSweepReward[i].m_nRewardNum, false, string.Empty, true);
            }
            else
            {
				obj = Instantiate(GameDataManager.Instance.LoadObject(REWARD_ITEM_PATH)) as GameObject; 
				UIManager.Instance.Attach(m_gridReward.gameObject, obj);
				obj.transform.name = "Item" + i;
				TemplateRewardItem rewardItem = obj.GetComponent<TemplateRewardItem>();
				rewardItem.SetRewardAtt(rewardItemData, false, 0, false, string.Empty, true);
				rewardItem.SetRewardAtt(rewardItemData, true, m_SweepData.m_listSweepReward[i].m_nRewardNum, false, string.Empty, true);
            }
        }
        // Lays out the grid after every icon has been attached or updated.
        m_gridReward.Reposition();
    }
}
