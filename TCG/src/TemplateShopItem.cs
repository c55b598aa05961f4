/*
 * Shows one shop entry that is bought with score. OnSafeAwake caches the labels and sprites.
 * SetShopItemInfo fills them from a MultiShopItemData, computes the discounted price and applies
 * the sold-out look, and it must run before a click means anything. A click on the background does
 * nothing for a sold-out item, shows an error when the current score is too low, or otherwise
 * opens a purchase confirmation window that carries the same item data.
 */
using UnityEngine;

public class TemplateShopItem : TemplateBase
{
	private const string BUY_SHOP_ITEM = "Prefab/UI/TemplateUI/ShopForAllUI/TemplateCheckBuyItemUI";
	
    private UILabel m_labItemName;
    private UILabel m_labItemNum;
    private UILabel m_labScoreNum;

    private UISprite m_sprScoreIcon;
    private UISprite m_sprTipsIcon;
    private UISprite m_sprItemIcon;
    private UISprite m_sprItemRare;
    private UISprite m_sprItemPiece;

    private UISprite m_btnItemBg;
    private UISprite m_sprItemBgLine;
    private UISprite m_sprSoldOut;

    private UILabel m_labDiscount;

    /// <summary>
    /// The price after any discount, kept for the affordability checks in the label colour and in
    /// OnClickShopItem.
    /// </summary>
    private float m_nTrueScore;
    /// <summary>
    /// Set only by RefreshItemState. While true, purchase clicks are ignored.
    /// </summary>
    private bool m_isSoldOut;
    private MultiShopItemData m_multiShopItemData;

    private GameObject m_obj;
    public TemplateShopItem() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_labItemName = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/ItemName");
        m_labItemNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ItemWidget/NumLab");
        m_labScoreNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ScoreWidget/ScoreNeedNum");

        m_sprScoreIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ScoreWidget/ScoreIcon");
        m_sprTipsIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/TipsIcon");
        m_sprItemIcon = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemIcon");
        m_sprItemRare = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/ItemRare");
        m_sprItemPiece = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ItemWidget/Piece");
        m_sprSoldOut = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/SoldoutIcon");

        m_btnItemBg = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/Background");
        m_sprItemBgLine = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/Background/InFram");

        m_labDiscount = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/TipsIcon/Label");

        RespondButtonClick(m_btnItemBg.gameObject, OnClickShopItem);
    }

    public void SetShopItemInfo(MultiShopItemData multiShopItemData)
    {
        m_multiShopItemData = multiShopItemData;
        m_labItemName.text = m_multiShopItemData.m_strItemName;
        m_labItemNum.text = m_multiShopItemData.m_nItemNum.ToString();
        m_sprScoreIcon.spriteName = m_multiShopItemData.m_ScoreData.strIcon;

        m_sprItemIcon.spriteName = m_multiShopItemData.m_ItemData.strIcon;
        m_sprItemRare.spriteName = m_multiShopItemData.m_ItemData.strRare;

        // A nonzero discount is a fraction of ten: a price of 200 with discount 8 gives 200 * 8 /
        // 10 = 160. With a zero discount, the discount badge is hidden and the full price is used.
        if (m_multiShopItemData.m_nDiscount != 0)
        {
            m_labDiscount.text = m_multiShopItemData.m_nDiscount.ToString();
            m_nTrueScore = m_multiShopItemData.m_nScorePrice * m_multiShopItemData.m_nDiscount / 10.0f;
        }
        else
        {
            m_sprTipsIcon.gameObject.SetActive(false);
            m_nTrueScore = m_multiShopItemData.m_nScorePrice;
        }
        // The price gets the red colour code when it is above the current team-battle score, and
        // the white one otherwise.
        m_labScoreNum.text = m_nTrueScore > ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore ? GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + m_nTrueScore.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_WHITE) + m_nTrueScore.ToString();
        // The piece marker is shown only for CHIP items.
        m_sprItemPiece.gameObject.SetActive(m_multiShopItemData.m_ItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
        RefreshItemState(multiShopItemData.m_isSoldOut);
    }

    /// <summary>
    /// Records the sold-out flag and grays every text and sprite of the entry to match it.
    /// </summary>
    private void RefreshItemState(bool isSoldOut)
    {
        m_isSoldOut = isSoldOut;
        m_sprSoldOut.gameObject.SetActive(isSoldOut);
        m_labItemName.Gray = isSoldOut;
        m_labItemNum.Gray = isSoldOut;
        m_labScoreNum.Gray = isSoldOut;
        m_sprScoreIcon.Gray = isSoldOut;
        m_sprItemIcon.Gray = isSoldOut;
        m_sprItemPiece.Gray = isSoldOut;
        m_sprItemRare.Gray = isSoldOut;
        m_btnItemBg.Gray = isSoldOut;
        m_sprItemBgLine.Gray = isSoldOut;
    }
    
    /// <summary>
    /// Grays only the icon, rarity frame and background. It leaves m_isSoldOut untouched, so clicks
    /// still go through.
    /// </summary>
    public void AlreadyBuyInfo()
    {
        m_sprItemIcon.Gray = true;
        m_sprItemRare.Gray = true;
        m_btnItemBg.Gray = true;
    }

    private void OnClickShopItem(GameObject obj)
    {
        if (m_isSoldOut)
        {
            return;
        }
        // Shows an error confirmation instead of the purchase window when the player cannot afford
        // the item.
        if (m_nTrueScore > ModuleGIMainMenu.Instance.m_teamBattleData.m_nCurScore)
        {
            UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1017, null, null);
            return;
        }

		GameObject objWindow = Instantiate(GameDataManager.Instance.LoadObject(BUY_SHOP_ITEM)) as GameObject; 
		objWindow.name = "TemplateCheckBuyItemUI";
		// The confirmation window is attached to the object three levels above this item, and its
		// depth is set to this item's depth plus three.
		UIManager.Instance.Attach(transform.parent.parent.parent.gameObject, objWindow);
		TemplateBuyMultiShopItem test = objWindow.GetComponent<TemplateBuyMultiShopItem>();
		test.SetParentDepth(m_nDepth+3);
		test.SetBuyShopItem(m_multiShopItemData);
    }

}
