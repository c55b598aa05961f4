/*
 * Builds a product detail popup from a prefab and drives it from a GoldPurchaseModule. Create
 * clones the prefab and returns its TemplateProductDetail component. Init stores the module, and
 * OnSafeStart later hands it to FillModule, so Init has to run before the start callback for any
 * binding to happen. Child widgets are reached through properties that resolve a fixed child path
 * once and keep the result in componentCache under the property's name. FillModule sets which
 * button groups are visible, wires the back and buy clicks, and registers handlers that write
 * module fields into labels through the base RespondData.
 */
using System.Collections.Generic;
using UnityEngine;
using TCG;

[BindInterface(typeof(ITemplateProductDetail))]
public class TemplateProductDetail : TemplateBase
{
    /// <summary>
    /// Keyed by property name, not by path, so two properties on the same path (m_NormalPayment and
    /// m_BtnGrid) hold separate entries.
    /// </summary>
    private Dictionary<string, Object> _componentCache = new Dictionary<string, Object>();

    public TemplateProductDetail() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }
    
    public virtual Dictionary<string, Object> componentCache
    {
        get { return _componentCache; }
    }

    #region UIPath
    private const string m_Back_PATH = "MainWidget/BackBtn";
    public virtual GameObject m_Back
    {
        get { return searchComponent("m_Back", m_Back_PATH); }
    }

    private const string m_Name_PATH = "MainWidget/Name";
    public virtual UILabel m_Name
    {
        get { return searchComponent<UILabel>("m_Name", m_Name_PATH); }
    }

    private const string m_Normal_PATH = "MainWidget/Normal";
    public virtual GameObject m_Normal
    {
        get { return searchComponent("m_Normal", m_Normal_PATH); }
    }

    private const string m_Icon_PATH = "MainWidget/Normal/Icon";
    public virtual UISprite m_Icon
    {
        get { return searchComponent<UISprite>("m_Icon", m_Icon_PATH); }
    }

    private const string m_Rare_PATH = "MainWidget/Normal/Rare";
    public virtual UISprite m_Rare
    {
        get { return searchComponent<UISprite>("m_Rare", m_Rare_PATH); }
    }

    private const string m_Num_PATH = "MainWidget/Normal/Num";
    public virtual UILabel m_Num
    {
        get { return searchComponent<UILabel>("m_Num", m_Num_PATH); }
    }

    /// <summary>
    /// Same child as m_BtnGrid: this property yields the GameObject, while m_BtnGrid yields its
    /// UIGrid.
    /// </summary>
    private const string m_NormalPayment_PATH = "MainWidget/BtnGridNormal";
    public virtual GameObject m_NormalPayment
    {
        get { return searchComponent("m_NormalPayment", m_NormalPayment_PATH); }
    }

    private const string m_BuyByRmb_PATH = "MainWidget/BtnGridNormal/BuyByRMB";
    public virtual UISprite m_BuyByRmb
    {
        get { return searchComponent<UISprite>("m_BuyByRmb", m_BuyByRmb_PATH); }
    }

    private const string m_BuyByGold_PATH = "MainWidget/BtnGridNormal/BuyByGold";
    public virtual UISprite m_BuyByGold
    {
        get { return searchComponent<UISprite>("m_BuyByGold", m_BuyByGold_PATH); }
    }

    private const string m_RmbNum_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Num";
    public virtual UILabel m_RmbNum
    {
        get { return searchComponent<UILabel>("m_RmbNum", m_RmbNum_PATH); }
    }

    private const string m_RmbIcon_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Icon";
    public virtual UISprite m_RmbIcon
    {
        get { return searchComponent<UISprite>("m_RmbIcon", m_RmbIcon_PATH); }
    }

    private const string m_MoneyTag_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Money";
    public virtual UILabel m_MoneyTag
    {
        get { return searchComponent<UILabel>("m_MoneyTag", m_MoneyTag_PATH); }
    }

    private const string m_GoldNum_PATH = "MainWidget/BtnGridNormal/BuyByGold/Num";
    public virtual UILabel m_GoldNum
    {
        get { return searchComponent<UILabel>("m_GoldNum", m_GoldNum_PATH); }
    }

    private const string m_BtnGrid_PATH = "MainWidget/BtnGridNormal";
    public virtual UIGrid m_BtnGrid
    {
        get { return searchComponent<UIGrid>("m_BtnGrid", m_BtnGrid_PATH); }
    }

    private const string m_Description_PATH = "MainWidget/Descriton";
    public virtual UILabel m_Description
    {
        get { return searchComponent<UILabel>("m_Description", m_Description_PATH); }
    }

    private const string BuyByOther_PATH = "MainWidget/BtnGridNormal/BuyByOther";
    public virtual UISprite BuyByOther
    {
        get { return searchComponent<UISprite>("BuyByOther", BuyByOther_PATH); }
    }

    private const string m_Piece_PATH = "MainWidget/Piece";
    public virtual UISprite m_Piece
    {
        get { return searchComponent<UISprite>("m_Piece", m_Piece_PATH); }
    }

    private const string m_TipBtn_PATH = "MainWidget/TipBtn";
    public virtual GameObject m_TipBtn
    {
        get { return searchComponent("m_TipBtn", m_TipBtn_PATH); }
    }

    private const string m_progress_PATH = "MainWidget/Slider";
    public virtual UIProgressBar m_progress
    {
        get { return searchComponent<UIProgressBar>("m_progress", m_progress_PATH); }
    }
    #endregion

    #region CACHE
    /// <summary>
    /// Returns the cached component for name, or finds the child at path below this transform,
    /// takes its T component and stores it. The null test compares references, so any stored entry
    /// is reused as it is. A stored null (the child exists but has no T) triggers a fresh search on
    /// the next call. If no child exists at path, FindChild yields null and the GetComponent call
    /// throws.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        Object component = null;
        componentCache.TryGetValue(name, out component);

        if (object.Equals(null, component))
        {
            component = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = component;
        }

        return (T)(object)component;
    }

    /// <summary>
    /// Same cache rules as the generic lookup, but the child's GameObject is stored instead of a
    /// component. A missing path throws on the .gameObject access.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        Object component = null;
        componentCache.TryGetValue(name, out component);

        if (object.Equals(null, component))
        {
            component = transform.FindChild(path).gameObject;
            componentCache[name] = component;
        }

        return (GameObject)(object)component;
    }
    #endregion

    #region Respond
    /// <summary>
    /// Each wrapper passes the path constant of one widget, plus the data module, field name and
    /// handler, to the base RespondData, so callers pick a widget by method name instead of by
    /// path.
    /// </summary>
    private void RespondData_Name(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Name_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Icon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_Icon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Rare(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_Rare_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Num(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Num_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BuyByRmb(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BuyByRmb_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BuyByGold(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_BuyByGold_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_RmbNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_RmbNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_RmbIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_RmbIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_MoneyTag(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_GoldNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_GoldNum_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BtnGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_BtnGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Description(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData<UILabel>(m_Description_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_BuyByOther(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(BuyByOther_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_Piece(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_Piece_PATH, interestDataMdl, interestDataField, responder);
    }
    private void RespondData_progress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
    {
        RespondData<UIProgressBar>(m_progress_PATH, interestDataMdl, interestDataField, responder);
    }
    #endregion

    private const string prefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProductDetail";

    /// <summary>
    /// Loads the prefab through GameDataManager, clones it, and returns the TemplateProductDetail
    /// on the clone, adding one if the prefab lacks it. The clone is created without a parent, so
    /// the caller must place it.
    /// </summary>
    public static TemplateProductDetail Create()
    {
        GameObject loadedAsset = GameDataManager.Instance.LoadObject<GameObject>(prefabPath);

        GameObject gameObject = Object.Instantiate(loadedAsset) as GameObject;
        TemplateProductDetail instance = gameObject.GetComponent<TemplateProductDetail>();
        if (instance == null) instance = gameObject.AddComponent<TemplateProductDetail>();

        return instance;
    }

    private TCG.GoldPurchaseModule goldPurchaseModule;
    /// <summary>
    /// Only stores the module; the UI is filled later in OnSafeStart.
    /// </summary>
    public void Init(GoldPurchaseModule model)
    {
        goldPurchaseModule = model;
    }
 
    public void FillModule(GoldPurchaseModule module)
    {

        // Resets visibility before binding: the normal panel, the payment grid and the RMB icon
        // are shown, and the money tag label is hidden.
        m_NormalPayment.SetActive(true);
        m_RmbIcon.gameObject.SetActive(true);
        m_Normal.gameObject.SetActive(true);
        m_MoneyTag.gameObject.SetActive(false);
        m_RmbIcon.gameObject.SetActive(true);

        // The BuyByIOS and BuyByKR buttons are looked up by path on each call rather than through
        // the cache, and are hidden.
        MGUtility.GetObj(this.gameObject, "MainWidget/BtnGridNormal/BuyByIOS").SetActive(false);
        MGUtility.GetObj(this.gameObject, "MainWidget/BtnGridNormal/BuyByKR").SetActive(false);
        m_BuyByRmb.gameObject.SetActive(true);

        // Fixed sprite name for the product icon; no binding in this method changes it later.
        m_Icon.spriteName = "05";

        // The back button is routed to the base class's OnCloseClick.
        RespondButtonClick(m_Back.gameObject, OnCloseClick);
        RespondButtonClick(m_BuyByRmb.gameObject, (btn) =>
        {
            // Affordability check: with m_nRmb at 50 and a price of 100, 50 < 100 takes the
            // shortfall branch. With a balance of exactly 100 the purchase goes ahead, since the
            // test is strict.
            if (Globals.Instance.m_userData.m_nRmb < module.RMB.Value)
            {
                
                // The confirm dialog appears only when the global pay-enable value is nonzero. Its
                // confirm callback sets tabIdx of the purchase module to 1.
                int iret = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.IS_ENABLE_PAY);
                if (iret != 0)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 1505, () =>
                    {
                        Singleton<PurchaseMgr>.Instance.purchaseModule.tabIdx.Value = 1;
                    }, null);
                }
                // The popup is destroyed on every shortfall, whether or not a dialog was shown, so
                // the confirm callback cannot rely on this template still existing.
                Destroy(this.gameObject);
            }
            else
            {
                // With enough balance the purchase is handed to the module, and the popup stays
                // open.
                module.Purchase();
            }
        });
      

        // The text shows module.RMB.Value, but the colour compares the balance against the
        // update's value. With a balance of 80 and an update of 100 the text turns red; at 100 or
        // more it is white. The cast expects the value to unbox as int.
        RespondData_RmbNum(module, "RMB", (args) =>
        {
            args.target.text = module.RMB.Value.ToString();
            args.target.color = Globals.Instance.m_userData.m_nRmb < (int)args.updateData.Value ?  Color.red : Color.white;
            

        });

        // Bound to Gold only so a change triggers a refresh; the text is a fixed message and
        // ignores the update value.
        RespondData_Name(module, "Gold", (args) => {
            args.target.text = MessageManager.Instance.GetMessageInfo(1515);
        });
        // Passes no field name, and the text is a fixed message that does not depend on module
        // data.
        RespondData_Description(module, null, (args) => {
            args.target.text = MessageManager.Instance.GetMessageInfo(1516);
        });

        // Shows the gold amount with a prefix, e.g. 500 becomes "x 500".
        RespondData_Num(module, "Gold", (args) => {
            args.target.text = "x " + args.updateData.Value.ToString();
        });

        // Calls the base RespondData directly because this label has no cached property. Each
        // delivered RMB value also turns on the MainWidget/Icon object.
        this.RespondData<UILabel>("MainWidget/Num", module, "RMB", (args) => {
            args.target.text = args.updateData.Value.ToString();
            MGUtility.GetObj(this.gameObject, "MainWidget/Icon").SetActive(true);
        });

      
    }

    /// <summary>
    /// FillModule runs only when Init supplied a module before start; the button captions below are
    /// set either way.
    /// </summary>
    protected override void OnSafeStart()
    {
        if (goldPurchaseModule != null)
        {
            FillModule(goldPurchaseModule);
        }

        // Looked up by path on each start rather than cached. The BuyByIOS and BuyByNormal labels
        // get the same message id.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnGridNormal/BuyByRMB/Label").text = MessageManager.Instance.GetMessageInfo(157);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnGridNormal/BuyByIOS/Label").text = MessageManager.Instance.GetMessageInfo(2951);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/BtnGridNormal/BuyByNormal/Label").text = MessageManager.Instance.GetMessageInfo(2951);
    }
}
