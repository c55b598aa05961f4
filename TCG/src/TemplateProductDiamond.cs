/*
 * Builds one purchasable diamond entry from a prefab and binds its labels and icons to a
 * DepositModule. Child widgets are resolved by path and held in componentCache through weak
 * references, so a collected target is looked up again. OnSafeStart passes the stored module, if
 * there is one, to FillModule. FillModule toggles the month card and the diamond icon, registers
 * value handlers through the base RespondData, and makes a click on the whole entry open a
 * TemplateProductDetailDiamond popup for the same module.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterface(typeof(ITemplateProduct))]
public class TemplateProductDiamond : TemplateBase
{
    /// <summary>
    /// Values are WeakReference objects, so the cache itself does not keep a component alive;
    /// lookups treat a dead target like a missing entry.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplateProductDiamond() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    public virtual Dictionary<string, WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    #region UIPath
    private const string m_HeroName_PATH = "HeroName";
    public virtual UILabel m_HeroName
    {
        get { return searchComponent<UILabel>("m_HeroName", m_HeroName_PATH); }
    }

    private const string m_HeroIcon_PATH = "HeroIcon";
    public virtual UISprite m_HeroIcon
    {
        get { return searchComponent<UISprite>("m_HeroIcon", m_HeroIcon_PATH); }
    }

    private const string m_ItemNun_PATH = "ItemNun";
    public virtual UILabel m_ItemNun
    {
        get { return searchComponent<UILabel>("m_ItemNun", m_ItemNun_PATH); }
    }

    private const string m_Cost1_PATH = "CostGrid/Cost1";
    public virtual GameObject m_Cost1
    {
        get { return searchComponent("m_Cost1", m_Cost1_PATH); }
    }

    private const string m_DiamondIcon_PATH = "CostGrid/Cost1/Icon";
    public virtual UISprite m_DiamondIcon
    {
        get { return searchComponent<UISprite>("m_DiamondIcon", m_DiamondIcon_PATH); }
    }

    private const string m_MoneyTag_PATH = "CostGrid/Cost1/Money";
    public virtual UILabel m_MoneyTag
    {
        get { return searchComponent<UILabel>("m_MoneyTag", m_MoneyTag_PATH); }
    }

    private const string m_Cost2_PATH = "CostGrid/Cost2";
    public virtual GameObject m_Cost2
    {
        get { return searchComponent("m_Cost2", m_Cost2_PATH); }
    }

    private const string m_Cost3_PATH = "CostGrid/Cost3";
    public virtual GameObject m_Cost3
    {
        get { return searchComponent("m_Cost3", m_Cost3_PATH); }
    }

    private const string m_Costlab1_PATH = "CostGrid/Cost1/HeroCost";
    public virtual UILabel m_Costlab1
    {
        get { return searchComponent<UILabel>("m_Costlab1", m_Costlab1_PATH); }
    }

    private const string m_Costlan2_PATH = "CostGrid/Cost3/HeroCost";
    public virtual UILabel m_Costlan2
    {
        get { return searchComponent<UILabel>("m_Costlan2", m_Costlan2_PATH); }
    }

    private const string m_Frambtn_PATH = "Fram";
    public virtual UISprite m_Frambtn
    {
        get { return searchComponent<UISprite>("m_Frambtn", m_Frambtn_PATH); }
    }

    private const string m_IconFram_PATH = "IconFram";
    public virtual GameObject m_IconFram
    {
        get { return searchComponent("m_IconFram", m_IconFram_PATH); }
    }

    private const string m_MonthRewardCard_PATH = "MonthReward";
    public virtual GameObject m_MonthRewardCard
    {
        get { return searchComponent("m_MonthRewardCard", m_MonthRewardCard_PATH); }
    }

    #endregion

    #region CACHE
    /// <summary>
    /// Rebuilds the entry when there is none or its target is gone, and otherwise casts the live
    /// target. The null tests compare references only. A path absent under this transform makes
    /// FindChild return null, and the GetComponent call then throws. A child without T stores a
    /// weak reference to null, which is searched again on the next call.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object component = null;
        WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            component = transform.FindChild(path).GetComponent<T>();
            reference = new WeakReference(component);
            componentCache[name] = reference;
        }
        else
        {
            component = (T)reference.Target;
        }
        return (T)(object)component;
    }
    /// <summary>
    /// Same lookup rules, but for the child's GameObject instead of a component.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component = null;
        WeakReference reference;
        componentCache.TryGetValue(name, out reference);
        if (object.Equals(null, reference) || object.Equals(null, reference.Target))
        {
            component = transform.FindChild(path).gameObject;
            reference = new WeakReference(component);
            componentCache[name] = reference;
        }
        else
        {
            component = reference.Target as GameObject;
        }
        return (GameObject)(object)component;
    }
    #endregion

    #region Respond
    /// <summary>
    /// Each wrapper passes one widget's path constant, together with the module, field and handler,
    /// to the base RespondData.
    /// </summary>
    private void RespondData_HeroName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_HeroName_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_HeroIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_ItemNun(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_ItemNun_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DiamondIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DiamondIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MoneyTag(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Costlab1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Costlab1_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Costlan2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Costlan2_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Frambtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_Frambtn_PATH, interestDataMdl, interestDataField, responder);
    }

    #endregion

    private string[] tempItemName = new string[] { string.Empty, string.Empty, "6480钻送720钻", "3280钻送220钻", "1280钻送70钻", "680钻送20钻", "60钻" };
    private const string PrefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProduct";
    /// <summary>
    /// Loads and clones the product prefab, returning its TemplateProductDiamond and adding one if
    /// the prefab has none.
    /// </summary>
    public static TemplateProductDiamond Create()
    {
        GameObject loadedAsset = GameDataManager.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject gameObject = UnityEngine.Object.Instantiate(loadedAsset) as GameObject;
        TemplateProductDiamond instance = gameObject.GetComponent<TemplateProductDiamond>();
        if (instance == null) instance = gameObject.AddComponent<TemplateProductDiamond>();
        return instance;
    }

    private DepositModule diamondPurchaseModule;
    /// <summary>
    /// FillModule runs only when diamondPurchaseModule has been set before start.
    /// </summary>
    protected override void OnSafeStart()
    {
        if (diamondPurchaseModule != null)
        {
            FillModule(diamondPurchaseModule);
        }
    }

    private void FillModule(DepositModule module)
    {
        // The cost icon is hidden, and the month card marker follows IsMonthRewardCard. Both are
        // set once at fill time, not on later data updates.
        m_DiamondIcon.gameObject.SetActive(false);

        m_MonthRewardCard.gameObject.SetActive(module.IsMonthRewardCard);

        // Triggered by the type field but reads strPayIcon from the module, so the sprite takes
        // that field's current value whenever type changes.
        RespondData_HeroIcon(module, "type", (args) =>
        {
            args.target.spriteName = module.strPayIcon.Value.ToString();
        });
        // Money is divided by 100 for display after a currency sign prefix: 990 gives 9.9 and
        // 120000 gives 1200. The value must unbox as int.
        RespondData_Costlab1(module, "Money", (args) =>
        {
            string rmb = string.Empty;
            rmb = "₩";

            args.target.text = rmb + (int)args.updateData.Value * 0.01f;
        });
        RespondData_ItemNun(module, "RMB", (args) =>
        {
            args.target.text = args.updateData.Value.ToString();
        });
        // Normal products show the RMB amount followed by message 1514, e.g. 60 followed by that
        // text. Month cards show message 1513 alone.
        RespondData_HeroName(module, "RMB", (args) =>
        {
            if (!module.IsMonthRewardCard)
            {
                args.target.text = args.updateData.Value.ToString() + MessageManager.Instance.GetMessageInfo(1514);
            }
            else
            {
                args.target.text = MessageManager.Instance.GetMessageInfo(1513);
            }

        });

        // IsNew and PlusNum have no properties, so they are bound by path as Transforms. IsNew is
        // shown when isnew is above zero.
        this.RespondData<Transform>("IsNew", module, "isnew", (args) =>
        {
            args.target.gameObject.SetActive((int)args.updateData.Value > 0);
        });

        // Zero or negative hides the bonus badge. A positive value makes module.rebacknum an
        // activity id to look up. If no active activity matches, the badge keeps whatever
        // visibility it had.
        this.RespondData<Transform>("PlusNum", module, "rebacknum", (args) =>
        {            
            if ((int)args.updateData.Value <= 0)
            {
                args.target.gameObject.SetActive(false);
            }
            else
            {
                ActivityMgr.ActivityData ac = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(module.rebacknum.Value);
                if (ac != null)
                {
                    args.target.gameObject.SetActive(true);
                    // Message 1501 is used as a format string filled with the activity's Var and
                    // RewardNum1.
                    MGUtility.GetCompt<UILabel>(args.target.gameObject,"Label").text = string.Format(MessageManager.Instance.GetMessageInfo(1501), ac.Activity.Var, ac.Activity.RewardNum1);
                }              
                
            }
                       
        });


        // Clicking anywhere on the entry opens the detail popup. Assigning parent keeps the world
        // transform, so local scale and position are reset to place it at unit scale and the
        // origin under /UI Root. Init then passes the same module.
        RespondButtonClick(this.gameObject, (btn) =>
        {
            var instance = TemplateProductDetailDiamond.Create();
            instance.transform.parent = GameObject.Find("/UI Root").transform;
            instance.transform.localScale = Vector3.one;
            instance.transform.localPosition = Vector3.zero;

            instance.Init(module);
        });
    }
}
