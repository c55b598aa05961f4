/*
 * Turns one shop goods config row into display data: item and currency ids, count, price and
 * discount, plus a localized name. It also builds a RewardItemData for both the goods item and the
 * currency item. An unmatched id is logged and leaves zeros and an empty name, with m_nID still
 * holding the requested id.
 */
using UnityEngine;

public class MultiShopItemData {
    public int m_nID; //id 0
    public int m_nItemID;  //道具id 1
    public string m_strItemName;   //道具名字 2
    public int m_nItemNum; //道具数量 3
    public int m_nScoreID;//货币类型 4
    public int m_nScorePrice; //货币价格 5
    public int m_nDiscount; //折扣数 6

    public bool m_isSoldOut;
    public RewardItemData m_ScoreData;
    public RewardItemData m_ItemData;  
    
    public MultiShopItemInfo m_multiShopItemInfo;
    public MultiShopItemData(int nID) {
        Init();
        // Init zeroes m_nID, so this assignment must follow it; the predicate reads m_nID when
        // Find runs.
        m_nID = nID;
        System.Collections.Generic.List<MultiShopItemInfo> listInfo = StaticData.GetDataList<MultiShopItemInfo>(StaticData.DataType.DT_MultiShopItem_Config);
        System.Predicate<MultiShopItemInfo> match = delegate(MultiShopItemInfo info)
        {
            return info.nID == m_nID;
        };
        m_multiShopItemInfo = listInfo.Find(match);
        if (m_multiShopItemInfo == null)
        {
            LogMgr.Log("商店商品不存在id为：" + m_nID, LogType.Log);
            return;
        }
        ReInit();
    }
    private void Init()
    {
        m_nID = 0;
        m_nItemID = 0;
        m_strItemName = string.Empty;
        m_nItemNum = 0;
        m_nScoreID = 0;
        m_nScorePrice = 0;
    }
    private void ReInit() 
    {
        m_nID = m_multiShopItemInfo.nID;
        m_nItemID = m_multiShopItemInfo.nItemID;
        m_nDiscount = m_multiShopItemInfo.nDiscount;
        m_ItemData = new RewardItemData(m_nItemID);    //奖励物品初始化
        // The row holds a localization key, which MultiLanguageMgr resolves to display text.
        m_strItemName = MultiLanguageMgr.Instance.GetStr(m_multiShopItemInfo.strItemName);
        m_nItemNum = m_multiShopItemInfo.nItemNum;
        m_nScoreID = m_multiShopItemInfo.nScoreID;
        // The currency is looked up as an item too, so RewardItemData asserts and logs if the
        // currency id has no item row.
        m_ScoreData = new RewardItemData(m_nScoreID);   //价格道具
        m_nScorePrice = m_multiShopItemInfo.nScorePrice;
    }
}
