/*
 * Wraps one item config row by id and exposes its rarity, name and icon as strings. A missing row
 * triggers an assertion and a log. An id of 0 also leaves the strings empty, even when a row with
 * id 0 exists.
 */
using UnityEngine;

public class RewardItemData  {
    // Reward ids that TemplateBattleEnd picks an icon by: the gold and item ids of GameDefine.SpecialIconType.
    public enum REWARD_TYPE { GOLD_TYPE = (int)GameDefine.SpecialIconType.GOLD, ITEM_TYPE = (int)GameDefine.SpecialIconType.Other_Item }

    /// <summary>
    /// Set only in the constructor; null when no row matches.
    /// </summary>
    public ItemInfo m_itemInfo { get; private set; }    //数据结构
    public int m_nID;               //物品ID
    public string strRare;                //稀有度
    public string strName;                //名字
    public string strIcon;                    //图片
    public RewardItemData(int nID) {
        Init();
        m_nID = nID;
      System.Collections.Generic.List<ItemInfo> listInfo = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
      m_itemInfo = listInfo.Find(delegate(ItemInfo _info)
      {
          return _info.nID == m_nID;
      });
      // The assertion message is passed as separate string parts that include the id.
      UAssert.Assert(m_itemInfo != null, new string[] { "奖励物品不存在 ", "id:", nID.ToString() });
       if (m_itemInfo == null){
            LogMgr.Log("### 物品ID:"+nID + "没有找到。", LogType.Log);
            return;
        }
        // Zero is checked only after the lookup, so an id of 0 without a row still asserts and
        // logs.
        if (m_nID == 0) {
            return;
        }
        ReInit();
    }
    private void Init() {
        strRare = string.Empty;
        strName = string.Empty;
        strIcon = string.Empty;
    }
    private void ReInit() {
        // Rarity is the config number written as text.
        strRare = m_itemInfo.nRare.ToString();
        strName = m_itemInfo.strName;
        strIcon = m_itemInfo.strIcon;
    }
}
