/*
 * Fills one reward cell from a RewardItemData: rarity frame, icon, chip marker, name and count,
 * plus optional press-and-hold tips. SetRewardAtt sets the widgets cached in OnSafeAwake and can
 * register OnItemPress. A press then shows item tips for non-chip items, or for chip items spawns
 * a card view of the linked card under the UI root and removes it on release.
 */
using UnityEngine;

public class TemplateRewardItem : TemplateBase
{
    //奖励物品数据
    public RewardItemData m_RewardItemData;

    // Persistence
    private UILabel m_labName;              //名称

    private UILabel m_labNum;               //数量
    private UISprite m_sprRare;             //品质特效
    private UISprite m_sprIcon;             //图标
    private UISprite m_sprPiece;            //碎片标记
    private GameObject m_objCardView;           //创建的卡牌view

    public TemplateRewardItem()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        m_labName = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NameLab");
        m_labNum = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/NumLab");
        m_sprIcon = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/RewardIcon");
        m_sprRare = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/RewardRare");
        m_sprPiece = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/Piece");
    }

    public void SetRewardAtt(RewardItemData data, bool isShowNum = false, int nNum = 0, bool displayName = true, string atlasName = "" ,bool displayTips = true)
    {
        m_RewardItemData = data;
        // Without item info nothing is changed and no press handler is registered, so the earlier
        // content stays.
        if (m_RewardItemData.m_itemInfo == null)
            return;
        m_sprPiece.gameObject.SetActive(m_RewardItemData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.CHIP);
        m_sprRare.spriteName = m_RewardItemData.strRare;

        // Uses the item's own atlas unless the caller names another one.
        if (string.IsNullOrEmpty(atlasName))
        {
            MGUtility.ChangeAtlas(m_sprIcon, m_RewardItemData.m_itemInfo.strAtlas, m_RewardItemData.strIcon);
        }
        else
        {
            MGUtility.ChangeAtlas(m_sprIcon, atlasName, m_RewardItemData.strIcon);
        }
        // Item ids 710011 to 710016 take the CardBuild2 atlas and a sprite named "1" plus the
        // second character of strIcon, e.g. "a5" gives "15". strIcon needs at least two characters
        // here.
        if(m_RewardItemData.m_itemInfo.nID > 710010 && m_RewardItemData.m_itemInfo.nID < 710017)
	        MGUtility.ChangeAtlas(m_sprIcon, "CardBuild2", "1" + m_RewardItemData.strIcon[1]);
        // With isShowNum the count label shows nNum and the name is optional. Without it, the name
        // text is always set but its active state is left as it was, and the count is hidden.
        if (isShowNum)
        {
            m_labNum.gameObject.SetActive(true);
            m_labName.gameObject.SetActive(displayName);
            if (displayName)
            {
                // The item's nRare is cast to COLOR_TYPE to pick the name's color prefix.
                m_labName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)
                    m_RewardItemData.m_itemInfo.nRare) + m_RewardItemData.strName;
            }
            m_labNum.text = nNum.ToString();
        }
        else
        {
            m_labName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)m_RewardItemData.m_itemInfo.nRare) + m_RewardItemData.strName;
            m_labNum.gameObject.SetActive(false);
        }
        if (displayTips)
        {
            UIEventListener.Get(gameObject).onPress = OnItemPress;
        }
    }

    void OnItemPress(GameObject obj, bool state)
    {
        if (m_RewardItemData.m_itemInfo.itemType != ItemInfo.ITEM_TYPE.CHIP)
        {
            if (state)
            {
                if(m_RewardItemData != null)
                    TipsManager.Instance.ShowItemTips(m_RewardItemData.m_itemInfo, gameObject);
            }
            else
            {
                TipsManager.Instance.Hide();
            }
        }
        else
        {
            // The card comes from contactitem; with no matching card a press does nothing.
            CardInfo targetCard = null;
            StaticData.ms_cardConfigDic.TryGetValue(m_RewardItemData.m_itemInfo.contactitem, out targetCard);
            if(targetCard == null)
                return;
            if (state)
            {
                if (m_objCardView != null)      //防止提示界面出现瞬间消失的情况
                    return;
                GameObject obj1 = GameDataManager.Instance.LoadObject(@"Prefab/UI/TemplateUI/ShopUI/CardView") as GameObject;
                // Parented under the object at /UI Root, not under this cell, so it is not clipped
                // by the reward layout.
                m_objCardView = NGUITools.AddChild(GameObject.Find("/UI Root"), obj1);
                TemplateCardView tempCardView = m_objCardView.GetComponent<TemplateCardView>();
                tempCardView.DisplayCard(targetCard.nID);
            }
            else
            {
                // Release destroys the view and clears the field, so the next press can create a
                // new one.
                GameDataManager.Instance.DestroyObject(m_objCardView);
                m_objCardView = null;
            }
        }
    }
}
