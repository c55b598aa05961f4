/*
 * Drives one card-pack panel inside the shop layout. It fills the panel from a CardShopInfo,
 * prices and rebinds the single, ten and soul draw buttons, and runs the draw sequence that opens
 * a separate reveal view. Widgets are reached through path constants and a name-keyed cache of
 * weak references. SetCardBagInfo must run first, because every price, draw and purchase path
 * reads m_cardShopInfo. A draw fades out the sibling packs (preCall), builds the reveal view
 * (LoadTemplateDrawBagUI), registers a handler for UI_DRAWCARD_GET_REWARD and then asks
 * m_cardShopInfo for the draw; the handler builds the reward objects, calls RefreshPrice and
 * copies the new button state into the view. callBtnLocked, activeTemplateDrawBagUI, m_bTenType
 * and the two bonus factors are the state these steps share, and the view's repeat button and
 * OnBack continue from that state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCG;

/// <summary>
/// Each widget below is reached through a path constant and a read-only property. The RespondData_*
/// wrappers pass the same constants to the base class, so one path constant serves both a property
/// and its wrapper.
/// </summary>
[BindInterface(typeof(LayoutShopUI.ITemplateCardBag))]
public class TemplateCardBag : TemplateBase, LayoutShopUI.ITemplateCardBag
{
    #region RigisterForAutoBind

    /// <summary>
    /// Paths are relative to this template's own transform and are resolved with FindChild. The
    /// three DrawTen paths are also resolved inside the reveal view by LoadTemplateDrawBagUI and
    /// RefreshDrawBagUI, so that prefab must repeat this hierarchy under MainWidget/DrawTenBtn.
    /// </summary>
    private const string m_BagFram_PATH = "MainWidget/BagFram";

    private const string m_BagImage_PATH = "MainWidget/BagImage";

    private const string m_BagTypeIcon_PATH = "MainWidget/BagTypeIcon";

    private const string m_BagTypeName_PATH = "MainWidget/BagTypeName";

    private const string m_BagIntroduce_PATH = "MainWidget/BagIntroduce";

    private const string m_SpecialLabelGrid_PATH = "MainWidget/SpecialLabelGrid";

    /// <summary>
    /// The single-draw widgets sit under an extra DrawOneBtnPanel node, unlike the ten and soul
    /// buttons.
    /// </summary>
    private const string m_DrawOneBtn_PATH = "MainWidget/DrawOneBtnPanel/DrawOneBtn";

    private const string m_DrawOneNeedNum_PATH = "MainWidget/DrawOneBtnPanel/DrawOneBtn/NeedNum";

    private const string m_DrawOneMoneyIcon_PATH = "MainWidget/DrawOneBtnPanel/DrawOneBtn/MoneyIcon";

    private const string m_DrawTenBtn_PATH = "MainWidget/DrawTenBtn";

    private const string m_DrawTenNeedNum_PATH = "MainWidget/DrawTenBtn/NeedNum";

    private const string m_DrawTenMoneyIcon_PATH = "MainWidget/DrawTenBtn/MoneyIcon";

    private const string m_FreeColdDown_PATH = "MainWidget/FreeColdDown";

    private const string m_FreeNum_PATH = "MainWidget/FreeNum";

    private const string m_FreeMax_PATH = "MainWidget/FreeMax";

    private const string m_TenFreeColdDown_PATH = "MainWidget/FreeTenColdDown";

    /// <summary>
    /// Points at MainWidget itself. close and LoadTemplateDrawBagUI also apply this path to the
    /// LayoutShopUI object to reach the shop's own main widget.
    /// </summary>
    private const string fadeout_PATH = "MainWidget";

    private const string m_DrawSoulBtn_PATH = "MainWidget/DrawSoulBtn";

    private const string m_DrawSoulMoneyIcon_PATH = "MainWidget/DrawSoulBtn/MoneyIcon";

    private const string m_DrawSoulNeedNum_PATH = "MainWidget/DrawSoulBtn/NeedNum";

    private const string m_TipBtn_PATH = "MainWidget/TipBtn";

    private const string m_Discount_PATH = "MainWidget/Discount";

    /// <summary>
    /// Keys are the property names passed as the first argument to searchComponent, not the paths,
    /// so two properties given the same name string would share one entry.
    /// </summary>
    public virtual System.Collections.Generic.Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return this._componentCache;
        }
    }

    /// <summary>
    /// Every getter below runs a cached lookup. The first read of each one walks the hierarchy with
    /// FindChild, and later reads return the weakly held result while it is still alive.
    /// </summary>
    public virtual UITexture m_BagFram
    {
        get
        {
            return this.searchComponent<UITexture>("m_BagFram", m_BagFram_PATH);
        }
    }

    public virtual UITexture m_BagImage
    {
        get
        {
            return this.searchComponent<UITexture>("m_BagImage", m_BagImage_PATH);
        }
    }

    public virtual UISprite m_BagTypeIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_BagTypeIcon", m_BagTypeIcon_PATH);
        }
    }

    public virtual UISprite m_BagTypeName
    {
        get
        {
            return this.searchComponent<UISprite>("m_BagTypeName", m_BagTypeName_PATH);
        }
    }

    public virtual UISprite m_BagIntroduce
    {
        get
        {
            return this.searchComponent<UISprite>("m_BagIntroduce", m_BagIntroduce_PATH);
        }
    }

    public virtual UIGrid m_SpecialLabelGrid
    {
        get
        {
            return this.searchComponent<UIGrid>("m_SpecialLabelGrid", m_SpecialLabelGrid_PATH);
        }
    }

    public virtual UISprite m_DrawOneBtn
    {
        get
        {
            return this.searchComponent<UISprite>("m_DrawOneBtn", m_DrawOneBtn_PATH);
        }
    }

    public virtual UILabel m_DrawOneNeedNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_DrawOneNeedNum", m_DrawOneNeedNum_PATH);
        }
    }

    public virtual UISprite m_DrawOneMoneyIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_DrawOneMoneyIcon", m_DrawOneMoneyIcon_PATH);
        }
    }

    public virtual UISprite m_DrawTenBtn
    {
        get
        {
            return this.searchComponent<UISprite>("m_DrawTenBtn", m_DrawTenBtn_PATH);
        }
    }

    public virtual UILabel m_DrawTenNeedNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_DrawTenNeedNum", m_DrawTenNeedNum_PATH);
        }
    }

    public virtual UISprite m_DrawTenMoneyIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_DrawTenMoneyIcon", m_DrawTenMoneyIcon_PATH);
        }
    }

    public virtual UILabel m_FreeColdDown
    {
        get
        {
            return this.searchComponent<UILabel>("m_FreeColdDown", m_FreeColdDown_PATH);
        }
    }

    public virtual UILabel m_FreeNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_FreeNum", m_FreeNum_PATH);
        }
    }

    public virtual UILabel m_FreeMax
    {
        get
        {
            return this.searchComponent<UILabel>("m_FreeMax", m_FreeMax_PATH);
        }
    }

    public virtual UILabel m_TenFreeColdDown
    {
        get
        {
            return this.searchComponent<UILabel>("m_TenFreeColdDown", m_TenFreeColdDown_PATH);
        }
    }

    /// <summary>
    /// An Animator on MainWidget. fadeoutAnim enables it, and preCall polls it for the BGL and BGR
    /// states.
    /// </summary>
    public virtual Animator fadeout
    {
        get
        {
            return this.searchComponent<Animator>("fadeout", fadeout_PATH);
        }
    }

    public virtual UIWidget m_DrawSoulBtn
    {
        get
        {
            return this.searchComponent<UIWidget>("m_DrawSoulBtn", m_DrawSoulBtn_PATH);
        }
    }

    public virtual UISprite m_DrawSoulMoneyIcon
    {
        get
        {
            return this.searchComponent<UISprite>("m_DrawSoulMoneyIcon", m_DrawSoulMoneyIcon_PATH);
        }
    }

    public virtual UILabel m_DrawSoulNeedNum
    {
        get
        {
            return this.searchComponent<UILabel>("m_DrawSoulNeedNum", m_DrawSoulNeedNum_PATH);
        }
    }

    /// <summary>
    /// Uses the GameObject overload because callers toggle it with SetActive and attach a
    /// UIEventListener to it directly.
    /// </summary>
    public virtual GameObject m_TipBtn
    {
        get
        {
            return searchComponent("m_TipBtn", m_TipBtn_PATH);
        }
    }

    public virtual UILabel m_Discount
    {
        get
        {
            return this.searchComponent<UILabel>("m_Discount", m_Discount_PATH);
        }
    }

    /// <summary>
    /// Returns the T component on the child at path and stores it under name. The stored entry is
    /// replaced whenever its weak target is reference-null.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object searched = null;
        WeakReference cache;
        // On a miss, TryGetValue leaves cache null, which the first test below treats the same way
        // as a collected target.
        _componentCache.TryGetValue(name, out cache);
        // Lookup falls back to FindChild when there is no entry or the weak target has been
        // collected. A path missing from the prefab makes the lookup throw.
        if (object.Equals(null, cache) || object.Equals(null, cache.Target))
        {
            searched = transform.FindChild(path).GetComponent<T>();
            cache = new WeakReference(searched);
            _componentCache[name] = cache;
        }
        else
        {
            searched = cache.Target as UnityEngine.Object;
        }
        return searched as T;
    }

    /// <summary>
    /// Same caching as the generic overload, returning the child's GameObject.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object searched = null;
        WeakReference cache;
        _componentCache.TryGetValue(name, out cache);
        if (object.Equals(null, cache) || object.Equals(null, cache.Target))
        {
            // No component is fetched here; the child's GameObject itself is what gets cached.
            searched = transform.FindChild(path).gameObject;
            cache = new WeakReference(searched);
            _componentCache[name] = cache;
        }
        else
        {
            searched = cache.Target as GameObject;
        }

        return searched as GameObject;
    }

    /// <summary>
    /// Each RespondData_* method forwards its path constant and widget type to the base class
    /// RespondData, passing the data module, field name and responder through unchanged.
    /// </summary>
    private void RespondData_BagFram(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_BagFram_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BagImage(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData<UITexture>(m_BagImage_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BagTypeIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BagTypeIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BagTypeName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BagTypeName_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_BagIntroduce(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BagIntroduce_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_SpecialLabelGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_SpecialLabelGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawOneBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawOneBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawOneNeedNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DrawOneNeedNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawOneMoneyIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawOneMoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawTenBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawTenBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawTenNeedNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DrawTenNeedNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawTenMoneyIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawTenMoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FreeColdDown(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FreeColdDown_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FreeNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FreeNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_FreeMax(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_FreeMax_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_TenFreeColdDown(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_TenFreeColdDown_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_fadeout(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<Animator> responder)
    {
        RespondData<Animator>(fadeout_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawSoulBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIWidget> responder)
    {
        RespondData<UIWidget>(m_DrawSoulBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawSoulMoneyIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DrawSoulMoneyIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DrawSoulNeedNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_DrawSoulNeedNum_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_Discount(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Discount_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion

    /// <summary>
    /// Taken from the reveal view in LoadTemplateDrawBagUI. CallOne, CallTen and UpdateShareData
    /// call SetActive on it, so they depend on a view having been loaded first.
    /// </summary>
    private GameObject objShareBtn = null;

    /// <summary>
    /// Written by UpdateShareData and read by SetShareState. 0 means no drawn card qualified for
    /// sharing.
    /// </summary>
    private int m_nShareCardID;

    /// <summary>
    /// Created in OnSafeAwake and used for draws started from the shop panel buttons. Its
    /// Attachable flag is cleared when such a draw starts and is set back in OnBack.
    /// </summary>
    private CoroutineMgr m_cor;

    /// <summary>
    /// Both callbacks come from SetCardBagInfo. The first runs as a draw starts, and the second
    /// runs from RefreshDrawBagUI once a reveal has been refreshed.
    /// </summary>
    private Action m_onBtnClickHandle = null;

    private Action m_onDrawCardAniOverkHandle = null;

    /// <summary>
    /// Registers the template at the TEMPLATE entry of the UI depth table.
    /// </summary>
    public TemplateCardBag()
        : base(UIDefine.UI_DEPTH.TEMPLATE)
    { }

    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    /// <summary>
    /// Price multipliers, where 1 means full price. CanDrawContinue uses goldBonusFactor to scale
    /// GOLD costs and moneyBonusFactor to scale RMB costs, and RefreshPrice copies one of them into
    /// Cost_Soul_BonusFactor.
    /// </summary>
    private float goldBonusFactor = 1f;
    private float moneyBonusFactor = 1f;

    /// <summary>
    /// ContextMenu exposes this method in the Unity inspector. It hands the object and the
    /// MainWidget/ prefix to BindTargetAttribute.Init.
    /// </summary>
    [ContextMenu("BindField")]
    public void BindField()
    {
        BindTargetAttribute.Init(this, "MainWidget/");
    }

    private IEnumerator FreeCDCorotine;

    /// <summary>
    /// A fresh CardShopData wraps each CardShopInfo given to SetCardBagInfo, and m_cardShopInfo
    /// reads through it.
    /// </summary>
    private CardShopData m_cardShopData;

    protected override void OnSafeAwake()
    {
        // m_cor is added as a component of this GameObject. Both event registrations below share
        // the onCharInfoChanged handler, and AddTo(Disposable) hands each registration to the base
        // class's Disposable.
        m_cor = gameObject.AddComponent<CoroutineMgr>();

        // 金钱购买时刷新
        EventManager.RegisterEvent(GameEvent.EventType.UI_CHAR_INFO_CHANGED, onCharInfoChanged, false).AddTo(Disposable);

        // 水晶购买时刷新
        EventManager.RegisterEvent(GameEvent.EventType.UI_Buy_Card_Bag, onCharInfoChanged, false).AddTo(Disposable);
    }

    protected override void OnSafeStart()
    {
        // Button captions come from MessageManager by message ID. The soul button is given the
        // same message as the ten-draw button.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DrawOneBtnPanel/DrawOneBtn/Label").text = MessageManager.Instance.GetMessageInfo(872);      // 单抽

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DrawTenBtn/Label").text = MessageManager.Instance.GetMessageInfo(871);      // 十连抽

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DrawSoulBtn/Label").text = MessageManager.Instance.GetMessageInfo(871);      // 十连抽

    }

    protected override void OnSafeDestroy()
    { }

    /// <summary>
    /// Runs on both shop events registered in OnSafeAwake and dereferences m_cardShopInfo, so an
    /// event that arrives before SetCardBagInfo throws a NullReferenceException.
    /// </summary>
    private void onCharInfoChanged(object[] args)
    {
        RefreshPrice();
        SetupSoulDraw();
    }

    /// <summary>
    /// Valid only after SetCardBagInfo, since m_cardShopData is null until then.
    /// </summary>
    private CardShopInfo m_cardShopInfo
    {
        get
        {
            return m_cardShopData.m_cardShopInfo;
        }
    }

    /// <summary>
    /// Must be called before any price, draw or purchase method, because they all read
    /// m_cardShopInfo.
    /// </summary>
    public void SetCardBagInfo(CardShopInfo cardShopInfo, Action onBtnClickHandle, Action onDrawCardAniOver)
    {
        // The callbacks are stored first, so the button handlers bound later in RefreshPrice
        // already see them.
        m_onBtnClickHandle = onBtnClickHandle;
        m_onDrawCardAniOverkHandle = onDrawCardAniOver;
        m_cardShopData = new CardShopData();
        m_cardShopData.m_cardShopInfo = cardShopInfo;

        // Textures are loaded by a folder prefix plus the names in the info. The three sprites
        // take their names straight from the info.
        m_BagFram.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Card/CardBagFram/" + cardShopInfo.Frame);
        m_BagImage.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Card/CardBagIcon/" + cardShopInfo.CardBagBg);
        m_BagTypeIcon.spriteName = cardShopInfo.TypeIcon;
        m_BagTypeName.spriteName = cardShopInfo.typeName;
        m_BagIntroduce.spriteName = cardShopInfo.introduceName;

        // Both cooldown labels start hidden, and nothing later in this method shows them again.
        m_FreeColdDown.gameObject.SetActive(false);
        m_TenFreeColdDown.gameObject.SetActive(false);

        // The three advertising words are resolved through MultiLanguageMgr once, in slot order 1
        // to 3.
        var allWord = new string[] { MultiLanguageMgr.Instance.GetStr(cardShopInfo.Word_AD1), MultiLanguageMgr.Instance.GetStr(cardShopInfo.Word_AD2), MultiLanguageMgr.Instance.GetStr(cardShopInfo.Word_AD3) };
        // Each grid child takes the advertising word at its index, so the grid must not hold more
        // than three children.
        for (int i = 0; i < m_SpecialLabelGrid.transform.childCount; ++i)
        {
            var labelText = allWord[i];
            var label = m_SpecialLabelGrid.GetChild(i).GetComponent<UILabel>();
            label.text = labelText;
        }

        // Looks up the active activity of type 8. When none is active, topPlatformNotice stays
        // null, relatedFlag stays 0 and the else branch resets both factors.
        var topPlatformNotice = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByType(8);
        int relatedFlag = 0;
        if (topPlatformNotice != null)
        {
            // List.Find returns the matching ID or 0 when there is none, so the flag is positive
            // only when this pack's ID is listed and is above zero.
            relatedFlag = topPlatformNotice.Activity.GoodsID.Find(x => x == cardShopInfo.ID);
        }
        if (relatedFlag > 0)
        {
            if (!string.IsNullOrEmpty(topPlatformNotice.Activity.MultipleType))
            {
                // The first and last characters are stripped before splitting on commas. For
                // example, "[1,2]" becomes "1" and "2". Type 1 scales RMB prices, type 2 scales
                // gold prices, and any other type is ignored.
                var types = topPlatformNotice.Activity.MultipleType.Substring(1, topPlatformNotice.Activity.MultipleType.Length - 2).Split(',');
                foreach (var type in types)
                {
                    switch (type)
                    {
                        case "1":
                            // Multiple is in tenths. For example, Multiple 8 gives a factor of
                            // 0.8, so a price of 100 becomes 80.
                            moneyBonusFactor = topPlatformNotice.Activity.Multiple * 0.1f;
                            break;
                        case "2":
                            goldBonusFactor = topPlatformNotice.Activity.Multiple * 0.1f;
                            break;
                        default:
                            break;
                    }
                }
                //折扣
                if ((cardShopInfo.SupportPurchaseOnce && goldBonusFactor < 1f) || (cardShopInfo.SupportPurchaseTence && moneyBonusFactor < 1f))
                {
                    // The label shows only for one of two pairings: single purchase with a gold
                    // factor below 1, or ten purchase with an RMB factor below 1. Message 885 is
                    // formatted with the raw Multiple, so Multiple 8 puts 8 into its placeholder.
                    m_Discount.gameObject.SetActive(true);
                    m_Discount.text = string.Format(MessageManager.Instance.GetMessageInfo(885), topPlatformNotice.Activity.Multiple);
                }
                else
                {
                    m_Discount.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Without a matching activity, prices return to full.
            moneyBonusFactor = 1f;
            goldBonusFactor = 1f;
        }

        // Both refreshers run at the end, after the factors are settled, because RefreshPrice
        // reads those factors for the button prices.
        RefreshPrice();
        SetupSoulDraw();
    }

    /// <summary>
    /// nType 1 selects the single-draw cost, and the default 10 selects the ten-draw cost. handle
    /// is passed on only on the shop-item branch.
    /// </summary>
    private void openPurchaseUI(int nType = 10, Action handle = null)
    {
        // At the purchase limit only the confirm with message 275 opens, whatever the cost type.
        if (m_cardShopInfo.IsBuyMax)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 275,
                null, null);
        }
        else
        {
            // nType 1 uses the single-draw cost, and any other value uses the ten-draw cost.
            var costItemIDInfo = nType == 1 ? m_cardShopInfo.SpecialIconTypeOnce : m_cardShopInfo.SpecialIconTypeTen;
            // In soul mode the cost becomes the soul item at the discounted soul price. After
            // that, a cost with item ID 0 and type GOLD or RMB leads to the purchase layout. With
            // IS_ENABLE_PAY at 0 only GOLD costs get there, with any other value both do, and a
            // blocked RMB cost does nothing. Every other cost goes to the shop item search.
            if (m_cardShopInfo.DisplayCallSoul)
            {
                costItemIDInfo.nItemID = m_cardShopInfo.Cost_Soul_Type1;
                // The price is scaled by the factor stored in RefreshPrice and truncated. For
                // example, 10 * 0.8 gives 8.
                costItemIDInfo.nPrice = (int)((float)m_cardShopInfo.Cost_Soul_Num1 * m_cardShopInfo.Cost_Soul_BonusFactor);
                costItemIDInfo.costType = GameDefine.SpecialIconType.Other_Item;
            }
            //金币货币直接跳转到购买金币界面
            if (costItemIDInfo.nItemID == 0 && (costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD || costItemIDInfo.costType == GameDefine.SpecialIconType.RMB))
            {
                //是否支持充值
                if ((GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY) == 0 && costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD)
                    || GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY) != 0)
                {
                    // The shop layout is destroyed before the purchase layout opens. nGoldType is
                    // 1 for gold and 0 for RMB.
                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
                    int nGoldType = costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD ? 1 : 0;
                    Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, nGoldType);
                }
            }
            else
            {
                List<ShopItemInfo> shopItemsList = null;
                // Every shop entry whose ID equals the cost item is collected. If none match, no
                // purchase dialog opens.
                foreach (var temp in StaticData.ms_shopitemDic)
                {
                    if (temp.Value.ID != costItemIDInfo.nItemID)
                    {
                        continue;
                    }
                    if (shopItemsList == null)
                    {
                        shopItemsList = new List<ShopItemInfo>();
                    }
                    shopItemsList.Add(temp.Value);
                }
                if (shopItemsList != null)
                {
                    // The check-buy dialog is instantiated under the LayoutShopUI transform and
                    // reset to zero position and unit scale. It is then given the matching
                    // entries, this panel's GameObject and the optional follow-up.
                    GameObject obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCheckBuyUI")) as GameObject;
                    TemplateShopCheckBuyUI shop = obj.GetComponent<TemplateShopCheckBuyUI>();
                    shop.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
                    shop.transform.localPosition = Vector3.zero;
                    shop.transform.localScale = Vector3.one;

                    shop.SetHiddenItemInfo(shopItemsList, gameObject, handle);
                }
            }
        }
    }

    /// <summary>
    /// Only packs with SupportSoulDrawable are touched; for any other pack the bag's active state
    /// is left as it was. This runs from SetCardBagInfo and on every shop event, so the bag can
    /// hide or reappear as SoulDrawEnable changes.
    /// </summary>
    private void SetupSoulDraw()
    {
        //召唤按钮
        if (m_cardShopInfo.SupportSoulDrawable)
        {
            int nCallTenCardSoulCardCountRequired = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_SOUL_CARDCOUNT_REQUIRE);
            // The whole bag is hidden while soul draw is unavailable. The parent grid and table
            // are then repositioned to close the gap.
            gameObject.SetActive(m_cardShopInfo.SoulDrawEnable);
            //召唤时不显示
            UIGrid templateCardGrid = NGUITools.FindInParents<UIGrid>(transform);
            // Each layout is repositioned only if one is found above this bag, so the bag works
            // under a grid, a table, both or neither.
            UITable templateCardTable = NGUITools.FindInParents<UITable>(transform);
            if (templateCardGrid != null)
            {
                templateCardGrid.Reposition();
            }
            if (templateCardTable != null)
            {
                templateCardTable.Reposition();
            }
        }
    }

    /// <summary>
    /// onClick is assigned, not added, so repeated calls leave exactly one handler.
    /// </summary>
    public void SetCallOneEnable(bool enable)
    {
        // An enabled tap runs the start callback, queues CallOne on m_cor and clears
        // m_cor.Attachable. A disabled tap opens the purchase flow for the single-draw cost.
        // RefreshPrice always calls this with true first and may then call it with false, so the
        // last call decides what a tap does.
        var btnEvent = UIEventListener.Get(m_DrawOneBtn.gameObject);
        if (enable)
        {
            btnEvent.onClick = (go) =>
            {
                if (m_onBtnClickHandle != null)
                    m_onBtnClickHandle();
                m_cor.AddCoroutine(CallOne(), CoroutineMgr.CoroutineType.None);
                m_cor.Attachable = false;
            };
        }
        else
        {
            btnEvent.onClick = (go) =>
            {
                openPurchaseUI(1);
            };
        }
    }

    /// <summary>
    /// Mirrors SetCallOneEnable for the ten button. The disabled tap calls openPurchaseUI with its
    /// default nType of 10, so the ten-draw cost is used. RefreshPrice calls this only when
    /// SupportPurchaseTence is set; otherwise the button keeps whatever handler it already had.
    /// </summary>
    public void SetCallTenEnable(bool enable)
    {
        var btnEvent = UIEventListener.Get(m_DrawTenBtn.gameObject);
        if (enable)
        {
            btnEvent.onClick = (go) =>
            {
                if (m_onBtnClickHandle != null)
                    m_onBtnClickHandle();
                m_cor.AddCoroutine(CallTen(), CoroutineMgr.CoroutineType.None);
                m_cor.Attachable = false;
            };
        }
        else
        {
            btnEvent.onClick = (go) =>
            {
                openPurchaseUI();
            };
        }
    }

    /// <summary>
    /// Reads the pack's cooldown record once per frame and redraws the cooldown labels. The
    /// free-count labels are forced hidden on every pass.
    /// </summary>
    private IEnumerator FreeCD()
    {
        var cardShopCD = Globals.Instance.m_userCardShopCD.FindWithID(m_cardShopInfo.ID);

        // Snapshots of the two flags, compared on each frame to detect a change.
        bool isInCD = cardShopCD.isInCD;
        bool isCircleInCD = cardShopCD.CircleInCD;
        while (true)
        {
            // Prices are refreshed only when a cooldown flag flips, not every frame. The loop runs
            // until the coroutine is stopped.
            if (isInCD != cardShopCD.isInCD)
            {
                RefreshPrice();
                isInCD = cardShopCD.isInCD;
            }
            if (isCircleInCD != cardShopCD.CircleInCD)
            {
                RefreshPrice();
                isCircleInCD = cardShopCD.CircleInCD;
            }

            // Visibility and text follow the info's display flags and cooldown strings on every
            // frame, not only when a flag changes.
            m_FreeColdDown.gameObject.SetActive(m_cardShopInfo.DisplayDrawOnceCoolDown);
            m_FreeMax.gameObject.SetActive(false);
            m_FreeNum.gameObject.SetActive(false);

            m_FreeColdDown.text = m_cardShopInfo.DrawOnceCoolDownStr;
            m_TenFreeColdDown.text = m_cardShopInfo.DrawTenCoolDownStr;
            m_TenFreeColdDown.gameObject.SetActive(m_cardShopInfo.DisplayDrawTenCoolDown);

            yield return null;
        }
    }

    /// <summary>
    /// Rebuilds the panel state from m_cardShopInfo, the user's buy count and the cooldown record:
    /// the tip text, the single and ten button text, icons and click handlers, and the soul button
    /// price and handlers. It is called after each draw reply and on shop events, and the reveal
    /// view's repeat button copies what it leaves behind.
    /// </summary>
    public void RefreshPrice()
    {
        int nAlreadyBuyCount = 0;
        // A pack missing from cardBagCurBuyCount leaves nAlreadyBuyCount at 0.
        Globals.Instance.m_ShopMgr.cardBagCurBuyCount.TryGetValue(m_cardShopInfo.ID, out nAlreadyBuyCount);
        // When a limit exists the tip reads the message text followed by "bought/max", for example
        // "2/5". With no limit it is blank.
        var drawCardStr = (m_cardShopInfo.DrawMaxCount > 0) ? MessageManager.Instance.GetMessageInfo(274) + nAlreadyBuyCount.ToString() + "/" + m_cardShopInfo.DrawMaxCount.ToString() : string.Empty;
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tips").text = drawCardStr;

        UserData user = Globals.Instance.m_userData;
        // The single-draw button is first reset to drawing. Each branch below may downgrade it to
        // opening the purchase screen.
        SetCallOneEnable(true);
        bool isGrayOne = false;
        m_DrawOneMoneyIcon.alpha = 1f;
        // The same cooldown record decides the free single draw here and the ten-draw branch
        // below.
        var cardShopCD = Globals.Instance.m_userCardShopCD.FindWithID(m_cardShopInfo.ID);
        //判断是否免费一次
        if (cardShopCD.IsFreeOnce)
        {
            // A free draw hides the icon through alpha rather than deactivation and shows message
            // 251. The button keeps the drawing handler set above.
            m_DrawOneMoneyIcon.alpha = 0f;
            m_DrawOneNeedNum.text = MessageManager.Instance.GetMessageInfo(251);
        }
        else if (m_cardShopInfo.SupportPurchaseOnce)
        {
            int actualPrice = 0;
            // For GOLD and RMB costs, the price shown is the discounted one returned by
            // CanDrawContinue, not nPrice.
            GameDefine.SpecialCostInfo costItemIDInfo = m_cardShopInfo.SpecialIconTypeOnce;
            string colorNeedNumStr = "[FFFFFF]";

            GameDefine.SpecialIconData iconData;
            if (!CanDrawContinue(true, out actualPrice, out iconData))
            {
                // NGUI colour tag: red when the cost cannot be paid, white otherwise.
                colorNeedNumStr = "[FF0000]";
                SetCallOneEnable(false);
                // The collider stays on for an unaffordable button so that a tap still reaches the
                // purchase screen.
                m_DrawOneBtn.collider.enabled = true;
                isGrayOne = false;
            }

            if (costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD || costItemIDInfo.costType == GameDefine.SpecialIconType.RMB)
            {
                m_DrawOneNeedNum.text = colorNeedNumStr + actualPrice;
            }
            else
            {
                // Item costs are shown as owned/required, for example "3/10". Gold and RMB costs
                // show only the price.
                m_DrawOneNeedNum.text = colorNeedNumStr + m_cardShopInfo.getCurrency(costItemIDInfo.nItemID) + "/" + actualPrice;
            }
            // The icon is switched to the atlas and sprite from the cost's icon data, whether or
            // not the draw is affordable.
            MGUtility.ChangeAtlas(m_DrawOneMoneyIcon, iconData.m_strAtlasName, iconData.m_strIconName, false);
        }
        else
        {
            // With no free draw and no single purchase, the button shows message 251 without an
            // icon, and a tap opens the purchase flow.
            m_DrawOneNeedNum.text = MessageManager.Instance.GetMessageInfo(251);
            m_DrawOneMoneyIcon.alpha = 0f;
            SetCallOneEnable(false);
            m_DrawOneBtn.collider.enabled = true;
            isGrayOne = false;
        }
        m_DrawOneBtn.Gray = isGrayOne;

        // Without SupportPurchaseTence this block is skipped, so the ten button's text, icon and
        // handler stay as they were.
        if (m_cardShopInfo.SupportPurchaseTence)
        {
            SetCallTenEnable(true);
            bool isGrayTen = false;
            m_DrawTenMoneyIcon.gameObject.SetActive(true);
            GameDefine.SpecialIconType[] allCostType = new GameDefine.SpecialIconType[] { GameDefine.SpecialIconType.GOLD, GameDefine.SpecialIconType.RMB };
            // Outside the ten-draw cooldown, the ten button shows message 278 without an icon, and
            // no affordability check is made.
            if (!cardShopCD.isInCDTen)
            {
                m_DrawTenNeedNum.text =MessageManager.Instance.GetMessageInfo(278);

                m_DrawTenMoneyIcon.gameObject.SetActive(false);
            }
            else
            {
                // Inside the ten-draw cooldown, the price is checked and shown the same way as for
                // the single button, using the ten-draw cost.
                int actualPrice = 0;
                GameDefine.SpecialCostInfo costItemIDInfo = m_cardShopInfo.SpecialIconTypeTen;
                string colorNeedNumStr = "[FFFFFF]";
                GameDefine.SpecialIconData iconData;
                if (!CanDrawContinue(false, out actualPrice, out iconData))
                {
                    colorNeedNumStr = "[FF0000]";
                    SetCallTenEnable(false);
                    m_DrawTenBtn.collider.enabled = true;
                }
                if (costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD || costItemIDInfo.costType == GameDefine.SpecialIconType.RMB)
                {
                    m_DrawTenNeedNum.text = colorNeedNumStr + actualPrice;
                }
                else
                {
                    m_DrawTenNeedNum.text = colorNeedNumStr + m_cardShopInfo.getCurrency(costItemIDInfo.nItemID) + "/" + actualPrice;
                }
                MGUtility.ChangeAtlas(m_DrawTenMoneyIcon, iconData.m_strAtlasName, iconData.m_strIconName, false);
            }
            m_DrawTenBtn.Gray = isGrayTen;
        }

        //召唤按钮
        m_TipBtn.SetActive(m_cardShopInfo.SupportSoulDrawable);
        m_DrawSoulBtn.gameObject.SetActive(m_cardShopInfo.SupportSoulDrawable);
        // This must run before SoulDrawCostStr is read and before openPurchaseUI computes the soul
        // price. Cost type 1 takes the RMB factor, 2 takes the gold factor, and anything else is
        // left at full price.
        switch (m_cardShopInfo.Cost_Soul_Type1)
        {
            case 1:
                m_cardShopInfo.Cost_Soul_BonusFactor = moneyBonusFactor;
                break;
            case 2:
                m_cardShopInfo.Cost_Soul_BonusFactor = goldBonusFactor;
                break;
            default:
                m_cardShopInfo.Cost_Soul_BonusFactor = 1;
                break;
        }
        m_DrawSoulNeedNum.text = m_cardShopInfo.SoulDrawCostStr;
        if (m_cardShopInfo.SupportSoulDrawable)
        {
            // The soul cost icon is looked up as an Other_Item, using the Key of
            // SpecialIconTypeSoul as the item ID.
            GameDefine.SpecialIconData soulCostIconData = GameDefine.GetSpecialIconData(GameDefine.SpecialIconType.Other_Item, (int)m_cardShopInfo.SpecialIconTypeSoul.Key);
            MGUtility.ChangeAtlas(m_DrawSoulMoneyIcon, soulCostIconData.m_strAtlasName, soulCostIconData.m_strIconName, false);
        }

        //按钮显示隐藏
        m_DrawOneBtn.gameObject.SetActive(m_cardShopInfo.DisplayCallOnce);
        m_DrawTenBtn.gameObject.SetActive(m_cardShopInfo.DisplayCallTen);
        // This overrides the visibility set from SupportSoulDrawable above, so DisplayCallSoul
        // decides the final state.
        m_DrawSoulBtn.gameObject.SetActive(m_cardShopInfo.DisplayCallSoul);

        // The tip handler is replaced, not added, on each refresh. It opens the popular-draw
        // template under the scene object found at /UI Root, at unit scale.
        UIEventListener.Get(m_TipBtn).onClick = (go) =>
        {
            TemplateDrawPopular drawPopularUI = TemplateDrawPopular.Create();
            drawPopularUI.Init(m_cardShopInfo, null);
            drawPopularUI.transform.parent = GameObject.Find("/UI Root").transform;
            drawPopularUI.transform.localScale = Vector3.one;
        };

        // The soul button checks in order: the purchase limit, then enabled and affordable, then
        // disabled (which shows the cooldown text), and finally the purchase list. Only an enabled
        // but unaffordable draw reaches the last branch.
        UIEventListener.Get(m_DrawSoulBtn.gameObject).onClick = (go) =>
        {
            if (m_cardShopInfo.IsBuyMax)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 275,
                    null, null);
            }
            else if (m_cardShopInfo.SoulDrawEnable && m_cardShopInfo.AffordSoulDraw)
            {
                if (m_onBtnClickHandle != null)
                    m_onBtnClickHandle();
                // Like the single and ten buttons, this draw runs on m_cor.
                m_cor.AddCoroutine(CallTen(), CoroutineMgr.CoroutineType.None);
                m_cor.Attachable = false;
            }
            else if (!m_cardShopInfo.SoulDrawEnable)
            {
                Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, m_cardShopInfo.DrawTenCoolDownStr,
                    null, null);
            }
            else
            {
                // The list collects every shop entry whose ID equals the soul cost item, the same
                // way openPurchaseUI does.
                List<ShopItemInfo> shopItemsList = null;
                foreach (var temp in StaticData.ms_shopitemDic)
                {
                    if (temp.Value.ID != ((int)m_cardShopInfo.SpecialIconTypeSoul.Key))
                    {
                        continue;
                    }
                    if (shopItemsList == null)
                    {
                        shopItemsList = new List<ShopItemInfo>();
                    }
                    shopItemsList.Add(temp.Value);
                }
                GameObject obj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateCheckBuyUI")) as GameObject;
                TemplateShopCheckBuyUI shop = obj.GetComponent<TemplateShopCheckBuyUI>();
                shop.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
                shop.transform.localPosition = Vector3.zero;
                shop.transform.localScale = Vector3.one;

                shop.SetHiddenItemInfo(shopItemsList, gameObject, null);
            }
        };

        // Sent on every refresh, including the refresh triggered by each draw reply.
        EventManager.SendEvent(GameEvent.EventType.UI_DRAWCARD_REFRESH_STATUS);
    }

    /// <summary>
    /// Turns a card back over to reveal a reward. The reward is parented under the CardBack child
    /// and hidden, and the loop rotates CardBack, swapping the back texture for the reward halfway
    /// through.
    /// </summary>
    private IEnumerator flipEffect(GameObject cardBack, GameObject reward)
    {
        // The cardBack parameter is replaced by its CardBack child, so the caller must pass the
        // object that owns that child.
        cardBack = cardBack.transform.FindChild("CardBack").gameObject;
        cardBack.SetActive(true);
        reward.transform.parent = cardBack.transform;

        cardBack.transform.localRotation = Quaternion.identity;
        reward.transform.localPosition = Vector3.zero;
        reward.transform.localScale = Vector3.one;
        // The reward is pre-rotated by -180 degrees so it faces forward once the parent has
        // turned.
        reward.transform.localRotation = Quaternion.Euler(Vector3.up * -180f);
        reward.SetActive(false);

        float time = 0f;
        bool flipped = false;
        while (time < 2f)
        {
            // The card turns from 0 to 180 degrees over two seconds. At 1 s it is at 90 degrees,
            // and the reward appears on the first frame past that.
            float degree = Mathf.LerpAngle(0f, 180f, time / 2f);
            cardBack.transform.localRotation = Quaternion.Euler(Vector3.up * degree);
            if (!flipped && degree > 90f)
            {
                flipped = true;
                cardBack.GetComponent<UITexture>().enabled = false;
                reward.SetActive(true);
            }
            // Time advances by frame time after the rotation is set, so the last frame stays just
            // under 180 degrees; for example, time 1.99 gives 179.1. The loop ends once time
            // reaches 2.
            time += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// fadeout is enabled before the animation is triggered, and the bag's parent must carry a
    /// UIGrid for the index lookup. For example, index 0 gives (0 + 1) % 2 = 1, so State 1, and
    /// index 1 gives 0, so State 2.
    /// </summary>
    public void fadeoutAnim()
    {
        fadeout.enabled = true;
        // 下标 偶数：飘出左侧 奇数：飘出右侧
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(fadeout, "State", ((transform.parent.GetComponent<UIGrid>().GetIndex(transform) + 1) % 2 != 0) ? 1 : 2);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(fadeout, "Fadeout");
    }

    #region UI Related
    /// <summary>
    /// Builds one reward under targetParent. A card found in ms_cardConfigDic becomes a
    /// BaseArrayCard with press-to-view and an optional decompose overlay; anything else becomes a
    /// TemplateDrawItemUI. Either way, the parent's animator is rebound and started a few frames
    /// later with a State value.
    /// </summary>
    private void GenerateRewardObj(Transform targetParent, CardShopData.DrawCardData.DrawReward info, bool tenType = false)
    {
        CardInfo cfgCardInfo = null;
        StaticData.ms_cardConfigDic.TryGetValue(info.rewardId, out cfgCardInfo);
        if (cfgCardInfo != null)
        {
            GameObject objToBeInst = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/TypeCardUI/TemplateBaseArrayCard");
            GameObject toBeInst = Instantiate(objToBeInst) as GameObject;
            toBeInst.name = objToBeInst.name;
            BaseArrayCard baseArrayCard = toBeInst.GetComponent<BaseArrayCard>();

            var buttonScale = baseArrayCard.GetComponent<UIButtonScale>();
            {
                var clickHandler = UIEventListener.Get(baseArrayCard.gameObject);
                // Each card keeps its own displayed flag and view, both captured by the press
                // handler, so only one CardView per card is open while it is held.
                bool isCardViewDisplayed = false;
                TemplateCardView cardView = null;
                // A press shows a CardView for the reward under the reveal view, and a release
                // destroys it. A second press event while the card is held returns early through
                // isCardViewDisplayed.
                clickHandler.onPress += (go, state) =>
                {
                    if (state)
                    {
                        if (isCardViewDisplayed)
                        {
                            return;
                        }
                        isCardViewDisplayed = true;

                        var cardViewObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/CardView");

                        GameObject newCSOBJ = null;
                        if (activeTemplateDrawBagUI != null)
                        {
                            newCSOBJ = NGUITools.AddChild(activeTemplateDrawBagUI, cardViewObj);
                        }

                        cardView = newCSOBJ.GetComponent<TemplateCardView>();
                        cardView.DisplayCard(info.rewardId);
                    }
                    else
                    {
                        isCardViewDisplayed = false;
                        Destroy(cardView.gameObject);
                    }
                };
            }
            // The scale-on-press effect is turned off, so holding the card only opens the view.
            if (buttonScale != null)
            {
                buttonScale.enabled = false;
            }
            baseArrayCard.SetArrayCardData(info.rewardId);
            toBeInst.transform.parent = targetParent;
            toBeInst.transform.localPosition = Vector3.zero;
            toBeInst.transform.localScale = Vector3.one;

            //分解的话
            if (info.split == 1)
            {
                // tenType picks TemplateDecomposeUI for ten-draw slots and TemplateDecomposeUI2
                // otherwise. The overlay is parented to the card at zero position.
                GameObject decompsoeObj = Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(tenType ? "Prefab/UI/TemplateUI/ShopUI/TemplateDecomposeUI" : "Prefab/UI/TemplateUI/ShopUI/TemplateDecomposeUI2")) as GameObject;
                TemplateDecomposeUI decomposeUIObj = decompsoeObj.GetComponent<TemplateDecomposeUI>();
                decomposeUIObj.ReInit(info.rewardId);
                decompsoeObj.transform.parent = toBeInst.transform;
                decompsoeObj.transform.localPosition = Vector3.zero;
            }

            // Rebind resets the slot animator before delayAnimator enables it. The card's rarity
            // becomes the State value, and its ID is what the tutorial event reports.
            Animator targetAnimator = targetParent.GetComponent<Animator>();
            targetAnimator.Rebind();
            StartCoroutine(delayAnimator(targetAnimator, "State", cfgCardInfo.nRare, cfgCardInfo.nID));
        }
        else
        {
            //抽召唤卡道具的效果UI
            GameObject objToBeInst = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI");
            GameObject toBeInst = Instantiate(objToBeInst) as GameObject;
            toBeInst.name = objToBeInst.name;
            TemplateDrawItemUI drawToolInfo = toBeInst.GetComponent<TemplateDrawItemUI>();
            drawToolInfo.ReInit(info.rewardId, info.rewardNum);
            toBeInst.transform.parent = targetParent;
            toBeInst.transform.localPosition = Vector3.zero;
            toBeInst.transform.localScale = Vector3.one;
            DrawEffect drawEffectData = null;
            // The draw effect is looked up by pack, reward ID and amount, and its SE_Level becomes
            // the State value.
            drawEffectData = DrawEffect.GetDrawEffectWithID(m_cardShopInfo, info.rewardId, info.rewardNum);

            Animator targetAnimator = targetParent.GetComponent<Animator>();
            targetAnimator.Rebind();

            // Items without draw effect data use effect level 3.
            int seLevel = 3;
            if (drawEffectData != null)
            {
                seLevel = drawEffectData.SE_Level;
            }
            StartCoroutine(delayAnimator(targetAnimator, "State", seLevel, info.rewardId));
        }
    }

    /// <summary>
    /// Waiting one frame lets LoadTemplateDrawBagUI finish reparenting the new view before the
    /// depth sort runs, because StartCoroutine runs only up to the first yield right away.
    /// </summary>
    IEnumerator ChildPanelDepthSort(GameObject obj, int nDepth)
    {
        yield return null;
        Singleton<UIManager>.Instance.PlaneDepthSort(obj, nDepth);
    }

    /// <summary>
    /// Enables anim after a short wait and optionally sets an integer parameter through the sound
    /// manager. While either tutorial check below holds, it also reports the card to the tutorial
    /// once the frame count reaches 110.
    /// </summary>
    IEnumerator delayAnimator(Animator anim, string arg = "", int value = 0, int nCardId = 0)
    {
        float during = 0f;
        int delayFrame = 0;
        // The animator is enabled only after three frames have passed.
        while (during < 2f && (delayFrame < 3)
            )
        {
            delayFrame++;
            yield return null;
        }

        // anim == null also holds for an animator destroyed during the wait, since destroyed Unity
        // objects compare equal to null.
        if (anim == null)
        {
            yield break;
        }

        anim.enabled = true;
        // With the default empty arg no parameter is set. CallTen and RegistOnDraw call it that
        // way, which only enables the widget animator.
        if (!string.IsNullOrEmpty(arg))
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(anim, arg, value);
        }

        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10)
            || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28))
        {
            // State -1 is the leave animation played by preClose, which reports nothing to the
            // tutorial.
            if (anim.GetInteger("State") != -1)
            {
                // During tutorial steps 10 or 28, the card is reported only after about 110 frames
                // in total from the start of the coroutine.
                while (delayFrame < 110)
                {
                    delayFrame++;
                    yield return null;
                }

                //通知新手步骤进程
                EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                                           TeachManager.MAIN_STATE_TYPE.ON_GET_CARD_BY_SHOP, nCardId);
            }
        }
    }

    /// <summary>
    /// The parent must have a UIGrid whose children all carry TemplateCardBag, because each child's
    /// component is used without a check.
    /// </summary>
    private IEnumerator preCall()
    {
        UIGrid templateCardGrid = transform.parent.GetComponent<UIGrid>();
        // Every bag in the parent grid fades out, this one included, so the draw view opens on an
        // empty shop.
        for (int i = 0; i < templateCardGrid.GetChildList().Count; ++i)
        {
            templateCardGrid.GetChild(i).GetComponent<TemplateCardBag>().fadeoutAnim();
        }

        while (true)
        {
            var stateInfo = fadeout.GetCurrentAnimatorStateInfo(0);
            // Waiting continues until this bag's own fadeout reaches BGL or BGR and finishes its
            // cycle. The sibling bags' fadeouts are started but not awaited.
            if (!stateInfo.IsName("BGL")
                && !stateInfo.IsName("BGR")
                || (stateInfo.normalizedTime < 1f))
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Registers a reply handler that fills numbered slots found directly under the reveal view
    /// root, then refreshes prices and the view and unlocks the buttons. It reads
    /// activeTemplateDrawBagUI immediately, so a view must already be loaded.
    /// </summary>
    private void RegistOnDraw()
    {
        var DrawTenWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenWidget");
        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, (args) =>
        {
            // Called with 1 on every reply handled here, as in CallTen.
            PlatformEDG.BuyCardTenCommbomTime(1);
            CardShopData.DrawCardData drawCardData = args[0] as CardShopData.DrawCardData;
            if (drawCardData.rewards.Count > 0)
            {
                int idx = 1;
                drawCardData.rewards.ForEach((info) =>
                {
                    var toParent = activeTemplateDrawBagUI.transform.FindChild(string.Format("{0:D2}", idx));
                    GenerateRewardObj(toParent, info, true);
                    ++idx;
                });
            }
            else
            {
                var DrawOneWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawOneWidget");
                drawCardData.rewards.ForEach((info) =>
                {
                    GenerateRewardObj(DrawOneWidget, info);
                });
            }
            var targetAnimator = DrawTenWidget.GetComponent<Animator>();
            StartCoroutine(delayAnimator(targetAnimator));
            RefreshPrice();
            RefreshDrawBagUI(drawCardData.rewards.Count > 1);
            callBtnLocked = false;
            UpdateShareData(drawCardData);
        }, false).AddTo(Disposable);
    }

    /// <summary>
    /// Set once a draw request has been made and cleared by the reply handler. CallOne, CallTen and
    /// both InBuild variants exit at once while it is set, so a tap before the reply is ignored.
    /// </summary>
    bool callBtnLocked = false;

    /// <summary>
    /// Runs a single draw. It exits if locked, waits for preCall, builds the single-draw view,
    /// registers the reply handler and asks m_cardShopInfo for one draw, then locks and hides the
    /// share button.
    /// </summary>
    private IEnumerator CallOne()
    {
        if (callBtnLocked)
        {
            yield break;
        }
        // The sub-coroutine is stepped by hand and each yielded value is passed on, so its waits
        // happen inside this coroutine without a separate StartCoroutine.
        IEnumerator subCor = preCall();
        while (subCor.MoveNext())
        {
            yield return subCor.Current;
        }
        LoadTemplateDrawBagUI();

        // This local shadows the field of the same name, and it is what the reply handler
        // captures.
        var DrawOneWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawOneWidget");
        // The reply handler is registered before the request goes out, so a fast reply cannot be
        // missed.
        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, (args) =>
        {
            CardShopData.DrawCardData drawCardData = args[0] as CardShopData.DrawCardData;
            drawCardData.rewards.ForEach((info) =>
            {
                GenerateRewardObj(DrawOneWidget, info);
            });

            // 伸展动画
            var targetAnimator = DrawOneWidget.GetComponent<Animator>();
            // The single-draw widget's animator is enabled at once, while the ten-draw path waits
            // through delayAnimator.
            targetAnimator.enabled = true;

            RefreshPrice();
            // The single-draw button state is copied 0.1 s later. RefreshPrice above must run
            // first, because RefreshDrawBagUI copies its results.
            StartCoroutine(RefreshDrawBagUIDelay(false, 0.1f));
            callBtnLocked = false;
            UpdateShareData(drawCardData);
        }, true).AddTo(Disposable);
        m_cardShopInfo.CallOnce();
        // The lock is taken after the request is sent and released in the reply handler.
        callBtnLocked = true;
        objShareBtn.SetActive(false);
    }

    /// <summary>
    /// Runs a ten draw in the same order as CallOne, using the ten-draw view. The soul button also
    /// starts this method.
    /// </summary>
    private IEnumerator CallTen()
    {
        if (callBtnLocked)
        {
            yield break;
        }
        IEnumerator subCor = preCall();
        while (subCor.MoveNext())
        {
            yield return subCor.Current;
        }
        // tenType true activates DrawTenWidget and sets m_bTenType for the repeat button and
        // OnBack.
        LoadTemplateDrawBagUI(true);

        var DrawTenWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenWidget");

        EventManager.RegisterEvent(GameEvent.EventType.UI_DRAWCARD_GET_REWARD, (args) =>
        {
            PlatformEDG.BuyCardTenCommbomTime(1);
            CardShopData.DrawCardData drawCardData = args[0] as CardShopData.DrawCardData;
            int idx = 1;
            drawCardData.rewards.ForEach((info) =>
            {
                // Ten-draw slots are children named "01" to "10" by the D2 format. A reward
                // without a matching slot gives a null parent.
                var toParent = DrawTenWidget.FindChild(string.Format("{0:D2}", idx));
                GenerateRewardObj(toParent, info, true);
                ++idx;
            });
            // 伸展动画
            var targetAnimator = DrawTenWidget.GetComponent<Animator>();
            StartCoroutine(delayAnimator(targetAnimator));
            RefreshPrice();
            // RefreshDrawBagUI runs right away here, while CallOne delays it by 0.1 s.
            RefreshDrawBagUI(true);
            callBtnLocked = false;
            UpdateShareData(drawCardData);
        }, true).AddTo(Disposable);
        // As in CallOne, the request goes out only after the handler is registered.
        m_cardShopInfo.CallTen();
        callBtnLocked = true;
        objShareBtn.SetActive(false);
    }

    /// <summary>
    /// Repeat draw from the reveal view. It checks the ten-draw cost first, plays the current
    /// view's leave sequence, then runs CallTen, which fades the shop bags again and rebuilds the
    /// view.
    /// </summary>
    private IEnumerator CallTenInBuild(Transform targetAnimatorParent, bool isTenDraw = true)
    {
        if (callBtnLocked)
        {
            yield break;
        }

        int actualPrice = 0;
        GameDefine.SpecialIconData iconData;
        // Affordability is checked before the current reveal closes, so a failed check leaves it
        // on screen and opens the purchase dialog.
        if (!CanDrawContinue(false, out actualPrice, out iconData))
        {
            openPurchaseUI();
            yield break;
        }

        IEnumerator subCor = preClose(targetAnimatorParent, isTenDraw);
        while (subCor.MoveNext())
            yield return subCor.Current;

        IEnumerator doCallTen = CallTen();
        while (doCallTen.MoveNext())
            yield return doCallTen.Current;
    }

    /// <summary>
    /// Single-draw counterpart of CallTenInBuild. It checks the single cost and, on failure, opens
    /// the purchase flow with nType 1.
    /// </summary>
    private IEnumerator CallOneInBuild(Transform targetAnimatorParent, bool isTenDraw = true)
    {
        if (callBtnLocked)
        {
            yield break;
        }
        int actualPrice = 0;
        GameDefine.SpecialIconData iconData;
        if (!CanDrawContinue(true, out actualPrice, out iconData))
        {
            openPurchaseUI(1);
            yield break;
        }

        IEnumerator subCor = preClose(targetAnimatorParent, isTenDraw);
        while (subCor.MoveNext())
            yield return subCor.Current;

        IEnumerator doCallOne = CallOne();
        while (doCallOne.MoveNext())
            yield return doCallOne.Current;
    }

    /// <summary>
    /// Every child of targetAnimatorParent must carry an Animator, because each one is read without
    /// a null check.
    /// </summary>
    private IEnumerator preClose(Transform targetAnimatorParent, bool isTenDraw)
    {
        var leaveAnim = targetAnimatorParent.GetComponent<Animator>();
        // For ten draws, every slot animator must reach "finished" before the leave animation
        // starts. The coroutine does not end until each state is reached.
        while (isTenDraw)
        {
            bool isAllFinished = true;
            // The flag is reset to true on every frame, so one slot that has not finished delays
            // the whole widget by another frame.
            for (int i = 0; i < targetAnimatorParent.childCount; ++i)
            {
                Transform child = targetAnimatorParent.GetChild(i);
                var info = child.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                if (!info.IsName("finished"))
                {
                    isAllFinished = false;
                }
            }
            if (!isAllFinished)
            {
                yield return null;
            }
            else
            {
                break;
            }
        }

        // State -1 triggers the leave animation, which must also reach "finished" before
        // continuing.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(leaveAnim, "State", -1);
        while (true)
        {
            var info = leaveAnim.GetCurrentAnimatorStateInfo(0);
            if (!info.IsName("finished"))
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Runs after OnBack queues it on the view's own CoroutineMgr. The leave sequence plays first,
    /// then the view is removed and the shop is restored.
    /// </summary>
    private IEnumerator close(Transform targetAnimatorParent, bool isTenDraw)
    {
        IEnumerator subCor = preClose(targetAnimatorParent, isTenDraw);
        while (subCor.MoveNext())
            yield return subCor.Current;

        // Destroying the draw view also destroys its CoroutineMgr. The shop widgets are restored
        // afterwards.
        Destroy(activeTemplateDrawBagUI);

        LayoutShopUI layoutShopUI = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
        // If the shop layout is already gone, only the event and the tutorial notification below
        // still run.
        if (layoutShopUI != null)
        {
            var mainWidget = MGUtility.GetObj(layoutShopUI.gameObject, fadeout_PATH);
            mainWidget.GetComponent<UIWidget>().alpha = 1f;

            // On the shop layout, the mask is switched off and the back button is ungreyed and
            // made clickable again.
            MGUtility.GetCompt<UITexture>(layoutShopUI.gameObject, "MaskPanel/Mask").enabled = false;
            MGUtility.GetCompt<UISprite>(layoutShopUI.gameObject, "BackBtnPanel/BackBtn").Gray = false;
            MGUtility.GetCompt<UISprite>(layoutShopUI.gameObject, "BackBtnPanel/BackBtn").collider.enabled = true;
        }
        // Sent with ToggleShop only, while LoadTemplateDrawBagUI sends the same event with an
        // extra false.
        EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleShop);

        //通知新手步骤进程
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10)
            || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28))
        {
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA,
                                       TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 10);
        }
    }

    /// <summary>
    /// Set by LoadTemplateDrawBagUI. DrawCard, OnBack and UpdateShareData read it to choose the ten
    /// or the single path.
    /// </summary>
    private bool m_bTenType = false;

    /// <summary>
    /// The open reveal view, or null before the first draw. Once close has destroyed it, the Unity
    /// null checks in OnBack and RefreshDrawBagUI treat it as null.
    /// </summary>
    private GameObject activeTemplateDrawBagUI;

    /// <summary>
    /// Widget references stored by LoadTemplateDrawBagUI for DrawCard. Other methods look the
    /// widgets up again by path.
    /// </summary>
    private Transform DrawOneWidget;

    private Transform DrawTenWidget;

    private void LoadTemplateDrawBagUI(bool tenType = false)
    {

        // Remembered so the repeat button and OnBack pick the matching widget.
        m_bTenType = tenType;

        // 清除上次抽卡记录
        if (activeTemplateDrawBagUI != null)
        {
            // Only one draw view exists at a time, so the previous results are discarded.
            Destroy(activeTemplateDrawBagUI);
        }

        // The reveal view prefab is loaded and instantiated fresh for each draw.
        GameObject drawBagObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawBagUI");
        GameObject toBeInst = Instantiate(drawBagObj) as GameObject;

        // 设置层级
        StartCoroutine(ChildPanelDepthSort(toBeInst, m_nDepth));

        LayoutShopUI layoutShopUI = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
        // The view is parented to the shop layout and reset to zero position and unit scale.
        // FindUI's result is used directly, so LayoutShopUI must exist.
        toBeInst.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
        toBeInst.transform.localPosition = Vector3.zero;
        toBeInst.transform.localScale = Vector3.one;
        var mainWidget = MGUtility.GetObj(layoutShopUI.gameObject, fadeout_PATH);
        if (mainWidget != null)
        {
            // The shop's main widget is hidden while the draw view is open. close restores its
            // alpha to 1.
            mainWidget.GetComponent<UIWidget>().alpha = 0f;
        }


        DrawOneWidget = toBeInst.transform.FindChild("MainWidget/DrawOneWidget");
        // Only the widget for the current draw size is active, and its animator stays off until
        // the reply arrives.
        DrawOneWidget.gameObject.SetActive(!tenType);
        DrawOneWidget.GetComponent<Animator>().enabled = false;

        DrawTenWidget = toBeInst.transform.FindChild("MainWidget/DrawTenWidget");
        DrawTenWidget.gameObject.SetActive(tenType);
        DrawTenWidget.GetComponent<Animator>().enabled = false;

        objShareBtn = MGUtility.GetObj(toBeInst, "MainWidget/ShareBtn");
        objShareBtn.SetActive(false);
        RespondButtonClick(objShareBtn, delegate(GameObject btn)
        {
        });

        //event bind
        var drawTenBtn = toBeInst.transform.FindChild(m_DrawTenBtn_PATH).GetComponent<UISprite>();
        drawTenBtn.alpha = 0f;
        // Each view gets its own CoroutineMgr, so OnBack can cancel the view's draws without
        // touching m_cor.
        CoroutineMgr cor = toBeInst.AddComponent<CoroutineMgr>();
        UIEventListener.Get(drawTenBtn.gameObject).onClick = (go) =>
        {
            int actualPrice = 0;
            GameDefine.SpecialIconData iconData;
            // In soul mode only soul conditions gate the repeat draw. Otherwise the cost matching
            // the current draw size is checked.
            if (m_cardShopInfo.DisplayCallSoul)
            {
                if (!m_cardShopInfo.SoulDrawEnable
                    || !m_cardShopInfo.AffordSoulDraw
                    || m_cardShopInfo.IsBuyMax)
                {
                    // If the player cannot pay, the purchase dialog opens and is given the draw as
                    // a follow-up action.
                    openPurchaseUI(tenType ? 10 : 1,
                        () =>
                        {
                            DrawCard(drawTenBtn, go, cor);
                        }
                        );
                    return;
                }
            }
            else if ((!tenType && !CanDrawContinue(true, out actualPrice, out iconData))
                || (tenType && !CanDrawContinue(false, out actualPrice, out iconData)))
            {
                openPurchaseUI(tenType ? 10 : 1,
                    () =>
                    {
                        DrawCard(drawTenBtn, go, cor);
                    }
                    );
                return;
            }

            DrawCard(drawTenBtn, go, cor);
        };

        // This is assigned only after setup, and CallOne and CallTen read it right after this call
        // returns.
        activeTemplateDrawBagUI = toBeInst;

        EventManager.SendEvent(GameEvent.EventType.UI_MAINMENU_TOGGLE_STATE_CHANGE, MainMenuToggleType.ToggleShop, false);
    }

    /// <summary>
    /// Locks the repeat button, starts the repeat draw for the current size on the view's
    /// CoroutineMgr, then runs the start callback.
    /// </summary>
    private void DrawCard(UISprite spr, GameObject go, CoroutineMgr cor)
    {
        // Greying the button and removing its handler blocks repeated taps until RefreshDrawBagUI
        // replaces the view state.
        spr.Gray = true;
        UIEventListener.Get(go).onClick = null;
        // The draw runs on the draw view's own CoroutineMgr, so OnBack's ClearAll can cancel it.
        cor.AddCoroutine(m_bTenType ? CallTenInBuild(DrawTenWidget, m_bTenType) : CallOneInBuild(DrawOneWidget, m_bTenType),
            CoroutineMgr.CoroutineType.None);
        try
        {
            if (m_onBtnClickHandle != null)
                m_onBtnClickHandle();
        }
        catch (MissingReferenceException)
        {
            // A callback whose target has been destroyed is only logged, so the queued draw still
            // runs.
            LogMgr.Log("m_onBtnClickHandle referenced target is destroy.", LogType.Log);
        }
    }

    /// <summary>
    /// Public entry point for leaving the reveal view. It does nothing when no view is open.
    /// </summary>
    public void OnBack()
    {
        if (activeTemplateDrawBagUI == null)
        {
            return;
        }
        var DrawOneWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawOneWidget");
        var DrawTenWidget = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenWidget");

        var subCor = activeTemplateDrawBagUI.GetComponent<CoroutineMgr>();
        // Without a CoroutineMgr on the view nothing is closed, but m_cor is still made attachable
        // below.
        if (subCor != null)
        {
            // Pending draws on the draw view are cancelled before the close is queued.
            subCor.ClearAll();
            subCor.AddCoroutine(close(m_bTenType ? DrawTenWidget : DrawOneWidget, m_bTenType), CoroutineMgr.CoroutineType.None);
            subCor.Attachable = false;
        }
        if (m_cor != null)
        {
            // Attachable is cleared when a draw starts from the shop panel and set back here.
            m_cor.Attachable = true;
        }
    }

    /// <summary>
    /// Used only by CallOne, with tenType false and a 0.1 s delay.
    /// </summary>
    private IEnumerator RefreshDrawBagUIDelay(bool tenType, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        RefreshDrawBagUI(tenType);
    }

    /// <summary>
    /// Copies the shop panel's button state into the reveal view's repeat button for the draw size
    /// just made. The finished-animation callback runs in both branches.
    /// </summary>
    private void RefreshDrawBagUI(bool tenType)
    {
        if (activeTemplateDrawBagUI == null)
        {
            return;
        }
        var sprBtn = activeTemplateDrawBagUI.transform.FindChild(m_DrawTenBtn_PATH).GetComponent<UISprite>();
        // A single draw from a pack without single purchase leaves the repeat button hidden. The
        // finished-animation callback still fires.
        if (!tenType && !m_cardShopInfo.SupportPurchaseOnce)
        {
            sprBtn.alpha = 0f;
            if (m_onDrawCardAniOverkHandle != null)
                m_onDrawCardAniOverkHandle();
        }
        else
        {
            if (m_onDrawCardAniOverkHandle != null)
                m_onDrawCardAniOverkHandle();

            sprBtn.alpha = 1f;

            var btnIcon = activeTemplateDrawBagUI.transform.FindChild(m_DrawTenMoneyIcon_PATH).GetComponent<UISprite>();
            var lblNum = activeTemplateDrawBagUI.transform.FindChild(m_DrawTenNeedNum_PATH).GetComponent<UILabel>();
            var lblLabel = activeTemplateDrawBagUI.transform.FindChild("MainWidget/DrawTenBtn/Label").GetComponent<UILabel>();

            // Message 256 labels a ten-draw repeat and 255 a single repeat. The soul branch below
            // then overrides the label with 277.
            lblLabel.text = MessageManager.Instance.GetMessageInfo(tenType ? 256 : 255);
            if (tenType)
            {
                if (m_cardShopInfo.SupportSoulDrawable)
                {
                    // Icon, price, grey state and collider are copied from the shop panel buttons,
                    // so they reflect the latest RefreshPrice.
                    btnIcon.atlas = m_DrawSoulMoneyIcon.atlas;
                    btnIcon.spriteName = m_DrawSoulMoneyIcon.spriteName;
                    lblNum.text = m_DrawSoulNeedNum.text;
                    sprBtn.Gray = m_DrawSoulBtn.Gray;
                    sprBtn.collider.enabled = m_DrawSoulBtn.collider.enabled;
                    //召唤状态
                    lblLabel.text = MessageManager.Instance.GetMessageInfo(277);
                }
                else
                {
                    btnIcon.atlas = m_DrawTenMoneyIcon.atlas;
                    btnIcon.spriteName = m_DrawTenMoneyIcon.spriteName;
                    lblNum.text = m_DrawTenNeedNum.text;
                    sprBtn.Gray = m_DrawTenBtn.Gray;
                    sprBtn.collider.enabled = m_DrawTenBtn.collider.enabled;
                }
            }
            else
            {
                btnIcon.atlas = m_DrawOneMoneyIcon.atlas;
                btnIcon.spriteName = m_DrawOneMoneyIcon.spriteName;
                lblNum.text = m_DrawOneNeedNum.text;
                sprBtn.Gray = m_DrawOneBtn.Gray;
                sprBtn.collider.enabled = m_DrawOneBtn.collider.enabled;
            }

            sprBtn.alpha = 1f;
        }
    }
    #endregion
    /// <summary>
    /// 是否可以继续获取卡牌
    /// </summary>
    /// <param name="bIsDrawOne"></param>
    private bool CanDrawContinue(bool bIsDrawOne, out int actualPrice, out GameDefine.SpecialIconData iconData)
    {
        // Returns true when the player owns at least the discounted price. For example, an RMB
        // cost of 100 with moneyBonusFactor 0.8 gives actualPrice 80, and the draw is allowed when
        // getCurrency(1) is 80 or more. Costs of any other type keep nPrice and are checked
        // against their own nItemID.
        GameDefine.SpecialCostInfo costItemIDInfo = bIsDrawOne ? m_cardShopInfo.SpecialIconTypeOnce : m_cardShopInfo.SpecialIconTypeTen;
        // Icon data comes from the cost type and item ID before the substitution below.
        iconData = GameDefine.GetSpecialIconData(costItemIDInfo.costType, costItemIDInfo.nItemID);
        actualPrice = costItemIDInfo.nPrice;
        if (costItemIDInfo.costType == GameDefine.SpecialIconType.RMB)
        {
            // The discounted price is truncated toward zero. For example, 99 * 0.8 = 79.2, which
            // gives 79.
            actualPrice = (int)(costItemIDInfo.nPrice * moneyBonusFactor);
        }
        else if (costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD)
        {
            actualPrice = (int)(costItemIDInfo.nPrice * goldBonusFactor);
        }
        int nItemID = costItemIDInfo.nItemID;
        //如果是用水晶或金币购买，换算为对应货币的item id
        if (costItemIDInfo.costType == GameDefine.SpecialIconType.GOLD || costItemIDInfo.costType == GameDefine.SpecialIconType.RMB)
        {
            // Currency prices are checked against fixed item IDs: RMB costs against item 1 and
            // GOLD costs against item 2. The soul bonus switch in RefreshPrice uses the same 1 and
            // 2 pairing.
            nItemID = (costItemIDInfo.costType == GameDefine.SpecialIconType.RMB) ? 1 : 2;
        }

        // Reaching the purchase limit makes every draw unaffordable, whatever the balance. The out
        // values are already filled, so callers can still display the price.
        if (m_cardShopInfo.IsBuyMax)
        {
            return false;
        }
        return m_cardShopInfo.getCurrency(nItemID) >= actualPrice;
    }

    /// <summary>
    /// Finds the drawn card to share and the best rarity, plays the rarity sound for ten draws, and
    /// hides the share button.
    /// </summary>
    private void UpdateShareData(CardShopData.DrawCardData rewardData)
    {
        // Reset on each call, so a draw without a qualifying card clears any earlier choice.
        m_nShareCardID = 0;
        GameDefine.RARE toShareCardRarst = GameDefine.RARE.RARE_NONE;
        GameDefine.RARE bestRare = GameDefine.RARE.RARE_WHITE;
        for (int i = 0; i < rewardData.rewards.Count; i++)
        {
            //设定最高稀有度
            if (rewardData.rewards[i].split > 0)
                continue;
            // Rewards with split above 0, and rewards without a card config, are skipped for both
            // the best rarity and the share choice.
            CardInfo cfgCardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(rewardData.rewards[i].rewardId, out cfgCardInfo);
            if (cfgCardInfo == null)
                continue;

            if (cfgCardInfo.nRare > (int)bestRare)
            {
                bestRare = (GameDefine.RARE)cfgCardInfo.nRare;
            }
            //设定分享卡牌
            if (cfgCardInfo.nRare < 4)
                continue;
            // Once a card has been chosen, only strictly lower rarities are skipped, so among
            // equals the later card wins: after a 5, a second 5 replaces it.
            if (cfgCardInfo.nRare < (int)toShareCardRarst)
                continue;

            m_nShareCardID = cfgCardInfo.nID;
            toShareCardRarst = (GameDefine.RARE)cfgCardInfo.nRare;

        }

        // The rarity sound plays only for ten draws. bestRare starts at RARE_WHITE when no card
        // qualifies.
        if (m_bTenType)
        {
            // The sound name is DrawCard_ followed by the enum name of bestRare.
            Singleton<SoundManager>.Instance.PlaySFX("DrawCard_" + bestRare.ToString());
        }

        objShareBtn.SetActive(false);
    }

    /// <summary>
    /// Shows the share button and sets the share content only when all three conditions hold. While
    /// either tutorial check holds, it returns early and leaves the button as it was.
    /// </summary>
    private void SetShareState()
    {
        bool isOn = false;
        // The native call must return 1 to allow sharing.
        isOn = NativeUtil.Call<int>("IsEMA") == 1;
        bool mCanShareDate = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.SHARE_GAME_CONTENT_STATE) == 1;

        //强制新手屏蔽
        if (Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 10)
            || Singleton<TeachManager>.Instance.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 28)
            )
        {
            return;
        }

        // The button is shown only when the native check returns 1, content sharing is set to 1
        // and a card qualified.
        if (isOn && mCanShareDate && m_nShareCardID > 0)
        {
            objShareBtn.SetActive(true);
            // The share content is given the camera name, the SHARE_CARD screenshot type and the
            // chosen card ID.
            Prerender.Instance.SetShareContent("BakeShareCamera", GameDefine.SCREENSHOT_TYPE.SHARE_CARD, m_nShareCardID);
        }
        else
        {
            objShareBtn.SetActive(false);
        }
    }
}
