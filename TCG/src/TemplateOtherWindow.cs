/*
 * Drives a popup that shows one of two panels, chosen by SetData: a PVE sweep panel or an arena
 * entry purchase panel. OnSafeAwake caches the widgets, binds the buttons, starts the reward
 * coroutine once and registers the event handlers; OnSafeDestroy removes the same handlers. A
 * sweep click sends a request, and the sweep-reward event then replays the rewards one row per
 * second. A pay click sends the arena purchase and hides the pay buttons, and the waiting-UI event
 * closes the window and reinitialises the arena layout. Globals.m_dicTypeDelay[PVE_CLEAN] is set
 * on every sweep click and cleared only when the player's level has risen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TemplateOtherWindow : TemplateBase
{
    public enum TYPE
    {
        PVE_CLEAN,
        ARENA_PAY,
    }

    /************************************************************************/
    /* 添加奖励遍历指定路径名称                                             */
    /************************************************************************/
    private const string SWEEP_REWARD_PATH = "Prefab/UI/TemplateUI/PVEPrefab/TemplateCleanReward";

    GameObject m_objPVECleanWindow;
    GameObject m_objArenaPayWindow;
    GameObject m_btnClose;

    UILabel m_labTitle;
    UILabel m_labRemainCount;
    GameObject m_btnCleanOne;
    GameObject m_btnCleanTen;
    GameObject m_btnReset;
    UITable m_tableRewardGroup;
    UIScrollView m_scrReward;
    UILabel m_labBuyOK;
    GameObject m_btnMoneyPay;
    GameObject m_btnTicketPay;
    GameObject m_btnStartArena;

    /// <summary>
    /// Set by SetData. OnClickClose reads it to choose between destroying this window and returning
    /// to the arena layout.
    /// </summary>
    TYPE m_Type;

    public Action delegateDestroy;
    

    public TemplateOtherWindow()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Reads the undiscounted arena entry price from global config on every access; SetData applies
    /// any activity discount to a local copy.
    /// </summary>
    int RMB_BUY
    {
        get
        {
            return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_ARENA_ENTER_RMB_PRICE);
        }
    }

    int TICKET_BUY
    {
        get
        {
            return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_TYPE_ARENA_ENTER_TICKET_PRICE);
        }
    }

    protected override void OnSafeAwake()
    {
        m_objPVECleanWindow = MGUtility.GetObj(gameObject, "MainWidget/PVECleanWidget");
        m_objArenaPayWindow = MGUtility.GetObj(gameObject, "MainWidget/ArenaPayWidget");
        m_btnClose = MGUtility.GetObj(gameObject, "MainWidget/BackBtn");

        m_labTitle = MGUtility.GetCompt<UILabel>(m_objPVECleanWindow, "TitleLabel");
        m_labRemainCount = MGUtility.GetCompt<UILabel>(m_objPVECleanWindow, "NumLabel");
        m_btnCleanOne = MGUtility.GetObj(m_objPVECleanWindow, "CleanOne");
        m_btnCleanTen = MGUtility.GetObj(m_objPVECleanWindow, "CleanTen");
        m_btnReset = MGUtility.GetObj(m_objPVECleanWindow, "ResetBtn");
        m_tableRewardGroup = MGUtility.GetCompt<UITable>(m_objPVECleanWindow, "CleanRewardScrollView/CleanRewardGrid");
        m_scrReward = MGUtility.GetCompt<UIScrollView>(m_objPVECleanWindow, "CleanRewardScrollView");

        m_labBuyOK = MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PaySucWidget/BuyOKLab");
        m_btnMoneyPay = MGUtility.GetObj(m_objArenaPayWindow, "PayWidget/PayMoneyBtn");
        m_btnTicketPay = MGUtility.GetObj(m_objArenaPayWindow, "PayWidget/PayCoinBtn");
        m_btnStartArena = MGUtility.GetObj(m_objArenaPayWindow, "PaySucWidget/OKBtn");

        RespondButtonClick("MainWidget/BlackBG", OnClickClose);
        RespondButtonClick(m_btnClose, OnClickClose);
        RespondButtonClick(m_btnReset, OnClickAgainClean);
        RespondButtonClick(m_btnCleanOne, OnClickCleanOne);
        RespondButtonClick(m_btnCleanTen, OnClickCleanTen);
        RespondButtonClick(m_btnMoneyPay, OnClickMoneyPay);
        RespondButtonClick(m_btnTicketPay, OnClickTicketPay);
        RespondButtonClick(m_btnStartArena, OnClickBuyArena);

        // Starts the reward coroutine immediately, so any entries already in
        // m_pveData.m_listSweepRewards are drawn when the window opens, and the clean buttons stay
        // locked until that replay ends.
        ShowSweepReward(null);

        // Every handler registered here must also be removed in OnSafeDestroy, or the event
        // manager would keep calling into a destroyed window.
        Init();
    }

    void Init()
    {
        EventManager.RegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);   
        EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, RefreshCount);
        EventManager.RegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, ShowSweepReward);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_WAITING_UI, HideWaiting);
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, RefreshBuyEliteCount);
    }

	protected override void OnSafeDestroy(){
        EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_START, OnBattleStartHandle);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFRESH_COUNT, RefreshCount);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_PVE_REFESH_SWEEPREWARD, ShowSweepReward);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_WAITING_UI, HideWaiting);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_BUY_ELITECOUNT, RefreshBuyEliteCount);
    }

    /// <summary>
    /// The default of 3 is replaced by args[0] when SetData opens the PVE panel.
    /// </summary>
    int m_nRemainCount = 3;
    CHAPTER_TYPE m_chapterType;

    /// <summary>
    /// Written to player prefs as the custom card group id when BATTLE_START fires.
    /// </summary>
    int m_CardGroupId;

    BattleEnterData m_enterData;

    /// <summary>
    /// For PVE_CLEAN, args must be (int remaining count, CHAPTER_TYPE, BattleEnterData); the casts
    /// throw if the first two have other types. Any other TYPE opens the arena panel and ignores
    /// args.
    /// </summary>
    public void SetData(TYPE type, params object[] args)
    {
        m_Type = type;
        
        // Both panels are hidden first so that only the one picked below is visible.
        m_objPVECleanWindow.SetActive(false);
        m_objArenaPayWindow.SetActive(false);

        if (type == TYPE.PVE_CLEAN)
        {
            // Puts the reward scroll panel one depth above this window so that reward rows draw on
            // top of it.
            m_scrReward.GetComponent<UIPanel>().depth = m_nDepth + 1;

            m_objPVECleanWindow.SetActive(true);

            // Difficult chapters overwrite this value in RefreshCount with the server count, so
            // this value is only kept for Normal chapters, which do not display it.
            m_nRemainCount = (int)args[0];
            m_chapterType = (CHAPTER_TYPE)args[1];
            m_enterData = args[2] as BattleEnterData;

            if (m_enterData != null && m_enterData.m_enterInfo != null)
            {
                m_labTitle.text = m_enterData.m_enterInfo.strEnterName;
            }
            RefreshCount(null);
        }
        else
        {
            m_objArenaPayWindow.SetActive(true);

            MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "TitleLabelDefult").text = MessageManager.Instance.GetMessageInfo(407);
            MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/LabelInScreen").text = MessageManager.Instance.GetMessageInfo(409);
            MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/LabelInDown").text = MessageManager.Instance.GetMessageInfo(408);
            MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/PayMoneyBtn/Label").text = MessageManager.Instance.GetMessageInfo(410);
            MGUtility.GetCompt<UILabel>(m_objArenaPayWindow, "PayWidget/PayCoinBtn/Label").text = MessageManager.Instance.GetMessageInfo(410);
            m_labBuyOK.text = MessageManager.Instance.GetMessageInfo(411);

            ActivityMgr.ActivityData act = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType((int)ActivityDefine.ACTIVITY_TYPE.SPORTS_PURCHASE);
            int buy = RMB_BUY;
            int ticket = TICKET_BUY;
            bool bRmbDiscount = false;
            bool bTicketDiscount = false;
            float fRmbDiscount = 1.0f;
            float fTicketDiscount = 1.0f;
            if (act != null)
            {
                // The first and last characters are dropped and the rest is split on commas. For
                // example "[1,2]" becomes "1" and "2", so both prices are discounted. An empty
                // MultipleType gives a single empty entry, which hits default and applies no
                // discount.
                string str = string.IsNullOrEmpty(act.Activity.MultipleType) ? string.Empty : act.Activity.MultipleType.Substring(1, act.Activity.MultipleType.Length - 2);
                foreach (string multipleType in str.Split(','))
                {
                    switch (multipleType)
                    {
                        case "1":
                            // Multiple is read in tenths. Multiple 8 gives a factor of 0.8, so a
                            // price of 50 becomes RoundToInt(40.0) = 40. A repeated code
                            // multiplies again, so "1,1" with Multiple 8 gives 0.64.
                            fRmbDiscount *= act.Activity.Multiple * 0.1f;
                            bRmbDiscount = true;
                            break;
                        case "2":
                            fTicketDiscount *= act.Activity.Multiple * 0.1f;
                            bTicketDiscount = true;
                            break;
                        default:
                            break;
                    }
                }
                
                buy = Mathf.RoundToInt(buy * fRmbDiscount);
                ticket = Mathf.RoundToInt(ticket * fTicketDiscount);
                // Both discount labels get text whenever an activity exists, but the flags below
                // decide which labels are actually shown.
                MGUtility.GetCompt<UILabel>(m_btnMoneyPay, "discount").text = string.Format(MessageManager.Instance.GetMessageInfo(885), act.Activity.Multiple);
                MGUtility.GetCompt<UILabel>(m_btnTicketPay, "discount").text = string.Format(MessageManager.Instance.GetMessageInfo(885), act.Activity.Multiple);
            }
            MGUtility.GetCompt<UILabel>(m_btnMoneyPay, "discount").gameObject.SetActive(bRmbDiscount);
            MGUtility.GetCompt<UILabel>(m_btnTicketPay, "discount").gameObject.SetActive(bTicketDiscount);

            // The red colour prefix marks a price the player can't afford. The money price is
            // checked against m_nRmb and the ticket price against m_nGold.
            MGUtility.GetCompt<UILabel>(m_btnMoneyPay, "NeedNum").text = Globals.Instance.m_userData.m_nRmb < buy ? 
                GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + buy.ToString() : buy.ToString();
            MGUtility.GetCompt<UILabel>(m_btnTicketPay, "NeedNum").text = Globals.Instance.m_userData.m_nGold < ticket ?
                GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + ticket.ToString() : ticket.ToString();

            // An unaffordable button is greyed and its collider is turned off, so it cannot
            // receive a click.
            m_btnMoneyPay.GetComponent<UISprite>().Gray = Globals.Instance.m_userData.m_nRmb < buy ? true : false;
            m_btnMoneyPay.GetComponent<Collider>().enabled = Globals.Instance.m_userData.m_nRmb < buy ? false : true;
            m_btnTicketPay.GetComponent<UISprite>().Gray = Globals.Instance.m_userData.m_nGold < ticket ? true : false;
            m_btnTicketPay.GetComponent<Collider>().enabled = Globals.Instance.m_userData.m_nGold < ticket ? false : true;

            // The success widgets stay hidden until a pay click; the OK button's handler is also
            // run by the waiting-UI event.
            m_btnStartArena.SetActive(false);
            m_labBuyOK.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Type 0 only redraws the remaining-count widgets from the cached m_nRemainCount without
    /// rereading server data. Any other type does nothing.
    /// </summary>
    void RefreshBuyEliteCount(object[] args)
    {
        int type = (int)args[0];
        switch (type)
        {
            case 0:
                OnRefreshStageCount();
                break;
            case 1:
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// For Difficult chapters, a stage with no entry in m_dicStageCount counts as 0 remaining,
    /// which makes OnRefreshStageCount show the reset button. Chapter types other than Difficult
    /// and Normal change nothing.
    /// </summary>
    void RefreshCount(object[] args)
    {
        //普通扫荡没有重置和剩余次数的UI，扫荡免费，重置功能放到了扫荡按钮那里
        if (m_chapterType == CHAPTER_TYPE.Difficult)
        {
            m_nRemainCount = 0;
            if (ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.Count > 0
                && ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(m_enterData.m_nID))
            {
                m_nRemainCount = ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nRemainCount;
            }
            OnRefreshStageCount();
        }
        else if(m_chapterType == CHAPTER_TYPE.Normal)
        {
            m_btnReset.SetActive(false);
            m_btnCleanOne.SetActive(true);
            m_btnCleanTen.SetActive(true);
            m_labRemainCount.gameObject.SetActive(false);

            string eachMostUpData = MessageManager.Instance.GetMessageInfo(905);
            // Normal sweeps are unlimited, so the ten-sweep label is always filled with 10 rather
            // than a remaining count.
            MGUtility.GetCompt<UILabel>(m_btnCleanTen, "Label").text = string.Format(eachMostUpData, "10");
        }
    }

    /// <summary>
    /// A remaining count of 0 or less swaps both clean buttons for the reset button. With 3
    /// remaining, the label reads message 903 followed by "3", both clean buttons show, and the
    /// ten-sweep label is formatted with "3"; with 0, only the reset button is visible.
    /// </summary>
    void OnRefreshStageCount()
    {
        m_labRemainCount.text = MessageManager.Instance.GetMessageInfo(903) + m_nRemainCount.ToString();
        bool bNeedReset = m_nRemainCount <= 0;
        m_btnCleanOne.SetActive(!bNeedReset);
        m_btnCleanTen.SetActive(!bNeedReset);
        m_btnReset.SetActive(bNeedReset);
        m_labRemainCount.gameObject.SetActive(!bNeedReset);

        string eachMostUp = MessageManager.Instance.GetMessageInfo(905);
        MGUtility.GetCompt<UILabel>(m_btnCleanTen, "Label").text = string.Format(eachMostUp, m_nRemainCount.ToString());
        
    }

    void OnClickClose(GameObject obj)
    {
        if (m_Type == TYPE.PVE_CLEAN)
        {
            // 防止滚动奖励时点击关闭按钮报错
            if (SweepDelayTimeCoroutine != null)
            {
                StopCoroutine(SweepDelayTimeCoroutine);
            }
            // Clears the reward rows and spring motion before the object is destroyed.
            ScrollViewResposition();
            // The delay flag is cleared only when the player's level rose since the last recorded
            // level; otherwise the flag set by Sweep stays true after the window closes.
            if (Globals.Instance.m_userData.m_nLastLv < Globals.Instance.m_userData.m_nLv)
            {
                Globals.Instance.m_dicTypeDelay[((int)TYPE.PVE_CLEAN)] = false;
            }
            Destroy(gameObject);
        }
        else if (m_Type == TYPE.ARENA_PAY)
        {
            // The arena branch does not destroy this object itself and leaves closing to
            // UIBase.OnBack.
            UIBase.OnBack(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
        }
    }

    void OnClickAgainClean(GameObject obj)
    {
        // Resets are capped by the VIP level's Stage_Refresh; a stage with no count entry counts
        // as never bought.
        int nBuyCount = ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount.ContainsKey(m_enterData.m_nID) ? ModuleGIMainMenu.Instance.m_pveData.m_dicStageCount[m_enterData.m_nID].m_nBuyCount : 0;
        if (nBuyCount >= Globals.Instance.m_vipMgr.CurrentVIP.Stage_Refresh)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 907,null,null);
        }
        else
        {
            // The price is looked up under the next purchase number, so with 2 resets already
            // bought the key is 3. A missing key shows error 608 and sends nothing.
            if (BuyMaxInfo.m_dicResetDifStage.ContainsKey(nBuyCount + 1) == false)
            {
                //数据表没有，策划和程序约定了以此值为最大值
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 608, null, null);
                return;
            }
            int price = BuyMaxInfo.m_dicResetDifStage[nBuyCount + 1];
            // Passes the stage id, a count of 1 and the looked-up price to the confirm flow, which
            // performs the purchase.
            ModuleGIMainMenu.Instance.OnPushCheckUI(CheckUIType.BuyEliteStage, m_enterData.m_nID, 1, price);
        }
    }

    void OnClickCleanOne(GameObject obj)
    {
        Sweep(0);
    }

    void OnClickCleanTen(GameObject obj)
    {
        Sweep(1);
    }

    void OnClickMoneyPay(GameObject obj)
    {
        // The second argument is 1 for the money payment and 0 for the ticket payment. Both paths
        // hide the pay buttons at once, without waiting for the server's reply.
        Singleton<NetSender>.Instance.CS_ARENA_INFO(1, 1);
        OnPayArena();
    }

    void OnClickTicketPay(GameObject obj)
    {
        Singleton<NetSender>.Instance.CS_ARENA_INFO(1, 0);
        OnPayArena();
    }

    void OnClickBuyArena(GameObject obj)
    {
        // The window is destroyed before the arena layout is reinitialised, and the flag makes
        // that layout open on hero selection.
        DestroyImmediate(gameObject);
        ModuleGIMainMenu.Instance.m_arenaData.m_isGoInChoseHero = true;
        Singleton<UIManager>.Instance.FindUI<LayoutArenaUI>().ReInit();
    }

    /// <summary>
    /// 开始清剿
    /// </summary>
    /// <param name="nStatus">0: 清剿1次  1: 清剿10次</param>
    void Sweep(int nStatus)
    {
        // Rows from the previous sweep are cleared before the new request.
        ScrollViewResposition();
        delegateDestroy = null;

        // The delay flag is set before the limit check, so a refused sweep also leaves it true.
        Globals.Instance.m_dicTypeDelay[((int)TYPE.PVE_CLEAN)] = true;
        //普通关卡可以无限扫荡，困难关卡有次数限制
        bool isSweep = m_chapterType == CHAPTER_TYPE.Normal ? true : m_nRemainCount > 0;

        if (!isSweep)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1002, null, null);
            return;
        }

        Singleton<NetSender>.Instance.CS_Sweep(m_enterData.m_nID,nStatus);
    }

    void OnPayArena()
    {
        m_btnMoneyPay.SetActive(false);
        m_btnTicketPay.SetActive(false);
    }

    /// <summary>
    /// Ignores its arguments and runs the same path as the OK button, so any UI_SHOW_WAITING_UI
    /// event closes this window while it is registered.
    /// </summary>
    void HideWaiting(object[] args)
    {
        OnClickBuyArena(null);
    }

    /// <summary>
    /// Removes any SpringPanel so that a running spring stops moving the view, destroys every
    /// reward row, and then snaps the scroll view back within its bounds.
    /// </summary>
    void ScrollViewResposition()
    {
        SpringPanel sp = m_scrReward.GetComponent<SpringPanel>();
        DestroyImmediate(sp);
        for (int i = 0; i < this.m_listSweepReward.Count; i++)
        {
            DestroyImmediate(m_listSweepReward[i]);
        }
        m_listSweepReward.Clear();
        m_scrReward.ResetPosition();
        m_scrReward.RestrictWithinBounds(true);
    }

    /// <summary>
    /// 扫荡奖励
    /// </summary>
    List<GameObject> m_listSweepReward = new List<GameObject>();
    private void ShowSweepReward(object[] args)
    {
        // The field holds only the most recently started coroutine, and that is the one
        // OnClickClose stops.
        SweepDelayTimeCoroutine = SweepDelayTime();
        StartCoroutine(SweepDelayTimeCoroutine);
    }

    IEnumerator SweepDelayTimeCoroutine;

    /// <summary>
    /// Locks both clean buttons, then for each reward adds a 100x100 row under the table. Each row
    /// is filled with its 1-based round number, the table is repositioned, and the view scrolls to
    /// the new row before a one-second wait. For example, three rewards appear at 0 s, 1 s and 2 s,
    /// and the buttons unlock after the third wait, at about 3 s.
    /// </summary>
    IEnumerator SweepDelayTime()
    {
        m_btnCleanOne.GetComponent<BoxCollider>().enabled = false;
        m_btnCleanTen.GetComponent<BoxCollider>().enabled = false;
            
        for (int i = 0; i < ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Count; i++)
        {
            GameObject rewardObj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject(SWEEP_REWARD_PATH)) as GameObject;
            Singleton<UIManager>.Instance.Attach(m_tableRewardGroup.gameObject, rewardObj);
            UIWidget wg = rewardObj.GetComponent<UIWidget>();
            wg.width = 100;
            wg.height = 100;
            rewardObj.name = "TemplateCleanReward" + i;
            TemplateSweepReward sweepReward = rewardObj.GetComponent<TemplateSweepReward>();
            sweepReward.SetSweepReward(i + 1, ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards[i]);
            m_listSweepReward.Add(rewardObj);
            m_tableRewardGroup.Reposition();
            // The first row already sits at the start of the table, so scrolling begins with the
            // second row.
            if (i >= 1)
            {
                SelectSlide(m_listSweepReward[i]);
            }
            yield return new WaitForSeconds(1.0f);
            // With an empty reward list this branch never runs; the buttons are unlocked after the loop.
            if (i == ModuleGIMainMenu.Instance.m_pveData.m_listSweepRewards.Count - 1)
            {
                m_btnCleanOne.GetComponent<BoxCollider>().enabled = true;
                m_btnCleanTen.GetComponent<BoxCollider>().enabled = true;
                // As in OnClickClose, the delay flag is released only after a level-up.
                if (Globals.Instance.m_userData.m_nLastLv < Globals.Instance.m_userData.m_nLv)
                {
                    Globals.Instance.m_dicTypeDelay[((int)TYPE.PVE_CLEAN)] = false;
                }
            }
        }
        // This unlock also covers the case where the reward list is empty.
        m_btnCleanOne.GetComponent<BoxCollider>().enabled = true;
        m_btnCleanTen.GetComponent<BoxCollider>().enabled = true;
    }

    void OnBattleStartHandle(object[] args)
    {
        //保存当前使用出击的卡组
        Singleton<PlayerPrefsManager>.Instance.SetData(PrefsType.Custom_CardGroupID, PrefsDataType.INT, m_CardGroupId);
    }

	/// <summary>
	/// If a UICenterOnChild is found among obj's parents, the view is centred on obj with spring
	/// strength 8 for a slide or 600 for a near-instant jump. Otherwise, a clipped parent panel
	/// springs toward obj at strength 6 (60/10).
	/// </summary>
	void SelectSlide(GameObject obj,bool isSlide = true)
	{
		UICenterOnChild c = NGUITools.FindInParents<UICenterOnChild>(obj);
		UIPanel p = NGUITools.FindInParents<UIPanel>(obj);

		if (c != null)
		{
			if(isSlide){
				c.springStrength = 8f;
			}else{
				c.springStrength = 600f;
			}
			
			if (c.enabled)
			{
				c.Recenter();
				c.CenterOn(obj.transform);
			}
		}
		else if (p != null && p.clipping != UIDrawCall.Clipping.None)
		{
			UIScrollView scrollView = p.GetComponent<UIScrollView>();

			// The offset is the negative of obj's position in panel space, so moving the panel by
			// it brings obj to the panel's origin. An axis that cannot scroll keeps its current
			// position.
			Vector3 offset = -p.cachedTransform.InverseTransformPoint(obj.transform.position);
			if (!scrollView.canMoveHorizontally) offset.x = p.cachedTransform.localPosition.x;
			if (!scrollView.canMoveVertically) offset.y = p.cachedTransform.localPosition.y;
			SpringPanel.Begin(p.cachedGameObject, offset, 60f/10f);
		}
	}	

}
