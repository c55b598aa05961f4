/*
 * Builds and drives the shop screen. It creates a tab button and a scrollable section for the card
 * bag group and for each other shop group. Then it keeps the selected tab in step with scrolling,
 * in both directions. Widgets are found lazily by fixed child paths and held in a weak-reference
 * cache. The equipment section is filled later through a recycling custom grid, whose backing list
 * is `equipTabIndexList`. `Init` builds everything, and it runs either from `OnSafeStart` or from
 * the limited-chest network callback. Both paths reset the back button, the mask and the draw-card
 * flag.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using TCG;

// 商店画面
[BindInterface(typeof(ILayoutShopUI))]
public class LayoutShopUI : UIBase
{
    /// <summary>
    /// Contract for a card bag cell: `SetCardBagInfo` gets the config row and two callbacks.
    /// </summary>
    public interface ITemplateCardBag
    {
        /// <summary>
        /// The first callback runs when the cell's button is clicked, and the second when its draw
        /// animation is over; `Init` uses them to lock and unlock the back button.
        /// </summary>
        void SetCardBagInfo(CardShopInfo cardShopInfo, System.Action onBtnClickHandle, System.Action onDrawCardAniOver);
    }

    /// <summary>
    /// Group value of the shop tab entry shown as the card bag tab. `Init` reads that entry's width
    /// and `GridLength` for the card tab, so the tab data must contain one, and the regular tab
    /// loop skips it.
    /// </summary>
    public const int DrawCardGroupID = 100;

    #region PATH
    /// <summary>
    /// Maps a property name to a weak reference to the widget found at its path. It must exist
    /// before any widget property is read, which is why the constructor creates it.
    /// </summary>
    private Dictionary<string, System.WeakReference> _componentCache;
    
    #region widget member
    private const string m_CardBagGrid_PATH = "MainWidget/ShopScrollview/ItemTable/CardWidget/CardBagGrid";
    private const string m_BackBtn_PATH = "BackBtnPanel/BackBtn";
    private const string m_Itemtabel_PATH = "MainWidget/ShopScrollview/ItemTable";
    private const string m_HeroGrid_PATH = "MainWidget/ShopScrollview/ItemTable/HeroWidget/HeroGrid";
    private const string m_EquipGrid_PATH = "MainWidget/ShopScrollview/ItemTable/EquipWidget/EquipGrid";
    #endregion
    #region gameObjects
    private const string CardBgFram_PATH = "MainWidget/ShopScrollview/ItemTable/CardWidget";
    private const string HeroFram_PATH = "MainWidget/ShopScrollview/ItemTable/HeroWidget";
    private const string EquipFram_PATH = "MainWidget/ShopScrollview/ItemTable/EquipWidget";
    private const string NewFram_PATH = "MainWidget/ShopScrollview/ItemTable/DiamondWidget";
    private const string TopLine_PATH = "MainWidget/ShopScrollview/LineForMove";
    private const string ShopScrollView_PATH = "MainWidget/ShopScrollview";
    private const string HeroLabel_PATH = "MainWidget/ShopScrollview/ItemTable/HeroWidget/Label";
    private const string EquipLabel_PATH = "MainWidget/ShopScrollview/ItemTable/EquipWidget/Label";
    #endregion
    #endregion
    #region WIDGET

    public virtual Dictionary<string, System.WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }

    /// <summary>
    /// Each widget property below resolves through `searchComponent`, with its own name as the
    /// cache key and its path taken relative to this object's transform.
    /// </summary>
    public virtual UIGrid m_CardBagGrid { get { return this.searchComponent<UIGrid>("m_CardBagGrid", m_CardBagGrid_PATH); } }

    public virtual UISprite m_BackBtn { get { return this.searchComponent<UISprite>("m_BackBtn", m_BackBtn_PATH); } }

    public virtual UITable m_Itemtabel { get { return this.searchComponent<UITable>("m_Itemtabel", m_Itemtabel_PATH); } }

    public virtual UIGrid m_HeroGrid { get { return this.searchComponent<UIGrid>("m_HeroGrid", m_HeroGrid_PATH); } }

    public virtual UIGrid m_EquipGrid { get { return this.searchComponent<UIGrid>("m_EquipGrid", m_EquipGrid_PATH); } }

    /// <summary>
    /// These GameObject properties use the non-generic `searchComponent` overload, which caches the
    /// child's GameObject rather than a component on it.
    /// </summary>
    public virtual GameObject CardBgFram { get { return searchComponent("CardBgFram", CardBgFram_PATH); } }

    public virtual GameObject HeroFram { get { return searchComponent("HeroFram", HeroFram_PATH); } }

    public virtual GameObject EquipFram { get { return searchComponent("EquipFram", EquipFram_PATH); } }

    public virtual GameObject NewFram { get { return searchComponent("NewFram", NewFram_PATH); } }

    public virtual GameObject TopLine { get { return searchComponent("TopLine", TopLine_PATH); } }

    public virtual GameObject ShopScrollView { get { return searchComponent("ShopScrollView", ShopScrollView_PATH); } }

    public virtual GameObject HeroLabel { get { return searchComponent("HeroLabel", HeroLabel_PATH); } }

    public virtual GameObject EquipLabel { get { return searchComponent("EquipLabel", EquipLabel_PATH); } }
    #endregion
    
    #region field
    #region ShopTitleWidget
    private const string m_ShopTitleWidget_PATH = "MainWidget/ShopTitleWidget";
    private const string m_BtnGrid_PATH = "MainWidget/ShopTitleWidget/BtnGrid";
    private const string CardBagBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/CardBagBtn";
    private const string HeroBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/HeroBtn";
    private const string EquipBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/EquipBtn";
    private const string NewBagBtn_PATH = "MainWidget/ShopTitleWidget/BtnGrid/DiamondBtn";

    public virtual UIPanel m_ShopTitleWidget { get { return this.searchComponent<UIPanel>("m_ShopTitleWidget", m_ShopTitleWidget_PATH); } }

    public virtual UITable m_BtnGrid { get { return this.searchComponent<UITable>("m_BtnGrid", m_BtnGrid_PATH); } }

    public virtual UIToggle CardBagBtn { get { return this.searchComponent<UIToggle>("CardBagBtn", CardBagBtn_PATH); } }

    public virtual UIToggle HeroBtn { get { return this.searchComponent<UIToggle>("HeroBtn", HeroBtn_PATH); } }

    public virtual UIToggle EquipBtn { get { return this.searchComponent<UIToggle>("EquipBtn", EquipBtn_PATH); } }

    public virtual UIToggle NewBagBtn { get { return this.searchComponent<UIToggle>("NewBagBtn", NewBagBtn_PATH); } }
    #endregion

    #region PreferentialWidget
    private const string DiamondGrid_PATH = "MainWidget/ShopScrollview/ItemTable/DiamondWidget/DiamondGrid";

    public virtual UIGrid DiamondGrid { get { return this.searchComponent<UIGrid>("DiamondGrid", DiamondGrid_PATH); } }
    #endregion

    #region TouchWidget
    private const string TouchWidget_PATH = "MainWidget/TouchWidget";

    public virtual UIWidget TouchWidget { get { return this.searchComponent<UIWidget>("TouchWidget", TouchWidget_PATH); } }

    #endregion

    #region MaskPanel
    private const string textureMask_PATH = "MaskPanel/Mask";

    public virtual UITexture textureMask { get { return this.searchComponent<UITexture>("textureMask", textureMask_PATH); } }

    #endregion

    #endregion


    #region Register
    /// <summary>
    /// Returns the cached component when its weak reference is still alive. Otherwise it finds the
    /// child by path, takes its `T` component and stores a fresh weak reference under `name`.
    /// Because the references are weak, a collected entry is simply looked up again on the next
    /// call.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object obj = null;
        System.WeakReference weakref = null;
        componentCache.TryGetValue(name, out weakref);

        // Covers both a missing cache entry and an entry whose target has been collected.
        if (object.Equals(null, weakref) || object.Equals(null, weakref.Target))
        {
            obj = transform.FindChild(path).GetComponent<T>() as UnityEngine.Object;
            weakref = new System.WeakReference(obj);
            componentCache[name] = weakref;
        }
        else
        {
            obj = weakref.Target as T;
        }

        return (T)obj;
    }

    /// <summary>
    /// Same lookup-and-cache scheme as the generic overload, but it stores and returns the child
    /// GameObject itself.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object obj = null;
        System.WeakReference weakref = null;
        componentCache.TryGetValue(name, out weakref);

        if (object.Equals(null, weakref) || object.Equals(null, weakref.Target))
        {
            obj = transform.FindChild(path).gameObject as UnityEngine.Object;
            weakref = new System.WeakReference(obj);
            componentCache[name] = weakref;
        }
        else
        {
            obj = (GameObject)weakref.Target;
        }

        return (GameObject)obj;
    }
    /// <summary>
    /// Collections are created here rather than in Awake, so they exist before any lifecycle
    /// callback or widget property runs.
    /// </summary>
    public LayoutShopUI()
        : base(UIDefine.LAYOUT_TYPE.LayoutShopUI
        , UIDefine.UI_DEPTH.LAYOUT)
    {
        TabSectionMap = new Dictionary<TemplateShopTab, TemplateShopSection>();
        equipTabIndexList = new List<ITabIndex>();
        _componentCache = new Dictionary<string, System.WeakReference>();
    }

    /// <summary>
    /// Each `RespondData_` wrapper binds a data module field to the widget at one fixed path
    /// through the base class `RespondData`, with the path matching the widget property of the same
    /// name.
    /// </summary>
    private void RespondData_CardBagGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_CardBagGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BackBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_BackBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Itemtabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITable> responder)
    {
        this.RespondData<UITable>(m_Itemtabel_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_HeroGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_HeroGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_EquipGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_EquipGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_ShopTitleWidget(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIPanel> responder)
    {
        this.RespondData<UIPanel>(m_ShopTitleWidget_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BtnGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITable> responder)
    {
        this.RespondData<UITable>(m_BtnGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_CardBagBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(CardBagBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_HeroBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(HeroBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_EquipBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(EquipBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_NewBagBtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(NewBagBtn_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_DiamondGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(DiamondGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_TouchWidget(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder)
    {
        this.RespondData<UIWidget>(TouchWidget_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_textureMask(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(textureMask_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion
    /// <summary>
    /// Links each tab button to the section it scrolls to. The tab click handlers, `OnMomentumMove`
    /// and `ClearShopGrid` all walk it.
    /// </summary>
    private Dictionary<TemplateShopTab, TemplateShopSection> TabSectionMap;
    private GameObject m_obj;

    //替换图层
    private int togglestat;
    /// <summary>
    /// Y position derived from `TopLine` in `OnSafeAwake`, which `isOutLine` compares against.
    /// </summary>
    private float lineposition;
    /// <summary>
    /// True while a card bag's draw UI is open. Its click callback sets it, and it makes the back
    /// button close that UI instead of leaving the shop.
    /// </summary>
    private bool m_bIsShowDrawCardUI = false;

    /// <summary>
    /// The section for the Equip group, filled lazily by `InitEquip`. It stays null until `Init`
    /// meets an Equip group, and the reposition and delete paths check for that.
    /// </summary>
    private TemplateShopSection equipSection;

    //特价商品
    private TemplateShopSection preferSection;
    /// <summary>
    /// Registers shop events, caches values read later, then asks about a limited chest. It also
    /// subscribes to the chest-timeout and equip-reposition events, which `OnSafeDestroy` removes.
    /// </summary>
    protected override void OnSafeAwake()
    {
        Globals.Instance.m_ShopMgr.RegistEvent();

        m_obj = gameObject;
        togglestat = 1; //显示第二个toggle状态
        // Example: a `TopLine` local y of 200 gives `lineposition` 141.
        lineposition = TopLine.transform.localPosition.y - 59;

        CheckChestInfo();

        EventManager.RegisterEvent(GameEvent.EventType.CHEST_IS_TIMEOUT, ChestTimeOut, false);
        EventManager.RegisterEvent(GameEvent.EventType.REPOSITION_EQUIP_GRID, RepositionEquipGrid, false);
    }

    /// <summary>
    /// `Init` runs here only when there is no limited chest ID or the chest already has an end
    /// time. Otherwise the shop is built by the `C2S_LIMIT_CHEST_START` callback in
    /// `CheckChestInfo`.
    /// </summary>
    protected override void OnSafeStart()
    {
        if (Globals.Instance.m_limitChestID == 0 || Globals.Instance.m_chestEndTime != 0)
        {
            Init();
        }
    }
    /// <summary>
    /// Removes the momentum handler that `Init` added and the two events that `OnSafeAwake`
    /// registered.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        UIScrollView scrollView = ShopScrollView.GetComponent<UIScrollView>();
        scrollView.onMomentumMove -= OnMomentumMove;

        EventManager.UnRegisterEvent(GameEvent.EventType.CHEST_IS_TIMEOUT, ChestTimeOut);
        EventManager.UnRegisterEvent(GameEvent.EventType.REPOSITION_EQUIP_GRID, RepositionEquipGrid);
    }

    void RepositionEquipGrid(object[] args)
    {
        RepositionEquip();
    }

    /// <summary>
    /// Clears the init flag first. Without that, InitEquip would return early and keep the cleared
    /// custom grid empty. It does nothing when Init has built no equip section.
    /// </summary>
    void RepositionEquip()
    {
        // Returns early when `Init` has built no equip section.
        if (equipSection == null) { return; }
        _initEquip = false;
        equipSection.m_SectionCustomGrid.Clear();
        InitEquip();
    }

    /// <summary>
    /// Handles a chest timeout raised with the expired cell's Transform as `args[0]`. It removes
    /// that cell from the preferential section and destroys it, then repositions the grid and the
    /// outer table so no gap remains. It does nothing when no preferential cell was added.
    /// </summary>
    void ChestTimeOut(object[] args)
    {
        if (preferSection == null) { return; }

        Transform child = args[0] as Transform;
        preferSection.m_SectionGrid.RemoveChild(child);

        NGUITools.Destroy(child.gameObject);
        preferSection.m_SectionGrid.Reposition();
        m_Itemtabel.Reposition();
    }

    /// <summary>
    /// Only when a limited chest exists does it send the chest-start request, and it builds the
    /// shop once the server answers.
    /// </summary>
    void CheckChestInfo()
    {
        if (Globals.Instance.m_hadLimitChest)
        {
            Singleton<NetSender>.Instance.C2S_LIMIT_CHEST_START((int i) =>
            {
                Init();
            });
        }
    }

    /// <summary>
    /// Builds the whole screen. First come the card bag tab and section from the card shop config.
    /// Then comes one tab and section per remaining shop group, with its goods filtered by pay mode
    /// and limited-chest state. Last, it wires tab clicks, momentum scrolling and the back button,
    /// updates empty labels and schedules the equip grid build.
    /// </summary>
    [ContextMenu("Init")]
    public void Init()
    {
        m_bIsShowDrawCardUI = false;

        //召唤一次特权:DrawCardGroupID
        //最后一个单独显示页面
        var drawCardTabInfo = Globals.Instance.m_ShopMgr.ShopTabNameDatas.Find(info => info.Group == DrawCardGroupID);

        GameObject m_TemplateCardBag10 = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCardBagUI");
        GameObject m_TemplateCardBag101 = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCardBag2UI");
        GameObject m_TemplateHeroBuy = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI");
        TemplateShopSection shopSectionCard = TemplateShopSection.Create(EGoodsType.Card);
        // The card section lists its bags in its regular grid, so the recycling custom grid is
        // hidden.
        shopSectionCard.m_SectionCustomGrid.gameObject.SetActive(false);
        // The card tab is created with label index 1 and starts selected; the other tabs start at
        // index 2 in the loop below.
        TemplateShopTab shopCardTab = TemplateShopTab.Create(m_BtnGrid.transform, Globals.Instance.m_ShopMgr.ShopTabNameDatas.Count, 1);
        shopCardTab.GetComponent<UIToggle>().value = true;
        UILabel descLabel1 = shopCardTab.m_Label1;
        string time_line = MessageManager.Instance.GetMessageInfo(189);

        shopCardTab.m_Label2.text = time_line;
        descLabel1.text = time_line;
        shopCardTab.SetWidth(drawCardTabInfo.width);
        shopCardTab.transform.localPosition = Vector3.zero;
        shopCardTab.GetComponent<UIWidget>().width = drawCardTabInfo.width;
        shopCardTab.UpdateAnchor();
        shopCardTab.goodsType = EGoodsType.Card;
        shopSectionCard.m_Name.text = MessageManager.Instance.GetMessageInfo(189);
        // One vertical column whose rows are `GridLength` apart.
        shopSectionCard.m_SectionGrid.arrangement = UIGrid.Arrangement.Vertical;
        shopSectionCard.m_SectionGrid.maxPerLine = 0;
        shopSectionCard.m_SectionGrid.cellHeight = drawCardTabInfo.GridLength;
        shopSectionCard.transform.parent = m_Itemtabel.transform;
        shopSectionCard.transform.localPosition = Vector3.zero;
        shopSectionCard.transform.localScale = Vector3.one;
        TabSectionMap[shopCardTab] = shopSectionCard;

        var cardShopList = StaticData.GetDataList<CardShopInfo>(StaticData.DataType.DT_CardShop_Config);
        for (int q = 0; q < cardShopList.Count; q++)
        {
            TemplateCardBag templateCardBag = null;
            var cardShop = cardShopList[q];
            // Config rows with `HasTenCall` use the first bag template and the rest use the
            // second.
            if (cardShop.HasTenCall)
            {
                templateCardBag = (Instantiate(m_TemplateCardBag10) as GameObject).GetComponent<TemplateCardBag>();
            }
            else
            {
                templateCardBag = (Instantiate(m_TemplateCardBag101) as GameObject).GetComponent<TemplateCardBag>();
            }
            // Only the bag with ID 2 keeps its red-point markers on the one-draw and ten-draw
            // buttons.
            if (cardShop.ID != 2)
            {
                templateCardBag.m_DrawOneBtn.transform.FindChild("TemplateRedPoint").gameObject.SetActive(false);
                templateCardBag.m_DrawTenBtn.transform.FindChild("TemplateRedPoint").gameObject.SetActive(false);
            }
            templateCardBag.SetParentDepth(m_nDepth);
            // The click callback shows the mask and grays and disables the back button, so the
            // shop cannot be left mid-draw. During main teach steps 10 or 28 it also pushes the
            // teach state forward. The animation-over callback undoes the mask and the back button
            // lock.
            templateCardBag.SetCardBagInfo(cardShop, () =>
            {
                textureMask.enabled = true;
                m_BackBtn.Gray = true;
                m_BackBtn.collider.enabled = false;

                UISprite backBtnFram = MGUtility.GetCompt<UISprite>(this.gameObject, "BackBtnPanel/BackBtn/Fram");
                backBtnFram.Gray = true;
                m_bIsShowDrawCardUI = true;
                if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10) 
                    || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28))
                {
                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                        TeachManager.MAIN_STATE_TYPE.ON_TARGET_UI_CLICK);

                    EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                        TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, (int)UIDefine.LAYOUT_TYPE.LayoutShopUI);
                

                }
            }
                , () =>
                {
                    textureMask.enabled = false;
                    m_BackBtn.Gray = false;
                    m_BackBtn.collider.enabled = true;

                    UISprite backBtnFram = MGUtility.GetCompt<UISprite>(this.gameObject, "BackBtnPanel/BackBtn/Fram");
                    backBtnFram.Gray = false;
                });

            shopSectionCard.m_SectionGrid.AddChild(templateCardBag.transform);
            templateCardBag.name = "TemplateCardBagUI_" + cardShop.ID;

            templateCardBag.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            UIEventListener drawOneBtn = MGUtility.GetCompt<UIEventListener>(templateCardBag.gameObject, "MainWidget/DrawOneBtnPanel/DrawOneBtn");
            UIEventListener drawTenBtn = MGUtility.GetCompt<UIEventListener>(templateCardBag.gameObject, "MainWidget/DrawTenBtn");
        }
        // Lays out all bag cells at once after they are added.
        shopSectionCard.m_SectionGrid.Reposition();

        //商店tab页
        var ActiveActivityList = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType(11);
        var EquipSaleList = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType(9);
        // Label index 1 belongs to the card tab, so regular tabs count up from 2, and only for
        // groups that reach the end of the loop.
        int labelIndex = 2;
        for (int i = 0; i < Globals.Instance.m_ShopMgr.ShopTabNameDatas.Count; i++)
        {
            ShopTabNameInfo info = Globals.Instance.m_ShopMgr.ShopTabNameDatas[i];
            if (info.Group == DrawCardGroupID) { continue; }
            TemplateShopTab shopTab = TemplateShopTab.Create(m_BtnGrid.transform, Globals.Instance.m_ShopMgr.ShopTabNameDatas.Count, labelIndex, info.Group == 1);
            UILabel descLabel = shopTab.m_Label1;
            string time_line1 = info.GroupName;

            shopTab.m_Label2.text = time_line1;
            descLabel.text = time_line1;
            shopTab.SetWidth(info.width);
            // The x offset uses the raw loop index, including skipped entries. Example: width 100,
            // `paddingLeft` 10 and `i` = 3 give x = 330.
            Vector3 position = (Vector3.right * (info.width + info.paddingLeft)) * i;


            shopTab.transform.localPosition = position;
            shopTab.GetComponent<UIWidget>().width = info.width + info.paddingLeft;
            shopTab.UpdateAnchor();
            shopTab.goodsType = (EGoodsType)info.Group;
            TemplateShopSection shopSection = TemplateShopSection.Create((EGoodsType)info.Group);
            shopSection.m_Name.text = info.GroupName;
            Debug.Log("______ info.GroupName: " + info.GroupName);
            Debug.Log("______ info.Group: " + info.Group);
            var tabIndexList = Globals.Instance.m_ShopMgr.GetTabIndex(info);
            // With no goods list, the tab created above stays in the button grid but gets no
            // section, no map entry and no label index step.
            if (tabIndexList == null) { continue; }

            shopSection.transform.parent = m_Itemtabel.transform;

            // Only the Equip section uses the recycling custom grid; all others fill their regular
            // grid.
            shopSection.m_SectionCustomGrid.gameObject.SetActive(shopSection.goodsType == EGoodsType.Equip);

            //特价固定位置，需要剔除label的高度
            if (shopSection.goodsType == EGoodsType.Preferential)
            {
                shopSection.m_SectionGrid.transform.localPosition = new Vector3(-132.0f,-40.0f);
            }
            

            #region 商品
            if (shopSection.goodsType != EGoodsType.Equip)
            {
    
                for (int j = 0; j < tabIndexList.Count; j++)
                {
                    ITabIndex tabIndex = tabIndexList[j];
                    if (tabIndex == null) { continue; }
                    // Stage-unlock entries get their own cell plus an empty `UIWidget` placeholder
                    // added right after it. The placeholder is handed to the cell as
                    // `ElementBlock`.
                    IStageUnlockable uiCell = tabIndex as IStageUnlockable;
                    if (uiCell != null)
                    {
                        TemplateStageShopUnlock unit = TemplateStageShopUnlock.Create(uiCell);
                        shopSection.m_SectionGrid.AddChild(unit.transform);
                        unit.transform.localScale = Vector3.one;
                        unit.transform.localPosition = Vector3.zero;

                        GameObject blockGO = new GameObject();
                        blockGO.AddComponent<UIWidget>();
                        shopSection.m_SectionGrid.AddChild(blockGO.transform);
                        blockGO.transform.localScale = Vector3.one;
                        unit.ElementBlock = new GameObject[] { blockGO };
                    }
                    else
                    {
                        bool bCanAdd = true;

                        // A null result means the entry is not a card; `bCanAdd` then stays true.
                        var shopCardInfo = tabIndex.Assign<ShopCardInfo>() as IShopCardInfo;
                        bool isPreferCardInfo = shopCardInfo != null && shopCardInfo.BagType == ItemBagType.PreferentialShort;

                        if (shopCardInfo != null)
                        {

                            bool isWindows = false;

                            // A value of 0 sets `isWindows`, which decides which `ShowType` is
                            // hidden below.
                            int SKData = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);  //sk值
                            if (SKData == 0)
                            {
                                isWindows = true;
                            }

                            if (isPreferCardInfo)
                            {
                                // A preferential bag is shown only if it is the current limited
                                // chest and that chest has not timed out. Its section is then kept
                                // so `ChestTimeOut` can remove the cell later.
                                bCanAdd = shopCardInfo.ID == Globals.Instance.m_limitChestID && !Globals.Instance.m_limitChestTimeOut;

                                if (bCanAdd) {
                                    preferSection = shopSection;
                                }

                            }
                            else if (isWindows && (shopCardInfo.ShowType == 1) || (!isWindows && shopCardInfo.ShowType == 2))
                            {
                                //pc端不显示1  手机端不显示2
                                bCanAdd = false;
                            }
                        }
                        if (bCanAdd)
                        {
                            var uiStyle = tabIndex as IUIStyle;
                            // Entries without `IUIStyle` use the "Normal" style.
                            TemplateHeroBuyUI heroBuyUI = uiStyle != null ? TemplateHeroBuyUI.Create(uiStyle.Style) : TemplateHeroBuyUI.Create("Normal");
                            heroBuyUI.transform.parent = shopSection.m_SectionGrid.transform;
                            heroBuyUI.Assign(tabIndex);

                            //商店提示
                            if (tabIndex is IShopItemInfo)
                            {
                                heroBuyUI.SetActivityData(ActiveActivityList, false); //道具
                            }
                            else if (tabIndex is IShopCardInfo)
                            {
                                heroBuyUI.SetActivityData(EquipSaleList, isPreferCardInfo); //卡牌
                            }

                            heroBuyUI.transform.localScale = Vector3.one;
                            heroBuyUI.transform.localPosition = Vector3.zero;
                            heroBuyUI.SetGoodsType((EGoodsType)info.Group);
                            // Entries that take a whole line get an empty `UIWidget` placeholder
                            // next to them, passed as `ElementBlock`.
                            if (uiStyle != null && uiStyle.IsStandWholeLine)
                            {
                                GameObject blockGO = new GameObject();
                                blockGO.AddComponent<UIWidget>();
                                blockGO.transform.parent = shopSection.m_SectionGrid.transform;
                                blockGO.transform.localScale = Vector3.one;
                                blockGO.transform.localPosition = new Vector3(0f, blockGO.transform.localPosition.y, blockGO.transform.localPosition.z);
                                heroBuyUI.ElementBlock = new GameObject[] { blockGO };
                            }
                        }
                    }
                }
            }
            #endregion
            #region 装备
            else
            {
                // Equip goods are not built here. The list is copied for `InitEquip` and
                // `RefreshEquipItem`, and if several Equip groups exist, only the last one is
                // kept.
                equipTabIndexList.Clear();
                equipTabIndexList.AddRange(tabIndexList);
                equipSection = shopSection;
            }
            #endregion

            // Every kept section is sized by its group's `GridLength`, laid out, reset to unit
            // scale and origin, and then mapped to its tab.
            shopSection.m_SectionGrid.cellHeight = info.GridLength;
            shopSection.m_SectionGrid.Reposition();
            shopSection.transform.localScale = Vector3.one;
            shopSection.transform.localPosition = Vector3.zero;
            TabSectionMap[shopTab] = shopSection;
            labelIndex++;
        }

        #region Register EventType

        UIScrollView scrollView = ShopScrollView.GetComponent<UIScrollView>();
        UIPanel scrollPanel = scrollView.panel;
        // Each tab gets a click handler that scrolls the tab strip to show it and springs the shop
        // list to its section. The toggle is selected only when the spring finishes. Equip tabs
        // also trigger `InitEquip`.
        for (int i = 0; i < TabSectionMap.Keys.Count; i++)
        {
            TemplateShopTab tab = TabSectionMap.Keys.ElementAt(i);
            UIToggle toggle = tab.GetComponent<UIToggle>();
            UIEventListener.Get(tab.gameObject).onClick = (go) =>
            {
                UIScrollView tabTableScrollView = m_BtnGrid.transform.parent.GetComponent<UIScrollView>();
                tabTableScrollView.Constrain(tab.transform);

                // Target that brings the section's title frame top to the panel origin. Example: a
                // corner y of 20 and a section y of -500 sum to -480, so the panel springs to (0,
                // 480, 0).
                Vector3 to = Vector3.down * (TabSectionMap[tab].m_TitleFram1.localCorners[1].y + TabSectionMap[tab].transform.localPosition.y);
                SpringPanel sp = SpringPanel.Begin(ShopScrollView, to, 8.0f);
                sp.onFinished = () => { toggle.value = true; };

                EGoodsType goodsType = go.GetComponent<TemplateShopTab>().goodsType;
                if (goodsType == EGoodsType.Equip)
                {
                    InitEquip();
                }
            };
        }

        scrollView.onMomentumMove += OnMomentumMove;
        m_Itemtabel.Reposition();


        // With a draw UI open, the back button first closes a shared-card popup if one exists.
        // Otherwise it returns every card bag to its list state through `OnBack`. Only with no
        // draw UI does it report stay time and leave the screen.
        UIEventListener.Get(m_BackBtn.gameObject).onClick = (go) =>
        {
            if (m_bIsShowDrawCardUI)
            {
                GameObject cardObj = GameObject.Find("TemplateShareCard(Clone)");
                if (cardObj != null)
                {
                    Singleton<UIManager>.Instance.Popdown(cardObj);
                }
                else
                {
                    textureMask.enabled = true;
                    m_BackBtn.Gray = true;
                    m_BackBtn.collider.enabled = false;
                    shopSectionCard.m_SectionGrid.GetChildList().ForEach(child =>
                    {
                        child.GetComponent<TemplateCardBag>().OnBack();
                    });
                    m_bIsShowDrawCardUI = false;
                    m_Itemtabel.Reposition();
                }
            }
            else
            {
                if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
                {
                    Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
                }
                // The event type is reset after it is reported, so a later exit does not report it
                // again.
                Globals.Instance.m_eventType = UIDefine.UIEventType.None;
                OnUIBack();
            }
        };


        #endregion
        // `ClearShopGrid` ends in `RepositionEquip`, which may build the equip grid already. The
        // delayed `InitEquip` then returns at once because `_initEquip` is set.
        ClearShopGrid();

        Invoke("InitEquip", 1.0f);
    }
    /// <summary>
    /// Set once the equip grid is built. `RepositionEquip` clears it to force a rebuild.
    /// </summary>
    bool _initEquip;
    /// <summary>
    /// Configures the custom grid with the `TemplateHeroBuyUI` template and a start position just
    /// under the Equip section's title frame. It sizes the grid to the equip list count and lets
    /// `RefreshEquipItem` fill each visible cell. It needs `Init` to have set `equipSection`.
    /// </summary>
    void InitEquip()
    {
        if (_initEquip == false && equipSection != null)
        {
            GameObject go = TemplateHeroBuyUI.GetTemplateGo();
            equipSection.m_SectionCustomGrid.SetTemplate(go, 2, 310, 300, 0f, 0f);
            equipSection.m_SectionCustomGrid.onRefreshItem = RefreshEquipItem;
            Vector3 grid_start_pos = Vector3.down * (equipSection.m_TitleFram1.localCorners[1].y + equipSection.transform.localPosition.y);
            equipSection.m_SectionCustomGrid.Init(equipTabIndexList.Count, grid_start_pos);
            _initEquip = true;
        }
    }
    /// <summary>
    /// Backing data for the recycled equip cells. A cell's `dataIdx` is its index here, which
    /// `DeleteItem` relies on.
    /// </summary>
    List<ITabIndex> equipTabIndexList = new List<ITabIndex>();

    /// <summary>
    /// Called by the custom grid to bind cell `go` to data index `idx`. Out-of-range or null
    /// entries leave the cell untouched. `dataIdx` is stored so a later delete can find the entry.
    /// </summary>
    void RefreshEquipItem(GameObject go, int idx)
    {
        if (idx >= equipTabIndexList.Count)
        {
            return;
        }
        ITabIndex tabIndex = equipTabIndexList[idx];

        if (tabIndex == null) { return; }

        var ActiveActivityList = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType(11);
        TemplateHeroBuyUI equipUI = go.GetComponent<TemplateHeroBuyUI>();
        equipUI.SetGoodsType(EGoodsType.Equip);
        equipUI.dataIdx = idx;
        equipUI.Assign(tabIndex);
        IShopItemInfo itemInfo = tabIndex.Assign<ShopItemInfo>() as IShopItemInfo;
        equipUI.SetEquipInfo(itemInfo);
    }

    /// <summary>
    /// 滚动结束后更新UITabeButton选中状态
    /// </summary>
    public void OnMomentumMove()
    {
        // Walks tabs in map order and selects the first one whose section has an active child
        // visible in the scroll panel. It then scrolls the tab strip to that tab. Equip sections
        // are checked through their custom grid's cells.
        UIPanel scrollPanel = ShopScrollView.GetComponent<UIScrollView>().panel;
        for (int i = 0; i < TabSectionMap.Count; i++)
        {
            TemplateShopTab tab = TabSectionMap.Keys.ElementAt(i);
            TemplateShopSection section = TabSectionMap.Values.ElementAt(i);
            bool visibleChild = false;
            List<Transform> lt = section.goodsType == EGoodsType.Equip ? section.m_SectionCustomGrid.GetChildList() : section.m_SectionGrid.GetChildList();
            lt.ForEach(transform1 =>
            {
                bool v = transform1.gameObject.activeSelf && scrollPanel.IsVisible(transform1.GetComponent<UIWidget>());
                visibleChild = visibleChild || v;
            });
            if (visibleChild)
            {
                tab.GetComponent<UIToggle>().value = true;
                UIScrollView tabTableScrollView = m_BtnGrid.transform.parent.GetComponent<UIScrollView>();
                tabTableScrollView.Constrain(tab.transform);
                break;
            }
        }
    }
    /// <summary>
    /// Stacks the panels above this layout's depth, with the back button panel placed by the layout
    /// count. It hides the mask and locks list scrolling while main teach step 10 or 28 is active.
    /// </summary>
    public override void ReInit()
    {
        //描述
        UIPanel backBtnPanel = MGUtility.GetCompt<UIPanel>(gameObject, "BackBtnPanel");
        if (backBtnPanel != null)
        {
            backBtnPanel.depth = (int)UIDefine.UI_DEPTH.BACK_BTN + Singleton<UIManager>.Instance.m_nLayoutCount;
        }

        UIPanel scrollPanel = MGUtility.GetCompt<UIPanel>(this.gameObject, ShopScrollView_PATH);
        if (scrollPanel != null)
        {
            scrollPanel.depth = m_nDepth + 1;
        }
        m_ShopTitleWidget.depth = m_nDepth + 2;

        UIPanel maskPanel = MGUtility.GetCompt<UIPanel>(gameObject, "MaskPanel");
        if (maskPanel != null)
        {
            maskPanel.depth = m_nDepth + 2;
        }
        textureMask.enabled = false;

        UIScrollView uiScrollView = ShopScrollView.GetComponent<UIScrollView>();
        if (uiScrollView != null)
        {
            if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10) 
                || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28))
            {
                uiScrollView.enabled = false;
            }
            else
            {
                uiScrollView.enabled = true;
            }
            
        }

    }
    //////////////////////////////////////////////////////////////////////////
    #region 对外接口
    public void DeleteItem(GameObject go)
    {
        // Cells without `TemplateHeroBuyUI` are ignored.
        TemplateHeroBuyUI buyUI = go.GetComponent<TemplateHeroBuyUI>();
        if (buyUI == null) { return; }
        int nIdx = buyUI.dataIdx;
        if (buyUI.goodsType == EGoodsType.Equip)
        {
            // Equip deletes go through the data list and the custom grid at the cell's `dataIdx`,
            // so later indexes shift down by one.
            equipTabIndexList.RemoveAt(nIdx);
            equipSection.m_SectionCustomGrid.DeleteItem(nIdx);
        }
        else
        {
            // Immediate destruction removes the child before `ClearShopGrid` counts children. A
            // deferred `Destroy` would still be counted this frame.
            DestroyImmediate(go);
        }
        ClearShopGrid();
    }
    /// <summary>
    /// Shows each section's empty label when it has nothing to list: the Equip section by its data
    /// list, the others by child count. It then lays out the grids and the outer table and rebuilds
    /// the equip grid.
    /// </summary>
    public void ClearShopGrid()
    {
        for (int i = 0; i < TabSectionMap.Values.Count; i++)
        {
            TemplateShopSection section = TabSectionMap.Values.ElementAt(i);
            if (section.goodsType == EGoodsType.Equip)
            {
                section.ShowLabel(equipTabIndexList.Count <= 0);
            }
            else
            {
                if (section.m_SectionGrid.transform.childCount == 0)
                {
                    section.ShowLabel(true);
                }
                else
                {
                    section.ShowLabel(false);
                }
                section.m_SectionGrid.Reposition();
            }

        }
        m_Itemtabel.Reposition();

        RepositionEquip();
    }

    /// <summary>
    /// True when `value` is at or above `lineposition` minus 10. Example: with `lineposition` 141,
    /// the threshold is 131, so 135 is true and 130 is false.
    /// </summary>
    bool isOutLine(float value)
    {
        if (value >= (lineposition - 10.0f)) { return true; }
        else return false;
    }
    //////////////////////////////////////////////////////////////////////////
    #endregion
}
