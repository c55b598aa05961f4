/*
 * One item definition: ID, rarity, icon and atlas, type, a PurposeItem link, and source IDs. Name
 * and description hold localization keys resolved on each read. Items come either from an
 * ItemConfig row through Parse or from the six-argument constructor, which leaves nRare,
 * contactitem and sources at their defaults.
 */
using UnityEngine;
using System.Collections;

public class ItemInfo
{
    /// <summary>
    /// 物品类型
    /// </summary>
    public enum ITEM_TYPE : int
    {
        ITEM = 0,//道具
        EQUIP = 1, //装备
        CHIP = 2,         //碎片
        BUILD = 3,         //建筑
        Currency = 4,         //货币
    }

    public int nID;
    public int nRare;
    private string _strNameKey;
    public string strName
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strNameKey);
        }
    }
    public string strIcon;

    public string strAtlas;
    private string _strDesKey;
    public string strDes
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(_strDesKey);
        }
    }
    public ITEM_TYPE itemType;
	public int contactitem;

    /// <summary>
    /// Holds boxed int source IDs, filled by Parse from the comma-separated Source column.
    /// </summary>
    public System.Collections.ArrayList m_listGetWayBatID;

    public ItemInfo()
    {
        m_listGetWayBatID = new System.Collections.ArrayList();
    }

	public ItemInfo(int id, string nameKey, string atlas, string icon, string descKey, ITEM_TYPE type)
    {
        nID = id;
        _strNameKey = nameKey;
        strAtlas = atlas;
        strIcon = icon;
        _strDesKey = descKey;
        itemType = type;
        m_listGetWayBatID = new System.Collections.ArrayList();
    }

    public void Parse(tcgData.ItemConfig sData)
    {
        this.nID = sData.ID;
        this.nRare = sData.Rare;
        this._strNameKey = sData.ItemName;
        this.strIcon = sData.Icon;
        // A null or empty Altas column becomes string.Empty, so strAtlas is never null after
        // Parse.
        this.strAtlas = string.IsNullOrEmpty(sData.Altas) ? string.Empty : sData.Altas;
        this._strDesKey = sData.ItemComment;
        // The cast does not check the range, so an unlisted number is kept as is.
        this.itemType = (ITEM_TYPE)sData.ItemType;
		this.contactitem = sData.PurposeItem;
        string strSource = sData.Source;
        if (strSource != null)
        {
            // "101,,205" adds 101 and 205 and skips the empty piece. A non-numeric piece makes
            // int.Parse throw after earlier IDs were added, and a second Parse appends to the
            // existing list.
            string[] strTemp = strSource.Split(',');

            for(int i = 0; i < strTemp.Length; i++)
            {
                if (strTemp[i] == null || strTemp[i] == string.Empty)
                {
                    continue;
                }

                int nStrId = int.Parse(strTemp[i]);

                m_listGetWayBatID.Add(nStrId);
            }
        }
            
    }
}
