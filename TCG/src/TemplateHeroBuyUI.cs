/*
 * Shows one shop entry (a hero, a shop item or equipment, a card pack, a ladder-shop item or a
 * guild-shop item) with its name, icon, cost rows and discount badge, and turns a click on its
 * frame into a purchase flow. Create instantiates one of two prefabs chosen by Style. Data then
 * arrives either through Assign, whose view-models are bound to widgets with RespondData in
 * OnSafeStart, or through one of the Set...Info methods, which fill widgets at once. Child widgets
 * are looked up by path when first used and cached through weak references. Activity data stored
 * beforehand sets the shared bonusFactor, and chest mode makes Update show a countdown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TCG;

[BindInterface(typeof(global::ITemplateHeroBuyUI))]
public class TemplateHeroBuyUI : CustomItem
{
    #region Paths
    /// <summary>
    /// Paths are relative to this object's transform and are used by the cached accessors, the
    /// RespondData_ wrappers and direct MGUtility lookups, so renaming a child in either prefab
    /// breaks all three. The three cost labels share the child name HeroCost and differ only by
    /// their CostN parent.
    /// </summary>
    private const string m_HeroName_PATH = "HeroName";
    private const string m_HeroIcon_PATH = "HeroIcon";
    private const string m_CostGrid_PATH = "CostGrid";
    private const string m_Cost1_PATH = "CostGrid/Cost1";
    private const string m_Cost2_PATH = "CostGrid/Cost2";
    private const string m_Cost3_PATH = "CostGrid/Cost3";
    private const string m_Costlab1_PATH = "CostGrid/Cost1/HeroCost";
    private const string m_CostLab3_PATH = "CostGrid/Cost3/HeroCost";
    private const string m_Costlab2_PATH = "CostGrid/Cost2/HeroCost";
    private const string m_Frambtn_PATH = "Fram";
    private const string m_IconFram_PATH = "IconFram";
    private const string m_num_PATH = "ItemNun";
    private const string m_other_PATH = "OtherNeedLab";
    private const string m_Piece_PATH = "Piece";
    private const string m_redtip_PATH = "SoldOut";
    private const string m_AligmentLabel_PATH = "AligmentLabel";
    private const string m_AligmentIcon_PATH = "AligmentIcon";
    private const string m_EquipLabel_PATH = "EquipLabel";
    private const string m_CardPak_Bg_PATH = "Bg";
    private const string m_TipBtn_PATH = "TipBtn";
    private const string m_Discount_PATH = "Discount";
    #endregion

    /// <summary>
    /// The numeric value is used as the index into PrefabPath, so Normal (0) picks the first prefab
    /// and Rect (1) the second; enum values and array order must stay in step.
    /// </summary>
    public enum Style
    {
        Normal = 0,
        Rect = 1,
    }

    /// <summary>
    /// These objects are destroyed when a chest times out in Update and again in OnSafeDestroy.
    /// Both loops read Length directly, so the array has to be assigned, for example serialized on
    /// the prefab.
    /// </summary>
    public GameObject[] ElementBlock;
    /// <summary>
    /// Reset to 0 on awake; SetHeroInfo(ShopHeroInfo) sets 1, SetEquipInfo sets 2 and
    /// SetCardBagInfo sets 3. resetMoney switches on this value.
    /// </summary>
    private int HeroType;//0：hero；1：shophero； 2. shopequip； 3. shopcardbag 4. StairShop
    public Style eStyle = Style.Normal;
    /// <summary>
    /// Indexed by (int)Style in Create; GetTemplateGo always reads index 0.
    /// </summary>
    private static string[] PrefabPath = {
        "Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI",
        "Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI2"
    };

    /// <summary>
    /// Loaded into m_checkui and instantiated again on every frame click, so each click creates a
    /// new check dialog.
    /// </summary>
    private const string BuyCheckUIPrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateCheckBuyUI";

    /// <summary>
    /// Item or hero ID handed to the check dialog; several setters overwrite it.
    /// </summary>
    private int heroId;
    /// <summary>
    /// Mirrors the last SetIsOut call and is reset to false on awake.
    /// </summary>
    private bool isout = false;
    private GameObject m_checkui;
    /// <summary>
    /// Null means no activity discount. It must be stored before OnSafeStart or before a setter
    /// that reads it, because the discount is computed only at those points.
    /// </summary>
    private ActivityMgr.ActivityData _activityData;
    /// <summary>
    /// When true, Update runs the chest countdown each frame.
    /// </summary>
    private bool _isChest = false;

    /// <summary>
    /// Found under the child "TimeEndLabel" in OnSafeAwake and cleared there, so entries that are
    /// not chests show no time.
    /// </summary>
    private UILabel _chestEndTimeLab;

    /// <summary>
    /// Maps accessor names, not paths, to weak references to the found component or GameObject; a
    /// dead reference triggers a fresh lookup.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

    /// <summary>
    /// Each accessor resolves lazily through searchComponent with its own property name as the
    /// cache key, so the first read walks the hierarchy and later reads come from the cache.
    /// </summary>
    public virtual UILabel m_HeroName { get { return searchComponent<UILabel>("m_HeroName", m_HeroName_PATH); } }
    public virtual UISprite m_HeroIcon { get { return searchComponent<UISprite>("m_HeroIcon", m_HeroIcon_PATH); } }
    public virtual UIGrid m_CostGrid { get { return searchComponent<UIGrid>("m_CostGrid", m_CostGrid_PATH); } }
    public virtual GameObject m_Cost1 { get { return searchComponent("m_Cost1", m_Cost1_PATH); } }
    public virtual GameObject m_Cost2 { get { return searchComponent("m_Cost2", m_Cost2_PATH); } }
    public virtual GameObject m_Cost3 { get { return searchComponent("m_Cost3", m_Cost3_PATH); } }
    public virtual UILabel m_Costlab1 { get { return searchComponent<UILabel>("m_Costlab1", m_Costlab1_PATH); } }
    public virtual UILabel m_CostLab3 { get { return searchComponent<UILabel>("m_CostLab3", m_CostLab3_PATH); } }
    public virtual UILabel m_Costlab2 { get { return searchComponent<UILabel>("m_Costlab2", m_Costlab2_PATH); } }
    public virtual UISprite m_Frambtn { get { return searchComponent<UISprite>("m_Frambtn", m_Frambtn_PATH); } }
    public virtual GameObject m_IconFram { get { return searchComponent("m_IconFram", m_IconFram_PATH); } }
    public virtual UILabel m_num { get { return searchComponent<UILabel>("m_num", m_num_PATH); } }
    public virtual UILabel m_other { get { return searchComponent<UILabel>("m_other", m_other_PATH); } }
    public virtual GameObject m_Piece { get { return searchComponent("m_Piece", m_Piece_PATH); } }
    public virtual GameObject m_redtip { get { return searchComponent("m_redtip", m_redtip_PATH); } }
    public virtual UILabel m_AligmentLabel { get { return searchComponent<UILabel>("m_AligmentLabel", m_AligmentLabel_PATH); } }
    public virtual UILabel m_AligmentIcon { get { return searchComponent<UILabel>("m_AligmentIcon", m_AligmentIcon_PATH); } }
    public virtual UILabel m_EquipLabel { get { return searchComponent<UILabel>("m_EquipLabel", m_EquipLabel_PATH); } }
    public virtual UITexture m_CardPak_Bg { get { return searchComponent<UITexture>("m_CardPak_Bg", m_CardPak_Bg_PATH); } }
    public virtual GameObject m_TipBtn { get { return searchComponent("m_TipBtn", m_TipBtn_PATH); } }
    public virtual UILabel m_Discount { get { return searchComponent<UILabel>("m_Discount", m_Discount_PATH); } }

    /// <summary>
    /// On a cache miss TryGetValue leaves _wref null; a null entry or a target the garbage
    /// collector has cleared causes a new FindChild plus GetComponent, stored under the name. The
    /// test uses plain reference equality, so it detects only collected targets, not Unity objects
    /// that were destroyed but not yet collected. A path that matches no child makes FindChild
    /// return null and the chained call throw.
    /// </summary>
    T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object _obj = null;
        WeakReference _wref;
        componentCache.TryGetValue(name, out _wref);
        if (object.Equals(null, _wref) || object.Equals(null, _wref.Target))
        {
            _obj = transform.FindChild(path).GetComponent<T>();
            _wref = new WeakReference(_obj);
            componentCache[name] = _wref;
        }
        else
        {
            _obj = _wref.Target as T;
        }
        return _obj as T;
    }

    /// <summary>
    /// Same caching rule as the generic overload, but it stores the child's GameObject rather than
    /// a component on it.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object _obj = null;
        WeakReference _wref;
        componentCache.TryGetValue(name, out _wref);
        if (object.Equals(null, _wref) || object.Equals(null, _wref.Target))
        {
            _obj = transform.FindChild(path).gameObject;
            _wref = new WeakReference(_obj);
            componentCache[name] = _wref;
        }
        else
        {
            _obj = _wref.Target as GameObject;
        }
        return _obj as GameObject;
    }

    /// <summary>
    /// Each RespondData_ wrapper passes the widget's path and type to the inherited RespondData
    /// together with a data module and one field name; in OnSafeStart the responder writes to
    /// args.target as that widget.
    /// </summary>
    void RespondData_HeroName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_HeroName_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_HeroIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_CostGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_CostGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Costlab1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Costlab1_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_CostLab3(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_CostLab3_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Costlab2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Costlab2_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Frambtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        this.RespondData<UISprite>(m_Frambtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_num(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_num_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_other(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_other_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_AligmentLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_AligmentLabel_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_AligmentIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_AligmentIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_EquipLabel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_EquipLabel_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_CardPak_Bg(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_CardPak_Bg_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Discount(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        this.RespondData<UILabel>(m_Discount_PATH, interestDataMdl, interestDataField, responder);
    }

    /// <summary>
    /// A null or empty style gives Normal; otherwise Enum.Parse matches the name case-sensitively
    /// and throws on an unknown name. A numeric string also parses: "1" gives Rect, while "5"
    /// parses to 5 and then overruns PrefabPath. The prefab's own component is reused if present,
    /// else one is added, and eStyle is written right away so OnSafeStart later sees the chosen
    /// style.
    /// </summary>
    public static TemplateHeroBuyUI Create(string uistyle = "Normal")
    {
        Style style = string.IsNullOrEmpty(uistyle) ? Style.Normal : (Style)System.Enum.Parse(typeof(Style), uistyle);
        UnityEngine.GameObject objBuyUI = GameDataManager.Instance.LoadObject<UnityEngine.GameObject>(PrefabPath[(int)style]);

        GameObject objInstantUI = GameObject.Instantiate(objBuyUI) as GameObject;

        var _uiComponent = objInstantUI.GetComponent<TemplateHeroBuyUI>();
        if (_uiComponent == null) _uiComponent = objInstantUI.AddComponent<TemplateHeroBuyUI>();
        _uiComponent.eStyle = style;

        return _uiComponent;
    }

    /// <summary>
    /// Returns the loaded Normal prefab asset itself, not an instance.
    /// </summary>
    public static GameObject GetTemplateGo()
    {
        GameObject objTemplate = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath[0]);
        return objTemplate;
    }

    //在显示该单元之前调用，主要设置宝箱开启时间
    public void SetActivityData(ActivityMgr.ActivityData activityData, bool isChest = false)
    {
        // The stored activity also supplies GoodsID and Multiple, which the discount code reads;
        // isChest switches on the Update countdown.
        _activityData = activityData;
        _isChest = isChest;
    }

    protected override void OnSafeAwake()
    {
        isout = false;
        HeroType = 0;//初始化时认为是对应hero form TemplateUIRes

        // Both delegates must be passed unchanged to UnRegisterEvent in OnSafeDestroy, so the
        // handlers stay as named methods rather than lambdas.
        EventManager.RegisterEvent(GameEvent.EventType.UI_Refresh_Money, resetMoney, false);
        EventManager.RegisterEvent(GameEvent.EventType.UI_UPDATE_SHOP_LIST, updateShopData, false);

        _chestEndTimeLab = MGUtility.GetObj(gameObject, "TimeEndLabel").GetComponent<UILabel>();
        _chestEndTimeLab.text = string.Empty;
    }

    /// <summary>
    /// Each "as" yields null when the assigned object does not implement the interface, and
    /// OnSafeStart handles every non-null one. If several are non-null, the hero, item and card
    /// branches all run in that order, and the last one sets the name and click handler. Call this
    /// before OnSafeStart runs.
    /// </summary>
    public void Assign(ITabIndex data)
    {
        m_shopHeroInfo = data.Assign<TCG.ShopHeroInfo>() as IShopHeroInfo;
        m_shopCardInfo = data.Assign<TCG.ShopCardInfo>() as IShopCardInfo;
        m_shopItemInfo = data.Assign<TCG.ShopItemInfo>() as IShopItemInfo;
        m_buyable = data as ITemplateHeroBuyUIViewModel;        
    }

    IShopHeroInfo m_shopHeroInfo;
    IShopCardInfo m_shopCardInfo;
    IShopItemInfo m_shopItemInfo;

    ITemplateHeroBuyUIViewModel m_buyable;

    StairShopInfo m_stairShopInfo;

    #region dataIdx  propery
    /// <summary>
    /// Serialized index that stays -1 until a caller assigns it.
    /// </summary>
    [SerializeField]
    int m_dataIdx = -1;
    public int dataIdx
    {
        get { return m_dataIdx; }
        set { m_dataIdx = value; }
    }
    #endregion

    #region goodsType property
    /// <summary>
    /// Defaults to None and can be changed only through SetGoodsType.
    /// </summary>
    [SerializeField]
    EGoodsType m_goodstype = EGoodsType.None;
    public EGoodsType goodsType
    {
        get { return m_goodstype; }
    }

    public void SetGoodsType(EGoodsType type)
    {
        m_goodstype = type;
    }
    #endregion

    /// <summary>
    /// Sets the localized frame or sold-out caption for the style, loads the check-dialog prefab,
    /// then builds the entry from whichever view-models Assign stored. The hero branch can return
    /// early and skip the rest.
    /// </summary>
    protected override void OnSafeStart()
    {
        // The Rect prefab keeps its caption under Fram and the Normal prefab under SoldOut, so
        // only the matching path is looked up.
        if (eStyle == Style.Rect)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Fram/Label").text = MessageManager.Instance.GetMessageInfo(157);
        }
        else {
            MGUtility.GetCompt<UILabel>(gameObject, "SoldOut/Label").text = MessageManager.Instance.GetMessageInfo(2978);
        }

        m_checkui = GameDataManager.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);

        if (m_shopHeroInfo != null)
        {
            // Renames the GameObject after the ID; ID 12 gives "ShopBuy_12".
            name = "ShopBuy_" + m_shopHeroInfo.ID;

            // A hero that can no longer be bought is shown through SetHeroInfo(HeroSkinInfo), and
            // the return leaves OnSafeStart, so item and card data from the same Assign are
            // ignored.
            if (!m_shopHeroInfo.heroBuyable)
            {
                //如果已经购买了，那么就展示hero
                SetHeroInfo(m_shopHeroInfo.hero);
                return;
            }

            m_IconFram.SetActive(false);

            // Responders registered with a null field name fill several widgets at once from the
            // module rather than one widget per field.
            RespondData(m_shopHeroInfo.Module, null, args =>
            {
                m_HeroName.text = m_shopHeroInfo.Name;
                m_AligmentLabel.text = m_shopHeroInfo.ViceAlign;
                m_AligmentIcon.text = m_shopHeroInfo.ViceAlign;
                MGUtility.ChangeAtlas(m_HeroIcon, m_shopHeroInfo.Atlas, m_shopHeroInfo.Icon);
                m_HeroIcon.MakePixelPerfect();
            });

            // The label bound to the module's "Rmb" field shows the preformatted StrRmb text.
            RespondData_Costlab1(m_shopHeroInfo.Module, "Rmb", args =>
            {
                args.target.text = m_shopHeroInfo.StrRmb;
                Debug.LogError(args.target.text);
            });

            RespondData_CostLab3(m_shopHeroInfo.Module, "Gold", args =>
            {
                args.target.text = m_shopHeroInfo.StrGold;
            });

            // Cost1 follows the RMB flag, Cost3 the gold flag and Cost2 SupportAll.
            RespondData(m_shopHeroInfo.Module, null, args =>
            {
                m_Cost1.SetActive(m_shopHeroInfo.SupportRmbBuy);
                m_Cost3.SetActive(m_shopHeroInfo.SupportGoldBuy);
                m_Cost2.SetActive(m_shopHeroInfo.SupportAll);
            });

            // The click builds a check dialog under the shop layout at zero position and unit
            // scale and passes the hero ID, 0 as the second ID, name, atlas, icon, prices, -1 as
            // rarity and this entry.
            UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
            uiel.onClick = (go) =>
            {
                GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
                TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
                chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
                chargeUI.transform.localPosition = Vector3.zero;
                chargeUI.transform.localScale = Vector3.one;
                cbui.SetCheckInfo(m_shopHeroInfo.ID, 0, m_shopHeroInfo.Name, m_shopHeroInfo.Atlas, m_shopHeroInfo.Icon, m_shopHeroInfo.Rmb, m_shopHeroInfo.Gold, -1, gameObject);
            };
        }

        if (m_shopItemInfo != null)
        {
            name = "ShopBuy_" + m_shopItemInfo.ID;

            // Fills name, icon and rarity frame, then decides the activity discount for this item.
            RespondData(m_shopItemInfo.Module, null, args =>
            {
                if (m_shopItemInfo.IsEquip)
                {
                    m_EquipLabel.text = m_shopItemInfo.StrAlignment;
                }
                m_HeroName.text = m_shopItemInfo.StrItemName;
                MGUtility.ChangeAtlas(m_HeroIcon, m_shopItemInfo.m_itemInfo.strAtlas, m_shopItemInfo.m_itemInfo.strIcon);
                m_HeroIcon.MakePixelPerfect();
                m_IconFram.GetComponent<UISprite>().spriteName = m_shopItemInfo.m_itemInfo.nRare.ToString();

                // Find returns the first GoodsID equal to this item's ID, or 0 when none matches,
                // so only a positive match turns the badge on and an ID of 0 never counts.
                int active = 0;
				if (_activityData != null) {
                    active = _activityData.Activity.GoodsID.Find(id =>
                    {
                        return id == m_shopItemInfo.ID;
                    });
                }
                if(active > 0)
				{
                    m_Discount.gameObject.SetActive(true);
                    m_Discount.text = String.Format(MessageManager.Instance.GetMessageInfo(885), _activityData.Activity.Multiple);
                    // Multiple is scaled by 0.1, so Multiple 8 gives 0.8 and a gold price of 1000
                    // is shown as 800. The gold responder below reads bonusFactor when it runs, so
                    // it shows the discount only after this responder has run.
                    bonusFactor = _activityData.Activity.Multiple * 0.1f;
                }
                else {
                    m_Discount.gameObject.SetActive(false);
                }
            });

            RespondData_Costlab1(m_shopItemInfo.Module, "Rmb", args =>
            {
                args.target.text = m_shopItemInfo.StrRmb;
            });
            
            RespondData_CostLab3(m_shopItemInfo.Module, "Gold", args =>
            {
                // The cast needs the concrete TCG.ShopItemInfo; any other IShopItemInfo gives null
                // here.
                args.target.text = (m_shopItemInfo as TCG.ShopItemInfo).GetStrGoldMultiple(bonusFactor);
            });

            RespondData(m_shopItemInfo.Module, null, args =>
            {
                m_Cost1.SetActive(m_shopItemInfo.SupportRmbBuy);
                m_Cost3.SetActive(m_shopItemInfo.SupportGoldBuy);
                m_Cost2.SetActive(m_shopItemInfo.SupportAll);
            });

            UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
            // Gold is read back from the gold label: text after the first ']' is parsed, so a
            // colour prefix closed by ']' is skipped, and with no ']' IndexOf returns -1 and the
            // whole text is parsed. The dialog thus receives the discounted gold as shown;
            // non-numeric label text makes int.Parse throw.
            uiel.onClick = (go) =>
            {
                GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
                TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
                chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
                chargeUI.transform.localPosition = Vector3.zero;
                chargeUI.transform.localScale = Vector3.one;
                cbui.SetCheckInfo(m_shopItemInfo.Module.Index.Value, m_shopItemInfo.ID, m_shopItemInfo.StrItemName, m_shopItemInfo.m_itemInfo.strAtlas, m_shopItemInfo.m_itemInfo.strIcon,
                    m_shopItemInfo.Rmb, int.Parse(m_CostLab3.text.Substring(m_CostLab3.text.IndexOf(']') + 1)), m_shopItemInfo.m_itemInfo.nRare, gameObject);
            };
        }

        if (m_shopCardInfo != null)
        {
            // Card packs use the "CardShopBuy_" prefix, so ID 3 gives "CardShopBuy_3".
            name = "CardShopBuy_" + m_shopCardInfo.ID;

            RespondData(m_shopCardInfo.Module, null, args =>
            {
                m_IconFram.SetActive(false);
                m_HeroName.text = m_shopCardInfo.Name;
                MGUtility.ChangeAtlas(m_HeroIcon, "OpenBagAtals", m_shopCardInfo.BagSprite);
                m_HeroIcon.MakePixelPerfect();
            });
            RespondData_Costlab2(m_shopCardInfo.Module, "BagType", args =>
            {
                // Free packs place the Cost2 label at (0,-3,0), paid ones at (27.29,-1,0); the
                // grid is repositioned afterwards to match.
                m_Costlab2.transform.localPosition = m_shopCardInfo.Free ? new Vector3(0, -3, 0) : new Vector3(27.29f, -1f, 0);
                m_CostGrid.Reposition();
            });
            // A deposit-priced pack shows only the Cost1 row, which the RMB responder below fills
            // from a deposit module. A free pack overrides every flag and shows only Cost2 with
            // message 884.
            RespondData(m_shopCardInfo.Module, null, args =>
            {
                if (m_shopCardInfo.Deposit > 0)
                {
                    m_Cost1.SetActive(true);
                    m_Cost2.SetActive(false);
                    m_Cost3.SetActive(false);
                }
                else
                {
                    m_Cost1.SetActive(m_shopCardInfo.SupportRmbBuy);
                    m_Cost2.SetActive(!m_shopCardInfo.Free && m_shopCardInfo.SupportAll);
                    m_Cost3.SetActive(m_shopCardInfo.SupportGoldBuy);
                    // Cost3's "Icon" child follows EnableCost2Icon.
                    m_Cost3.transform.FindChild("Icon").gameObject.SetActive(m_shopCardInfo.EnableCost2Icon);
                }
                if (m_shopCardInfo.Free)
                {
                    m_Cost1.SetActive(false);
                    m_Cost3.SetActive(false);
                    m_Cost2.SetActive(true);
                    m_Costlab2.text = MessageManager.Instance.GetMessageInfo(884);
                }
                m_CostGrid.Reposition();
            });

            // Factors start at 1, meaning unchanged prices. The responders and click handlers
            // below capture these locals, so later changes to _activityData do not affect them.
            float moneyBonusFactor = 1;
            float goldBonusFactor = 1;
            string[] _bonusType = null;

            // Same GoodsID rule as for items, but a deposit pack never takes the discount branch.
            int active = 0;
			if (_activityData != null) {
                active = _activityData.Activity.GoodsID.Find(id =>
                {
                    return id == m_shopCardInfo.ID;
                });
            }
            if (active > 0 && (m_shopCardInfo.Deposit <= 0))
            {
                //处理形如 {1,2} 的加成类型字符串：1表示钻石加成，2表示金币加成
                _bonusType = _activityData.Activity.MultipleType.Substring(1, _activityData.Activity.MultipleType.Length - 2).Split(',');
                for (int i = 0; i < _bonusType.Length; i++)
                {
                    switch (_bonusType[i])
                    {
                        case "1":
                            moneyBonusFactor = _activityData.Activity.Multiple * 0.1f;
                            break;
                        case "2":
                            goldBonusFactor = _activityData.Activity.Multiple * 0.1f;
                            break;
                    }
                }

                //如果是免费的或者向购买的货币类型被判定为该次活动中货币加成的货币，就显示该活动图片
                if (m_shopCardInfo.Free || ((m_shopCardInfo.SupportGoldBuy && goldBonusFactor < 1f) || m_shopCardInfo.SupportRmbBuy && moneyBonusFactor < 1f))
                {
                    m_Discount.gameObject.SetActive(true);
                    m_Discount.text = String.Format(MessageManager.Instance.GetMessageInfo(885), _activityData.Activity.Multiple);
                    // Card packs also write the shared bonusFactor, which SetCardBagInfo reads if
                    // it is called afterwards.
                    bonusFactor = _activityData.Activity.Multiple * 0.1f;
                }
                else {
                    m_Discount.gameObject.SetActive(false);
                }
            }
            else {
                // No matching activity, or a deposit pack, leaves both prices unchanged.
                m_Discount.gameObject.SetActive(false);
                moneyBonusFactor = 1f;
                goldBonusFactor = 1f;
            }

            RespondData_Costlab1(m_shopCardInfo.Module, "Rmb", args =>
            {
                // Deposit packs are priced from the deposit module whose ID equals Deposit. Money
                // is divided by 100, so 600 shows as "6" followed by message 1520. With no
                // matching module the label keeps its earlier text; a non-empty pay icon string
                // hides Cost1's icon.
                if (m_shopCardInfo.Deposit > 0)
                {
                    DepositModule dm = Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value.Find(data =>
                    {
                        return data.ID.Value == m_shopCardInfo.Deposit;
                    });

                    if (dm != null)
                    {
                        args.target.text = (dm.Money.Value * 0.01).ToString() + MessageManager.Instance.GetMessageInfo(1520);

                        if (!string.IsNullOrEmpty(dm.strPayIcon.Value))
                        {
                            string[] icons = dm.strPayIcon.Value.Split(',');
                            MGUtility.GetCompt<UISprite>(m_Cost1, "Icon").gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // The cast truncates toward zero: Rmb 155 at factor 0.8 gives 124. The red
                    // prefix appears when the player's balance is below the discounted cost, and
                    // any positive cost switches the icon to CardBuild/title_1.
                    int cost = (int)(m_shopCardInfo.Rmb * moneyBonusFactor);
                    args.target.text = Globals.Instance.m_userData.m_nRmb >= cost ? cost.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + cost.ToString();

                    if (cost > 0)
                    {
                        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(m_Cost1, "Icon"), "CardBuild", "title_1");
                    }
                }
            });

            RespondData_CostLab3(m_shopCardInfo.Module, "Gold", args =>
            {
                // Gold uses its own factor, so a "{1}" activity discounts RMB and leaves gold
                // unchanged.
                int cost = (int)(m_shopCardInfo.Gold * goldBonusFactor);
                args.target.text = Globals.Instance.m_userData.m_nGold >= cost ? cost.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + cost.ToString();
            });

            // Whole-line packs get a background texture named by Bg under Card/CardBagIcon and a
            // tip button that opens TemplateViewTenCard under the UI Root.
            if (m_shopCardInfo.IsStandWholeLine)
            {
                #region 整行
                m_CardPak_Bg.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>("Card/CardBagIcon/" + m_shopCardInfo.Bg);
                RespondButtonClick(m_TipBtn.gameObject, go =>
                {
                    TemplateViewTenCard go2 = TemplateViewTenCard.Create(m_shopCardInfo, null);
                    go2.transform.parent = GameObject.Find("/UI Root").transform;
                    go2.transform.localScale = Vector3.one;
                });//点击查看10抽详情
                UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();

                // Deposit packs open the product-detail dialog at 0.8 scale. Other packs charge
                // RMB when Rmb > 0 and gold otherwise, and compare the balance against the base
                // Rmb or Gold, not the factor-adjusted cost on the label. When funds fall short
                // and the IS_ENABLE_PAY global is non-zero, the shop layout is closed and the
                // purchase layout opened; when it is zero nothing happens.
                uiel.onClick = (go) =>
                {
                    if (m_shopCardInfo.Deposit > 0)
                    {
                        DepositModule dm = Singleton<PurchaseMgr>.Instance.purchaseModule.diamonPurchaseModules.Value.Find(data =>
                        {
                            return data.ID.Value == m_shopCardInfo.Deposit;
                        });

                        if (dm != null)
                        {
                            TemplateProductDetailDiamond tgo = TemplateProductDetailDiamond.Create();
                            tgo.transform.parent = GameObject.Find("/UI Root").transform;
                            tgo.transform.localScale = Vector3.one * 0.8f;
                            tgo.transform.localPosition = Vector3.zero;
                            tgo.Init(dm);
                        }
                    }
                    else
                    {
                        bool consumeRmb = m_shopCardInfo.Rmb > 0;//扣钻
                        bool isEnough = false;//钱数是否充足
                        if (consumeRmb)
                        {
                            isEnough = Globals.Instance.m_userData.m_nRmb >= m_shopCardInfo.Rmb;
                            if (!isEnough)
                            {
                                int payEnable = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                                if (payEnable != 0)
                                {
                                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
                                    Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
                                }
                            }
                        }
                        else
                        {
                            isEnough = Globals.Instance.m_userData.m_nGold >= m_shopCardInfo.Gold;
                            if (!isEnough)
                            {
                                int payEnable = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                                if (payEnable != 0)
                                {
                                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutShopUI);
                                    Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
                                }
                            }
                        }

                        if (isEnough)
                        {
                            if (consumeRmb)
                            {
                                // RMB purchases go through a confirmation message box rather than
                                // a direct request.
                                MBBuyProductMsgboxComponent mbrmb = MBBuyProductMsgboxComponent.Create();
                                mbrmb.transform.parent = GameObject.Find("/UI Root").transform;
                                mbrmb.transform.localScale = Vector3.one;
                                mbrmb.transform.localPosition = Vector3.zero;
                                mbrmb.InitUIInfo(m_shopCardInfo, gameObject);
                            }
                            else
                            {
                                // This branch runs only when consumeRmb is false, so the flag sent
                                // is 0. Error code 0 removes this entry from the shop list and
                                // broadcasts UI_Refresh_Money, which also reaches resetMoney on
                                // other entries.
                                Singleton<NetSender>.Instance.C2S_SHOP_BUY_CARD(m_shopCardInfo.ID, consumeRmb ? 1 : 0, errCode =>
                                {
                                    if (errCode == 0)
                                    {
                                        Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().DeleteItem(gameObject);
                                        EventManager.SendEvent(GameEvent.EventType.UI_Refresh_Money, new object[0]);
                                    }
                                });
                            }
                        }
                    }
                };
                #endregion
            }
            else
            {
                #region 不是整行
                UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
                // The factor passed is Multiple*0.1 whenever an activity is stored, even if this
                // pack is not in GoodsID; _bonusType is null unless the discount branch above ran.
                uiel.onClick = (go) =>
                {
                    GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
                    TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
                    chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
                    chargeUI.transform.localPosition = Vector3.zero;
                    chargeUI.transform.localScale = Vector3.one;
                    if (_activityData != null)
                    {
                        cbui.SetCheckinfoOther(m_shopCardInfo, _activityData.Activity.Multiple * 0.1f, _bonusType);
                    }
                    else {
                        cbui.SetCheckinfoOther(m_shopCardInfo, 1f, _bonusType);
                    }
                };
                #endregion
            }
        }
    }

    /// <summary>
    /// Shared by item, card, equipment, ladder and card-bag code and read when responders and click
    /// handlers run, not when they are created. 1 means no change; 0.8 means 80 percent of the base
    /// price.
    /// </summary>
    private float bonusFactor = 1f;

    /// <summary>
    /// Runs every frame but does work only in chest mode, refreshing the countdown label or
    /// handling timeout.
    /// </summary>
    void Update()
    {
        if (!_isChest)
        {
            return;
        }

        //判断宝箱是否倒计时结束
        if (Globals.Instance.m_chestEndTime <= 0)
        {
            // An end time of zero or less skips the update, and the label keeps its last text.
            return;
        }

        // On timeout the element blocks are destroyed and CHEST_IS_TIMEOUT is sent with this
        // transform; this repeats on every frame while the flag stays set.
        if (Globals.Instance.m_limitChestTimeOut)
        {
            for (int i = 0; i < ElementBlock.Length; i++)
            {
                NGUITools.Destroy(ElementBlock[i]);
            }
            EventManager.SendEvent(GameEvent.EventType.CHEST_IS_TIMEOUT, new object[] { transform });
            return;
        }

        // The span is split into days, hours, minutes and seconds, each formatted separately
        // below.
        TimeSpan tempTimeSpan = TimeUtility.GetTimeSpan(Globals.Instance.m_chestEndTime);

        // The day part is empty under one day, otherwise the count followed by 天.
        string tempTimeSpanDay = tempTimeSpan.Days < 1 ? string.Empty : string.Format("{0}天",tempTimeSpan.Days);
        // Values under 10 get a leading zero: 7 gives "07" and 12 stays "12".
        string tempTimeSpanHour = tempTimeSpan.Hours < 10 ? string.Format("0{0}", tempTimeSpan.Hours) : tempTimeSpan.Hours.ToString();
        string tempTimeSpanMinutes = tempTimeSpan.Minutes < 10 ? string.Format("0{0}", tempTimeSpan.Minutes) : tempTimeSpan.Minutes.ToString();
        string tempTimeSpanSeconds = tempTimeSpan.Seconds < 10 ? string.Format("0{0}", tempTimeSpan.Seconds) : tempTimeSpan.Seconds.ToString();

        string tempTimeSpanEnd = string.Empty;
        // Under one day, message 723 takes three arguments; otherwise message 724 takes four. For
        // 1 day 2:05:09 the arguments are "1天", "02", "05" and "09".
        if (tempTimeSpan.Days < 1)
        {
            tempTimeSpanEnd = string.Format(MessageManager.Instance.GetMessageInfo(723), tempTimeSpanHour, tempTimeSpanMinutes, tempTimeSpanSeconds);
        }
        else {
            tempTimeSpanEnd = string.Format(MessageManager.Instance.GetMessageInfo(724), tempTimeSpanDay, tempTimeSpanHour, tempTimeSpanMinutes, tempTimeSpanSeconds);
        }

        _chestEndTimeLab.text = tempTimeSpanEnd;
    }

    /// <summary>
    /// Shows a hero the player already has, with only the Cost2 row visible. The icon sprite is the
    /// hero ID in HeroIconAtlas2. The label joins message 273 with the first three characters of
    /// the stage's enter name, so a name shorter than three characters makes Substring throw.
    /// </summary>
    public void SetHeroInfo(HeroSkinInfo heroInfo)
    {
        BattleEnterInfo enter = null;
        m_IconFram.SetActive(false);

        m_HeroName.text = heroInfo.strHeroName;
        MGUtility.GetCompt<UILabel>(gameObject, m_AligmentLabel_PATH).text = heroInfo.strViceAlign;
        MGUtility.GetCompt<UILabel>(gameObject, m_AligmentIcon_PATH).text = heroInfo.strViceAlign;
        MGUtility.ChangeAtlas(m_HeroIcon, "HeroIconAtlas2", heroInfo.nID.ToString());
        m_HeroIcon.MakePixelPerfect();

        m_Cost1.SetActive(false);
        m_Cost3.SetActive(false);
        m_Cost2.SetActive(true);
        bool Playercanplay = false;
        StaticData.ms_dicEnterInfo.TryGetValue(heroInfo.nStageId, out enter);
        if (enter != null)
        {
            MGUtility.GetCompt<UILabel>(m_Cost2, "HeroCost").text = MessageManager.Instance.GetMessageInfo(273) + enter.strEnterName.Substring(0, 3);
            // The hero is playable when elite progress plus one reaches the stage number: with
            // m_nEliteStage 4 and nStageNum 5, 5 >= 5 holds. A missing stage entry is logged and
            // leaves it false.
            Playercanplay = ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage + 1 >= enter.nStageNum;
        }
        else
        {
            LogMgr.Log("hero stage id error , hero id : " + heroInfo.nID + "; stage id : " + heroInfo.nStageId, LogType.Error);
        }
        

        if (!Playercanplay)
        {
            // Prefixes red to whatever the label holds, which is still the prefab text when no
            // stage entry was found.
            MGUtility.GetCompt<UILabel>(m_Cost2, "HeroCost").text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + MGUtility.GetCompt<UILabel>(m_Cost2, "HeroCost").text;
        }

        UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        // The closure captures Playercanplay and enter, so clicks do nothing unless the check
        // passed, and then open the PVE battle layout for that stage.
        uiel.onClick = (go) =>
        {
            if (Playercanplay)
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, enter.nID);
            }
        };
    }

    /// <summary>
    /// Loads the check prefab itself, so it works without OnSafeStart having run. A hero ID missing
    /// from ms_heroDic leaves heroSkinInfo null and the next line throws.
    /// </summary>
    public void SetHeroInfo(ShopHeroInfo heroInfo)
    {
        HeroType = 1;
        m_checkui = GameDataManager.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);
        m_IconFram.SetActive(false);
        heroId = heroInfo.ID;
        m_HeroName.text = heroInfo.Name;
        
        HeroSkinInfo heroSkinInfo;
        StaticData.ms_heroDic.TryGetValue(heroInfo.ID, out heroSkinInfo);
        MGUtility.GetCompt<UILabel>(gameObject, m_AligmentLabel_PATH).text = heroSkinInfo.strViceAlign;
        MGUtility.GetCompt<UILabel>(gameObject, m_AligmentIcon_PATH).text = heroSkinInfo.strViceAlign;
        MGUtility.ChangeAtlas(m_HeroIcon, heroInfo.Atlas, heroInfo.Icon);
        m_HeroIcon.MakePixelPerfect();

        // RMB is written into Costlab1 and gold into Costlab2. A zero RMB price hides Cost1 and
        // Cost2; a zero gold price hides Cost3 and Cost2.
        if (heroInfo.Rmb != 0)
        {
            if (Globals.Instance.m_userData.m_nRmb >= heroInfo.Rmb)
            {
                m_Costlab1.text = heroInfo.Rmb.ToString();
            }
            else
            {
                m_Costlab1.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + heroInfo.Rmb.ToString();
            }
        }
        else
        {
            m_Cost1.SetActive(false);
            m_Cost2.SetActive(false);
        }

        if (heroInfo.Gold != 0)
        {
            if (Globals.Instance.m_userData.m_nGold >= heroInfo.Gold)
            {
                m_Costlab2.text = heroInfo.Gold.ToString();
            }
            else
            {
                m_Costlab2.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + heroInfo.Gold.ToString();
            }
        }
        else
        {
            m_Cost3.SetActive(false);
            m_Cost2.SetActive(false);
        }

        UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        // Passes the undiscounted Rmb and Gold together with the stored heroId.
        uiel.onClick = (go) =>
        {
            GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
            TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
            chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
            chargeUI.transform.localPosition = Vector3.zero;
            chargeUI.transform.localScale = Vector3.one;
            cbui.SetCheckInfo(heroId, 0, heroInfo.Name, heroInfo.Atlas, heroInfo.Icon, heroInfo.Rmb, heroInfo.Gold, -1, gameObject);
        };
    }

    /// <summary>
    /// Fills the entry from an item view-model immediately instead of waiting for OnSafeStart. The
    /// discount is decided before the gold responder is registered, so bonusFactor is already set
    /// when it runs. The click uses m_checkui, which this method does not load, so OnSafeStart or
    /// another setter must have loaded it first.
    /// </summary>
    public void SetIEquipInfo(IShopItemInfo itemInfo)//商城物品信息显示
    {
        if (itemInfo.IsEquip)
        {
            m_EquipLabel.text = itemInfo.StrAlignment;
        }
        m_HeroName.text = itemInfo.StrItemName;
        MGUtility.ChangeAtlas(m_HeroIcon, itemInfo.m_itemInfo.strAtlas, itemInfo.m_itemInfo.strIcon);
        m_HeroIcon.MakePixelPerfect();
        m_IconFram.GetComponent<UISprite>().spriteName = itemInfo.m_itemInfo.nRare.ToString();
        int isActived = 0;

		if (_activityData != null) {
            isActived = _activityData.Activity.GoodsID.Find(id =>
            {
                return id == itemInfo.ID;
            });
        }
        if (isActived > 0)
        {
            m_Discount.gameObject.SetActive(true);
            m_Discount.text = String.Format(MessageManager.Instance.GetMessageInfo(885), _activityData.Activity.Multiple);
            bonusFactor = _activityData.Activity.Multiple * 0.1f;
        }
        else {
            m_Discount.gameObject.SetActive(false);
        }

        RespondData_Costlab1(itemInfo.Module, "Rmb", args =>
        {
            args.target.text = itemInfo.StrRmb;
        });
        RespondData_CostLab3(itemInfo.Module, "Gold", args =>
        {
            args.target.text = (itemInfo as TCG.ShopItemInfo).GetStrGoldMultiple(bonusFactor);
        });
        m_Cost1.SetActive(itemInfo.SupportRmbBuy);
        m_Cost3.SetActive(itemInfo.SupportGoldBuy);
        m_Cost2.SetActive(itemInfo.SupportAll);

        UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        uiel.onClick = (go) =>
        {
            GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
            TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
            chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
            chargeUI.transform.localPosition = Vector3.zero;
            chargeUI.transform.localScale = Vector3.one;
            cbui.SetCheckInfo(itemInfo.Module.Index.Value, itemInfo.ID, itemInfo.StrItemName, itemInfo.m_itemInfo.strAtlas, itemInfo.m_itemInfo.strIcon,
                itemInfo.Rmb, int.Parse(m_CostLab3.text.Substring(m_CostLab3.text.IndexOf(']') + 1)), itemInfo.m_itemInfo.nRare, gameObject);
        };
    }

    /// <summary>
    /// Fills the entry from equipment data without discount; HeroType becomes 2 and the check
    /// prefab is loaded here.
    /// </summary>
    public void SetEquipInfo(IShopItemInfo itemInfo)//商城物品信息显示
    {
        HeroType = 2;
        m_checkui = GameDataManager.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);
        heroId = itemInfo.ID;
        EquipInfo tempEquip = null;
        StaticData.ms_equipDic.TryGetValue(itemInfo.ID, out tempEquip);
        if (tempEquip != null)
        {
            int align = tempEquip.nAlignment;
            // Alignment 1 to 5 maps to message align+1000, so 3 gives 1003. Above 5 it indexes the
            // element table at align and uses the first ID in its comma list plus 905. Zero or
            // negative leaves the label unchanged.
            if (align < 6 && align > 0)
            {
                MGUtility.GetCompt<UILabel>(gameObject, m_EquipLabel_PATH).text = MessageManager.Instance.GetMessageInfo(align + 1000);
            }
            else if (align > 5)
            {
                string[] tempStr = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo)[align].strHeroID.Split(',');
                MGUtility.GetCompt<UILabel>(gameObject, m_EquipLabel_PATH).text = MessageManager.Instance.GetMessageInfo(int.Parse(tempStr[0]) + 905);
            }
        }
        // The rarity number is cast to COLOR_TYPE to colour the name.
        m_HeroName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)itemInfo.m_itemInfo.nRare) + itemInfo.Name;
        MGUtility.ChangeAtlas(m_HeroIcon, itemInfo.m_itemInfo.strAtlas, itemInfo.m_itemInfo.strIcon);
        m_HeroIcon.MakePixelPerfect();
        m_IconFram.GetComponent<UISprite>().spriteName = itemInfo.m_itemInfo.nRare.ToString();

        m_Cost1.SetActive(itemInfo.SupportRmbBuy);
        m_Cost3.SetActive(itemInfo.SupportGoldBuy);

        // Labels are set only when the currency is supported and the price non-zero; Cost2 is
        // never touched here.
        if (itemInfo.SupportRmbBuy && itemInfo.Rmb != 0)
        {
            if (Globals.Instance.m_userData.m_nRmb >= itemInfo.Rmb)
            {
                m_Costlab1.text = itemInfo.Rmb.ToString();
            }
            else
            {
                m_Costlab1.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + itemInfo.Rmb.ToString();
            }
        }

        if (itemInfo.SupportGoldBuy && itemInfo.Gold != 0)
        {
            if (Globals.Instance.m_userData.m_nGold >= itemInfo.Gold)
            {
                m_CostLab3.text = itemInfo.Gold.ToString();
            }
            else
            {
                m_CostLab3.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + itemInfo.Gold.ToString();
            }
        }

        UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        uiel.onClick = (go) =>
        {
            GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
            TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
            chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
            chargeUI.transform.localPosition = Vector3.zero;
            chargeUI.transform.localScale = Vector3.one;
            cbui.SetCheckInfo(itemInfo.Module.Index.Value, itemInfo.ID, itemInfo.Name, itemInfo.m_itemInfo.strAtlas, itemInfo.m_itemInfo.strIcon,
                itemInfo.Rmb, itemInfo.Gold, itemInfo.m_itemInfo.nRare, gameObject);
        };
    }

    /// <summary>
    /// Unregisters the same delegates that OnSafeAwake registered, then destroys the element blocks
    /// at once.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_Refresh_Money, resetMoney);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_UPDATE_SHOP_LIST, updateShopData);
        for (int i = 0; i < ElementBlock.Length; i++)
        {
            DestroyImmediate(ElementBlock[i]);
        }
    }

    /// <summary>
    /// Handles UI_UPDATE_SHOP_LIST. A card pack the player now owns, listed in m_havecardbag,
    /// removes itself from the shop list and stops. Otherwise row visibility is recomputed with the
    /// same rules as OnSafeStart, and the cost labels are recoloured against current balances.
    /// </summary>
    void updateShopData(object[] obj)
    {
        if (m_shopCardInfo != null && Globals.Instance.m_havecardbag.Contains(m_shopCardInfo.ID) && gameObject != null)
        {
            LayoutShopUI shopui = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>();
            if (shopui != null)
            {
                shopui.DeleteItem(gameObject);
            }

            return;
        }

        if (m_shopItemInfo != null)
        {
            m_Cost1.SetActive(m_shopItemInfo.SupportRmbBuy);
            m_Cost3.SetActive(m_shopItemInfo.SupportGoldBuy);
            m_Cost2.SetActive(m_shopItemInfo.SupportAll);
        }

        if (m_shopCardInfo != null)
        {
            if (m_shopCardInfo.Deposit > 0)
            {
                m_Cost1.SetActive(true);
                m_Cost2.SetActive(false);
                m_Cost3.SetActive(false);
            }
            else
            {
                m_Cost1.SetActive(m_shopCardInfo.SupportRmbBuy);
                m_Cost2.SetActive(!m_shopCardInfo.Free && m_shopCardInfo.SupportAll);
                m_Cost3.SetActive(m_shopCardInfo.SupportGoldBuy);

                m_Cost3.transform.FindChild("Icon").gameObject.SetActive(m_shopCardInfo.EnableCost2Icon);
            }

            if (m_shopCardInfo.Free)
            {
                m_Cost1.SetActive(false);
                m_Cost3.SetActive(false);
                m_Cost2.SetActive(true);
                m_Costlab2.text = MessageManager.Instance.GetMessageInfo(884);
            }

            m_CostGrid.Reposition();
        }

        // This local shadows the property of the same name and is fetched directly through
        // MGUtility rather than the cache.
        UILabel m_Costlab1 = MGUtility.GetCompt<UILabel>(gameObject, m_Costlab1_PATH);
        
        if(m_Costlab1 != null && m_shopCardInfo != null)
        {
            string tempStr = m_Costlab1.text;
            if(!string.IsNullOrEmpty(tempStr))
            {
                // Text after the last ']' is parsed: "[ff0000]120" with a balance of 200 becomes
                // plain "120". Text that is not a number, such as a free label, parses to 0 and is
                // left as it is.
                int cindex = tempStr.LastIndexOf(']');
                if(cindex >= 0)
                {
                    tempStr = tempStr.Substring(cindex+1, tempStr.Length - cindex-1);
                }
                int iRmbCost = 0;
                int.TryParse(tempStr, out iRmbCost);
                if(iRmbCost > 0)
                {
                    m_Costlab1.text = Globals.Instance.m_userData.m_nRmb >= iRmbCost ? iRmbCost.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + iRmbCost.ToString();
                }
            }
        }

        // The gold label is recoloured for every entry type, while the RMB label above is
        // recoloured only for card packs.
        UILabel m_CostLab3 = MGUtility.GetCompt<UILabel>(gameObject, m_CostLab3_PATH);
        if(m_CostLab3 != null)
        {
            string tempStr = m_CostLab3.text;
            if(!string.IsNullOrEmpty(tempStr))
            {
                int cindex = tempStr.LastIndexOf(']');
                if(cindex >= 0)
                {
                    tempStr = tempStr.Substring(cindex+1, tempStr.Length - cindex-1);
                }
                int iGoldCost = 0;
                int.TryParse(tempStr, out iGoldCost);
                if(iGoldCost > 0)
                {
                    m_CostLab3.text = Globals.Instance.m_userData.m_nGold >= iGoldCost ? iGoldCost.ToString() : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + iGoldCost.ToString();
                }
            }
        }

    }
    void resetMoney(object[] obj)//接受钱发生变化的协议字段
    {
        // Only HeroType 4 has a case; every other value, including 1 to 3 set by the setters, does
        // nothing.
        switch (HeroType)
        {
            case 4:
                StairShopInfo itemshop = null;
                StaticData.ms_stairshopDic.TryGetValue(itemshop.nID, out itemshop);
                if (Globals.Instance.m_Items.getItemNum(711002) >= itemshop.nNeedScore)
                {
                    m_Costlab2.text = itemshop.nNeedScore.ToString();
                }
                else
                {
                    m_Costlab2.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + itemshop.nNeedScore.ToString();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows or hides the SoldOut child to match the flag.
    /// </summary>
    public void SetIsOut(bool isOut)
    {
        isout = isOut;
        m_redtip.SetActive(isOut);
    }

    #region 天梯商店
    /// <summary>
    /// Shows a card bag directly from ShopCardInfo. When no new card bags are held and BagType is
    /// 1, the free message goes into Costlab2 and Cost1 and Cost2 are hidden. Otherwise both rows
    /// are shown and priced, and a zero price hides its row together with Cost2.
    /// </summary>
    public void SetCardBagInfo(ShopCardInfo baginfo)//商城卡包信息显示
    {
        HeroType = 3;

        m_checkui = GameDataManager.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);
        
        m_IconFram.SetActive(false);
        heroId = baginfo.ID;
        m_HeroName.text = baginfo.Name;
        MGUtility.ChangeAtlas(m_HeroIcon, "OpenBagAtals", baginfo.BagSprite);
        m_HeroIcon.MakePixelPerfect();
        if (Globals.Instance.m_havenewcardbag.Count == 0 && baginfo.BagType == 1)
        {
            m_Costlab2.text = MessageManager.Instance.GetMessageInfo(884);
            m_Costlab2.transform.localPosition = new Vector3(27.29f, -1f, 0f);
            m_Cost1.SetActive(false);
            m_Cost2.SetActive(false);
        }
        else
        {
            m_Cost3.SetActive(true);
            m_Cost2.SetActive(true);
            m_Costlab2.transform.localPosition = new Vector3(9, -3, 0f);
            MGUtility.GetCompt<UIGrid>(gameObject, m_CostGrid_PATH).Reposition();
            if (baginfo.Rmb != 0)
            {
                // RMB uses whatever bonusFactor currently holds: Rmb 300 at 0.8 gives 240. Gold is
                // shown without any factor.
                int iRmbCost = (int)(baginfo.Rmb * bonusFactor);
                if (Globals.Instance.m_userData.m_nRmb >= iRmbCost)
                {
                    m_Costlab1.text = iRmbCost.ToString();
                }
                else
                {
                    m_Costlab1.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + iRmbCost.ToString();
                }
            }
            else
            {
                m_Cost1.SetActive(false);
                m_Cost2.SetActive(false);
            }

            if (baginfo.Gold != 0)
            {
                if (Globals.Instance.m_userData.m_nGold >= baginfo.Gold)
                {
                    m_Costlab2.text = baginfo.Gold.ToString();
                }
                else
                {
                    m_Costlab2.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + baginfo.Gold.ToString();
                }
            }
            else
            {
                m_Cost3.SetActive(false);
                m_Cost2.SetActive(false);
            }
        }
        // Repositions the grid again after rows may have been hidden.
        MGUtility.GetCompt<UIGrid>(gameObject, m_CostGrid_PATH).Reposition();

        UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        uiel.onClick = (go) =>
        {
            GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
            TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
            chargeUI.transform.parent = Singleton<UIManager>.Instance.FindUI<LayoutShopUI>().transform;
            chargeUI.transform.localPosition = Vector3.zero;
            chargeUI.transform.localScale = Vector3.one;
        };
    }

    /// <summary>
    /// A null shopinfo reuses the stored ladder entry, so the entry can be refreshed with only the
    /// item; with nothing stored the method returns. item is dereferenced and must be non-null.
    /// bonusFactor is reset to 1 and then set from the activity as for items.
    /// </summary>
    public void SetRankBuyInfo(StairShopInfo shopinfo = null, ItemInfo item = null, GameObject obj = null)
    {
        if (shopinfo != null) 
        {
            m_stairShopInfo = shopinfo;
        }

        if(m_stairShopInfo == null)
        {
            return;
        }

        bonusFactor = 1;

        int isActived = 0;
		if (_activityData != null) {
            isActived = _activityData.Activity.GoodsID.Find(id =>
            {
                return id == m_stairShopInfo.nID;
            });
        }
        if(isActived > 0)
        {
            m_Discount.gameObject.SetActive(true);
            m_Discount.text = String.Format(MessageManager.Instance.GetMessageInfo(885), _activityData.Activity.Multiple);
            bonusFactor = _activityData.Activity.Multiple * 0.1f;
        }
        else {
            m_Discount.gameObject.SetActive(false);
        }

        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(gameObject,m_Frambtn_PATH), "NewShopAtals", "shop_dk2");
        MGUtility.GetCompt<UISprite>(gameObject, "FramWidget/Down").spriteName = "shop_dk2_a";
        m_checkui = GameDataManager.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);
        heroId = m_stairShopInfo.nItemId;
        m_HeroName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)item.nRare) + item.strName;
        MGUtility.ChangeAtlas(m_HeroIcon, item.strAtlas, item.strIcon);
        m_HeroIcon.MakePixelPerfect();
        m_IconFram.GetComponent<UISprite>().spriteName = item.nRare.ToString();

        // For a chip, the frame takes the rarity of the linked card, and the name gains a second
        // colour prefix from that rarity.
        if (item.itemType == ItemInfo.ITEM_TYPE.CHIP)
        {
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(item.contactitem, out cardInfo);
            m_IconFram.GetComponent<UISprite>().spriteName = cardInfo.nRare.ToString();
            m_HeroName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)cardInfo.nRare) + m_HeroName.text;
        }

        // Counts above one show as "x3"; otherwise m_num keeps the state it had.
        if (m_stairShopInfo.nItemNum > 1)
        {
            m_num.gameObject.SetActive(true);
            m_num.text = "x"+m_stairShopInfo.nItemNum.ToString();
        }

        m_Cost1.SetActive(false);
        m_Cost2.SetActive(false);

        // Only Cost3 is used. Its icon is hidden only when the needed stair is below 25 and the
        // season best already exceeds it.
        bool greaterThan = Globals.Instance.m_userData.m_seasonBestStair > m_stairShopInfo.nNeedStair;
        bool shorThanStair = m_stairShopInfo.nNeedStair < 25;
        MGUtility.GetObj(m_Cost3, "Icon").SetActive(!shorThanStair || !greaterThan);

			// Below stair 25 with a season best above it, the label shows message 754 in red with
			// the stair's battle name. Otherwise it shows the discounted score, and this branch
			// decides the colour by comparing item 711002's count with the undiscounted
			// nNeedScore.
			if(shorThanStair)
			{
                StairInfo needstair;
                StaticData.ms_stairlistDic.TryGetValue(m_stairShopInfo.nNeedStair, out needstair);
                if (greaterThan)
				{
					m_CostLab3.text =  GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) +  MessageManager.Instance.GetMessageInfo(754) +  needstair.BattleName;
				}
				else
				{
					bool enough = Globals.Instance.m_Items.getItemNum(711002) >= m_stairShopInfo.nNeedScore;
					if(enough)
					{
						m_CostLab3.text =  ((int)(m_stairShopInfo.nNeedScore * bonusFactor)) + string.Empty;
					}
					else
					{
						m_CostLab3.text =  GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + ((int)(m_stairShopInfo.nNeedScore * bonusFactor)) + string.Empty;
					}
                    MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(m_Cost3, "Icon"), "CardBuild", "title_4");
                    m_Piece.SetActive(item.itemType == ItemInfo.ITEM_TYPE.CHIP);
				}
			}
			else
			{
                // From stair 25 up, the colour comparison uses the discounted score. With
                // nNeedScore 500, factor 0.8 and 450 held, this branch shows a plain "400", while
                // the branch above shows it in red.
                MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(m_Cost3, "Icon"), "CardBuild", "title_4");

				if(item.itemType == ItemInfo.ITEM_TYPE.CHIP)
				{
                    m_Piece.SetActive(true);
				}

				if(Globals.Instance.m_Items.getItemNum(711002) >= (int)(m_stairShopInfo.nNeedScore * bonusFactor))
				{
					m_CostLab3.text = ((int)(m_stairShopInfo.nNeedScore * bonusFactor)) + string.Empty;
				}
				else
				{
					m_CostLab3.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED)+((int)(m_stairShopInfo.nNeedScore * bonusFactor)) + string.Empty;
				}
			}

		    UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        // The dialog is parented to obj, which must be non-null when clicked, and receives
        // bonusFactor as it stands at click time.
        uiel.onClick = (go) =>
        {
            GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
            TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
            chargeUI.transform.parent = obj.transform;
            chargeUI.transform.localPosition = Vector3.zero;
            chargeUI.transform.localScale = Vector3.one;
            cbui.SetCheckinfoOther(m_stairShopInfo, item, bonusFactor);
        };
    }

    #endregion

    GuildShopItemData m_guildShopInfo;
    /// <summary>
    /// shopinfo and item are dereferenced despite their null defaults, so both are required. The
    /// cost icon is item 711003's icon sprite in the CardBuild atlas, and CostNum is shown without
    /// discount or balance colouring. The click passes callback on to the check dialog.
    /// </summary>
    public void SetGuildBuyInfo(GuildShopItemData shopinfo = null, ItemInfo item = null, GameObject obj = null, Action<int> callback = null)
    {
        m_guildShopInfo = shopinfo;

        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(gameObject, m_Frambtn_PATH), "NewShopAtals", "shop_dk2");
        MGUtility.GetCompt<UISprite>(gameObject, "FramWidget/Down").spriteName = "shop_dk2_a";
        m_checkui = GameDataManager.Instance.LoadObject<GameObject>(BuyCheckUIPrefabPath);

        heroId = shopinfo.ItemID.Value;
        m_HeroName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)item.nRare) + item.strName;
        MGUtility.ChangeAtlas(m_HeroIcon, item.strAtlas, item.strIcon);
        m_HeroIcon.MakePixelPerfect();
        m_IconFram.GetComponent<UISprite>().spriteName = item.nRare.ToString();

        if (item.itemType == ItemInfo.ITEM_TYPE.CHIP)
        {
            CardInfo cardInfo = null;
            StaticData.ms_cardConfigDic.TryGetValue(item.contactitem, out cardInfo);
            m_IconFram.GetComponent<UISprite>().spriteName = cardInfo.nRare.ToString();
            m_HeroName.text = GameDefine.GetColorStr((GameDefine.COLOR_TYPE)cardInfo.nRare) + m_HeroName.text;
        }

        if (shopinfo.ItemNum.Value > 1)
        {
            m_num.gameObject.SetActive(true);
            m_num.text = "x" + shopinfo.ItemNum.Value.ToString();
        }

        m_Cost1.SetActive(false);
        m_Cost2.SetActive(false);

        string spirlStr = StaticData.ms_itemInfoDic[711003].strIcon;
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(m_Cost3, "Icon"), "CardBuild", spirlStr);
        m_CostLab3.text = shopinfo.CostNum.Value.ToString();

        if (item.itemType == ItemInfo.ITEM_TYPE.CHIP)
        {
            m_Piece.SetActive(true);
        }

        UIEventListener uiel = m_Frambtn.gameObject.GetComponent<UIEventListener>();
        uiel.onClick = (go) =>
        {
            GameObject chargeUI = GameObject.Instantiate(m_checkui) as GameObject;
            TemplateShopCheckBuyUI cbui = chargeUI.GetComponent<TemplateShopCheckBuyUI>();
            chargeUI.transform.parent = obj.transform;
            chargeUI.transform.localPosition = Vector3.zero;
            chargeUI.transform.localScale = Vector3.one;
            cbui.SetCheckinfoOther(shopinfo, item, callback);
        };
    }
}
