/*
 * Shows a purchase popup for one multi-shop item. OnSafeAwake caches the sprites and labels under
 * MainWidget by path, wires the OK and back buttons, and subscribes to the UI_TEAM_REFRESH_SHOP
 * event, which OnSafeDestroy unsubscribes. SetBuyShopItem writes into the cached widgets, so it
 * has to run after awake. The popup destroys its own game object either when the back button is
 * clicked or when the refresh-shop event fires.
 */
using UnityEngine;

/// <summary>
/// 多倍活动中购买卡牌
/// </summary>
public class TemplateBuyMultiShopItem : TemplateBase
{
    private UISprite m_sprBack;
    private UISprite m_sprOK;
    private UISprite m_sprItemIcon;
    private UISprite m_sprItemRare;
    private UISprite m_sprItemPiece;
    private UISprite m_sprMoneyIcon;

    private UILabel m_labItemName;
    private UILabel m_labItemNum;
    private UILabel m_labItemPrice;

    /// <summary>
    /// Holds the item last passed to SetBuyShopItem and stays null until then.
    /// </summary>
    private MultiShopItemData m_shopItemData = null;

    private GameObject m_obj;

    public TemplateBuyMultiShopItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    protected override void OnSafeAwake()
    {
        m_obj = base.gameObject;

        m_sprOK = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/OKBtn");
        m_sprBack = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/BackBtn");
        m_sprItemIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemIcon");
        m_sprItemRare = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemRare");
        m_sprItemPiece = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/Piece");
        m_sprMoneyIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ScoreWidget/ScoreIcon");

        m_labItemName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ItemName");
        m_labItemNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/NumLab");
        m_labItemPrice = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ScoreWidget/ScoreNeedNum");

        RespondButtonClick(m_sprOK.gameObject, OnClickBuyShopItem);
        RespondButtonClick(m_sprBack.gameObject, OnClickCloseWindow);

        // The subscription made here is removed in OnSafeDestroy, so it lasts exactly as long as
        // this object.
        EventManager.RegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnBuySuccess);
    }
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_TEAM_REFRESH_SHOP, OnBuySuccess);
    }
    private void OnClickBuyShopItem(GameObject obj)
    {
    }
    /// <summary>
    /// 购买成功回调
    /// </summary>
    /// <param name="args"></param>
    private void OnBuySuccess(params object[] args)
    {
        // Any UI_TEAM_REFRESH_SHOP event closes the popup, whatever arguments it carries.
        DestroyImmediate(gameObject);
    }
    // 关闭窗口
    private void OnClickCloseWindow(GameObject obj)
    {
        DestroyImmediate(gameObject);
    }
    public void SetBuyShopItem(MultiShopItemData shopItemData)
    {
        m_shopItemData = shopItemData;
        m_sprItemIcon.spriteName = m_shopItemData.m_ItemData.strName;
        m_sprItemRare.spriteName = m_shopItemData.m_ItemData.strRare;
        // The piece overlay is shown only for chip-type items and is hidden for every other item
        // type.
        m_sprItemPiece.gameObject.SetActive(m_shopItemData.m_ItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);

        m_labItemName.text = m_shopItemData.m_strItemName;
        m_labItemNum.text = m_shopItemData.m_nItemNum.ToString();
        m_labItemPrice.text = m_shopItemData.m_nScorePrice.ToString();
        m_sprMoneyIcon.spriteName = m_shopItemData.m_ScoreData.strIcon;
    }
}
