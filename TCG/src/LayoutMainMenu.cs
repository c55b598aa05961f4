/*
 * Drives the main menu layout. On awake it builds the five bottom-bar button wrappers and puts
 * their toggles in one group so that only one stays selected. It also subscribes to toggle-change
 * and limited-chest-tip events, formats the team-battle time text into static fields, and preloads
 * and then releases a fixed set of card textures. On start it decides whether to play the entry
 * animation, localizes the button labels and starts a once-a-second poll that pushes the shop
 * red-point state into the red-point module. Each tab handler reports the time spent on the
 * previous screen, destroys every layout except this one and opens its target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class  LayoutMainMenu: UIBase
{
	private const string TITLE_PATH = "Prefab/UI/TemplateUI/TemplateTitle";
    private const string TEAM_START_NOTICE_PATH = "Prefab/UI/TemplateUI/TeamBattle/TemplateTeamStartNotice";

	/// <summary>
	/// Slots are 0 battle, 1 other, 2 deck store, 3 shop and 4 guild. OnRefreshUnlock reaches the
	/// shop wrapper by index 3, so this mapping must hold even though the slots are filled out of
	/// order.
	/// </summary>
	private CityButtonWrapper[]	m_BuildingWrappers; //5个按钮集合
	private GameObject m_obj;
	private GameObject m_objBtnList;
    /// <summary>
    /// Half-hour slot of the current time of day, from 0 to 47, set by TeamBattleTime. It is public
    /// and static, so it can be read without an instance and keeps its value after this layout is
    /// gone.
    /// </summary>
    public static int m_nTimeNum;
    private string m_strCurTime;

    private GameObject MainCityPath;

    /// <summary>
    /// Maps each bottom-bar button type to its ActiveBtn object. OnToggleChange looks the type up
    /// here to select the matching toggle.
    /// </summary>
    private Dictionary<MainMenuToggleType, GameObject> m_dicUIToggleObj;

    private Animator m_AniMain;
    private LayoutPvPMenu m_pvpmenu;
    private TemplateTitle m_title;

    /// <summary>
    /// Holds the textures returned by KengDieInit's preload requests until all of them have
    /// arrived; the batch is then released and the list emptied.
    /// </summary>
    private List<Texture> texCache = new List<Texture>();

    /// <summary>
    /// Card IDs whose textures are created at size 512 and released again shortly after the menu
    /// opens.
    /// </summary>
    private List<int> preloadTexList;

    public LayoutMainMenu() : base (UIDefine.LAYOUT_TYPE.LayoutMainMenu, UIDefine.UI_DEPTH.LAYOUT)
    {
        m_dicUIToggleObj = new Dictionary<MainMenuToggleType, GameObject>();
        preloadTexList = new List<int> { 10063, 10511, 10049, 10245, 10032, 10004, 10030, 10031, 10229, 10235, 10243 };
    }
    //保存战队战时间信息
    private static string m_strTeamBattleActive = null;

    protected override void OnSafeStart()
	{
		Init();
	}

	protected override void OnSafeAwake()
	{
		m_obj = gameObject;
        m_AniMain = m_obj.GetComponent<Animator>();
		m_BuildingWrappers = new CityButtonWrapper[5];
		m_BuildingWrappers[0] = new CityButtonWrapper( MainMenuToggleType.ToggleBattle, OnClickBattle, null, null);
		m_BuildingWrappers[1] = new CityButtonWrapper(MainMenuToggleType.ToggleOther, OnClickOther, null, null);
        m_BuildingWrappers[2] = new CityButtonWrapper(MainMenuToggleType.ToggleDeckStore, OnClickDeckStore, null, null);
        m_BuildingWrappers[4] = new CityButtonWrapper(MainMenuToggleType.ToggleGuild, OnClickGuild, null, null);
        m_BuildingWrappers[3] = new CityButtonWrapper(MainMenuToggleType.ToggleShop, OnClickShop, null, null);
        m_objBtnList = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget");

        // Entries may be null; both the grouping loop below and OnToggleChange skip null objects
        // and objects without a UIToggle.
        m_dicUIToggleObj[MainMenuToggleType.ToggleOther] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildOther/ActiveBtn");
        m_dicUIToggleObj[MainMenuToggleType.ToggleBattle] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn");
        m_dicUIToggleObj[MainMenuToggleType.ToggleDeckStore] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildDeckStore/ActiveBtn");
        m_dicUIToggleObj[MainMenuToggleType.ToggleShop] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn");
        m_dicUIToggleObj[MainMenuToggleType.ToggleGuild] = MGUtility.GetObj(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel/ChildGuild/ActiveBtn");

        //设置toggle
        using (Dictionary<MainMenuToggleType, GameObject>.Enumerator enumerator = m_dicUIToggleObj.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                var pair = enumerator.Current;
                GameObject obj = pair.Value;
                if (obj == null)
                    continue;

                UIToggle toggle = obj.GetComponent<UIToggle>();
                if (toggle == null)
                    continue;

                // Putting all five toggles in one NGUI group makes them exclusive, so setting one
                // true in OnToggleChange clears the others.
                toggle.group = (int)UIDefine.TOGGLE_GROUP.MAIN_MENU;
            }
        }
		//event
        EventManager.RegisterEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, OnToggleChange, false);
        EventManager.RegisterEvent(GameEvent.EventType.SHOW_LIMIT_CHEST_TIP, ShowLimitChestTip, false);
        Singleton<SoundManager>.Instance.PlayBGM("normal");

        // strTeamTip stays null until this has run at least once, so it must come before any
        // screen reads that property.
        TeamBattleTime();

        // Passing null is allowed because OnRefreshUnlock ignores its arguments and only sets the
        // shop button's lock state.
        OnRefreshUnlock(null);
        StartCoroutine(KengDieInit());
    }

    /// <summary>
    /// Waits 0.1 s, then requests one 512 texture for each ID in preloadTexList. Each callback adds
    /// its texture to texCache, and the callback that brings the count up to the list length
    /// releases the whole batch and clears the cache. With the 11 IDs listed, this happens on the
    /// 11th callback.
    /// </summary>
    IEnumerator KengDieInit()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < preloadTexList.Count; i++)
        {
            Prerender.CreateCardTex(preloadTexList[i], 512, (Texture tex) =>
            {
                texCache.Add(tex);
                if (texCache.Count == preloadTexList.Count)
                {
                    Prerender.ReleaseTexture(texCache);
                    texCache.Clear();
                }
            }, null, 0);
        }
    }
    /// <summary>
    /// 显示限时宝箱 for shop的提示
    /// </summary>
    /// <param name="args"></param>
    void ShowLimitChestTip(object[] args)
    {
        // args[0] must be a boxed bool; any other payload makes the cast throw.
        ShowLimitChest((bool)args[0]);
    }

    /// <summary>
    /// The tip shows only while m_hadLimitChest is true and the stored CHEST_LIMIT_TIP pair is
    /// empty or non-zero. ShowChestTip stores "0" the first time it shows the tip, so later show
    /// requests stop at the parse check. Hiding always deactivates the TemplateNormalTips child.
    /// </summary>
    void ShowLimitChest(bool show)
    {
        GameObject shopTip = MGUtility.GetObj(gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/TipPoint");
        if (show)
        {
            string tip = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_TIP);
            if (string.IsNullOrEmpty(tip)) // 0 not show/ 1  show
            {
                Debug.Log("Globals.Instance.m_hadLimitChest " + Globals.Instance.m_hadLimitChest);

                if (Globals.Instance.m_hadLimitChest)
                {
                    ShowChestTip(shopTip);
                    shopTip.transform.FindChild("TemplateNormalTips").gameObject.SetActive(true);
                }
                    
            }
            else
            {
                // A stored "0" means the tip was already shown; the method returns without
                // touching the tip object, not even to hide it.
                if (int.Parse(tip) == 0)
                    return;
                if (Globals.Instance.m_hadLimitChest)
                {
                    ShowChestTip(shopTip);
                    shopTip.transform.FindChild("TemplateNormalTips").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // TipsManager is hidden only if this layout marked its tip as showing, so a tip opened
            // elsewhere is left alone.
            if (_isShowing)
            {
                TipsManager.Instance.Hide();
                _isShowing = false;
            }
            shopTip.transform.FindChild("TemplateNormalTips").gameObject.SetActive(false);
        }
    }
    bool _isShowing = false;
    /// <summary>
    /// Sets _isShowing and persists "0" so that ShowLimitChest will not show the tip again; the obj
    /// argument is not read.
    /// </summary>
    void ShowChestTip(GameObject obj)
    {
        if (Globals.Instance.m_hadLimitChest)
        {
            _isShowing = true;

            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.CHEST_LIMIT_TIP, "0", true);
        }
    }

    /// <summary>
    /// 战队战时间状态词条
    /// </summary>
    private void TeamBattleTime()
    {
        // Half-hour slot is hour*2, plus 1 from minute 30 onward. For example, 14:10 gives 28 and
        // 14:45 gives 29.
        int nHour = System.Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("HH"));
        int nMinute = System.Convert.ToInt32(TimeMgr.CurrentDateTime.ToString("mm"));
        if (nMinute >= 30)
            m_nTimeNum = (nHour * 2) + 1;
        else
            m_nTimeNum = nHour * 2;
        // The message with ID 1101 serves as a format string; its two placeholders receive the
        // start and end times built by StringTime.
        m_strTeamBattleActive = string.Format(MessageManager.Instance.GetMessageInfo(1101, new string[0]),
            StringTime(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_START_TIME), StringTime(GlobalInfo.GLOBAL_TYPE.GLOBAL_TEAM_END_TIME));

    }

    /// <summary>
    /// 转化代码时间为小时和分钟
    /// </summary>
    private string StringTime(GlobalInfo.GLOBAL_TYPE type)
    {
        // Global values count half-hour slots. Dividing by 2 gives the hour, and an odd value adds
        // ":30". For example, 39 gives "19:30" and 40 gives "20:00". Hours are not zero-padded, so
        // 9 gives "4:30".
        int nTime = GlobalInfo.GetValueByGlobalType(type) / 2;
        string strMinute = (GlobalInfo.GetValueByGlobalType(type) % 2 * 30) == 0 ? ":00" : ":30";
        string strTime = nTime + strMinute;
        return strTime;
    }
    //取得战队战的可以词条信息
    public static string strTeamTip
    {
        // Null until TeamBattleTime has run in some instance of this layout.
        get { return m_strTeamBattleActive; }
    }

    /// <summary>
    /// The entry animation plays only when the user is logged in, all battle tutorials are complete
    /// and the Globals flag says it has not played yet. Otherwise the flag is set here, so any
    /// later PlayStarAnimation call returns at once. While the animation is pending the title is
    /// hidden; PlayStarAnimation shows it again.
    /// </summary>
    private void Init()
	{
        if (Globals.Instance.m_userData.IsLogin && Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(false) && !Globals.Instance.m_bIsPlayMainUIAniEnd)//主界面引导已出现后
        {
            Singleton<UIManager>.Instance.ChangeTitleStatus(false);
            // The animator must be enabled before PlayStarAnimation plays its Start state through
            // the sound manager.
            m_AniMain.enabled = true;
            PlayStarAnimation();
        }
        else
        {
            Singleton<UIManager>.Instance.ChangeTitleStatus(true);
            Globals.Instance.m_bIsPlayMainUIAniEnd = true;
        }

        //设置按钮上的字体
        UILabel label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildBattle/ActiveBtn/Label"); 
        label.text = MessageManager.Instance.GetMessageInfo(2412, new string[0]);
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildShop/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2413, new string[0]);
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildGuild/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2414, new string[0]);
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildDeckStore/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2415, new string[0]);
        label = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ButtonWidget/ButtonDownPanel/ChildOther/ActiveBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2416, new string[0]);
        // Starts the endless shop red-point poll; it runs once per Init.
        StartCoroutine(ShopRedpointEnumerator());
	}

    /// <summary>
    /// Polls once a second for as long as the coroutine runs. The shop red point is turned off when
    /// there is no limited chest (ID 0), or when an end time is set and the chest has timed out.
    /// Otherwise it is turned on.
    /// </summary>
    IEnumerator ShopRedpointEnumerator()
    {
        while (true)
        {
            if (Globals.Instance.m_limitChestID == 0 || (Globals.Instance.m_chestEndTime != 0 && Globals.Instance.m_limitChestTimeOut))//如果没有宝箱了
            {
                ChangeRedPointData(false);
            }
            else
            {
                ChangeRedPointData(true);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    void ChangeRedPointData(bool bIsShow)
    {
        TCG.RedPointModule module = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
        if (module.redPointList != null)
        {
            // Writes only on a change: a show request while entry 6 has status 0, or a hide
            // request while its status is non-zero. Matching states are left alone, so the
            // one-second poll does not resend the same value.
            if (bIsShow == (module.redPointList.Value[6].showStatus.Value == 0) )//有新数据是否和老数据不同，不同则发生改变
            {
                TCG.RedPointData data = new TCG.RedPointData(TCG.RedPointData.Type.QuickBar_Shop,0, bIsShow ? 1 : 0);
                module.UpdateRedPointData(data);
            }
        }
    }

    public void PlayStarAnimation()
    {
        // The flag lives in Globals, so the animation plays at most once across all instances of
        // this layout.
        if (Globals.Instance.m_bIsPlayMainUIAniEnd)//已经播放完毕
        {
            return;
        }

        Globals.Instance.m_bIsPlayMainUIAniEnd = true;

        LayoutPvPMenu ui = Singleton<UIManager>.Instance.FindUI<LayoutPvPMenu>();
        if (ui != null)
        {
            // The PvP menu, if it is open, is activated with its animator enabled so that its own
            // animation runs together with this one.
            ui.gameObject.SetActive(true);
            ui.gameObject.GetComponent<Animator>().enabled = true;
        }
        //显示星星等
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_AniMain, "Start", true);

        Singleton<UIManager>.Instance.ChangeTitleStatus(true);
    }

    public override void ReInit()
    {
        // Reassigns panel depths: the bottom button panel is fixed at 120 and the top frame sits
        // two below this layout's depth, so an m_nDepth of 100 gives 98.
        UIPanel ctrlDownPanel = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/ButtonWidget/ButtonDownPanel");
        if(ctrlDownPanel != null)
        {
            ctrlDownPanel.depth = 120;
        }
        UIPanel ctrlUpPanel = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/FramWidget");
        if (ctrlUpPanel != null)
        {
            ctrlUpPanel.depth = m_nDepth - 2;
        }
            
    }

    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.SHOW_LIMIT_CHEST_TIP, ShowLimitChestTip);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, OnToggleChange);
        StopCoroutine(ShopRedpointEnumerator());
    }

    /// <summary>
    /// args is never read, so callers may pass null.
    /// </summary>
    void OnRefreshUnlock(object[] args)
    {
        m_BuildingWrappers[3].SetLocked(UnlockManager.CheckLock(UnlockManager.UnlockType.Shop));
    }

    void OnToggleChange(object[] args)
    {
        if (args == null)
            return;

        // args[0] must be the toggle type as a boxed int. The optional args[1] is a bool that
        // shows the button bar (alpha 1) or hides it (alpha 0); it defaults to shown.
        MainMenuToggleType type = (MainMenuToggleType)((int)args[0]);

        bool bAlpha = true;
        if(args.Length >= 2)
        {
            bAlpha = (bool)args[1];
        }

        //设置tablbar的active状态
        if (m_dicUIToggleObj != null && m_dicUIToggleObj.ContainsKey(type))
        {
            GameObject activeObj = m_dicUIToggleObj[type];
            if (activeObj != null)
            {
                UIToggle toggle = activeObj.GetComponent<UIToggle>();
                if (toggle != null)
                {
                    toggle.value = true;
                }
            }
           
        }
        if (bAlpha)
        {
            m_objBtnList.GetComponent<UIWidget>().alpha = 1;
        }
        else
        {
            m_objBtnList.GetComponent<UIWidget>().alpha = 0;
        }
    }


	private void OnClickOther( GameObject obj )
	{
	}

    /// <summary>
    /// The tab handlers share one order of steps. First, stay time for the previous event type is
    /// reported if that type differs and is not None. Then the new type and start time are
    /// recorded, and the method returns if the target is already the last open layout. Otherwise
    /// every layout except the main menu is destroyed and the target opened. The bookkeeping
    /// happens even when the early return is taken.
    /// </summary>
    private void OnClickBattle(GameObject obj)
	{
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.PvPMenu && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.PvPMenu;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
        UIDefine.LAYOUT_TYPE lastUIType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (lastUIType == UIDefine.LAYOUT_TYPE.LayoutPvPMenu)//如果是战场界面，直接过
            return;

        UIDefine.LAYOUT_TYPE[] exceptTypes = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(exceptTypes);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutPvPMenu, true);
        // Once the PvP menu is open, asks the current home hero for a random talk line.
        Globals.Instance.m_favorInfo.CurrentHomeHero.RequireRandTalk(false, FavorData.HeroBody.All);
    }

    private void OnClickDeckStore(GameObject obj)
	{
        // The deck store sets the type to None and does not restart the stay timer. The next tab
        // therefore skips the report, because its check excludes None.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.None;
        UIDefine.LAYOUT_TYPE lastUIType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (lastUIType == UIDefine.LAYOUT_TYPE.LayoutDeckStore)//如果已是该界面，直接过
            return;

        UIDefine.LAYOUT_TYPE[] exceptTypes = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(exceptTypes);
        GameObject go = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutDeckStore, true);
        
        // Injection needs the GameObject returned by OpenLayout, so it must come after the layout
        // is opened.
        Singleton<TCG.DataInjector>.Instance.Inject(go);
    }

    private void OnClickShop(GameObject obj)
	{
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Shop && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.Shop;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
        UIDefine.LAYOUT_TYPE lastUIType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (lastUIType == UIDefine.LAYOUT_TYPE.LayoutShopUI)//如果已是该界面，直接过
            return;
        UIDefine.LAYOUT_TYPE[] exceptTypes = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(exceptTypes);
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutShopUI, true);
    }

    private void OnClickGuild(GameObject obj)
    {
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.Guild && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.Guild;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
        UIDefine.LAYOUT_TYPE lastUIType = Singleton<UIManager>.Instance.GetLastOpenLayout(false);
        if (lastUIType == UIDefine.LAYOUT_TYPE.LayoutGuild)//如果已是该界面，直接过
            return;
        UIDefine.LAYOUT_TYPE[] exceptTypes = { UIDefine.LAYOUT_TYPE.LayoutMainMenu };
        Singleton<UIManager>.Instance.DestroyUIExcept(exceptTypes);
        // The opened layout is kept so that it can be handed to the injector, as in
        // OnClickDeckStore.
        GameObject go = Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutGuild, true);
        
        //如果可以可以确实可设计进入界面时加载，这种强制查找的方法，目前是一种无奈的选择。
        Singleton<TCG.DataInjector>.Instance.Inject(go);

    }
}
