/*
 * Builds one purchase entry and fills it from a TCG.GoldPurchaseModule. Child widgets are found by
 * fixed paths below this object and cached by name. FillModule binds the hero icon, cost and gold
 * labels to module fields through the base class RespondData, and a click on the entry opens a
 * TemplateProductDetail for the same module. Create loads and instantiates the prefab. OnSafeStart
 * runs FillModule only when goldPurchaseModule is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[BindInterface(typeof(ITemplateProduct))]
public class TemplateProduct : TemplateBase
{
    #region PATH定义
    /// <summary>
    /// Paths are relative to this object's transform. m_Costlab1 sits under Cost1 while m_Costlan2
    /// sits under Cost3, and Cost2 and Cost3 are exposed only as GameObjects.
    /// </summary>
    private const string m_HeroName_PATH = "HeroName";
    private const string m_HeroIcon_PATH = "HeroIcon";
    private const string m_ItemNun_PATH = "ItemNun";
    private const string m_Cost1_PATH = "CostGrid/Cost1";
    private const string m_DiamondIcon_PATH = "CostGrid/Cost1/Icon";
    private const string m_MoneyTag_PATH = "CostGrid/Cost1/Money";
    private const string m_Cost2_PATH = "CostGrid/Cost2";
    private const string m_Cost3_PATH = "CostGrid/Cost3";
    private const string m_Costlab1_PATH = "CostGrid/Cost1/HeroCost";
    private const string m_Costlan2_PATH = "CostGrid/Cost3/HeroCost";
    private const string m_Frambtn_PATH = "Fram";
    private const string m_IconFram_PATH = "IconFram";
    private const string m_MonthRewardCard_PATH = "MonthReward";

    #endregion

    /// <summary>
    /// When null, OnSafeStart leaves every widget as the prefab built it.
    /// </summary>
    private TCG.GoldPurchaseModule goldPurchaseModule = null;
    /// <summary>
    /// 额外组件挂载缓存
    /// </summary>
    Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Shared by both searchComponent overloads and keyed by property name rather than path, so
    /// each key must stay unique across this class's widgets.
    /// </summary>
    public virtual Dictionary<string, UnityEngine.Object> componentCache
    {
        get { return _componentCache; }
    }

    #region 组件填充方法
    public virtual UILabel m_HeroName
    {
        get { return searchComponent<UILabel>("m_HeroName", m_HeroName_PATH); }
    }

    public virtual UISprite m_HeroIcon
    {
        get { return searchComponent<UISprite>("m_HeroIcon", m_HeroIcon_PATH); }
    }

    public virtual UILabel m_ItemNun
    {
        get { return searchComponent<UILabel>("m_ItemNun", m_ItemNun_PATH); }
    }

    public virtual GameObject m_Cost1
    {
        get { return searchComponent("m_Cost1", m_Cost1_PATH); }
    }

    public virtual UISprite m_DiamondIcon
    {
        get { return searchComponent<UISprite>("m_DiamondIcon", m_DiamondIcon_PATH); }
    }

    public virtual UILabel m_MoneyTag
    {
        get { return searchComponent<UILabel>("m_MoneyTag", m_MoneyTag_PATH); }
    }

    public virtual GameObject m_Cost2
    {
        get { return searchComponent("m_Cost2", m_Cost2_PATH); }
    }

    public virtual GameObject m_Cost3
    {
        get { return searchComponent("m_Cost3", m_Cost3_PATH); }
    }

    public virtual UILabel m_Costlab1
    {
        get { return searchComponent<UILabel>("m_Costlab1", m_Costlab1_PATH); }
    }

    public virtual UILabel m_Costlan2
    {
        get { return searchComponent<UILabel>("m_Costlan2", m_Costlan2_PATH); }
    }

    public virtual UISprite m_Frambtn
    {
        get { return searchComponent<UISprite>("m_Frambtn", m_Frambtn_PATH); }
    }


    public virtual GameObject m_IconFram
    {
        get { return searchComponent("m_IconFram", m_IconFram_PATH); }
    }

    public virtual GameObject m_MonthRewardCard
    {
        get { return searchComponent("m_MonthRewardCard", m_MonthRewardCard_PATH); }
    }
    #endregion

    #region 组件搜索方法
    /// <summary>
    /// The first access finds the child by path and caches its T component under name, and later
    /// accesses reuse that entry. Only a null reference in the cache triggers a new search. A path
    /// missing under this transform makes FindChild return null, and the GetComponent call on it
    /// then throws.
    /// </summary>
    T searchComponent<T>(string name, string path) where T : UnityEngine.Component
    {
        UnityEngine.Object result = null;
        componentCache.TryGetValue(name, out result);
        if (Equals(null, result))
        {
            result = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = result;
        }
        return result as T;
    }

    /// <summary>
    /// Uses the same caching as the generic overload but stores the child's GameObject, for entries
    /// that are only toggled on and off.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object result = null;
        componentCache.TryGetValue(name, out result);
        if (Equals(null, result))
        {
            result = transform.FindChild(path).gameObject;
            componentCache[name] = result;
        }
        return result as GameObject;
    }
    #endregion

    #region 数据响应方法
    /// <summary>
    /// Each RespondData_ wrapper passes the base class the widget path, not the cached component,
    /// along with the module field to watch and the handler that writes that field's value into the
    /// widget.
    /// </summary>
    void RespondData_HeroName(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_HeroName_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_HeroIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_ItemNun(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_ItemNun_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_DiamondIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_DiamondIcon_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_MoneyTag(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Costlab1(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Costlab1_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Costlan2(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_Costlan2_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_Frambtn(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_Frambtn_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion
    const string PrefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProduct";

    /// <summary>
    /// Instantiates without a parent, so the caller must place the result in the hierarchy. Falls
    /// back to AddComponent when the prefab lacks the script.
    /// </summary>
    public static TemplateProduct Create()
    {
        GameObject ResPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject go = GameObject.Instantiate(ResPrefab) as GameObject;
        TemplateProduct product = go.GetComponent<TemplateProduct>();
        if (product == null) product = go.AddComponent<TemplateProduct>();
        return product;
    }

    /// <summary>
    /// Registers this template at UIDefine.UI_DEPTH.TEMPLATE with the base class.
    /// </summary>
    public TemplateProduct() : base(UIDefine.UI_DEPTH.TEMPLATE) { }
    protected override void OnSafeStart()
    {
        if (goldPurchaseModule != null)
            FillModule(goldPurchaseModule);
    }

    /// <summary>
    /// Sets the fixed visibility first, then registers one handler per watched field. "Gold" feeds
    /// two labels: the item count and the hero name.
    /// </summary>
    void FillModule(TCG.GoldPurchaseModule module)
    {
        m_MoneyTag.gameObject.SetActive(false);
        m_DiamondIcon.gameObject.SetActive(true);
        m_MonthRewardCard.gameObject.SetActive(false);
        RespondData_HeroIcon(module, "Type", (TCG.ViewHandlerArgs<UISprite> args) =>
        {
            // The sprite name is "2" followed by the Type value, so a Type of 3 selects the sprite
            // "23".
            args.target.spriteName = "2" + args.updateData.Value.ToString();
        });
        RespondData_Costlab1(module, "RMB", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            // Pins the label's x to 9.9 and keeps its y and z.
            args.target.transform.localPosition = new Vector3(9.9f, args.target.transform.localPosition.y, args.target.transform.localPosition.z);
            args.target.text = args.updateData.Value.ToString();
            // Colours the price red when the player's m_nRmb is below it. With 50 held and a price
            // of 60 the label is red; with 60 held it stays white.
            args.target.color = Globals.Instance.m_userData.m_nRmb < (int)args.updateData.Value ? Color.red : Color.white;
        });
        RespondData_ItemNun(module, "Gold", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            args.target.text = args.updateData.Value.ToString();
        });
        RespondData_HeroName(module, "Gold", (TCG.ViewHandlerArgs<UILabel> args) =>
        {
            // Appends the text of message 1518 to the gold amount.
            args.target.text = args.updateData.Value.ToString() + MessageManager.Instance.GetMessageInfo(1518);
        });
        RespondButtonClick(gameObject, (GameObject btn) =>
        {
            // Setting transform.parent keeps the world transform. Scale and local position are
            // therefore reset to put the detail panel at the root's origin at unit size before
            // Init hands it the module.
            TemplateProductDetail item = TemplateProductDetail.Create();
            item.transform.parent = GameObject.Find("/UI Root").transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.Init(module);
        });
    }
}
