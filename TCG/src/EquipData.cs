/*
 * Combines two config rows that share one id, the equipment row and the item row, into display
 * strings. Name, icon, atlas and rarity come from the item row, and the description comes from the
 * equipment row. Both rows must exist; if either is missing, or the id is 0, all five strings stay
 * empty.
 */
using UnityEngine;

public class EquipData {

    public EquipInfo m_equipInfo;   //法宝数据结构
    public ItemInfo m_itemInfo;     //道具数据结构
    /// <summary>
    /// Private, so only this class reads the requested id.
    /// </summary>
    private int m_nID;                  //装备ID
    public string m_strEquipName;       //法宝名称
    public string m_strEquipIcon;       //法宝图片
    public string m_strEquipAtlas;      //法宝图集
    public string m_strEquipDes;        //法宝描述
    public string m_strEquipRare;       //稀有度
    public EquipData(int nID) {
        Init();
        if (nID == 0) {
            return;
        }
        m_nID = nID;
        System.Collections.Generic.List<EquipInfo> listEquipInfo = StaticData.GetDataList<EquipInfo>(StaticData.DataType.DT_Equip_Config);
        m_equipInfo = listEquipInfo.Find(delegate(EquipInfo _info)
        {
          return _info.nID == m_nID;
        });
        // Both lookups run before either result is checked, so a row that is found stays in its
        // public field even when the other one is missing.
        System.Collections.Generic.List<ItemInfo> listItem = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
        m_itemInfo = listItem.Find(delegate(ItemInfo _iteminfo)
        {
          return _iteminfo.nID == m_nID;
        });
        if (m_equipInfo == null){
          return;    
        }
        if (m_itemInfo == null) {
            return;
        }
        ReInit();
    }
    private void Init() {
        m_strEquipName = string.Empty;
        m_strEquipIcon = string.Empty;
        m_strEquipAtlas = string.Empty;
        m_strEquipDes = string.Empty;
        m_strEquipRare = string.Empty;
    }
    private void ReInit(){
        m_strEquipName = m_itemInfo.strName;
        m_strEquipIcon = m_itemInfo.strIcon;
        m_strEquipAtlas = m_itemInfo.strAtlas;
        m_strEquipDes = m_equipInfo.strEduipDes;
        // Rarity is kept as the config number written as text.
        m_strEquipRare = m_itemInfo.nRare.ToString();
    }
}
