/*
 * Builds the rank-store list. It filters the StairShop config rows into RankShopIos and hands them
 * to a CustomGrid, which fills each cell through RefreshItem. It also keeps the held count of item
 * 711002 and the next refresh cost on screen. OnSafeAwake caches widgets and subscribes to
 * UI_REFRESH_RANK_STORE; OnSafeStart then runs Init, which looks up the active rank-store
 * activity, builds the grid, sets the refresh button and scrolls toward nTargetItemID. When the
 * event is raised, RefreshRankShopStat rebuilds the list and keeps the scroll position. Membership
 * in Globals.Instance.m_stairshopData decides both each row's sold-out state and whether the
 * refresh button can be pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TemplateRankShop : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/ShopUI/TemplateRankShop";

    // Persistence.
    private GameObject m_obj;

    //注册标签
    private GameObject m_backbtn;
    private GameObject m_background;
    private GameObject m_refreshbtn;
    private GameObject m_HeroBuyPath;

    //引用
    private CustomGrid m_ItemGrid;
    private UIPanel m_ScrollView;
    private UILabel m_nowcoinnum;           //拥有金币数
    private UILabel m_needfreshnum;      //需用金币数
    /// <summary>
    /// Static so it can be set before the window opens; Init scrolls toward the config row with
    /// this id.
    /// </summary>
    public static int nTargetItemID = 0;

    /// <summary>
    /// Looked up once in Init and handed to every cell in RefreshItem, so cells rebuilt by a later
    /// event reuse the same value.
    /// </summary>
    private ActivityMgr.ActivityData _activityData = null;
    private static System.Action bip;
    /// <summary>
    /// Config rows that passed the InitGrid filter, in config order; grid cell indices index into
    /// this list.
    /// </summary>
    private List<StairShopInfo> RankShopIos = new List<StairShopInfo>();

    public TemplateRankShop()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        //初始化引用
        m_obj = gameObject;
        m_backbtn = MGUtility.GetObj(m_obj, "MainWidget/BackBtn");
        m_background = MGUtility.GetObj(m_obj, "MainWidget/FramWidget/Background");
        m_refreshbtn = MGUtility.GetObj(m_obj, "MainWidget/RefreshBtn");
        m_ItemGrid = MGUtility.GetCompt<CustomGrid>(m_obj, "MainWidget/ItemScrollView/ItemGrid");
        m_ScrollView = MGUtility.GetCompt<UIPanel>(m_obj, "MainWidget/ItemScrollView");
        m_nowcoinnum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/Num");
        m_needfreshnum = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/FreshNum");
        m_HeroBuyPath = GameDataManager.Instance.LoadObject<GameObject>
            ("Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI");

        //注册按钮处理函数
        RespondButtonClick(m_background, OnCloseClick);
        RespondButtonClick(m_backbtn, OnCloseClick);
        RespondButtonClick(m_refreshbtn, PressFreshBtn);


        // Paired with the unregister in OnSafeDestroy so the handler does not outlive this window.
        EventManager.RegisterEvent(GameEvent.EventType.UI_REFRESH_RANK_STORE, RefreshRankShopStat);
    }

    protected override void OnSafeDestroy()
    {
        // Reset so a later opening of the shop does not scroll to an old target.
        nTargetItemID = 0;
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_REFRESH_RANK_STORE, RefreshRankShopStat);
    }

    private void InitGrid()
    {
        // Cleared first so a rebuild replaces the rows instead of appending to them.
        RankShopIos.Clear();
        for (int i = 0; i < StaticData.GetDataList<StairShopInfo>(StaticData.DataType.DT_StairShop_Config).Count; i++)
        {
            StairShopInfo shop = StaticData.GetDataList<StairShopInfo>(StaticData.DataType.DT_StairShop_Config)[i];
            ItemInfo curitemifo = null;
            StaticData.ms_itemInfoDic.TryGetValue(shop.nItemId, out curitemifo);
            // Rows whose item id is missing from the item table are dropped, so every kept row has
            // item info.
            if (curitemifo == null)
                continue;
            //如果物品是装备并且背包里还有这个物品则不显示
            if (curitemifo.itemType == ItemInfo.ITEM_TYPE.EQUIP)
            {
                if (Globals.Instance.m_Items.getItemNum(curitemifo.nID) > 0)
                    continue;
            }
            //如果物品是碎片且背包里的卡牌数量达到了最大数则不显示
            if (curitemifo.contactitem < 100000 && curitemifo.contactitem > 10000)
            {
                CardInfo card = null;
                StaticData.ms_cardConfigDic.TryGetValue(curitemifo.contactitem, out card);
                if (Globals.Instance.m_userCardGroupData.GetCardNum(card.nID)  == (card.nRare > 3 ? 1 : 3))
                    continue;
            }
            RankShopIos.Add(shop);
        }
        // The grid is cleared and given its callback before Init, so its cells are built with
        // RefreshItem and the new row count.
        m_ItemGrid.Clear();
        m_ItemGrid.onRefreshItem = RefreshItem;
        m_ItemGrid.Init(RankShopIos.Count);
    }

    private void RefreshItem(GameObject go, int dataIdx)
    {
        // Guards against a cell index past the filtered list.
        if (dataIdx >= RankShopIos.Count)
            return;
        StairShopInfo shopInfo = RankShopIos[dataIdx];
        // The indexer cannot miss here, because InitGrid kept only rows whose item id is in the
        // table.
        ItemInfo iteminfo = StaticData.ms_itemInfoDic[shopInfo.nItemId];
        TemplateHeroBuyUI heroui = go.GetComponent<TemplateHeroBuyUI>();

        // The cell is renamed to the row id and the sold-out check below parses that name back, so
        // the rename must come first.
        heroui.gameObject.name = shopInfo.nID.ToString();
        heroui.SetParentDepth(m_nDepth);
        heroui.SetActivityData(_activityData);
        heroui.SetRankBuyInfo(shopInfo, iteminfo, m_obj);
        heroui.transform.localScale = Vector3.one;
        // m_stairshopData holds the ids bought since the last refresh, so a row in it counts as
        // sold out.
        bool isout = Globals.Instance.m_stairshopData.Contains(int.Parse(go.name));
        heroui.SetIsOut(isout);
         
    }
    private void Init()
    {
        _activityData = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType((int)ActivityDefine.ACTIVITY_TYPE.RANK_STORE);
        m_nowcoinnum.text = Globals.Instance.m_Items.getItemNum(711002).ToString();
        StairRefreshInfo info = null;         //默认刷新消耗
        // The next refresh cost is keyed by reset count plus one; past the table's end the largest
        // key is used. E.g. with keys 1..5 and 7 resets, key 8 misses and key 5's cost applies.
        StaticData.ms_stairrefreshDic.TryGetValue(Globals.Instance.m_stairResetcount + 1, out info);
        if(info == null)
            StaticData.ms_stairrefreshDic.TryGetValue(SeachForMax(), out info);
        int cost = info.nCost;
        // Only a strictly larger count passes, so holding exactly the cost also shows the cost in
        // red.
        if (Globals.Instance.m_Items.getItemNum(711002) > cost)
            m_needfreshnum.text = cost.ToString();
        else
            m_needfreshnum.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + cost.ToString();

        int n = 0;
        var list = StaticData.GetDataList<StairShopInfo>(StaticData.DataType.DT_StairShop_Config);
        // n is the position of nTargetItemID in the unfiltered config list and stays 0 when no row
        // matches.
        for (int i = 0; i < list.Count; i ++ )
        {
            StairShopInfo shop = list[i];
            if (shop.nID == TemplateRankShop.nTargetItemID)
            {
                n = i;
                break;
            }
        }

        InitGrid();
        RefreshUI();
        //刷新刷新按键状态
        this.UpdateRefreshBtn();
        UIPanel p = m_ScrollView;
        UIScrollBar sb = MGUtility.GetCompt<UIScrollBar>(gameObject, "MainWidget/Scroll Bar");
        // The grid is treated as two columns. The scrollable height is (cells / 2 + 1) cell
        // heights minus the visible height, and the target sits n / 2 rows down. E.g. 10 cells,
        // cellHeight 100, view 300: height is 6*100-300 = 300, n = 4 gives y 200, and the bar
        // value is 0.67, clamped to 0..1.
        float height = (m_ItemGrid.getChildCount / 2 + 1) * m_ItemGrid.cellHeight - p.GetViewSize().y;
        float y = (n / 2 * m_ItemGrid.cellHeight);
        sb.value = Mathf.Clamp(y / height, 0.0f, 1.0f);

        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/FramWidget/Label").text= 
            MessageManager.Instance.GetMessageInfo(2404);
        MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/RefreshBtn/Label").text = 
            MessageManager.Instance.GetMessageInfo(760);
    }

    private void RefreshUI()
    {
        //刷新金币数
        LayoutPvPMenu layoutPvpMenu = Singleton<UIManager>.Instance.FindUI<LayoutPvPMenu>();
        // When the PvP menu is open, its coin label is updated too, so both windows show the same
        // count.
        if (layoutPvpMenu != null)
        {
            MGUtility.GetCompt<UILabel>(layoutPvpMenu.gameObject,
            "MainWidget/BtnWidget/ChildPVPShop/ActiveBtn/CoinNum").text
            = Globals.Instance.m_Items.getItemNum(711002).ToString();
        }
        m_nowcoinnum.text = Globals.Instance.m_Items.getItemNum(711002).ToString();
        //刷新价格颜色    
        StairRefreshInfo info = null;     
        StaticData.ms_stairrefreshDic.TryGetValue(Globals.Instance.m_stairResetcount + 1, out info);
        if (info == null)
            StaticData.ms_stairrefreshDic.TryGetValue(SeachForMax(), out info);
        int cost = info.nCost;
        if (Globals.Instance.m_Items.getItemNum(711002) > cost)
            m_needfreshnum.text = cost.ToString();
        else
            m_needfreshnum.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + cost.ToString();
    }

    private void RefreshRankShopStat(object[] obj)
    {
        RefreshUI();

        // The offset and position are read before the rebuild and written back after it, so the
        // view stays where the user left it; only y is kept and x is set to 0.
        var _offsety = m_ScrollView.clipOffset.y;
        var _centery = m_ScrollView.transform.localPosition.y;

        //刷新待售项目
        InitGrid();
        UpdateRefreshBtn();

        //保持滚动位置
        m_ScrollView.transform.localPosition = new Vector3(0, _centery);
        m_ScrollView.clipOffset = new Vector2(0, _offsety);
    }

    //刷新刷新按键状态
    void UpdateRefreshBtn()
    {
        // Starts true and turns false once any listed row, apart from chip rows whose card is at
        // its cap, is in m_stairshopData. So the button works only after at least one such row is
        // in that set.
        bool hasbuy = true;
        for (int i = 0; i < RankShopIos.Count; i++)
        {
            StairShopInfo shopInfo = RankShopIos[i];
            ItemInfo iteminfo = null;
            StaticData.ms_itemInfoDic.TryGetValue(shopInfo.nItemId, out iteminfo);
            if (iteminfo == null)
                continue;
            //如果物品是碎片且背包里的卡牌数量达到了最大数则不显示
            if (iteminfo.itemType == ItemInfo.ITEM_TYPE.CHIP)
            {
                CardInfo card = null;
                StaticData.ms_cardConfigDic.TryGetValue(iteminfo.contactitem, out card);
                if (Globals.Instance.m_userCardGroupData.GetCardNum(card.nID) == (card.nRare > 3 ? 1 : 3))
                    continue;
            }
            if(Globals.Instance.m_stairshopData.Contains(shopInfo.nID))
                hasbuy = false;
        }
        // Gray and without a collider when true, so the button cannot be clicked.
        m_refreshbtn.GetComponent<UISprite>().Gray = hasbuy;
        m_refreshbtn.GetComponent<BoxCollider>().enabled = !hasbuy;
    }

    void PressFreshBtn(GameObject obj)
    {
        StairRefreshInfo info = null;     
        StaticData.ms_stairrefreshDic.TryGetValue(Globals.Instance.m_stairResetcount + 1, out info);
        if (info == null)
            StaticData.ms_stairrefreshDic.TryGetValue(SeachForMax(), out info);
        int cost = info.nCost;
        // With enough items, a confirm box shows message 752 with the cost and the request is sent
        // only on confirm; otherwise message 753 is shown and nothing is sent. This method changes
        // no UI; RefreshRankShopStat redraws when UI_REFRESH_RANK_STORE is raised.
        if (Globals.Instance.m_Items.getItemNum(711002) > cost)
        {
            string str = MessageManager.Instance.GetMessageInfo(752, cost.ToString());
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, str,
             () =>
             {
                 Singleton<NetSender>.Instance.C2S_STAIR_SHOP_REFRESH(null);
             },null);
        }
        else
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 753);
        }
    }

    public override void ReInit()
    {
        // Keeps the scroll panel two depth steps above this template's own depth.
        m_ScrollView.depth = m_nDepth + 2;
    }

    protected override void OnSafeStart()
    {
        //初始化数据
        Init();
    }

    /// <summary>
    /// Largest key of the refresh-cost table, never below 1; an empty table gives 1.
    /// </summary>
    int SeachForMax()
    {
        int max = 1;
        foreach (int key in StaticData.ms_stairrefreshDic.Keys)
        {
            if (key > max)
                max = key;
        }
        return max;
    }
}
