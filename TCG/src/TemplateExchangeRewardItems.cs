/*
 * Fills a reward popup grid from a list of reward entries and picks a display by id range. Ids
 * strictly between 10000 and 20000 become small card previews. Pressing one opens a full card
 * view, and releasing it removes the view. Every other id becomes a reward item row that is given
 * its reward count. Both buttons just destroy the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateExchangeRewardItems : TemplateBase
{
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward2";

    #region UI引用
    private UIGrid m_gridReward;
    private GameObject m_objBackBtn;
    private GameObject m_objFinishBtn;
    #endregion

    GameObject m_obj;
    
    private GameObject m_CardPath;
    private GameObject m_CardViewPath;

    #region OnAwake和OnStart

    public TemplateExchangeRewardItems()
        : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        m_obj = gameObject;

        m_gridReward = MGUtility.GetCompt<UIGrid>(m_obj, "RewardScrollView/RewardGrid");
        m_objBackBtn = MGUtility.GetObj(m_obj, "BackBtn");
        m_objFinishBtn = MGUtility.GetObj(m_obj, "GetRewardBtn");
        // The two card prefabs are loaded once here and reused for every card reward in
        // SetRewardInfo.
        m_CardPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
        m_CardViewPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject> ("Prefab/UI/TemplateUI/ShopUI/CardView");
        RespondButtonClick(m_objFinishBtn, (obj) => { DestroyImmediate(gameObject); });
        RespondButtonClick(m_objBackBtn, (obj) => { DestroyImmediate(gameObject); });
    }
    #endregion

    #region 描述界面

    /// <summary>
    /// 兑换描述
    /// </summary>
    public void SetRewardInfo(List<RewardObjectData> listRewardData)
    {
        for (int i = 0; i < listRewardData.Count; i++)
        {
            int rewardid = listRewardData[i].m_nRewardId;
            // Both bounds are exclusive: 10001 takes the card path, while 10000 and 20000 fall to
            // the item path.
            if (rewardid > 10000 && rewardid < 20000)
            {

                CardInfo CardInfo = null;
                StaticData.ms_cardConfigDic.TryGetValue(rewardid, out CardInfo);
           
                GameObject cardObj = Instantiate(m_CardPath) as GameObject;
                m_gridReward.AddChild(cardObj.transform);

                BaseArrayCard baseCard = cardObj.GetComponent<BaseArrayCard>();
                UIButtonScale buttscale = baseCard.GetComponent<UIButtonScale>();
                // Button scaling is turned off when present, so pressing the small card does not
                // scale it.
                if (buttscale != null)
                    buttscale.enabled = false;
                baseCard.SetArrayCardData(rewardid, 0, false);


                m_gridReward.AddChild(cardObj.transform);

                cardObj.transform.localPosition = Vector3.zero;
                // Previews are shrunk to 0.4 of their prefab size to fit the grid.
                cardObj.transform.localScale = Vector3.one * 0.4f;

                UIEventListener cardListener = UIEventListener.Get(baseCard.gameObject);
                // These locals are created anew for each loop pass, so every card's press handler
                // keeps its own open flag and view.
                bool isCardViewDisplayed = false;
                TemplateCardView cardView = null;

                cardListener.onPress += (go, state) =>
                    {
                        if (state)
                        {
                            // A repeated press-down while this card's view is open is ignored, so
                            // at most one view exists per card.
                            if (isCardViewDisplayed)
                                return;
                            isCardViewDisplayed = true;
                            GameObject CardView = Instantiate(m_CardViewPath) as GameObject;
                            // The view is parented to the open LayoutShopUI, not to this popup,
                            // and is reset to its origin at full scale.
                            CardView.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().gameObject.transform;

                            CardView.transform.localPosition = Vector3.zero;
                            CardView.transform.localScale = Vector3.one;
                            cardView = CardView.GetComponent<TemplateCardView>();

                            // 展示卡牌
                            cardView.DisplayCard(rewardid);

                        }
                        else
                        {
                            isCardViewDisplayed = false;
                            // On release, the view made by the last press-down is destroyed and
                            // the flag is cleared for the next press.
                            Destroy(cardView.gameObject);
                        }
                    };

            }
            else
            {
                // The prefab is loaded anew for each non-card entry, and the row is given
                // m_nRewardNum along with the item's atlas.
                GameObject item = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(REWARD_ITEM_PATH)) as GameObject;
                TemplateRewardItem rewardItem = item.GetComponent<TemplateRewardItem>();
                RewardItemData rewardData = new RewardItemData(listRewardData[i].m_nRewardId);
                rewardItem.SetRewardAtt(rewardData, true, listRewardData[i].m_nRewardNum, true, rewardData.m_itemInfo.strAtlas, true);
                item.name = "TemplateItem";
                Singleton<UIManager>.Instance.Attach(m_gridReward.gameObject, item);
            }
        }
        // The grid lays out all added children once, after every entry has been added.
        m_gridReward.Reposition();
    }

    #endregion
}
