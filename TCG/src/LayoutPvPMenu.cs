/*
 * Runs a main menu layout that links to the game's other screens and shows an arena button, two
 * reward chests, a talking hero portrait and deposit-related buttons. OnSafeAwake builds the two
 * TreasureChest helpers and registers six game-event handlers. OnSafeStart wires the buttons,
 * binds the chests to TreasureChestData and runs each refresh once. After that, the event
 * handlers, the data bindings and a once-a-minute arena check keep the screen current, and
 * OnSafeDestroy unregisters the same six events and stops the chest countdowns. The click handlers
 * share Globals.Instance.m_eventType and nUIStayStartTime with other screens to report how long
 * each screen was open.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TCG;
using TCGTimer;
using teltaRix;
using UniRx;

/// <summary>
/// UIBase layout whose lifecycle hooks (OnSafeAwake, OnSafeStart, OnSafeDestroy, ReInit) and Update
/// drive everything below; m_nDepth and Disposable come from the base.
/// </summary>
public class LayoutPvPMenu : UIBase
{
    /// <summary>
    /// Widgets of the hero portrait and its talk bubble, looked up once in ShowGirl and then used
    /// by its subscriptions and by GetCastedColor.
    /// </summary>
    private UIWidget m_GirlTalkTrigger;
    private UITexture m_Girl;
    private UITexture m_Face;
    private UIPanel m_TalkPanel;
    private UISprite m_Talk;
    private UILabel m_TalkLab;
    /// <summary>
    /// Label on the PvP chest showing the bonus multiple; cached in OnSafeAwake and toggled by
    /// ShowActivityBonusMultiple.
    /// </summary>
    private UILabel m_ActivityLabel;

    /// <summary>
    /// One helper per chest widget: Treasure1 is the FREE chest and Treasure2 the PVP chest,
    /// matching the ids 1 and 2 sent when their icons are clicked.
    /// </summary>
    TreasureChest m_freeTreasureBox;
    TreasureChest m_pvpTreasureBox;
    private TreasureChestData m_TreasureChestData;
    /// <summary>
    /// Last value parsed from a TEACH_CHANGE_PVP_STATUS event; stays 0 until one arrives or when
    /// parsing fails, and is passed on by OnClickPractice.
    /// </summary>
    private int m_nTeachParam;

    public LayoutPvPMenu()
        : base(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    protected override void OnSafeAwake()
    {
        // Fetched before OnSafeStart, which binds the chests to its fields.
        m_TreasureChestData = DataRepository.GlobalRepo.FetchDataModule<TreasureChestData>();

        //宝箱库
        m_freeTreasureBox = new TreasureChest(TreasureChest.TYPE.FREE, MGUtility.GetObj(gameObject, "MainWidget/TreasureWidget/Treasure1"));
        // The chests are built here so they exist before OnSafeStart binds data to them; each
        // constructor already fills its labels and sets the first open state.
        m_pvpTreasureBox = new TreasureChest(TreasureChest.TYPE.PVP, MGUtility.GetObj(gameObject, "MainWidget/TreasureWidget/Treasure2"));
        m_ActivityLabel = MGUtility.GetObj(gameObject, "MainWidget/TreasureWidget/Treasure2/ActivityLabel").GetComponent<UILabel>();

        // Each registration here has a matching UnRegisterEvent in OnSafeDestroy; adding an event
        // means adding both lines.
        EventManager.RegisterEvent(GameEvent.EventType.TEACH_CHANGE_PVP_STATUS, OnChangePvpStatus);
        EventManager.RegisterEvent(GameEvent.EventType.GAME_LOCALNOTIFICATION, SetLoaclNotify);
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, OnCharInfoChange);
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
        EventManager.RegisterEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE, CheckFirstDepositStatus);
        EventManager.RegisterEvent(GameEvent.EventType.MAINUI_PVE_STAGE_REDPOINT_UPDATE, UpdatePVEStageRedpoint);
    }

    protected override void OnSafeStart()
    {
        // Both highlight effects start hidden.
        MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVP/LightShader").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVE/LightShader").SetActive(false);

        // Shows how many of item 711002 the player holds; it is read once here and not refreshed
        // by this layout.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn/CoinNum").text = Globals.Instance.m_Items.getItemNum(711002).ToString();

        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVP/ActiveBtn"), OnClickPVP);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn"), OnClickRankShop);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn"), OnClickArena);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildDeck/ActiveBtn"), OnClickArrayCard);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVE/ActiveBtn"), OnClickPVE);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPretics/ActiveBtn"), OnClickPractice);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildMail/ActiveBtn"), OnClickMail);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildReward/ActiveBtn"), OnClickReward);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildFriend/ActiveBtn"), OnClickFriend);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildRanking/ActiveBtn"), OnClickRankList);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildPalace/ActiveBtn"), OnClickPalace);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/ChildActBtn"), OnClickActvitity);

        // The quest button is hidden while the Task feature is locked, but its click is wired
        // either way so it works once shown.
        var isLock = UnlockManager.CheckLock(UnlockManager.UnlockType.Task);
        MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/QuestBtn").SetActive(!isLock);
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/QuestBtn"), OnClickQuestBtn);

        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/TreasureWidget/Treasure1/Icon/RewardIcon"), delegate(GameObject btn)
        {
            // Asks the server for the FREE chest reward; the result callback is empty, so this
            // handler does not refresh the chest itself.
            Singleton<NetSender>.Instance.C2S_NEW_CHEST_REWARD(1, (error) =>
            {
            });
        });
        RespondButtonClick(MGUtility.GetObj(gameObject, "MainWidget/TreasureWidget/Treasure2/Icon/RewardIcon"), delegate(GameObject btn)
        {
            // Same request for the PVP chest, sent with id 2.
            Singleton<NetSender>.Instance.C2S_NEW_CHEST_REWARD(2, (error) =>
            {
            });
        });

        // Each binding pushes one TreasureChestData field into its chest: the two start times go
        // to SetStartTime and the win count to the PVP chest's SetPvpWinCount.
        RespondData(m_TreasureChestData, m_TreasureChestData.normalChestStartTime.Name, delegate(ViewHandlerArgs<Component> args)
        {
            m_freeTreasureBox.SetStartTime(m_TreasureChestData.normalChestStartTime.Value);
        });
        RespondData(m_TreasureChestData, m_TreasureChestData.winChestStartTime.Name, delegate(ViewHandlerArgs<Component> args)
        {
            m_pvpTreasureBox.SetStartTime(m_TreasureChestData.winChestStartTime.Value);
        });
        RespondData(m_TreasureChestData, m_TreasureChestData.winCount.Name, delegate(ViewHandlerArgs<Component> args)
        {
            m_pvpTreasureBox.SetPvpWinCount(m_TreasureChestData.winCount.Value);
        });

        InitLabels();

        ShowGirl();

        // Called with null because these handlers ignore their args; this runs the same check the
        // event would.
        OnShowCardreplacetips(null);

        RefreshFirstDepositBtn();

        OnCharInfoChange(null);

        // A pending callback left in Globals is run once with its stair info and both are cleared,
        // so it cannot fire again the next time this layout starts.
        if (Globals.Instance.delegateMethod != null && Globals.Instance.stairInfo != null)
        {
            Globals.Instance.delegateMethod(Globals.Instance.stairInfo);
            Globals.Instance.delegateMethod = null;
            Globals.Instance.stairInfo = null;
        }

        ShowActivityBonusMultiple();

        // Runs the first refresh of the PVE red point, which the MAINUI_PVE_STAGE_REDPOINT_UPDATE
        // event repeats later.
        Globals.Instance.m_favorInfo.CheckFavorRedPoint();

        UpdatePVEStageRedpoint(null);
    }


    /// <summary>
    /// Sets the fixed text of the buttons and empty-chest panels from message ids; these labels are
    /// not updated again while the layout is open.
    /// </summary>
    private void InitLabels()
    {
        var label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildDeck/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2400);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2418);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildPVE/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2402);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2404);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/BuyRmbBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2405);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/SevenBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2406);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2417);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/QuestBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2407);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildMail/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2408);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildFriend/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2409);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildReward/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2410);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildRanking/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2411);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/SmallBtnWidget/ChildPalace/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2401);

        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TreasureEmptyWidget/Treasure1/TitleLabel");
        label.text = MessageManager.Instance.GetMessageInfo(717);
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TreasureEmptyWidget/Treasure1/TitleLabel2");
        // Message 606 is formatted with the literal "10" for both empty-chest panels.
        label.text = MessageManager.Instance.GetMessageInfo(606, "10");
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TreasureEmptyWidget/Treasure2/TitleLabel");
        label.text = MessageManager.Instance.GetMessageInfo(718);
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TreasureEmptyWidget/Treasure2/TitleLabel2");
        label.text = MessageManager.Instance.GetMessageInfo(606, "10");

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TreasureWidget/Treasure2/WaitLabel").text = MessageManager.Instance.GetMessageInfo(2960);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TreasureWidget/Treasure2/ActivityLabel").text = MessageManager.Instance.GetMessageInfo(2964);
    }

    /// <summary>
    /// Shows the PvP chest's activity label only while an activity of type 14 is active.
    /// </summary>
    private void ShowActivityBonusMultiple()
    {
        var bonusActivity = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType(14);
        if (bonusActivity != null)
        {
            m_ActivityLabel.gameObject.SetActive(true);
            // The activity's Multiple is scaled by 0.1 before formatting, so a Multiple of 15 is
            // shown as 1.5.
            m_ActivityLabel.text = string.Format(MessageManager.Instance.GetMessageInfo(722), bonusActivity.Activity.Multiple * 0.1);
        }
        else
        {
            m_ActivityLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Works out whether the PVE quick-bar red point is on (1) or off (0) and hands the result to
    /// RedPointModule.
    /// </summary>
    private void UpdatePVEStageRedpoint(object[] args)
    {
        // An empty STAGE_ARRIVED entry is first stored as "0" so the int.Parse below always has a
        // value; a stored value that is not an integer would make int.Parse throw FormatException.
        if (string.IsNullOrEmpty(Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.STAGE_ARRIVED)))
        {
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.STAGE_ARRIVED, "0");
        }
        // Off only when the stored stage equals m_nEliteStage + 1; e.g. stored "5" with
        // m_nEliteStage 4 gives 0, anything else gives 1.
        int visiable = int.Parse(Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.STAGE_ARRIVED)) == ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1 ? 0 : 1;

        if (visiable == 0)
        {
            // Even when off, any stage of any chapter that reports IsNewSpecialStage turns it back
            // on; one module instance is re-initialised for each stage.
            ScenarioStageDataModule currentStageDataModule = new ScenarioStageDataModule();
            for (int i = 0; i < ScenarioDataModule.chapterStageList.Keys.Count; i++)
            {
                var chapterId = ScenarioDataModule.chapterStageList.Keys.ElementAt(i);
                for (int x = 0; x < ScenarioDataModule.chapterStageList[chapterId].Count; x++)					
                {
                    currentStageDataModule.Init(ScenarioDataModule.chapterStageList[chapterId][x]);
                    if (currentStageDataModule.IsNewSpecialStage)
                    {
                        visiable = 1;
                        // Stops at the first new special stage, leaving both the inner and the
                        // outer loop.
                        break;
                    }
                }
                if (visiable == 1)
                {
                    break;
                }
            }
        }

        var dataModule = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        // The visiable value goes straight into the QuickBar_Pve entry.
        var data = new RedPointData(RedPointData.Type.QuickBar_Pve, 0, visiable);
        dataModule.UpdateRedPointData(data);    
    }

    protected override void OnSafeDestroy()
    {
        // Sends SHOW_LIMIT_CHEST_TIP with false as the layout closes.
        EventManager.SendEvent(GameEvent.EventType.SHOW_LIMIT_CHEST_TIP, false);

        // Stops the chest countdown coroutines, which run on the global coroutine runner and would
        // otherwise keep writing to labels of this layout.
        m_freeTreasureBox.OnDestroy();
        m_pvpTreasureBox.OnDestroy();

        EventManager.UnRegisterEvent(GameEvent.EventType.TEACH_CHANGE_PVP_STATUS, OnChangePvpStatus);
        EventManager.UnRegisterEvent(GameEvent.EventType.GAME_LOCALNOTIFICATION, SetLoaclNotify);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, OnCharInfoChange);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE, CheckFirstDepositStatus);
        EventManager.UnRegisterEvent(GameEvent.EventType.MAINUI_PVE_STAGE_REDPOINT_UPDATE, UpdatePVEStageRedpoint);
    }

    /// <summary>
    /// Layers the portrait panel one step under the layout's depth and the palace button panel one
    /// step above it; a panel that is missing is skipped.
    /// </summary>
    public override void ReInit()
    {
        UIPanel pSkinPalace = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/GirlWidget/GirlPanel");
        if (pSkinPalace != null)	
        {
            pSkinPalace.depth = m_nDepth - 1;
        }

        UIPanel pGalPalace = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/SmallBtnWidget/ChildPalace");
        if (pGalPalace != null)	
        {
            pGalPalace.depth = m_nDepth + 1;
        }
    }

    /// <summary>
    /// Starts at 1 so the first timed check comes about 59 seconds after the layout appears;
    /// OnSafeStart has already checked once through OnCharInfoChange.
    /// </summary>
    private float during = 1.0f;
    /// <summary>
    /// Counts frame time and re-runs CheckArenaState roughly once every 60 seconds, then resets the
    /// counter.
    /// </summary>
    void Update()
    {
        if (during < 60f)
        {
            during += Time.deltaTime;
            return;
        }
        CheckArenaState();
        during = 0;
    }

    /// <summary>
    /// Decides whether the arena is open now, greys and disables its button when closed or locked,
    /// and can also schedule the opening notification.
    /// </summary>
    private void CheckArenaState(bool bIsCheckNotification = false)
    {
        int serverArenaTime = 0;
        int nHour = Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("HH"));
        int nMin = Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("mm"));
        // Turns the clock into half-hour slots: slot = hour * 2, plus 1 from minute 30 on; e.g.
        // 14:45 gives 29 and 14:10 gives 28.
        serverArenaTime = nMin >= 30 ? nHour * 2 + 1 : nHour * 2;

        bool bIsOpen = false;
        int nStartTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_START_TIME);
        int nEndTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_END_TIME);

        // On Saturdays the start and end slots come from the Saturday settings instead.
        if (TimeMgr.CurrentDateTime.DayOfWeek == DayOfWeek.Saturday)
        {
            nStartTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_SAT_START_TIME);
            nEndTime = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.ARENA_SAT_END_TIME);
        }

        // Open range includes the start slot and excludes the end slot; with start 20 and end 40
        // the arena is open from 10:00 up to 19:59.
        if (serverArenaTime >= nStartTime && serverArenaTime < nEndTime)
        {
            bIsOpen = true;
        }

        ///检查是否需要推送本地推送
        if (bIsCheckNotification)
        {
            int remainingSecond = 0;
            // The result is the current time.
            // The values below are seconds between that and the next opening time.
            DateTime UTC0 = TimeMgr.CurrentDateTime;
            // Before today's start slot the delay runs to today's opening; otherwise, including
            // while open, it runs to the same slot tomorrow. E.g. at 09:00 with start slot 20
            // (10:00) the delay is 3600 seconds.
            if (!bIsOpen && serverArenaTime < nStartTime)
            {
                DateTime today = new DateTime(TimeMgr.CurrentDateTime.Year, TimeMgr.CurrentDateTime.Month, TimeMgr.CurrentDateTime.Day,
                    nStartTime / 2, (nStartTime % 2) * 30, 0);
                remainingSecond = (int)(today - UTC0).TotalSeconds;
            }
            else
            {
                DateTime nextDay = new DateTime(TimeMgr.CurrentDateTime.Year, TimeMgr.CurrentDateTime.Month, TimeMgr.CurrentDateTime.Day,
                    nStartTime / 2, (nStartTime % 2) * 30, 0);
                nextDay = nextDay.AddDays(1);
                remainingSecond = (int)(nextDay - UTC0).TotalSeconds;
            }

            // A delay of zero or less sends no notification.
            if (remainingSecond > 0)
            {
                LocalNotification.SendNotification(LocalNotification.NOTIF_ID.OPEN_ARENA, new TimeSpan(0, 0, remainingSecond), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(613));
            }
        }

        // The time label shows the start and end slots as clock text and is only visible while the
        // arena is closed.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn/TimeLabel").text = string.Format(MessageManager.Instance.GetMessageInfo(417), StringTime(nStartTime), StringTime(nEndTime));

        var isLock = UnlockManager.CheckLock(UnlockManager.UnlockType.Arena);
        // Grey and collider are kept opposite, so a greyed button never takes clicks.
        MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn").Gray = !bIsOpen || isLock;
        MGUtility.GetCompt<BoxCollider>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn").enabled = bIsOpen && !isLock;

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnWidget/ChildArena/ActiveBtn/TimeLabel").gameObject.SetActive(!bIsOpen);
    }

    /// <summary>
    /// Turns a half-hour slot back into clock text: 29 gives "14:30" and 20 gives "10:00"; the hour
    /// is not zero-padded, so slot 6 gives "3:00".
    /// </summary>
    private string StringTime(int nTime)
    {
        int nHour = nTime / 2;
        string strMin = (((nTime % 2) * 30) == 0 ? ":00" : ":30");
        string strAreanTime = nHour + strMin;
        return strAreanTime;
    }

    /// <summary>
    /// Wires the deposit-related buttons that exist in this prefab, then lets
    /// CheckFirstDepositStatus set their visibility; a missing button is skipped.
    /// </summary>
    private void RefreshFirstDepositBtn()
    {
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn") != null)
        {
            RespondButtonClick("MainWidget/SmallBtnWidget/SevenDepositBtn", delegate(GameObject go)
            {
                TemplateSevenDepositView.Create();
            });
        }

        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/BuyRmbBtn") != null)
        {
            // With IS_ENABLE_PAY at 0 the top-up button is hidden and never gets a click handler.
            int isEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
            if (isEnablePay == 0)
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/BuyRmbBtn").SetActive(false);
            }
            else
            {
                RespondButtonClick("MainWidget/SmallBtnWidget/BuyRmbBtn", delegate(GameObject go)
                {
                    Globals.Instance.m_AdvertiseMgr.CreateAdvertiseFirstTopUpUI();
                });
            }
        }

        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn") != null)
        {
            RespondButtonClick("MainWidget/SmallBtnWidget/MonthRewardBtn", delegate(GameObject go)
            {
                // Asks the server for the month reward and shows confirm message 1512 only when
                // the reply error code is 0.
                Singleton<NetSender>.Instance.C2S_MONTH((error) =>
                {
                    if (error == 0)
                    {
                        Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1512, null, null);
                    }
                });
            });
        }

        CheckFirstDepositStatus(null);

        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenBtn") != null)
        {
            // The seven-day button stays visible and clickable while isSevenBagOver is false.
            if (Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value == false)
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenBtn").SetActive(true);
                RespondButtonClick("MainWidget/SmallBtnWidget/SevenBtn", delegate(GameObject go)
                {
                    Singleton<UIManager>.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true, false);
                });
            }
            else
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenBtn").SetActive(false);
            }

        }
    }

    /// <summary>
    /// Sets which deposit buttons are visible from FirstTopUpModule; also runs on
    /// UI_UPDATE_MONTH_CARD_STATE.
    /// </summary>
    private void CheckFirstDepositStatus(object[] args)
    {
        var _FirstTopUpModule = Globals.Instance.m_AdvanceRewardMgr.FirstTopUpModule;
        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/BuyRmbBtn") != null)
        {
            int isEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
            // When pay is disabled the top-up button is left as RefreshFirstDepositBtn set it,
            // which is hidden.
            if (isEnablePay != 0)
            {
                // Hidden once both hasDeposit and hasFirstDeposit are true, and shown in every
                // other case.
                if (_FirstTopUpModule.hasDeposit.Value && _FirstTopUpModule.hasFirstDeposit.Value)
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/BuyRmbBtn").SetActive(false);
                }
                else
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/BuyRmbBtn").SetActive(true);
                }
            }
        }

        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn") != null)
        {
            // Shown while the month reward can be claimed and the server time is still before
            // endTime.
            if (_FirstTopUpModule.canGetMonthReward.Value && Timer.ServerTime < _FirstTopUpModule.endTime.Value)
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn").SetActive(true);
            }
            else
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/MonthRewardBtn").SetActive(false);
            }
        }

        if (MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn") != null)
        {
            int isEnablePay = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
            if (isEnablePay != 0)
            {
                // Shown only when pay is enabled, both deposit flags are set and
                // IsContainSpecificInfoByID returns true.
                if (_FirstTopUpModule.hasDeposit.Value && _FirstTopUpModule.hasFirstDeposit.Value && Globals.Instance.m_AdvanceRewardMgr.IsContainSpecificInfoByID())
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn").SetActive(true);
                }
                else
                {
                    MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn").SetActive(false);
                }
            }
            else
            {
                MGUtility.GetObj(gameObject, "MainWidget/SmallBtnWidget/SevenDepositBtn").SetActive(false);
            }
        }
    }

    /// <summary>
    /// Expects args[0] as a boxed int and args[1] as a string; any other type makes the cast throw,
    /// and a string that is not an integer leaves m_nTeachParam at 0.
    /// </summary>
    private void OnChangePvpStatus(object[] args)
    {
        int nPvpStatus = (int)args[0];
        int.TryParse((string)args[1], out m_nTeachParam);

        // Status 0 hides practice and shows PVP, status 1 shows practice and hides PVP, and any
        // other value shows both.
        MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPretics").SetActive(nPvpStatus == 0 ? false : true);
        MGUtility.GetObj(gameObject, "MainWidget/BtnWidget/ChildPVP").SetActive(nPvpStatus == 1 ? false : true);
    }

    /// <summary>
    /// Refreshes the parts of the menu that depend on the character's unlocks: the arena state, the
    /// palace button and which chest panel is shown.
    /// </summary>
    private void OnCharInfoChange(object[] args)
    {
        CheckArenaState();

        var isLock = UnlockManager.CheckLock(UnlockManager.UnlockType.GAL);
        MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/SmallBtnWidget/ChildPalace/ActiveBtn").Gray = isLock;
        MGUtility.GetCompt<BoxCollider>(gameObject, "MainWidget/SmallBtnWidget/ChildPalace/ActiveBtn").enabled = !isLock;

        var isLock2 = UnlockManager.CheckLock(UnlockManager.UnlockType.TreasureChest);
        // While chests are locked the empty panel replaces the live chest widget; exactly one of
        // the two is active.
        MGUtility.GetObj(gameObject, "MainWidget/TreasureWidget").SetActive(isLock2 ? false : true);
        MGUtility.GetObj(gameObject, "MainWidget/TreasureEmptyWidget").SetActive(isLock2 ? true : false);

    }

    /// <summary>
    /// On GAME_LOCALNOTIFICATION, schedules the arena and chest notifications, but only for
    /// features that are already unlocked.
    /// </summary>
    private void SetLoaclNotify(object[] args)
    {
        if (UnlockManager.CheckLock(UnlockManager.UnlockType.Arena) == false)
        {
            CheckArenaState(true);
        }

        if (UnlockManager.CheckLock(UnlockManager.UnlockType.TreasureChest) == false)
        {
            m_freeTreasureBox.CheckOpenState(true);
            m_pvpTreasureBox.CheckOpenState(true);
        }
    }

    /// <summary>
    /// Shows the card-replacement tips popup only when the feature is on, the data module exists
    /// and its replace list has entries.
    /// </summary>
    void OnShowCardreplacetips(object[] args)
    {
        NewCardReplaceData _NewCardReplaceData = DataRepository.GlobalRepo.FetchDataModule<NewCardReplaceData>();
        if (!Globals.Instance.m_userData.IsOpenNewCardReplace)
            return;
        if (_NewCardReplaceData == null)
            return;
        int count = _NewCardReplaceData.replaceCardList.Value.Count;
        if (count == 0)
            return;

        GameObject prefabDiscussThumbnails = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplaceTips");
        if (prefabDiscussThumbnails != null)
        {
            Singleton<UIManager>.Instance.Attach(gameObject, prefabDiscussThumbnails);
            // Depth m_nDepth + 2 places the tips above the rank shop popup, which uses m_nDepth +
            // 1.
            prefabDiscussThumbnails.GetComponent<TemplateNewCardReplaceTips>().SetParentDepth(m_nDepth + 2);
        }
    }

    /// <summary>
    /// 打开竞技场界面
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickArena(GameObject obj)
    {
        // When switching here from another tracked screen, the time spent on that screen is
        // reported first; None means nothing is being tracked.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Arena)
        {
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
            }
        }

        UIDefine.LAYOUT_TYPE lastOpenLayout = Singleton<UIManager>.Instance.GetLastOpenLayout();
        // The click does nothing if the arena layout was the last one opened. Everything except the
        // main menu is closed before the arena layout opens.
        if (lastOpenLayout == UIDefine.LAYOUT_TYPE.LayoutArenaUI)
            return;

        // The stay tracking below is switched to Arena only when the layout actually opens, not on
        // the early return above.
        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);

        Globals.Instance.m_eventType = UIDefine.UIEventType.Arena;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArenaUI);
    }

    /// <summary>
    /// 段位匹配
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickPVP(GameObject obj)
    {
        // Opens the group choice window in PVP_READY mode.
        TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVP_READY);
    }

    private AsyncOperation async;
    IEnumerator LoadScene()
    {
        async = Application.LoadLevelAsync("SceneBattleRecord");
        async.allowSceneActivation = true;
        yield return async;
    }

    /// <summary>
    /// Clears both story ids before entering the stage, passing the parameter from the last
    /// pvp-status event.
    /// </summary>
    private void OnClickPractice(GameObject obj)
    {
        ModuleGIMainMenu.Instance.m_pveData.m_nPreStroyId = 0;
        ModuleGIMainMenu.Instance.m_pveData.m_nEndStroyId = 0;
        LayoutBattlePVE.StageInterface(m_nTeachParam);
    }

    private void OnClickPVE(GameObject obj)
    {
        // A repeat click while PVE is the last opened layout does nothing; otherwise every layout
        // except the main menu is closed first.
        UIDefine.LAYOUT_TYPE lastOpenLayout = Singleton<UIManager>.Instance.GetLastOpenLayout();
        if (lastOpenLayout == UIDefine.LAYOUT_TYPE.LayoutBattlePVE)
            return;

        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);


        ScenarioDataModule _ScenarioDataModule = DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>();
        // The scenario module is reset with (0, -1) before the PVE layout opens.
        _ScenarioDataModule.Init(0, -1);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutBattlePVE);
    }

    /// <summary>
    /// Unlike the arena handler, this switches stay tracking to ArrayCard before the early return,
    /// so a repeat click still restarts the timer.
    /// </summary>
    private void OnClickArrayCard(GameObject obj)
    {
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.ArrayCard)
        {
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
            }
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.ArrayCard;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;

        UIDefine.LAYOUT_TYPE lastOpenLayout = Singleton<UIManager>.Instance.GetLastOpenLayout();
        if (lastOpenLayout == UIDefine.LAYOUT_TYPE.LayoutArrayCard)
            return;

        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutArrayCard);
    }

    private void OnClickRankShop(GameObject obj)
    {
        // The rank shop is attached as a popup child of this layout and drawn one depth step above
        // it.
        GameObject pRanking1v1Shop = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/ShopUI/TemplateRankShop");
        Singleton<UIManager>.Instance.Attach(gameObject, pRanking1v1Shop);
        pRanking1v1Shop.GetComponent<UIPanel>().depth = m_nDepth + 1;
    }

    /// <summary>
    /// Closes everything but the main menu, then opens the reward layout; there is no repeat-click
    /// guard here.
    /// </summary>
    private void OnClickReward(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward);
    }
    private void OnClickRankList(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutRankUI);
    }

    /// <summary>
    /// Reports the previous stay time whenever the tracked type is not already Palace, then starts
    /// timing the palace screen.
    /// </summary>
    private void OnClickPalace(GameObject obj)
    {
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Palace)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
            Globals.Instance.m_eventType = UIDefine.UIEventType.Palace;
            Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;

        }

        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGalUI);
    }

    private void OnClickMail(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutMailUI);
    }

    /// <summary>
    /// Friend and activity layouts open on top without closing the others.
    /// </summary>
    private void OnClickFriend(GameObject obj)
    {
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutFriend);
    }

    private void OnClickQuestBtn(GameObject obj)
    {
        UIDefine.LAYOUT_TYPE[] excludeType = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(excludeType);

        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
    }

    private void OnClickActvitity(GameObject obj)
    {
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutActivity);
    }

    /// <summary>
    /// Looks up the portrait widgets and subscribes to the current home hero; each hero change
    /// reloads the artwork and replaces the talk subscription.
    /// </summary>
    private void ShowGirl()
    {
        m_GirlTalkTrigger = MGUtility.GetCompt<UIWidget>(gameObject, "MainWidget/GirlWidget/GirlPanel/Trigger");
        m_Girl = MGUtility.GetCompt<UITexture>(gameObject, "MainWidget/GirlWidget/GirlPanel/Girl");
        m_Face = MGUtility.GetCompt<UITexture>(gameObject, "MainWidget/GirlWidget/GirlPanel/Girl/Face");
        m_TalkPanel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/GirlWidget/TalkPanel");
        m_Talk = MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/GirlWidget/TalkPanel/Talk");
        m_TalkLab = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/GirlWidget/TalkPanel/Talk/Label");
        // Talk panel depth is fixed at 200, not derived from m_nDepth.
        m_TalkPanel.depth = 200;

        var curHomeHero = Globals.Instance.m_favorInfo.ReactCurrentHomeHero;
        IDisposable subTalk = null;
        curHomeHero
            .SubscribePublish(data=>
            {
                m_Girl.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + data.CurHeroSkin.strFullBody);

                // The face overlay is hidden while its texture changes and is shown again by
                // ShowFace one second later, and only if the hero has a face icon.
                m_Face.gameObject.SetActive(false);
                m_Face.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + data.FaceIcon);
                m_Face.MakePixelPerfect();

                var templatePerformanceGirl = MGUtility.GetCompt<TemplateAutoHeadFace>(gameObject, "MainWidget/GirlWidget/GirlPanel/Girl");
                if (templatePerformanceGirl != null)
                {
                    templatePerformanceGirl.Rebind(data.skinId, false);
                }

                // Disposes the previous hero's talk stream so only the current hero drives the
                // bubble.
                if (subTalk != null)
                    subTalk.Dispose();

                if (data.hasFaceIcon)
                    Invoke("ShowFace", 1);
                subTalk = data.ReactRandTalk
                    .SubscribeWith(talkData =>
                    {
                        var favorTalk = talkData;
                        if (favorTalk == null)
                            return;

                        m_TalkLab.text = favorTalk.favorTalk.TalkTXT;

                        // A talk with its own face icon path replaces the hero's default face
                        // texture.
                        if (!string.IsNullOrEmpty(favorTalk.FaceIconPath))
                        {
                            m_Face.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(favorTalk.FaceIconPath);
                        }

                        m_Talk.UpdateAnchors();
                        if (!string.IsNullOrEmpty(favorTalk.favorTalk.Sound))
                        {
                            Singleton<SoundManager>.Instance.PlayCV(favorTalk.favorTalk.Sound);
                        }

                        // Fade time is 0.2 s per character, so a 10-character line lasts 2 s; the
                        // curve fades in over the first sixth (about 0.33 s), holds, and fades out
                        // over the last sixth.
                        TweenAlpha tween = UITweener.Begin<TweenAlpha>(m_Talk.gameObject, favorTalk.favorTalk.TalkTXT.Length * 0.2f);
                        tween.ResetToBeginning();
                        tween.from = 0.0f;
                        tween.to = 1.0f;
                        tween.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f / 6f, 1f), new Keyframe(5f / 6f, 1f), new Keyframe(1f, 0f));

                        tween.SetOnFinished(() =>
                        {
                            Observable.PublishW(curHomeHero);
                        });
                    })
                    .AddTo(Disposable);
            })
            .AddTo(Disposable);

        // A tap on the portrait reads the mask colour under the tap, maps it to a body part and
        // asks the current hero for a random talk for that part.
        RespondButtonClick(m_GirlTalkTrigger.gameObject,
                delegate(GameObject go)
                {
                    FavorData.FavorHeroData favorHeroData = Globals.Instance.m_favorInfo.CurrentHomeHero;
                    Color castedColor = GetCastedColor();
                    FavorData.HeroBody bodyPart = Globals.Instance.m_favorInfo.GetHeroBody(castedColor);
                    Debug.Log("$$$bodyPart:" + bodyPart);
                    favorHeroData.RequireRandTalk(false, bodyPart);
                });
    }
    private void ShowFace()
    {
        m_Face.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the body-mask colour under the current UI ray, or black when no mask collider is hit
    /// or no mask texture loads.
    /// </summary>
    private Color GetCastedColor()
    {
        Color returnColor = Color.black;
        // RaycastAll reaches 100 units and its results are not sorted by distance, so "first"
        // below means first in the returned array.
        RaycastHit[] raycastHits = Physics.RaycastAll(UICamera.currentRay, 100);
        // Only colliders whose name starts with HeroBodyMask count; in Unity, textureCoord is
        // meaningful only for a MeshCollider hit.
        RaycastHit[] castHits = Array.FindAll(raycastHits, hit => hit.collider.name.StartsWith("HeroBodyMask"));
        if (castHits != null && castHits.Length > 0)
        {
            Debug.Log("$$$ castUv:" + castHits[0].textureCoord);
            // A collider whose name contains "_Flip" mirrors the horizontal coordinate, so u 0.3
            // samples the mask at 0.7.
            bool isFlip = castHits[0].collider.name.Contains("_Flip");
            string resName = m_Girl.mainTexture.name;
            Texture maskTex;
            // The mask is found by the portrait texture's name under Hero/HeroBodyMask/, so each
            // full-body image needs a mask of the same name.
            maskTex=Singleton<GameDataManager>.Instance.LoadObject<Texture>("Hero/HeroBodyMask/" + resName);
            if (maskTex != null)
            {
                Texture2D texture=maskTex as Texture2D;
                returnColor=texture.GetPixelBilinear(isFlip ? (1 - castHits[0].textureCoord.x) : castHits[0].textureCoord.x, castHits[0].textureCoord.y);
            }
        }
        return returnColor;
    }

    /// <summary>
    /// Drives one chest widget: works out when its cooldown ends, shows a countdown while it runs,
    /// and greys or enables the reward icon.
    /// </summary>
    class TreasureChest
    {
        public enum TYPE { FREE, PVP }
        /// <summary>
        /// Filled from the global settings in Init: the FREE chest's cooldown in seconds and the
        /// number of wins the PVP chest needs.
        /// </summary>
        public int FREE_TREASURECHEST_CD = 0;
        public int PVP_TREASURECHEST_WIN_COUNT = 0;

        GameObject objParent;
        UILabel lableCD;
        TYPE type;
        int nStartTime;
        int nWinCount;
        /// <summary>
        /// True once the start time plus any cooldown has passed; together with the win count it
        /// decides the open state.
        /// </summary>
        bool bIsCDOver;

        public TreasureChest(TYPE _type, GameObject _objParent)
        {
            type = _type;
            objParent = _objParent;
            lableCD = MGUtility.GetCompt<UILabel>(objParent, "CDLabel");

            Init();
        }

        /// <summary>
        /// Resets the chest to closed with no countdown, reads its settings and fills the labels by
        /// type before the first open-state check.
        /// </summary>
        private void Init()
        {
            m_nRemainTime = 0;
            nStartTime = 0;
            nWinCount = 0;
            bIsCDOver = false;
            FREE_TREASURECHEST_CD = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.FREE_TREASURECHEST_CD);
            PVP_TREASURECHEST_WIN_COUNT = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.PVP_TREASURECHEST_WIN_COUNT);

            if (type == TYPE.FREE)
            {
                MGUtility.GetCompt<UILabel>(objParent, "TitleLabel").text = MessageManager.Instance.GetMessageInfo(717);
                MGUtility.GetCompt<UILabel>(objParent, "CDDescLabel").text = MessageManager.Instance.GetMessageInfo(719);
            }
            else
            {
                MGUtility.GetCompt<UILabel>(objParent, "TitleLabel").text = MessageManager.Instance.GetMessageInfo(718);
                // The PVP description starts at 0 wins out of the required count until
                // SetPvpWinCount updates it.
                MGUtility.GetCompt<UILabel>(objParent, "CDDescLabel").text = String.Format(MessageManager.Instance.GetMessageInfo(720), 0, PVP_TREASURECHEST_WIN_COUNT);
            }

            MGUtility.GetCompt<UILabel>(objParent, "OpenLabel").text = MessageManager.Instance.GetMessageInfo(721);
            MGUtility.GetCompt<UILabel>(objParent, "OpenLabel").gameObject.SetActive(false);

            lableCD.text = String.Empty;
            CheckOpenState();
        }

        public void OnDestroy()
        {
            if (m_CDCoroutine != null)
                Globals.Instance.Coroutine.RemoveCoroutine(m_CDCoroutine);
        }

        /// <summary>
        /// Seconds left, written by the countdown each frame and used as the notification delay in
        /// CheckOpenState.
        /// </summary>
        int m_nRemainTime;
        IEnumerator m_CDCoroutine;
        /// <summary>
        /// For FREE the cooldown ends at start + FREE_TREASURECHEST_CD, for PVP at the start time
        /// itself; e.g. start 1000, cooldown 3600 and now 4000 gives -600, so it is not over yet
        /// and a countdown starts.
        /// </summary>
        public void SetStartTime(int _nStartTime)
        {
            nStartTime = _nStartTime;
            bIsCDOver = type == TYPE.FREE ? (TimeMgr.CurrentTime - nStartTime - FREE_TREASURECHEST_CD) >= 0 : (TimeMgr.CurrentTime - nStartTime) >= 0;

            lableCD.text = String.Empty;

            // Any running countdown is removed before a new one starts, so each chest has at most
            // one.
            if (m_CDCoroutine != null)
                Globals.Instance.Coroutine.RemoveCoroutine(m_CDCoroutine);
            CheckOpenState();
            if (!bIsCDOver)
            {
                m_CDCoroutine = UpdateTreasureChestCD();
                Globals.Instance.Coroutine.AddCoroutine(m_CDCoroutine);
            }
        }

        /// <summary>
        /// On a FREE chest the count becomes -1 and nothing else changes; on the PVP chest it
        /// updates the progress text and the open state.
        /// </summary>
        public void SetPvpWinCount(int _nWinCount)
        {
            nWinCount = -1;
            if (type == TYPE.PVP)
            {
                nWinCount = _nWinCount;

                MGUtility.GetCompt<UILabel>(objParent, "CDDescLabel").text = String.Format(MessageManager.Instance.GetMessageInfo(720), nWinCount, PVP_TREASURECHEST_WIN_COUNT);
                CheckOpenState();
            }
        }

        /// <summary>
        /// Refreshes the countdown label every frame until the end time passes, then marks the
        /// cooldown over and re-checks the open state.
        /// </summary>
        IEnumerator UpdateTreasureChestCD()
        {
            int _cd = type == TYPE.FREE ? nStartTime + FREE_TREASURECHEST_CD : nStartTime;

            while (true)
            {
                m_nRemainTime = _cd - TimeMgr.CurrentTime > _cd ? _cd : _cd - TimeMgr.CurrentTime;
                if (m_nRemainTime > 0)
                {
                    var cd = new TimeSpan(0, 0, m_nRemainTime);
                    // Hours come from TotalHours, so waits past a day read e.g. 25:00:00 instead
                    // of wrapping; 2600 seconds left gives 00:43:20.
                    int hours = Mathf.FloorToInt(Convert.ToSingle(cd.TotalHours));
                    lableCD.text = string.Format("{0:00}:{1:00}:{2:00}", hours, cd.Minutes, cd.Seconds);
                }
                else
                {
                    bIsCDOver = true;
                    lableCD.text = String.Empty;
                    CheckOpenState();
                    yield break;
                }

                yield return null;
            }
        }

        /// <summary>
        /// FREE opens as soon as its cooldown ends; PVP also needs nWinCount to reach
        /// PVP_TREASURECHEST_WIN_COUNT.
        /// </summary>
        public void CheckOpenState(bool bIsCheckNotification = false)
        {
            bool bIsOpen = type == TYPE.FREE ? bIsCDOver : (bIsCDOver && !(nWinCount < PVP_TREASURECHEST_WIN_COUNT));

            LocalNotification.NOTIF_ID notificationId = type == TreasureChest.TYPE.FREE ? LocalNotification.NOTIF_ID.TREASURE_BOX_FREE : LocalNotification.NOTIF_ID.TREASURE_BOX_100_WIN;

            // Notifications are scheduled only while the cooldown runs, for FREE always and for
            // PVP once enough wins are in, and only after battle teaching is set up and complete.
            if (bIsCheckNotification && !bIsCDOver)
            {
                if (type == TreasureChest.TYPE.FREE || (type == TreasureChest.TYPE.PVP && nWinCount >= PVP_TREASURECHEST_WIN_COUNT))
                {
                    if (Singleton<TeachManager>.Instance.m_bInit && Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true))
                    {
                        int msgId = type == TreasureChest.TYPE.FREE ? 611 : 612;
                        LocalNotification.SendNotification(notificationId, new TimeSpan(0, 0, m_nRemainTime), MessageManager.Instance.GetMessageInfo(610), MessageManager.Instance.GetMessageInfo(msgId));
                    }
                }

            }

            // The notification step above runs even without a widget; only the display updates
            // need objParent.
            if (objParent == null)
                return;

            MGUtility.GetCompt<UISprite>(objParent, "Icon/RewardIcon").Gray = !bIsOpen;
            MGUtility.GetCompt<BoxCollider>(objParent, "Icon/RewardIcon").enabled = bIsOpen;
            MGUtility.GetObj(objParent, "Icon/BagTop").SetActive(bIsOpen);
            MGUtility.GetObj(objParent, "Icon/BagSpine").SetActive(bIsOpen);
            MGUtility.GetCompt<UILabel>(objParent, "OpenLabel").gameObject.SetActive(bIsOpen);
            // FREE shows its cooldown text while closed; PVP shows its win progress once the
            // cooldown is over, and WaitLabel while it still lacks wins.
            MGUtility.GetCompt<UILabel>(objParent, "CDDescLabel").gameObject.SetActive(type == TYPE.FREE ? !bIsOpen : bIsCDOver);
            if (type == TYPE.PVP)
            {
                MGUtility.GetCompt<UILabel>(objParent, "WaitLabel").gameObject.SetActive(!bIsOpen && bIsCDOver);
            }
        }
    }
}
