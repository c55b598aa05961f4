/*
 * Drives the PVE stage-entry panel. SetReadyInformation fills the title, description, icon and
 * star sprites from a BattleEnterData and m_starData, then calls RefreshCount, which reads the
 * remaining challenge count for Difficult stages and updates the sweep buttons and the OK button
 * text. A sweep click sends a sweep request and records how many sweeps were asked for. When the
 * UI_PVE_REFESH_SWEEPREWARD event arrives, OnCleanPVE opens the sweep result window and destroys
 * this panel. The play button opens deck choice, plays a pre-story cut scene before requesting the
 * battle, or requests it directly; with no count left it goes to buying a reset.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PVE覆盖界面
/// </summary>
public class TemplatePVEReady : TemplateBase
{
    /// <summary>
    /// Prefab that OnCleanPVE pops up as the sweep result window.
    /// </summary>
    private const string OTHER_WINDOW_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEOtherWindow";

    private List<GameObject> m_listCardObj = new List<GameObject>();
    /// <summary>
    /// Reward objects owned by this panel; OnSafeDestroy destroys each one and clears this list
    /// together with m_listRewardItemData.
    /// </summary>
    private List<GameObject> m_listRewardObj = new List<GameObject>();
    private List<RewardItemData> m_listRewardItemData = new List<RewardItemData>();
    private const string BASE_ARRAYCARD_PATH = "Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard";
    private const string REWARD_ITEM_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplatePVEReward";

    /// <summary>
    /// Atlas holding the star sprites that SetReadyInformation swaps in.
    /// </summary>
    private const string ATLAS_NAME = "PveAtlas";
    private const float LOOK_CARD_SIZE = 0.3f;

    /// <summary>
    /// PVE关卡次奥尔标签
    /// </summary>
    UILabel m_labVitalityNum;

    /// <summary>
    /// 关卡名
    /// </summary>
    UILabel m_labEnterTitle;

    /// <summary>
    /// 关卡描述
    /// </summary>
    UILabel m_labDescription;

    /// <summary>
    /// 星星
    /// </summary>
    UISprite[] m_sprStar = new UISprite[3];

    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    UILabel m_labRemainCount;

    /// <summary>
    /// 剩余扫荡次数
    /// </summary>
    UILabel m_labSweepRemainCount;

    /// <summary>
    /// HaveCount or NotEnough, set by RefreshCount for Difficult stages. OnClickPlay branches on it
    /// to start the stage or to buy a reset, and RefreshCount uses it to pick the OK label text.
    /// </summary>
    public CountNum countNumType;

    /// <summary>
    /// 关卡主图片
    /// </summary>
    UITexture m_turIcon;

    /// <summary>
    /// 怪物卡跟随显示的无头卡标签父节点
    /// </summary>
    UIGrid m_gridEnemyCardsGroup;

    /// <summary>
    /// 奖励卡跟随显示的无头卡标签父节点
    /// </summary>
    UIGrid m_gridRewardGroup;

    /// <summary>
    /// 关卡信息数据
    /// </summary>
    BattleEnterData m_enterData;

    /// <summary>
    /// 挑战次数
    /// </summary>
    private int m_nRemainCount = 3;

    /// <summary>
    /// 精英关卡卡牌列表ID
    /// </summary>
    private int m_nCardListID = -1;

    /// <summary>
    /// 扫荡1次
    /// </summary>
    GameObject m_btnCleanOne;

    /// <summary>
    /// 扫荡10次
    /// </summary>
    GameObject m_btnCleanTen;

    /// <summary>
    /// 进入按钮
    /// </summary>
    GameObject m_btnPlay;

    /// <summary>
    /// 退出按钮
    /// </summary>
    GameObject m_btnClose;

    /// <summary>
    /// Remaining-count label container; RefreshCount hides it for Normal stages.
    /// </summary>
    GameObject m_objCleanLab;

    /// <summary>
    /// Copied from the enter info in SetReadyInformation; the sweep handlers branch on it, while
    /// RefreshCount derives its own type from m_enterData.
    /// </summary>
    private CHAPTER_TYPE m_chapterType;

    /// <summary>
    /// Sweeps requested by the last sweep click, read later by ShowSweepReward when the server's
    /// reward event arrives.
    /// </summary>
    private int m_nSweepCount;

    /// <summary>
    /// Result window component, looked up again on each OnCleanPVE call from m_objOtherWindow.
    /// </summary>
    private TemplateOtherWindow m_otherWindow;

    private GameObject m_objOtherWindow;

    /// <summary>
    /// Star record for this stage; null is treated as zero stars. Callers set it before
    /// SetReadyInformation, because only three stars enable sweeping.
    /// </summary>
    [HideInInspector]
    public StageStarData m_starData;

    /// <summary>
    /// Root object that every widget path lookup starts from.
    /// </summary>
    private GameObject m_obj;

    /// <summary>
    /// Boss的ID
    /// </summary>
    private int m_nBossId;

    public TemplatePVEReady()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Resolves widgets by fixed hierarchy paths under the panel root, so these paths must match
    /// the prefab layout.
    /// </summary>
    protected override void OnSafeAwake()
    {
        m_obj = this.gameObject;
        m_labVitalityNum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ViewWidget/APCostWidget/APCostLab");
        m_labEnterTitle = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ViewWidget/StageTitle/StageTitleLabel");
        m_labDescription = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/ViewWidget/StageLabelWidget/DesLabel");

        for (int i = 0; i < 3; i++)
        {
            // Stars are found as Star1, Star2 and Star3 and stored at indexes 0 to 2.
            m_sprStar[i] = MGUtility.GetCompt<UISprite>(m_obj, "MainWidget/ViewWidget/StarWidget/Star" + (i + 1));
        }

        m_gridEnemyCardsGroup = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/ViewWidget/EnemyCardGroupWidget/Scroll View/EnemyCardGrid");
        m_gridRewardGroup = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/ViewWidget/RewardWidget/Scroll View/RewardGrid");

        m_btnCleanOne = MGUtility.GetObj(m_obj, "MainWidget/PressWidget/CleanWidget/CleanOneBtn");
        m_btnCleanTen = MGUtility.GetObj(m_obj, "MainWidget/PressWidget/CleanWidget/CleanTenBtn");
        // The sweep count label lives inside the ten-sweep button, so OnRefreshStageCount writes
        // the count into that button's text.
        m_labSweepRemainCount = MGUtility.GetCompt<UILabel>(m_btnCleanTen, "Label");
        
        m_btnPlay = MGUtility.GetObj(m_obj, "MainWidget/PressWidget/OKbtn");
        m_btnClose = MGUtility.GetObj(m_obj, "MainWidget/PressWidget/BackBtn");
        m_labRemainCount = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/PressWidget/CleanWidgetLab/NumLabel");
        m_objCleanLab = MGUtility.GetObj(m_obj, "MainWidget/PressWidget/CleanWidgetLab");
        m_turIcon = MGUtility.GetCompt<UITexture>(m_obj, "MainWidget/ViewWidget/EnemyIconWidget/EnemyIcon");
        // 扫荡点击事件
        RespondButtonClick(m_btnCleanOne, OnClickCleanOne);
        RespondButtonClick(m_btnCleanTen, OnClickCleanTen);
        RespondButtonClick(m_btnPlay, OnClickPlay);
        RespondButtonClick(m_btnClose, OnClickBack);

        ListenEvent();
    }

    /// <summary>
    /// Each global event registered here is removed again in OnSafeDestroy, so a destroyed panel is
    /// not called back.
    /// </summary>
    private void ListenEvent()
    {
        EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, RefreshCount, false);
        EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, ShowSweepReward, false);
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, RefreshBuyEliteCount, false);
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, RefreshCount);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, ShowSweepReward);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, RefreshBuyEliteCount);

        // Destroys each reward object immediately before the lists are cleared.
        for (int i = 0; i < m_listRewardObj.Count; i++)
        {
            DestroyImmediate(m_listRewardObj[i]);
        }
        m_listRewardObj.Clear();
        m_listRewardItemData.Clear();
    }

    /// <summary>
    /// args[0] is an int code. Code 0 (challenge count bought) redraws the count from the cached
    /// m_nRemainCount; other codes are ignored.
    /// </summary>
    private void RefreshBuyEliteCount(params object[] args)
    {
        int nType = (int)args[0];
        switch (nType)
        {
            case 0: // 购买挑战次数
                {
                    OnRefreshStageCount(m_nRemainCount);
                    break;
                }
            case 1:
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// Uses the count stored by whichever sweep button was clicked last.
    /// </summary>
    private void ShowSweepReward(params object[] args)
    {
        OnCleanPVE(m_nSweepCount);
    }

    private void RefreshCount(params object[] args)
    {
        // Defaults to Normal when the enter data or its info is missing.
        CHAPTER_TYPE type = CHAPTER_TYPE.Normal;
        if (m_enterData != null && m_enterData.m_enterInfo != null)
        {
            type = (CHAPTER_TYPE)m_enterData.m_enterInfo.nType;
        }
        if (type == CHAPTER_TYPE.Difficult)
        {
            int nCount = 0;
            // An empty dictionary gives 0 and NotEnough. A stage missing from a non-empty
            // dictionary also leaves nCount at 0.
            if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.Count == 0)
            {
                nCount = 0;
                countNumType = CountNum.NotEnough;
            }
            else
            {
                if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(m_enterData.m_nID))
                {
                    nCount = ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nRemainCount;
                }
            }

            m_nRemainCount = nCount;
            // For example, 2 remaining gives HaveCount and 0 gives NotEnough.
            countNumType = (m_nRemainCount > 0)
                ? CountNum.HaveCount
                : CountNum.NotEnough;

            OnRefreshStageCount(m_nRemainCount);

        }
        else if (type == CHAPTER_TYPE.Normal)
        {
            m_objCleanLab.SetActive(false);
        }

        // The OK label gets message 900 by default and message 901 when the count is NotEnough.
        UILabel lab = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/PressWidget/OKbtn/Label");
        //显示进入战斗还是重置挑战次数

        lab.text = MessageManager.Instance.GetMessageInfo(900);

        if (countNumType == CountNum.NotEnough)
        {
            lab.text = MessageManager.Instance.GetMessageInfo(901);
        }
    }

    /// <summary>
    /// Writes the count to the remaining label and into message 905 used as a format string. Both
    /// sweep buttons are hidden at zero; for example, 0 hides both and 1 shows both. Both callers
    /// pass m_nRemainCount.
    /// </summary>
    private void OnRefreshStageCount(int nRemainCount)
    {
        m_labRemainCount.text = m_nRemainCount.ToString();

        string str = MessageManager.Instance.GetMessageInfo(905);
        m_labSweepRemainCount.text = string.Format(str, m_nRemainCount.ToString());

        bool bState = (m_nRemainCount > 0);
        m_btnCleanOne.SetActive(bState);
        m_btnCleanTen.SetActive(bState);
    }

    private void ShowCardAndReward()
    {
    }

    #region 扫荡处理

    /// <summary>
    /// UI显示牌的名称
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="state"></param>
    private void OnPressLookCard(GameObject obj, bool state)
    {
        if (state)
        {
            // Blocks a second view while one is already shown.
            if (isCardViewDisplayed)
            {
                return;
            }
            isCardViewDisplayed = true;

            GameObject cardViewGameObject = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");
            GameObject go = GameObject.Find("/UI Root");
            GameObject cardObj = NGUITools.AddChild(go, cardViewGameObject);
            cardView = cardObj.GetComponent<TemplateCardView>();
            BaseArrayCard baseArrayCard = obj.GetComponent<BaseArrayCard>();
            cardView.DisplayCard(baseArrayCard.m_cardInfo.nID);
        }
        else
        {
            isCardViewDisplayed = false;
            GameObject.Destroy(cardView.gameObject);
        }
    }


    private TemplateCardView cardView;
    private bool isCardViewDisplayed = false;




    /// <summary>
    /// 扫荡点击事件
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickCleanOne(GameObject obj)
    {
        int nType = 0;

        Globals.Instance.m_dicTypeDelay[0] = true;

        if (m_chapterType == CHAPTER_TYPE.Normal)
        {
            Singleton<NetSender>.Instance.CS_Sweep(m_enterData.m_nID, nType);
            m_nSweepCount = 1;
        }
        else if (m_chapterType == CHAPTER_TYPE.Difficult)
        {
            // Difficult stages send the request only while challenges remain; Normal stages send
            // it unconditionally.
            if (m_nRemainCount > 0)
            {
                Singleton<NetSender>.Instance.CS_Sweep(m_enterData.m_nID, nType);
                m_nSweepCount = 1;
            }
        }
    }

    /// <summary>
    /// Sweep type 1 is sent for the multi-sweep.
    /// </summary>
    private void OnClickCleanTen(GameObject obj)
    {
        int nType = 1;

        Globals.Instance.m_dicTypeDelay[0] = true;

        if (m_chapterType == CHAPTER_TYPE.Normal)
        {
            Singleton<NetSender>.Instance.CS_Sweep(m_enterData.m_nID, nType);
            m_nSweepCount = 10;
        }
        else if (m_chapterType == CHAPTER_TYPE.Difficult)
        {
            if (m_nRemainCount > 0)
            {
                Singleton<NetSender>.Instance.CS_Sweep(m_enterData.m_nID, nType);
                // Difficult stages record the remaining count, not 10. For example, 3 left gives
                // m_nSweepCount 3.
                m_nSweepCount = m_nRemainCount;
            }
        }
    }
    #endregion

    /// <summary>
    /// 点击进入关卡
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickPlay(GameObject obj)
    {
        if (countNumType == CountNum.HaveCount)
        {
            if (m_enterData.m_enterInfo == null)
            {
                LogMgr.Log("关卡id找不到，：" + m_enterData.m_nID, LogType.Log);
            }

            // Stores the story IDs in the shared PVE data before any branch, so deck choice and
            // the cut scene can read them.
            ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId = m_enterData.m_enterInfo.nPreStroyID;
            ModuleGIMainMenu.Instance.m_pveData.m_nEndStroyId = m_enterData.m_enterInfo.nEndStroyId;
            // A preset deck of 0 means the player picks a deck. The choose window gets the
            // pre-story and stage IDs, and this panel is destroyed.
            if (m_enterData.m_modeData.m_battleInfo.nPresetDeck == 0)
            {
                int nBossId = m_enterData.m_nID;

                ModuleGIMainMenu.Instance.m_pveData.m_nBossId = nBossId;
                TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, null, m_enterData.m_enterInfo.nPreStroyID, m_enterData.m_nID);
                GameObject.DestroyImmediate(this.gameObject);
            }
            else
            {
                //获取BossId
                m_nBossId = m_enterData.m_nID;
                ModuleGIMainMenu.Instance.m_pveData.m_nBossId = m_nBossId;

                // A non-zero pre-story plays its cut scene first, and OnPlayStoryOver sends the
                // battle request. Otherwise the request goes out immediately.
                if (ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId != 0)
                {
                    System.Action action;
                    Globals.Instance.m_cutSceneMgr.PlayCutScene(ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId, out action, OnPlayStoryOver);
                }
                else
                {
                    Singleton<NetSender>.Instance.CS_ReqPVE(m_nCardListID, m_nBossId, 0);
                }
            }
        }
        else if (countNumType == CountNum.NotEnough)
        {
            OnClickResetCount(null);
        }
    }

    private void OnPlayStoryOver()
    {
        Singleton<NetSender>.Instance.CS_ReqPVE(m_nCardListID, m_nBossId, 0);
    }

    /// <summary>
    /// 重置挑战次数，时空裂隙
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickResetCount(GameObject obj)
    {
        if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount == null)
        {
            return;
        }

        if (!ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(m_enterData.m_nID))
        {
            return;
        }

        // Purchases already made at or above the VIP Stage_Refresh limit show error 907.
        if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount >= Globals.Instance.m_vipMgr.CurrentVIP.Stage_Refresh)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 907);
            return;
        }

        // The price is keyed by the next purchase number. For example, after 1 purchase, key 2 is
        // looked up; a missing key shows error 608.
        if (!BuyMaxInfo.m_dicResetDifStage.ContainsKey(ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount + 1))
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 608);
            return;
        }
        int nNeedRMB = BuyMaxInfo.m_dicResetDifStage[ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount + 1];

        // Opens the purchase check UI with the stage ID, quantity 1 and the looked-up price.
        ModuleGIMainMenu.Instance.OnPushCheckUI(CheckUIType.BuyEliteStage, m_enterData.m_nID, 1, nNeedRMB);
    }

    private void OnClickBack(GameObject obj)
    {
        GameObject.DestroyImmediate(this.gameObject);
    }

    private void DestroyThisObject()
    {
        GameObject.DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// 点击扫荡以后显示的次主界面
    /// </summary>
    private void OnCleanPVE(int nCleanCount)
    {
        if (m_otherWindow == null)
        {
            m_objOtherWindow = Singleton<UIManager>.Instance.Popup(OTHER_WINDOW_PATH);
            Singleton<UIManager>.Instance.Attach(transform.parent.gameObject, m_objOtherWindow);
            m_objOtherWindow.transform.name = "TemplatePVEOtherWindow";
        }

        m_otherWindow = m_objOtherWindow.GetComponent<TemplateOtherWindow>();
        // Places the window 3 above this panel's depth; for example, depth 10 gives 13.
        m_otherWindow.SetParentDepth(m_nDepth + 3);
        m_otherWindow.SetData(TemplateOtherWindow.TYPE.PVE_CLEAN, m_nRemainCount, m_chapterType, m_enterData);

        DestroyThisObject();
    }

    /// <summary>
    /// Reads the battle config for the stage ID, sets the chapter type, then fills the labels and
    /// icon.
    /// </summary>
    public void SetReadyInformation(BattleEnterData data)
    {
        m_enterData = data;

        BattleInfo battleconfig;
        StaticData.ms_battleConfigListDic.TryGetValue(data.m_nID, out battleconfig);

        m_chapterType = (CHAPTER_TYPE)m_enterData.m_enterInfo.nType;

        ShowCardAndReward();

        m_labEnterTitle.text = m_enterData.m_enterInfo.strEnterName;
        m_labDescription.text = m_enterData.m_strDes;
        // MakePixelPerfect sizes the widget to the texture. A non-empty boss icon then scales it
        // to 80%; for example, 200x300 becomes 160x240.
        m_turIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(m_enterData.m_strIcon) as Texture;
        m_turIcon.MakePixelPerfect();
        if (battleconfig.strBossIcon != string.Empty)
        {
            m_turIcon.GetComponent<UIWidget>().width = (int)(m_turIcon.GetComponent<UIWidget>().width * 0.8f);
            m_turIcon.GetComponent<UIWidget>().height = (int)(m_turIcon.GetComponent<UIWidget>().height * 0.8f);
        }

        // Sweeping needs exactly three stars; otherwise both sweep buttons are grayed and their
        // colliders disabled.
        bool bState = (m_starData != null) && (m_starData.m_nStarNum == 3);
        m_btnCleanOne.GetComponent<UISprite>().Gray = !bState;
        m_btnCleanTen.GetComponent<UISprite>().Gray = !bState;
        m_btnCleanOne.GetComponent<BoxCollider>().enabled = bState;
        m_btnCleanTen.GetComponent<BoxCollider>().enabled = bState;

        if (m_starData == null)
        {
            // 重置星星状态
            for (int i = 0; i < 3; i++)
            {
                // Null star data shows the xingxingkuang sprite on all three stars.
                MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "xingxingkuang", false);
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                // For example, 2 stars gives Star1 and Star2 shenglixingxing and Star3
                // xingxingkuang.
                if (i < m_starData.m_nStarNum)
                {
                    MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "shenglixingxing", false);
                }
                else
                {
                    MGUtility.ChangeAtlas(m_sprStar[i], ATLAS_NAME, "xingxingkuang", false);
                }
            }
        }

        // Runs last so the count and OK label reflect the new m_enterData.
        RefreshCount(null);
    }
}
