/*
 * Drives a three-tab reward screen made of a daily sign-in calendar, a level-reward list and an
 * exchange window. Clicking a tab writes its index into the shared module's CurrentTab, and data
 * bindings on that value show the one matching panel. Other bindings rebuild the calendar grid and
 * refresh labels and buttons as the module's values change. The sign and make-up buttons send
 * requests through the manager and show a reward popup only when the reply's error code is 0.
 * OnSafeAwake initialises the manager before OnSafeStart reads its module and registers every
 * handler.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;

public class LayoutAdvanceReward : UIBase
{
    /// <summary>
    /// Shared view model read by every binding and click handler below; it is assigned in
    /// OnSafeStart, so no handler can run before that.
    /// </summary>
    private TCG.AdvanceRewardModule _advanceRewardModule;

    public LayoutAdvanceReward() : base(UIDefine.LAYOUT_TYPE.LayoutAdvanceReward, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    public void Init()
    {
    }

    protected override void OnSafeAwake()
    {
        // Runs before OnSafeStart, so the module read there comes from an initialised manager.
        Globals.Instance.m_AdvanceRewardMgr.Init();
    }

    protected override void OnSafeStart()
    {
        _advanceRewardModule = Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule;
        Globals.Instance.m_AdvanceRewardMgr.CheckRedPoint();
        RespondButtonClick("BackBtnPanel/BackBtn", delegate(GameObject go)
        {
            OnUIBack();
        });

        // Tabs
        UIToggle tab1 = MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/tabs/Tab1");
        // All three toggles get this one group number, so NGUI treats them as a radio set and
        // checking one tab unchecks the other two.
        int num1 = UIToggleExt.GetIdelGroup(tab1);
        tab1.group = num1;
        EventDelegate.Add(tab1.onChange, delegate()
        {
            // onChange also fires when a toggle turns off, so only the newly checked tab writes
            // its index.
            if (tab1.value)
            {
                _advanceRewardModule.CurrentTab.Value = 0;
            }
        });

        UIToggle tab2 = MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/tabs/Tab2");
        tab2.group = num1;
        EventDelegate.Add(tab2.onChange, delegate()
        {
            if (tab2.value)
            {
                _advanceRewardModule.CurrentTab.Value = 1;
            }
        });

        UIToggle tab3 = MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/tabs/Tab3");
        tab3.group = num1;
        EventDelegate.Add(tab3.onChange, delegate()
        {
            if (tab3.value)
            {
                _advanceRewardModule.CurrentTab.Value = 2;
            }
        });

        int isEnableGift = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_GIFT);
        // Any nonzero IS_ENABLE_GIFT value leaves the exchange tab clickable; 0 disables it and
        // greys its sprite.
        tab3.enabled = (isEnableGift != 0);
        UISprite spr = tab3.GetComponent<UISprite>();
        spr.Gray = (isEnableGift == 0);

        // The module starts on tab 0 and Tab1 is checked to match, so the highlighted tab and the
        // stored index agree.
        _advanceRewardModule.CurrentTab.Value = 0;
        tab1.value = true;

        // content
        RespondData<Transform>("MainWidget/ContentMonthReward", _advanceRewardModule, "CurrentTab", delegate(ViewHandlerArgs<Transform> args)
        {
            // Each panel is active only while CurrentTab equals its own index: with 1, the level
            // panel shows and the other two hide.
            args.target.gameObject.SetActive(0 == (int)args.updateData.Value);
        });
        RespondData<Transform>("MainWidget/ContentLevelReward", _advanceRewardModule, "CurrentTab", delegate(ViewHandlerArgs<Transform> args)
        {
            args.target.gameObject.SetActive(1 == (int)args.updateData.Value);
        });
        RespondData<Transform>("MainWidget/TemplateExchangeRewardWindow", _advanceRewardModule, "CurrentTab", delegate(ViewHandlerArgs<Transform> args)
        {
            args.target.gameObject.SetActive(2 == (int)args.updateData.Value);
        });

        // monthreward
        _advanceRewardModule = Globals.Instance.m_AdvanceRewardMgr.AdvanceRewardMdule;
        // Rebuilds the calendar when the CurrentMonth value changes. DestroyImmediate removes the
        // old cells at once, so the Reposition call below lays out only the new ones.
        RespondData<UIGrid>("MainWidget/ContentMonthReward/Items/Scroll View/Grid", _advanceRewardModule, _advanceRewardModule.CurrentMonth.Name, delegate(ViewHandlerArgs<UIGrid> args)
        {
            args.target.GetChildList().ForEach(delegate(Transform child)
            {
                UnityEngine.Object.DestroyImmediate(child.gameObject);
            });
            Dictionary<int, TCG.MonthSignInfo> monthSignMap = _advanceRewardModule.MonthSignMap;
            List<int> dayList = new List<int>(monthSignMap.Keys);
            // One TemplateSign cell per MonthSignMap entry, in the dictionary's enumeration order,
            // each filled with that day's sign info.
            foreach (int day in dayList)
            {
                TemplateSign sign1 = TemplateSign.Create();
                Singleton<TCG.DataInjector>.Instance.Inject(sign1.gameObject, monthSignMap[day]);
                args.target.AddChild(sign1.transform);
                // Parenting can carry over an offset and scale, so both are reset before the grid
                // positions the cell.
                sign1.transform.localPosition = Vector3.zero;
                sign1.transform.localScale = Vector3.one;
            }
            args.target.Reposition();
        });

        // Whenever SignedDayCount changes, this label is emptied.
        this.RespondData<UILabel>("MainWidget/ContentMonthReward/Des", _advanceRewardModule, "SignedDayCount", delegate(ViewHandlerArgs<UILabel> args)
        {
            args.target.text = string.Empty;
        });
        this.RespondData<UILabel>("MainWidget/ContentMonthReward/signLabel", _advanceRewardModule, "SignedDayCount", delegate(ViewHandlerArgs<UILabel> args)
        {
            // Message 2307 gets the signed count and the number of days in the map, for example 12
            // and 30.
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(2307), _advanceRewardModule.SignedDayCount.Value, _advanceRewardModule.MonthSignMap.Count);
        });
        this.RespondData<UILabel>("MainWidget/ContentMonthReward/resignLabel", _advanceRewardModule, "AddSignCount", delegate(ViewHandlerArgs<UILabel> args)
        {
            // Message 1657 gets the new AddSignCount and the Sign value of the current VIP level.
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(1657), args.updateData.Value, Globals.Instance.m_vipMgr.CurrentVIP.Sign);
        });
        this.RespondData<UISprite>("MainWidget/ContentMonthReward/Border", _advanceRewardModule, "CurrentMonth", delegate(ViewHandlerArgs<UISprite> args)
        {
            // Whenever CurrentMonth changes, both the border and the title are hidden.
            args.target.gameObject.SetActive(false); 
            GameObject go = MGUtility.GetObj(gameObject,"MainWidget/ContentMonthReward/Title");
            go.SetActive(false);
        });
        this.RespondData<UIWidget>("MainWidget/ContentMonthReward/GetReward", _advanceRewardModule, "HasSignedToday", delegate(ViewHandlerArgs<UIWidget> args)
        {
            // True while some day is still unsigned. With 20 of 30 days signed, the button is
            // greyed and its collider is off; with 30 of 30, it becomes clickable.
            bool canAddSign = _advanceRewardModule.SignedDayCount.Value < _advanceRewardModule.MonthSignMap.Count;
            args.target.collider.enabled = !canAddSign;
            args.target.Gray = canAddSign;
            UIEventListener.Get(args.target.gameObject).onClick = delegate(GameObject btn)
            {
            };
        });
        this.RespondData<UISprite>("MainWidget/ContentMonthReward/sign", _advanceRewardModule, "HasSignedToday", delegate(ViewHandlerArgs<UISprite> args)
        {
            // Greys the button once today is signed. Its collider stays on, so the click handler
            // below checks the same flag itself.
            bool isDisable = (bool)args.updateData.Value;
            args.target.Gray = isDisable;
        });
        this.RespondButtonClick("MainWidget/ContentMonthReward/sign", delegate(GameObject btn)
        {
            if (!_advanceRewardModule.HasSignedToday.Value)
            {
                // Read before the request and captured by the callback, so the popup shows the
                // values from when the button was pressed.
                int rewardId = _advanceRewardModule.FirstUnsigned.Id.Value;
                int rewardNum = _advanceRewardModule.FirstUnsigned.Num.Value;
                Globals.Instance.m_AdvanceRewardMgr.Sign(delegate(int errorCode)
                {
                    // On a nonzero error code, no popup is shown and nothing else happens.
                    if (errorCode != 0)
                    {
                        return;
                    }
                    Dictionary<int, int> rewards = new Dictionary<int, int> { { rewardId, rewardNum } };

                    Singleton<UIManager>.Instance.AddPopupWindowData(
                        UIDefine.POPUPWINDOW_TYPE.REWARD_UI,
                        new object[] { MessageManager.Instance.GetMessageInfo(1900), true, rewards }
                    );
                });
            }
        });
        // This rule and the identical one below are bound to AddSignCount and CanAddSign
        // respectively, so the button refreshes when either value changes. With CanAddSign true
        // but a count of 0, it stays greyed and unclickable.
        this.RespondData<UIWidget>("MainWidget/ContentMonthReward/resign", _advanceRewardModule, "AddSignCount", delegate(ViewHandlerArgs<UIWidget> args)
        {
            bool isEnable = _advanceRewardModule.CanAddSign.Value && _advanceRewardModule.AddSignCount.Value > 0;
            args.target.Gray = !isEnable;
            args.target.collider.enabled = isEnable;
        });
        this.RespondData<UIWidget>("MainWidget/ContentMonthReward/resign", _advanceRewardModule, "CanAddSign", delegate(ViewHandlerArgs<UIWidget> args)
        {
            bool isEnable = _advanceRewardModule.CanAddSign.Value && _advanceRewardModule.AddSignCount.Value > 0;
            args.target.Gray = !isEnable;
            args.target.collider.enabled = isEnable;
        });
        this.RespondButtonClick("MainWidget/ContentMonthReward/resign", delegate(GameObject go)
        {
            // The same rule is checked again on click, so a stale button state cannot send a
            // request.
            bool canAddSign = _advanceRewardModule.CanAddSign.Value && _advanceRewardModule.AddSignCount.Value > 0;
            if (canAddSign)
            {
                // As the daily sign: the day made up is the first unsigned one, its reward shown once the server agrees.
                int rewardId = _advanceRewardModule.FirstUnsigned.Id.Value;
                int rewardNum = _advanceRewardModule.FirstUnsigned.Num.Value;
                Globals.Instance.m_AdvanceRewardMgr.SignAdd(delegate(int errorCode)
                {
                    if (errorCode == 0)
                    {
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI, new object[] { MessageManager.Instance.GetMessageInfo(1900), true, new Dictionary<int, int> { { rewardId, rewardNum } } });
                    }
                });
            }
        });

        // levelreward
        UIGrid grid = MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ContentLevelReward/Scroll View/Grid");
        // The level list is filled once at start rather than through a binding. Each entry is
        // named after its dictionary key, in enumeration order.
        foreach (KeyValuePair<int, LevelRewardModule> levelReward in _advanceRewardModule.LevelRewards)
        {
            TemplateLvReward levelRewardItem = TemplateLvReward.Create(levelReward.Value);
            levelRewardItem.name = levelReward.Key.ToString();
            grid.AddChild(levelRewardItem.gameObject.transform);
            levelRewardItem.transform.localScale = Vector3.one;
            levelRewardItem.transform.localPosition = Vector3.zero;
        }
        grid.Reposition();

        InitLabels();
    }

    /// <summary>
    /// Fills the static texts from message ids; it runs last in OnSafeStart, after every binding is
    /// registered.
    /// </summary>
    private void InitLabels()
    {
        // toggle tabs
        UILabel lbl_select = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab1/Label");
        // The plain and active labels of each tab get the same text, so a tab reads the same
        // whether it is selected or not.
        lbl_select.text = MessageManager.Instance.GetMessageInfo(2301);
        UILabel lbl_active = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab1/active/Label");
        lbl_active.text = MessageManager.Instance.GetMessageInfo(2301);

        lbl_select = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab2/Label");
        lbl_select.text = MessageManager.Instance.GetMessageInfo(2302);
        lbl_active = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab2/active/Label");
        lbl_active.text = MessageManager.Instance.GetMessageInfo(2302);

        lbl_select = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab3/Label");
        lbl_select.text = MessageManager.Instance.GetMessageInfo(2303);
        lbl_active = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/tabs/Tab3/active/Label");
        lbl_active.text = MessageManager.Instance.GetMessageInfo(2303);

        // exchange reward
        UILabel lbl = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TemplateExchangeRewardWindow/FrameAndBGWidget/TitleLabel");
        lbl.text = MessageManager.Instance.GetMessageInfo(2304);
        lbl = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TemplateExchangeRewardWindow/FrameAndBGWidget/TitleLabel2");
        lbl.text = MessageManager.Instance.GetMessageInfo(2305);
        UIInput input = MGUtility.GetCompt<UIInput>(gameObject, "MainWidget/TemplateExchangeRewardWindow/ExchangeInput");
        // The input's own label shows the same message as TitleLabel2.
        input.label.text = MessageManager.Instance.GetMessageInfo(2305);
        lbl = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/TemplateExchangeRewardWindow/OKBtn/Label");
        lbl.text = MessageManager.Instance.GetMessageInfo(2306);

        // signbtn
        lbl = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ContentMonthReward/sign/Label");
        lbl.text = MessageManager.Instance.GetMessageInfo(2308);
        lbl = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ContentMonthReward/resign/Label");
        lbl.text = MessageManager.Instance.GetMessageInfo(2309);
    }
}
