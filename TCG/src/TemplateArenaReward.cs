/*
 * Displays an arena run's rewards in five fixed slots. Each slot gets an item or card widget and
 * an Animator whose State integer selects an effect tier. OnSafeAwake caches the slots and wires
 * the OK, back-background and share buttons. OnShowArenaRewardAtt then fills the slots from
 * m_arenaData.m_listReward, and OpenRewardAni enables their animators. While filling, it records
 * the rarest card of rarity 4 or more as the share card when the run had six or more wins, and
 * SetShareState reads that choice.
 */
using UnityEngine;

public class TemplateArenaReward : TemplateBase
{
    const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI";
    const string BASE_ARRAYCARD_PATH = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
    
    /// <summary>
    /// The category ReturnEffectNum uses to pick its count thresholds; NONE and CARD fall to the
    /// default tier 1 there.
    /// </summary>
    public enum REWARD_TYPE
    {
        NONE,
        ITEM,
        CARD,
        TICKET,
        GOLD,
    }
    UILabel m_labOK;
    GameObject m_btnOK;
    GameObject m_shareWidget;
    
    /// <summary>
    /// Slot roots named "01" to "05" under ArenaRewardWidget; reward i goes into slot i.
    /// </summary>
    GameObject[] m_objArenaRewardItem = new GameObject[5];
    Animator[] m_aniRewardItem = new Animator[5];

	/// <summary>
	/// The card preview shown while a reward card is held; while it is non-null, another press
	/// opens nothing.
	/// </summary>
	private GameObject cardViewObj;
    /// <summary>
    /// The card id offered for sharing; 0 means no card qualified.
    /// </summary>
    int m_nShareCardID;
	
    public TemplateArenaReward()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    protected override void OnSafeAwake()
    {
        for (int i = 0; i < 5; i++)
        {
            m_objArenaRewardItem[i] = MGUtility.GetObj(gameObject, "MainWidget/ArenaRewardWidget/0" + (i + 1).ToString());
            m_aniRewardItem[i] = m_objArenaRewardItem[i].GetComponent<Animator>();
        }
        m_btnOK = MGUtility.GetObj(gameObject, "MainWidget/OKBtn");
        m_shareWidget = MGUtility.GetObj(gameObject, "MainWidget/ShareContainer");
        m_shareWidget.SetActive(false);

        m_labOK = MGUtility.GetCompt<UILabel>(m_btnOK, "Label");
        RespondButtonClick(m_btnOK, OnClickOK);
        RespondButtonClick(MGUtility.GetObj(m_shareWidget, "ShareBtn"), OnClickShare);
		RespondButtonClick("MainWidget/BackBG", OnClickOK);
    }
    protected override void OnSafeStart()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(1901);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ShareContainer/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(205);

        
    }
    public void OnShowArenaRewardAtt()
    {
        // Reset so the share pick reflects only this reward list.
        m_nShareCardID = 0;
        int maxRare = 0;
        m_labOK.text = MessageManager.Instance.GetMessageInfo(404);
        for (int i = 0; i < Globals.Instance.m_arenaData.m_listReward.Count; i++)
        {
            int nItemID = Globals.Instance.m_arenaData.m_listReward[i].m_nRewardId;
            int nNum = Globals.Instance.m_arenaData.m_listReward[i].m_nRewardNum;
            Debug.Log("奖励物品id：" + nItemID);

            GameObject obj = null;
            int effectNum = 0;
            //是道具不是卡
            if (!StaticData.ms_cardConfigDic.ContainsKey(nItemID))
            {
                // For item rewards, the effect tier comes from the item's type or id and the
                // reward count.
                RewardItemData rewardData = new RewardItemData(nItemID);
                obj = (GameObject)GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(REWARD_ITEM_PATH));
                obj.name = "TemplateDrawItemUI";

                TemplateDrawItemUI itemInfo = obj.GetComponent<TemplateDrawItemUI>();
                // A missing config row ends the whole method, so later rewards stay unplaced and
                // the share widget line is not reached.
                if (rewardData.m_itemInfo == null)
                {
                    LogMgr.Log("配的奖励Item配表里找不到，ID是：" + rewardData.m_nID, LogType.Log);
                    return;
                }
                effectNum = ReturnItemEffect(rewardData, nNum);
                itemInfo.ReInit(nItemID, nNum);

            }
            else
            {
                CardInfo cardInfo;
                StaticData.ms_cardConfigDic.TryGetValue(nItemID, out cardInfo);
                if (cardInfo == null)
                {
                    LogMgr.Log("配的奖励卡牌配表里找不到，ID是：" + nItemID, LogType.Log);
                    return;
                }

                obj = (GameObject)GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BASE_ARRAYCARD_PATH));
                obj.name = "TemplateBaseArrayCard";

                // Only rarity 4 or more with six or more wins can become the share card. A pick is
                // replaced only by a strictly higher rarity, so on a tie the first card stays.
                if (cardInfo.nRare >= 4)
                {
                    if (cardInfo.nRare > maxRare && Globals.Instance.m_arenaData.m_nWin >= 6)
                    {
                        m_nShareCardID = cardInfo.nID;
                        maxRare = cardInfo.nRare;
                    }
                }
                effectNum = ReturnEffectRare(cardInfo.nRare);


                BaseArrayCard baseArrayCard = obj.GetComponent<BaseArrayCard>();
                baseArrayCard.SetArrayCardData(cardInfo.nID);
                // The card starts turned 90 degrees about Y.
                obj.transform.eulerAngles = new Vector3(0, 90, 0);

                // Pressing opens a CardView over this template and releasing destroys it, so the
                // preview lasts only while the card is held.
                UIEventListener.Get(obj).onPress = (GameObject go, bool state) =>
                {
                    if (state)
                    {
                        if (cardViewObj != null)
                        {
                            return;
                        }

                        GameObject templateObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>
                        ("Prefab/UI/TemplateUI/ShopUI/CardView");
                        cardViewObj = NGUITools.AddChild(gameObject, templateObject);
                        var cardId = cardViewObj.GetComponent<TemplateCardView>();
                        cardId.DisplayCard(cardInfo.nID);
                    }
                    else
                    {
                        if (cardViewObj != null)
                        {
                            Singleton<GameDataManager>.Instance.DestroyObject(cardViewObj);
                            cardViewObj = null;
                        }
                    }
                };

            }


            Singleton<UIManager>.Instance.Attach(m_objArenaRewardItem[i], obj);
            // State is the effect tier, 1 to 3, from ReturnItemEffect or ReturnEffectRare.
            m_aniRewardItem[i].SetInteger("State", effectNum);
        }

        m_shareWidget.SetActive(false);
    }

    /// <summary>
    /// Shows the share widget only when the native IsEMA call returns 1, the global share switch is
    /// 1 and a share card was picked. It then tells the BakeShareCamera prerender which arena-win
    /// screenshot to take for that card.
    /// </summary>
    private void SetShareState()
    {
        bool isEma = false;
        isEma = NativeUtil.Call<int>("IsEMA") == 1;

        bool isOpenShare = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1;
        if (isEma && isOpenShare && m_nShareCardID > 0)
        {
            m_shareWidget.SetActive(true);
            ///截图BakeShareCamera需要知道截图内容
            Prerender.Instance.SetShareContent("BakeShareCamera", GameDefine.SCREENSHOT_TYPE.SHARE_ARENA_WIN, m_nShareCardID);
        }
        else
            m_shareWidget.SetActive(false);
    }

    /// <summary>
    /// Enables one animator per reward index, matching the slots OnShowArenaRewardAtt filled from
    /// the same list.
    /// </summary>
    public void OpenRewardAni()
    {
        for (int i = 0; i < Globals.Instance.m_arenaData.m_listReward.Count; i++)
        {
            m_aniRewardItem[i].enabled = true;
        }
    }

    #region
    /// <summary>
    /// Marks the reward as collected, destroys this template's parent at once and returns to the
    /// arena layout; the back background uses it too.
    /// </summary>
    void OnClickOK(GameObject obj)
    {
        LayoutArenaUI.Instance.m_getRewardType = GET_REWARD_TYPE.OVER;
        DestroyImmediate(transform.parent.gameObject);
        UIBase.OnBack(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
    }

    void OnClickShare(GameObject obj)
    {
        
    }
    
    /// <summary>
    /// Build items use the ITEM thresholds, item id 2 the GOLD ones and id 3 the TICKET ones,
    /// checked in that order; any other item gets tier 1.
    /// </summary>
    int ReturnItemEffect(RewardItemData rewardData, int nNum)
    {        
        int effectIndex = 1;

        if (rewardData.m_itemInfo.itemType == ItemInfo.ITEM_TYPE.BUILD)
        {
            effectIndex = ReturnEffectNum(nNum, REWARD_TYPE.ITEM);
        }
        else if (rewardData.m_itemInfo.nID == 2)
        {
            effectIndex = ReturnEffectNum(nNum, REWARD_TYPE.GOLD);
        }
        else if (rewardData.m_itemInfo.nID == 3)
        {
            effectIndex = ReturnEffectNum(nNum, REWARD_TYPE.TICKET);
        }
        return effectIndex;
    }

    /// <summary>
    /// Rarity below 3 gives tier 1, rarity 3 or 4 gives tier 2, and exactly 5 gives tier 3; any
    /// other value, such as 6, keeps the default 1.
    /// </summary>
    int ReturnEffectRare(int nRare)
    {
        int res = 1;
        if (nRare < 3)
        {
            res = 1;
        }
        else if (nRare >= 3 && nRare < 5)
        {
            res = 2;
        }
        else if (nRare == 5)
        {
            res = 3;
        }
        return res;
    }


    /// <summary>
    /// 根据物品类型和获得数量返回
    /// </summary>
    int ReturnEffectNum(int nNum, REWARD_TYPE rewardType)
    {
        // Types without a case keep tier 1.
        int res = 1;
        switch (rewardType)
        {
            // Tickets: up to 999 gives tier 1, 1000 to 1999 gives tier 2, and 2000 or more gives
            // tier 3.
            case REWARD_TYPE.TICKET:
                if (nNum <= 999)
                {
                    res = 1;
                }
                else if (nNum >= 1000 && nNum < 2000)
                {
                    res = 2;
                }
                else if (nNum >= 2000)
                {
                    res = 3;
                }
                break;
            // Build items: under 150 gives tier 1, 150 to 299 gives tier 2, and 300 or more gives
            // tier 3.
            case REWARD_TYPE.ITEM:
                if (nNum < 150)
                {
                    res = 1;
                }
                else if (nNum >= 150 && nNum < 300)
                {
                    res = 2;
                }
                else if (nNum >= 300)
                {
                    res = 3;
                }
                break;
            // Gold has two tiers: 2999 gives tier 1, and 3000 or more gives tier 2.
            case REWARD_TYPE.GOLD:
                if (nNum < 3000)
                {
                    res = 1;
                }
                else
                {
                    res = 2;
                }
                break;
            default:
                break;
        }
        return res;
    }
    #endregion
}
