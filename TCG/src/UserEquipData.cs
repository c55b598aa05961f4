/*
 * Holds the player's equipment lookup tables and item bags. UserEquipData is a set of containers
 * that Clear empties together. ItemsBag stores item counts by id and checks each id against
 * StaticData.ms_itemInfoDic. It raises UI_REFRESH_ITEM after each accepted change and keeps a
 * sorted list of equipment ids, rebuilt lazily when a dirty flag is set.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 用户装备数据
/// </summary>
public class UserEquipData
{
    public Dictionary<int, ArrayList> m_dicEquipTypeForKey = new Dictionary<int, ArrayList>();  // 装备所有的装备类型
    public List<ItemsBag> m_listOwnEquipInfo = new List<ItemsBag>();                                        // 用户拥有的装备列表
    public List<int> m_listStartEquip = new List<int>();
    public List<int> m_listEquip = new List<int>();
    public Dictionary<int, ArrayList> m_dicEquipLine = new Dictionary<int, ArrayList>();                    // 装备每种类型所属的装备的序列

    public Dictionary<int, ArrayList> m_dicBaseEquipTypeForKey = new Dictionary<int, ArrayList>();       // 英雄身上自带的装备列表

    public UserEquipData() { }

    public void Clear()
    {
        m_dicEquipTypeForKey.Clear();
        m_listOwnEquipInfo.Clear();
        m_listStartEquip.Clear();
        m_listEquip.Clear();
        m_dicEquipLine.Clear();
        m_dicBaseEquipTypeForKey.Clear();
    }
}

public class ItemsBag
{
    private Dictionary<int, int> m_Items = new Dictionary<int, int>();
    private List<int> m_equipList = new List<int>();
    /// <summary>
    /// True when the cached equipment list may be out of date; it starts true so that the first
    /// AllEquip read builds the list.
    /// </summary>
    private bool dirty = true;//用来标记

    public ItemsBag() { }

    public int getItemNum(int itemId)
    {
        if (m_Items.ContainsKey(itemId))
        {
            return m_Items[itemId];
        }
        return 0;
    }

    public void setItemNum(int itemId, int itemNum)
    {
        ItemInfo sData = null;
        StaticData.ms_itemInfoDic.TryGetValue(itemId, out sData);
        // Unknown ids are logged and ignored, and no refresh event is sent.
        if (sData == null)
        {
            LogMgr.Log("item id error : id = " + itemId, UnityEngine.LogType.Log);
            return;
        }
        // Only equipment changes mark the cache stale, because other items never appear in
        // AllEquip.
        if (sData.itemType == ItemInfo.ITEM_TYPE.EQUIP)
        {
            dirty = true;
        }
        // A count of zero or less removes the entry, after which getItemNum returns 0.
        if (itemNum <= 0)//移除
        {
            m_Items.Remove(itemId);
        }
        else
        {
            m_Items[itemId] = itemNum;
        }
        EventManager.SendEvent(GameEvent.EventType.UI_REFRESH_ITEM);
    }

    /// <summary>
    /// The dirty flag is set here, so the next read of AllEquip rebuilds the equipment list
    /// after the clear.
    /// </summary>
    public void Clear()
    {
        m_Items.Clear();
        dirty = true;
    }
    /// <summary>
    /// Returns the cached list itself, which is cleared and refilled on the next rebuild. Example:
    /// a bag holding {5:1, 2:3}, where both ids are equipment, yields [2, 5].
    /// </summary>
    public List<int> AllEquip
    {
        get
        {
            if (dirty)
            {
                m_equipList.Clear();
                foreach (KeyValuePair<int,int> item in m_Items)
                {
                    // Ids without static data are skipped.
                    if (StaticData.ms_itemInfoDic.ContainsKey(item.Key))
                    {
                        ItemInfo sData = StaticData.ms_itemInfoDic[item.Key];
                        if (sData.itemType == ItemInfo.ITEM_TYPE.EQUIP)
                        {
                            m_equipList.Add(item.Key);
                        }
                    }
                }
                m_equipList.Sort();
                dirty = false;
            }

            return m_equipList;
        }
    }


}
