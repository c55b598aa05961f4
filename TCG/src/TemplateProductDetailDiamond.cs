/*
 * Shows the detail panel for one deposit product as a template UI and wires its buttons to
 * purchases. Create instantiates the prefab and attaches this component, and Init stores the
 * DepositModule. OnSafeStart then fills the panel from that module and sets the fixed texts, so
 * Init must run before the component starts. Child widgets are reached through lazy properties
 * that resolve a hierarchy path once and keep the result in a name-keyed cache of weak references.
 * FillModule picks one of three layouts from the module and hands labels to the base class's
 * RespondData, together with a module field name and a handler that writes the text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TCG;

/// <summary>
/// Template component registered under ITemplateProductDetailDiamond via BindInterface; all of its
/// widget paths are relative to the transform of the object it is attached to.
/// </summary>
[BindInterface(typeof(ITemplateProductDetailDiamond))]
public class TemplateProductDetailDiamond : TemplateBase
{
    /// <summary>
    /// Exposes the cache used by both searchComponent overloads; its keys are the property names,
    /// not the paths.
    /// </summary>
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
    /// <summary>
    /// Each widget property repeats the lookup on every get. That costs a dictionary hit while the
    /// cached target is alive and a FindChild walk otherwise; a path that does not exist makes the
    /// getter throw.
    /// </summary>
    public virtual GameObject m_MonthRewardCard { get { return searchComponent("m_MonthRewardCard", m_MonthRewardCard_PATH); } }
    public virtual UISprite m_MonthIcon { get { return searchComponent<UISprite>("m_MonthIcon", m_MonthIcon_PATH); } }
    public virtual UISprite m_MonthRare { get { return searchComponent<UISprite>("m_MonthRare", m_MonthRare_PATH); } }
    public virtual UILabel m_MonthNum { get { return searchComponent<UILabel>("m_MonthNum", m_MonthNum_PATH); } }
    public virtual UISprite m_MonthIconIm { get { return searchComponent<UISprite>("m_MonthIconIm", m_MonthIconIm_PATH); } }
    public virtual UISprite m_MonthRareIm { get { return searchComponent<UISprite>("m_MonthRareIm", m_MonthRareIm_PATH); } }
    public virtual UILabel m_MonthNumIm { get { return searchComponent<UILabel>("m_MonthNumIm", m_MonthNumIm_PATH); } }
    public virtual GameObject m_ThirdPayMent { get { return searchComponent("m_ThirdPayMent", m_ThirdPayMent_PATH); } }
    public virtual UILabel m_LabelActivity { get { return searchComponent<UILabel>("m_LabelActivity", m_LabelActivity_PATH); } }
    public virtual GameObject m_Back { get { return searchComponent("m_Back", m_Back_PATH); } }
    public virtual UILabel m_Name { get { return searchComponent<UILabel>("m_Name", m_Name_PATH); } }
    public virtual GameObject m_Normal { get { return searchComponent("m_Normal", m_Normal_PATH); } }
    public virtual UISprite m_Icon { get { return searchComponent<UISprite>("m_Icon", m_Icon_PATH); } }
    public virtual UISprite m_Rare { get { return searchComponent<UISprite>("m_Rare", m_Rare_PATH); } }
    public virtual UILabel m_Num { get { return searchComponent<UILabel>("m_Num", m_Num_PATH); } }
    public virtual GameObject m_NormalPayment { get { return searchComponent("m_NormalPayment", m_NormalPayment_PATH); } }
    public virtual UISprite m_BuyByRmb { get { return searchComponent<UISprite>("m_BuyByRmb", m_BuyByRmb_PATH); } }
    public virtual UISprite m_BuyByGold { get { return searchComponent<UISprite>("m_BuyByGold", m_BuyByGold_PATH); } }
    public virtual UILabel m_RmbNum { get { return searchComponent<UILabel>("m_RmbNum", m_RmbNum_PATH); } }
    public virtual UISprite m_RmbIcon { get { return searchComponent<UISprite>("m_RmbIcon", m_RmbIcon_PATH); } }
    public virtual UILabel m_MoneyTag { get { return searchComponent<UILabel>("m_MoneyTag", m_MoneyTag_PATH); } }
    public virtual UILabel m_GoldNum { get { return searchComponent<UILabel>("m_GoldNum", m_GoldNum_PATH); } }
    /// <summary>
    /// Resolves the same node as m_NormalPayment, but as its UIGrid and under a different cache
    /// key, so the two hold separate entries.
    /// </summary>
    public virtual UIGrid m_BtnGrid { get { return searchComponent<UIGrid>("m_BtnGrid", m_BtnGrid_PATH); } }
    public virtual UILabel m_Description { get { return searchComponent<UILabel>("m_Description", m_Description_PATH); } }
    public virtual UISprite BuyByOther { get { return searchComponent<UISprite>("BuyByOther", BuyByOther_PATH); } }
    public virtual UISprite m_Piece { get { return searchComponent<UISprite>("m_Piece", m_Piece_PATH); } }
    public virtual GameObject m_TipBtn { get { return searchComponent("m_TipBtn", m_TipBtn_PATH); } }
    public virtual UIProgressBar m_progress { get { return searchComponent<UIProgressBar>("m_progress", m_progress_PATH); } }

    /// <summary>
    /// Paths are searched below this component's transform, so renaming or moving a node in the
    /// prefab requires changing the matching constant here.
    /// </summary>
    private const string m_MonthRewardCard_PATH = "MainWidget/MonthRewardCard";
    private const string m_MonthIcon_PATH = "MainWidget/MonthRewardCard/IconMonth";
    private const string m_MonthRare_PATH = "MainWidget/MonthRewardCard/RareMonth";
    private const string m_MonthNum_PATH = "MainWidget/MonthRewardCard/NumMonth";
    private const string m_MonthIconIm_PATH = "MainWidget/MonthRewardCard/IconIm";
    private const string m_MonthRareIm_PATH = "MainWidget/MonthRewardCard/Rare";
    private const string m_MonthNumIm_PATH = "MainWidget/MonthRewardCard/NumIm";
    private const string m_ThirdPayMent_PATH = "MainWidget/BtnGridThirdPayment";
    private const string m_LabelActivity_PATH = "MainWidget/LabelActivity";
    private const string m_Back_PATH = "MainWidget/BackBtn";
    private const string m_Name_PATH = "MainWidget/Name";
    private const string m_Normal_PATH = "MainWidget/Normal";
    private const string m_Icon_PATH = "MainWidget/Normal/Icon";
    private const string m_Rare_PATH = "MainWidget/Normal/Rare";
    private const string m_Num_PATH = "MainWidget/Normal/Num";
    private const string m_NormalPayment_PATH = "MainWidget/BtnGridNormal";
    private const string m_BuyByRmb_PATH = "MainWidget/BtnGridNormal/BuyByRMB";
    private const string m_BuyByGold_PATH = "MainWidget/BtnGridNormal/BuyByGold";
    private const string m_RmbNum_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Num";
    private const string m_RmbIcon_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Icon";
    private const string m_MoneyTag_PATH = "MainWidget/BtnGridNormal/BuyByRMB/Money";
    private const string m_GoldNum_PATH = "MainWidget/BtnGridNormal/BuyByGold/Num";
    private const string m_BtnGrid_PATH = "MainWidget/BtnGridNormal";
    private const string m_Description_PATH = "MainWidget/Descriton";
    private const string BuyByOther_PATH = "MainWidget/BtnGridNormal/BuyByOther";
    private const string m_Piece_PATH = "MainWidget/Piece";
    private const string m_TipBtn_PATH = "MainWidget/TipBtn";
    private const string m_progress_PATH = "MainWidget/Slider";
	
    /// <summary>
    /// Weak references let a cached widget be collected without this cache keeping it alive; the
    /// lookups treat a collected target as a miss and search again.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    /// <summary>
    /// Passes the template depth to TemplateBase; nothing else happens at construction, so no
    /// widget is resolved until it is first accessed.
    /// </summary>
    public TemplateProductDetailDiamond()
      : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    /// <summary>
    /// Returns component T on the child at path, using name as the cache key.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object retObj = null;
        WeakReference wr;
        // TryGetValue leaves wr null when name was never cached, which sends the call into the
        // search branch.
        componentCache.TryGetValue(name, out wr);
        if (null == wr || null == wr.Target)
        {
            // If FindChild finds nothing it returns null and the chained call throws. If the node
            // exists without a T, GetComponent yields null, a weak reference to null is stored,
            // and every later call searches again.
            var tmpObj = transform.FindChild(path).GetComponent<T>(); ;
            retObj = tmpObj;
            wr = new WeakReference(retObj);
            componentCache[name] = wr;
        }
        else
        {
            // The cast succeeds only while each name is always requested with the same T;
            // requesting a cached name with another type throws InvalidCastException.
            retObj = (T)wr.Target;
        }
        return (T)retObj;
    }
    /// <summary>
    /// Same caching as the generic overload, but returns the child's GameObject itself rather than
    /// a component on it.
    /// </summary>
    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object retObj = null;
        WeakReference wr;
        componentCache.TryGetValue(name, out wr);
        if (null == wr || null == wr.Target)
        {
            var tmpObj = transform.FindChild(path).gameObject;
            retObj = tmpObj;
            wr = new WeakReference(retObj);
            componentCache[name] = wr;
        }
        else
        {
            retObj = (GameObject)wr.Target;
        }
        return (GameObject)retObj;
    }
	


    /// <summary>
    /// Each RespondData_ helper only forwards its widget's path to the base RespondData&lt;T&gt;,
    /// along with the data module, the field name to watch, and the handler that receives the
    /// widget in args.target.
    /// </summary>
    private void RespondData_MonthIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_MonthIcon_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_MonthRare(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_MonthRare_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_MonthNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_MonthNum_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_MonthIconIm(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_MonthIconIm_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_MonthRareIm(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_MonthRareIm_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_MonthNumIm(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_MonthNumIm_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_LabelActivity(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_LabelActivity_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_Name(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Name_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_Icon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_Icon_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_Rare(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_Rare_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_Num(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Num_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_BuyByRmb(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_BuyByRmb_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_BuyByGold(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_BuyByGold_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_RmbNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_RmbNum_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_RmbIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_RmbIcon_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_MoneyTag(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_MoneyTag_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_GoldNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_GoldNum_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_BtnGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder) { RespondData<UIGrid>(m_BtnGrid_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_Description(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Description_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_BuyByOther(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(BuyByOther_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_Piece(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_Piece_PATH, interestDataMdl, interestDataField, responder); }
    private void RespondData_progress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder) { RespondData<UIProgressBar>(m_progress_PATH, interestDataMdl, interestDataField, responder); }

    // 创建UI
    private const string prefabPath = "Prefab/UI/TemplateUI/Purchase/TemplateProductDetail";
    /// <summary>
    /// Set by Init and read only in OnSafeStart; it stays null if Init is never called, and
    /// FillModule then fails on its first module access.
    /// </summary>
    TCG.DepositModule diamondPurchaseModule;
    /// <summary>
    /// Factory for the panel: the caller gets the component back and must still call Init before
    /// the object starts.
    /// </summary>
    public static TemplateProductDetailDiamond Create()
    {
        // LoadObject returns the prefab asset; Instantiate produces the scene copy that this
        // component controls.
        var srcPrefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(prefabPath);
        var prefabGO = GameObject.Instantiate(srcPrefab) as GameObject;

        //预制体只挂载UI脚本
        var templateUI = prefabGO.GetComponent<TemplateProductDetailDiamond>();
        // Reuses the component if the prefab already carries it, so a second copy is never added.
        if (templateUI == null) templateUI = prefabGO.AddComponent<TemplateProductDetailDiamond>();

        return templateUI;
    }

    /// <summary>
    /// Only stores the module; no widget is touched until OnSafeStart.
    /// </summary>
    public void Init(TCG.DepositModule model)
    {
        diamondPurchaseModule = model;
    }

    GameObject m_diamondGmObj;
    /// <summary>
    /// Runs the data binding with the module stored by Init, then writes the fixed message texts.
    /// </summary>
    protected override void OnSafeStart()
    {
        FillModule(diamondPurchaseModule);
        InitLab();
    }
    /// <summary>
    /// 初始化提示话术
    /// </summary>
    void InitLab()
    {
        // Each label gets a message looked up by numeric id from MessageManager. These reads use
        // MGUtility.GetCompt with a path rather than the cached properties, so they bypass
        // componentCache.
        var introTrans = MGUtility.GetCompt<UILabel>(gameObject, m_Description_PATH);
        introTrans.text = MessageManager.Instance.GetMessageInfo(2945);

        // The two month-card labels have no property or path constant, so their paths are written
        // inline.
        var medalTrans = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/MonthRewardCard/Label");
        medalTrans.text = MessageManager.Instance.GetMessageInfo(2946);

        var medalTrans2 = MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/MonthRewardCard/Label2");
        medalTrans2.text = MessageManager.Instance.GetMessageInfo(2947);
    }

    /// <summary>
    /// Sets payment button visibility, chooses one of three layouts (month card, shop card or
    /// normal), then wires the back and purchase buttons and the price and name labels.
    /// </summary>
    void FillModule(TCG.DepositModule module)
    {
        // Of the payment buttons under BtnGridNormal, only BuyByKR ends up visible. MoneyTag is
        // activated but sits under BuyByRMB, which is deactivated, so Unity does not show it.
        m_RmbIcon.gameObject.SetActive(false);
        m_MoneyTag.gameObject.SetActive(true);
        m_RmbIcon.gameObject.SetActive(false);
        m_BuyByRmb.gameObject.SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByAliPay").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByQQ").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByKR").SetActive(true);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByNormal").SetActive(false);
        MGUtility.GetObj(gameObject, "MainWidget/BtnGridNormal/BuyByIOS").SetActive(false);
        // rebacknum is used as an activity ID. When it is positive, the activity label shows
        // message 1501 formatted with that activity's Var and RewardNum1; otherwise the label
        // keeps the active state the prefab gives it.
        if (module.rebacknum.Value > 0)
        {
            m_LabelActivity.gameObject.SetActive(true);
            ActivityMgr.ActivityData mActiveItem = Globals.Instance.m_ActivityMgr.mActivityClasses.GetActiveActivityByID(module.rebacknum.Value);
            m_LabelActivity.text = string.Format(MessageManager.Instance.GetMessageInfo(1501), mActiveItem.Activity.Var, mActiveItem.Activity.RewardNum1);
        }

        //月卡特殊处理
        if (module.IsMonthRewardCard)
        {
            // Month-card layout: hides m_Normal, shows the month card and sets both icons to
            // sprite "07".
            m_Normal.gameObject.SetActive(false);
            m_MonthRewardCard.gameObject.SetActive(true);
            m_MonthIconIm.spriteName = "07";
            m_MonthIcon.spriteName = "07";
            // Both month labels are tied to the module's "RMB" field; this one prints the pushed
            // value, so a value of 30 shows "x 30".
            RespondData_MonthNumIm(module, "RMB", (args) =>
            {
                args.target.text = "x " + args.updateData.Value;
            });
            // This label ignores updateData and instead reads RMB from the module's
            // MonthRewardModule, casting dataMdl back to DepositModule.
            RespondData_MonthNum(module, "RMB", (args) =>
            {
                args.target.text = "x " + ((DepositModule)args.dataMdl).MonthRewardModule.RMB.Value;
            });
        }
        else if (module.shopCardId.Value > 0)
        {
            // Shop-card layout: keeps m_Normal but hides the separate MainWidget/Icon node, m_Icon
            // and m_Name, and uses m_Num for the card name.
            m_Normal.gameObject.SetActive(true);
            m_MonthRewardCard.gameObject.SetActive(false);
            GameObject iconObj = MGUtility.GetObj(gameObject, "MainWidget/Icon");
            iconObj.SetActive(false);
            m_Icon.gameObject.SetActive(false);
            m_Name.gameObject.SetActive(false);
            

            ShopCardInfo cardInfo = null;
            // The name is shown only when StaticData.ms_shopcardbagDic has an entry for
            // shopCardId; otherwise m_Num keeps its prefab text.
            StaticData.ms_shopcardbagDic.TryGetValue(module.shopCardId.Value, out cardInfo);
            if (cardInfo != null)
            {
                m_Num.text = cardInfo.Name;
            }
        }
        else 
        {
            // Normal layout for any other product: icon sprite "07" and a count label bound to
            // "RMB", shown as "x " plus the value.
            m_Normal.gameObject.SetActive(true);
            m_MonthRewardCard.gameObject.SetActive(false);
            m_Icon.spriteName = "07";
            RespondData_Num(module, "RMB", (args) =>
            {
                args.target.text = "x " + args.updateData.Value;
            });
        }

        // OnCloseClick comes from the base class.
        RespondButtonClick(m_Back.gameObject, OnCloseClick);

        // Handlers are registered for the Alipay and QQ buttons even though both were hidden
        // above; the QQ button requests DEPOSIT_CHANNEL_Wechat. Each purchase destroys the panel
        // in its completion callback.
        RespondButtonClick("MainWidget/BtnGridNormal/BuyByAliPay", (btn) =>
        {
            module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_Alipay, () =>
            {
                Destroy(gameObject);
            });
        });
        RespondButtonClick("MainWidget/BtnGridNormal/BuyByQQ", (btn) =>
        {
            module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_Wechat, () =>
            {
                Destroy(gameObject);
            });
        });
        RespondButtonClick("MainWidget/BtnGridNormal/BuyByNormal", (btn) =>
        {
        });
        // BuyByKR is the only payment button left visible. It buys through DEPOSIT_CHANNEL_KREDG
        // and destroys the panel once Purchase invokes its callback.
        RespondButtonClick("MainWidget/BtnGridNormal/BuyByKR", (btn) =>
        {
            module.Purchase(PurchaseMgr.ChannelType.DEPOSIT_CHANNEL_KREDG, () =>
            {
                Destroy(gameObject);
            });
        });

        // The price label at MainWidget/Num has no property; it is bound to the module's "Money"
        // field by path.
        RespondData<UILabel>("MainWidget/Num", module,"Money", (args) =>
        {
            string moneyType = string.Empty;
                moneyType = "₩";
            // The cast applies before the multiplication, so the value is truncated to an int and
            // then scaled by 0.01: a Money of 150000 shows "₩1500".
            args.target.text = moneyType + (int)args.updateData.Value*0.01f;
        });
        // The name label is bound to "RMB", but its handler ignores the value and always sets
        // message 1517.
        RespondData_Name(module, "RMB", (args) =>
        {
            args.target.text = MessageManager.Instance.GetMessageInfo(1517);
        });

    }
}
