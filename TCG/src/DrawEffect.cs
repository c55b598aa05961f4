/*
 * Keeps draw effect rows in a shared static three-level dictionary and finds the effect for a
 * dropped item and count. GetDrawEffectWithID scans each outer entry for an inner dictionary
 * holding the item ID, then tries the count key within it, returning the first hit. ClearDic
 * empties the shared table.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawEffect
{
    public DrawEffect()
    {
    }

    /// <summary>
    /// The middle key is the item ID and the inner key is the drop count, as GetDrawEffectWithID
    /// reads them.
    /// </summary>
    public static Dictionary<int, Dictionary<int, Dictionary<int, DrawEffect>>> mulKeyDrawEffectList = new Dictionary<int, Dictionary<int, Dictionary<int, DrawEffect>>>();

    public static void ClearDic()
    {
        mulKeyDrawEffectList.Clear();
    }

    public static DrawEffect GetDrawEffectWithID(CardShopInfo cardShopInfo, int itemID, int num)
    {
        DrawEffect drawEffect = null;
        foreach (var kvp in mulKeyDrawEffectList)
        {
            if (kvp.Value.ContainsKey(itemID))
            {
                LogMgr.Log(kvp.Value.Keys, LogType.Log);
                LogMgr.Log(kvp.Value[itemID].Keys, LogType.Log);
                LogMgr.Log(kvp.Value[itemID].Values, LogType.Log);
                // If the item is present but the count is not, drawEffect stays null and the scan
                // continues with later outer entries.
                kvp.Value[itemID].TryGetValue(num, out drawEffect);
                if (drawEffect != null)
                {
                    return drawEffect;
                }
            }
        }
        // Reached only when nothing matched; the assert reports the pack ID and item ID, and null
        // is returned.
        UAssert.Assert(drawEffect != null, "卡包id:" + cardShopInfo.ID, "物品id:" + itemID, "的特效效果,在抽卡掉了表中找不到");
        return drawEffect;
    }
    /// <summary>
    /// 唯一ID
    /// </summary>
    /// <value>The I.</value>
    public int ID { get; private set; }
    /// <summary>
    /// 掉落表
    /// </summary>
    /// <value>The pool I.</value>
    public int PoolID { get; private set; }
    /// <summary>
    /// 掉落数量：本次抽卡池掉落“2”张，则可以从掉落表（NumStart<=NUM<=NumEnd）中随机取出道具掉落
    /// </summary>
    /// <value>The num.</value>
    public int Num { get; private set; }
    /// <summary>
    /// 掉落物品ID
    /// </summary>
    /// <value>The item I.</value>
    public int ItemID { get; private set; }
    /// <summary>
    /// 特效等级
    /// </summary>
    /// <value>The S e_ level.</value>
    public int SE_Level { get; private set; }
    /// <summary>
    /// 解析
    /// </summary>
    public void Parse(tcgData.DrawPoolConfig sData)
    {
        ID = sData.ID;
        PoolID = sData.ID;
        SE_Level = sData.SE_Level;
        ItemID = sData.ItemID;
        Num = sData.Number;
    }

}
