/*
 * Fills a decompose preview panel with the up to two resources a card yields when it is broken
 * down. ReInit finds the card by ID in static card data and clears all four labels. Then, for each
 * sell resource above zero, it writes a rarity-coloured name and a price, using message formats
 * 253 and 254.
 */
using System.Collections.Generic;
using UnityEngine;

public class TemplateDecomposeUI : TemplateBase
{
    public UILabel m_Item1Name;

    public UILabel m_Item1Num;

    public UILabel m_Item2Name;

    public UILabel m_Item2Num;

    #region 继承函数

    public TemplateDecomposeUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    [ContextMenu("BindTaget")]
    void BindTarget()
    {
        BindTargetAttribute.Init(this, "MainWidget/");
    }

    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/FramWidget/Label").text = MessageManager.Instance.GetMessageInfo(2961);
    }

    #endregion

    #region 对外接口

    public void ReInit(int CardID)
    {
        List<CardInfo> _lstCard = StaticData.GetDataList<CardInfo>(StaticData.DataType.DT_CardInfo);
        CardInfo cardInfo = _lstCard.Find((CardInfo _info) =>
        {
            return _info.nID == CardID;
        });
        // An unknown ID logs and returns before the labels are cleared, so they keep the previous
        // card's text.
        if (cardInfo == null)
        {
            LogMgr.Log("### 分解物品ID:"+ CardID + "不存在。");
            return;
        }

        // Clearing first keeps an empty slot from showing values left over from an earlier card.
        m_Item1Name.text = string.Empty;
        m_Item2Name.text = string.Empty;
        m_Item1Num.text = string.Empty;
        m_Item2Num.text = string.Empty;

        // A resource ID of zero or less leaves that slot blank. For example, nSell_Resource1 = 0
        // and nSell_Resource2 = 5 fill only the second name and count.
        if (cardInfo.nSell_Resource1 > 0)
        {
            RewardItemData _itemData1 = new RewardItemData(cardInfo.nSell_Resource1);
            // The item's rarity is cast to COLOR_TYPE to get a colour prefix, which goes in front
            // of the name before the whole string is formatted.
            m_Item1Name.text = string.Format(MessageManager.Instance.GetMessageInfo(253), GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_itemData1.m_itemInfo.nRare) + _itemData1.strName);

            m_Item1Num.text = string.Format(MessageManager.Instance.GetMessageInfo(254), cardInfo.nSell_Resource1_Price);
        }

        if (cardInfo.nSell_Resource2 > 0)
        {
            RewardItemData _itemData2 = new RewardItemData(cardInfo.nSell_Resource2);
            m_Item2Name.text = string.Format(MessageManager.Instance.GetMessageInfo(253), GameDefine.GetColorStr((GameDefine.COLOR_TYPE)_itemData2.m_itemInfo.nRare) + _itemData2.strName);

            m_Item2Num.text = string.Format(MessageManager.Instance.GetMessageInfo(254), cardInfo.nSell_Resource2_Price);
        }
    }

    #endregion
}
