/*
 * Shows one reward item. ReInit builds a RewardItemData from the item ID and fills the icon from
 * that item's atlas, the rarity frame, a chip marker, a rarity-coloured name and an optional
 * count. The widgets come from the BindTargetAttribute paths on each field, which the BindTarget
 * context menu applies.
 */
using UnityEngine;

public class TemplateDrawItemUI : TemplateBase
{
    #region 成员

    [BindTargetAttribute("MainWidget/ItemFram")]
    public UISprite m_ItemFram;

    [BindTargetAttribute("MainWidget/ItemFram/ItemIcon")]
    public UISprite m_ItemIcon;

    //碎片标记
    [BindTargetAttribute("MainWidget/Piece")]
    public UISprite m_ItemPiece;

    [BindTargetAttribute("MainWidget/ItemName")]
    public UILabel m_ItemName;

    [BindTargetAttribute("MainWidget/ItemNum")]
    public UILabel m_ItemNum;

    public RewardItemData rewardItemData;

    #endregion

    #region 继承函数

    public TemplateDrawItemUI()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    [ContextMenu("BindTarget")]
    void BindTarget()
    {
        BindTargetAttribute.Init(this, "MainWidget/");
    }

    #endregion

    #region 对外接口

    public void Init()
    {
    }

    public void ReInit(int itemID, int itemNum)
    {
        rewardItemData = new RewardItemData(itemID);

        // The atlas is loaded on every call from "Atlas/" plus the item's atlas name.
        m_ItemIcon.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>("Atlas/" + rewardItemData.m_itemInfo.strAtlas);
        m_ItemIcon.spriteName = rewardItemData.strIcon;

        m_ItemFram.spriteName = rewardItemData.strRare;

        // The piece marker is visible only for CHIP items.
        m_ItemPiece.gameObject.SetActive(rewardItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
        m_ItemName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)rewardItemData.m_itemInfo.nRare) + rewardItemData.strName;

        // A count of zero or less leaves the label blank. For example, itemNum 3 becomes "3"
        // inside message format 254.
        if (itemNum > 0)
        {
            string _strPrize = "" + itemNum;
            m_ItemNum.text = string.Format(MessageManager.Instance.GetMessageInfo(254), _strPrize);
        }
        else
        {
            m_ItemNum.text = string.Empty;
        }
    }

    #endregion
}
