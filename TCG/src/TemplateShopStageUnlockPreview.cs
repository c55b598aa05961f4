/*
 * Shows a preview panel for something that can be unlocked: a description, two titles, a grid of
 * reward cards or items, and gold and diamond buttons that pay for the unlock. Create builds the
 * panel from a prefab and stores the unlock model. Init reads that model to fill the texts and
 * reward grid. OnSafeStart wires the buttons and, when the model also supports buy types, keeps
 * cost labels and grayed states in step with its reactive values. Child widgets are looked up by
 * fixed paths and cached by name through weak references, subscriptions go into the template's
 * Disposable, and a texture list is released on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using TCG;

[BindInterfaceAttribute(typeof(ITemplateShopStageUnlockPreview))]
/// <summary> 
/// TemplateShopStageUnlockPreview 
/// Preview of unlocking, stage or, card item shop
/// </summary> 
public class TemplateShopStageUnlockPreview : TemplateBase
{
    /* Grid */
    private const string m_CardGrid_PATH = "Center/Scroll View/Cards";
    /* Card textures */
    private const string m_Card1_PATH = "Center/Cards/Card1";
    private const string m_Card2_PATH = "Center/Cards/Card2";
    private const string m_Card3_PATH = "Center/Cards/Card3";
    /* Button to draw */
    private const string m_DrawBtn_PATH = "Center/DrawSoulBtn";
    /* Button Text */
    private const string m_NeedNum_PATH = "Center/DrawSoulBtn/NeedNum";
    /* Cost icon */
    private const string m_MoneyIcon_PATH = "Center/DrawSoulBtn/MoneyIcon";
    /* Button to back */
    private const string m_Back_PATH = "BackBtn";
    /* Tips */
    private const string m_Tips_PATH = "Center/Tips";
    /* Cost with gold */
    private const string m_gold_PATH = "Center/gold";
    private const string m_goldIcon_PATH = "Center/gold/Icon";
    private const string m_goldCost_PATH = "Center/gold/Cost";
    /* Cost with diamon */
    private const string m_diamon_PATH = "Center/diamon";
    private const string m_diamonIcon_PATH = "Center/diamon/Icon";
    private const string m_diamonCost_PATH = "Center/diamon/Cost";

    private const string m_description_PATH = "Center/Description";
    private const string m_stageTitle_PATH = "Center/Label01";
    private const string m_rewardTitle_PATH = "Center/Label02";
    private const string m_BigImg_PATH = "Center/BigImg";
    private const string m_MidImg_PATH = "Center/MidImg";
    private const string m_Grid_PATH = "Center/Panel/Grid";

    private const string m_topUpBtn_PATH = "Center/TopUp";

    private const string m_block_PATH = "Center";

    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateShopStageUnlockPreview";
    private const string TemplatePVEReward2 = "Prefab/UI/TemplateUI/MailUI/TemplateMailRewardUI";

    /// <summary>
    /// Creates the texture list and component cache here, before any property lookup can run.
    /// cachedTex is readonly, so this is its only assignment.
    /// </summary>
    public TemplateShopStageUnlockPreview() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
        cachedTex = new List<Texture>();
        _componentCache = new Dictionary<string, WeakReference>();
    }

    /// <summary>
    /// Keys are property names. Each value is a weak reference to a found component or GameObject,
    /// replaced when it is missing or its target was collected.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache;
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
    public virtual UIGrid m_CardGrid { get { return searchComponent<UIGrid>("m_CardGrid", m_CardGrid_PATH); } }      /// <summary> Grid </summary>

    public virtual UITexture m_Card1 { get { return searchComponent<UITexture>("m_Card1", m_Card1_PATH); } }      /// <summary> Card textures </summary>

    public virtual UITexture m_Card2 { get { return searchComponent<UITexture>("m_Card2", m_Card2_PATH); } }  /// <summary> Card textures </summary>

    public virtual UITexture m_Card3 { get { return searchComponent<UITexture>("m_Card3", m_Card3_PATH); } }  /// <summary> Card textures </summary>

    public virtual GameObject m_DrawBtn { get { return searchComponent("m_DrawBtn", m_DrawBtn_PATH); } }    /// <summary> Button to draw </summary>

    public virtual UILabel m_NeedNum { get { return searchComponent<UILabel>("m_NeedNum", m_NeedNum_PATH); } }    /// <summary> Button Text </summary>

    public virtual UISprite m_MoneyIcon { get { return searchComponent<UISprite>("m_MoneyIcon", m_MoneyIcon_PATH); } }    /// <summary> Cost icon </summary>

    public virtual GameObject m_Back { get { return searchComponent("m_Back", m_Back_PATH); } }    /// <summary> Button to back </summary>

    public virtual UILabel m_Tips { get { return searchComponent<UILabel>("m_Tips", m_Tips_PATH); } }    /// <summary> Tips </summary>

	public virtual UISprite m_gold { get { return searchComponent<UISprite>("m_gold", m_gold_PATH); } }   /// <summary> Cost with gold </summary>

    public virtual UISprite m_goldIcon { get { return searchComponent<UISprite>("m_goldIcon", m_goldIcon_PATH); } }
    public virtual UILabel m_goldCost { get { return searchComponent<UILabel>("m_goldCost", m_goldCost_PATH); } }

    public virtual UISprite m_diamon { get { return searchComponent<UISprite>("m_diamon", m_diamon_PATH); } }   /// <summary> Cost with diamon </summary>

    public virtual UISprite m_diamonIcon { get { return searchComponent<UISprite>("m_diamonIcon", m_diamonIcon_PATH); } }
    public virtual UILabel m_diamonCost { get { return searchComponent<UILabel>("m_diamonCost", m_diamonCost_PATH); } }

    public virtual UILabel m_description { get { return searchComponent<UILabel>("m_description", m_description_PATH); } } 
	public virtual UILabel m_stageTitle { get { return searchComponent<UILabel>("m_stageTitle", m_stageTitle_PATH); } } 
	public virtual UILabel m_rewardTitle { get { return searchComponent<UILabel>("m_rewardTitle", m_rewardTitle_PATH); } } 
	public virtual UITexture m_BigImg { get { return searchComponent<UITexture>("m_BigImg", m_BigImg_PATH); } } 
	public virtual UITexture m_MidImg { get { return searchComponent<UITexture>("m_MidImg", m_MidImg_PATH); } } 
	public virtual UIGrid m_Grid { get { return searchComponent<UIGrid>("m_Grid", m_Grid_PATH); } } 
	public virtual GameObject m_topUpBtn { get { return searchComponent("m_topUpBtn", m_topUpBtn_PATH); } }

    public virtual GameObject m_block { get { return searchComponent("m_block", m_block_PATH); } }

    /// <summary>
    /// Returns T on the child at path from the cache while its weak reference still holds a target.
    /// Otherwise it uses FindChild and GetComponent and stores a new weak reference under name. A
    /// path with no matching child makes FindChild return null and the chained call throw.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object thiz = null;
        WeakReference thizWeakRef;
		componentCache.TryGetValue(name, out thizWeakRef);
        if(object.Equals(null, thizWeakRef) || object.Equals(null, thizWeakRef.Target))
        {
            thiz = transform.FindChild(path).GetComponent<T>();
            thizWeakRef = new WeakReference(thiz);
			componentCache[name] = thizWeakRef;
        }
        else
        {
            thiz = (T)thizWeakRef.Target;
        }

        return (T)thiz;
    }

	/// <summary>
	/// GameObject form of the same lookup, used by the button and block properties. It shares the
	/// dictionary, so its names must not clash with component entries.
	/// </summary>
	private GameObject searchComponent(string name, string path)
	{
        UnityEngine.Object thiz = null;
        WeakReference thizWeakRef;
		componentCache.TryGetValue(name, out thizWeakRef);
        if(object.Equals(null, thizWeakRef) || object.Equals(null, thizWeakRef.Target))
        {
            thiz = transform.FindChild(path).gameObject;
            thizWeakRef = new WeakReference(thiz);
			componentCache[name] = thizWeakRef;
        }
        else
        {
            thiz = (GameObject)thizWeakRef.Target;
        }

        return (GameObject)thiz;
	}


    /// <summary>
    /// Each wrapper hands its child's path, the data module, the field name and the responder to
    /// the base RespondData with the matching component type.
    /// </summary>
    private void RespondData_CardGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) { RespondData<UIGrid>(m_CardGrid_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Card1(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder) { RespondData<UITexture>(m_Card1_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Card2(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder) { RespondData<UITexture>(m_Card2_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Card3(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder) { RespondData<UITexture>(m_Card3_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_NeedNum(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_NeedNum_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_MoneyIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_MoneyIcon_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Tips(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Tips_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_gold(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_gold_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_goldIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_goldIcon_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_goldCost(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_goldCost_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_diamon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_diamon_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_diamonIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_diamonIcon_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_diamonCost(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_diamonCost_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_description(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_description_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_stageTitle(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_stageTitle_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_rewardTitle(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_rewardTitle_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_BigImg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder) { RespondData<UITexture>(m_BigImg_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_MidImg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder) { RespondData<UITexture>(m_MidImg_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Grid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) { RespondData<UIGrid>(m_Grid_PATH, interestDataMdl, interestDataField, responder); }

    /// <summary>
    /// Loads and instantiates the prefab, adds the script if it is absent and stores model. It
    /// neither parents the copy nor calls Init, so the caller must do both.
    /// </summary>
    public static TemplateShopStageUnlockPreview Create(TCG.IStageUnlockable model)
    {
        GameObject tempObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject newObj = Instantiate(tempObj) as GameObject;
        TemplateShopStageUnlockPreview script = newObj.GetComponent<TemplateShopStageUnlockPreview>();
        if (script == null) script = newObj.AddComponent<TemplateShopStageUnlockPreview>();
        script.stageUnlock = model;
        return script;
    }

    /// <summary>
    /// Holds the loaded item prefab, not a path. Init sets it before cloning it for each item
    /// reward.
    /// </summary>
    GameObject m_ItemPath;
    /// <summary>
    /// Set by Create. Init dereferences it directly, so it must be set before Init runs.
    /// </summary>
    IStageUnlockable stageUnlock;
    /// <summary>
    /// Passed to Prerender.ReleaseTexture when the panel is destroyed.
    /// </summary>
    readonly List<Texture> cachedTex;

    /// <summary>
    /// Fills the description from the model's StageTips and both titles from messages 909 and 910.
    /// It then adds one grid entry per reward id, in the order of rewardId.
    /// </summary>
    public void Init()
    {
        m_ItemPath = Singleton<GameDataManager>.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateDrawItemUI");
        m_description.text = stageUnlock.StageTips;
        m_stageTitle.text = MessageManager.Instance.GetMessageInfo(909);
        m_rewardTitle.text = MessageManager.Instance.GetMessageInfo(910);

        GameObject TemplatePVEReward = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplatePVEReward2);
        List<ItemInfo> itemArray = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
        stageUnlock.rewardId.ForEach(i => 
        {
            // An id that is not a key of the item info table is shown as a card through
            // TemplateGhostCard; an id found there is shown as an item.
            if(!StaticData.ms_itemInfoDic.ContainsKey(i))
            {
                var e = TemplateGhostCard.Create(i, 1, 256, true, 0.8f, 0.3f, transform);
                // AddChild puts the card under the grid, and the scale is reset right after so the
                // card keeps unit scale under its new parent.
                m_CardGrid.AddChild(e.transform);
                e.transform.localScale = Vector3.one;
            }
            else
            {
                // An empty holder named after the id takes the grid cell. The grid positions the
                // holder, while the item inside keeps its own scale and offset.
                GameObject emptyObj = new GameObject(i.ToString());
                m_CardGrid.AddChild(emptyObj.transform);
                emptyObj.transform.localScale = Vector3.one;
                
                GameObject newObj2 = Instantiate(m_ItemPath) as GameObject;
                TemplateDrawItemUI item = newObj2.GetComponent<TemplateDrawItemUI>();
                item.ReInit(i, 0);
                
                newObj2.transform.parent = emptyObj.transform;
                newObj2.transform.localPosition = Vector3.zero;
                newObj2.transform.localRotation = Quaternion.identity;
                // The item is drawn at half size inside the holder.
                newObj2.transform.localScale = Vector3.one * 0.5f; 
                // Replaces the zero position set above, moving the item from the holder's origin
                // by half a cell. With cellWidth 160 and cellHeight 200 it lands at (80, -100); y
                // is negated so the offset goes down.
                newObj2.transform.localPosition = new Vector3(m_CardGrid.cellWidth / 2, -m_CardGrid.cellHeight / 2, 0);
            }
        });

    }

	protected override void OnSafeStart()
	{
        // The draw button destroys the whole panel at once instead of going through Close.
        RespondButtonClick(m_DrawBtn.gameObject, go => 
        {
            Destroy(gameObject);
        });

        // Models that do not implement the buy-type interface leave the gold and diamond blocks as
        // the prefab set them, and both click handlers below return at once for them.
        var supportedBuy = stageUnlock as TCG.ISupporedBuyType;
        if(supportedBuy != null)
        {
            m_gold.gameObject.SetActive(supportedBuy.Cost1Enable);
            m_diamon.gameObject.SetActive(supportedBuy.Cost3Enable);
            // Cost1 drives the gold block and Cost3 the diamond block. The cost strings go
            // straight into the labels, and each subscription is added to Disposable so it ends
            // with the panel.
            supportedBuy.Cost1.SubscribePublish(cost => m_goldCost.text = cost).AddTo(Disposable);
            supportedBuy.Cost3.SubscribePublish(cost => m_diamonCost.text = cost).AddTo(Disposable);
            // When a cost cannot be afforded, both the block and its icon are grayed; when it can,
            // the gray is cleared.
            supportedBuy.Cost1Afford.SubscribePublish(afford => { m_gold.Gray = !afford; m_goldIcon.Gray = !afford; }).AddTo(Disposable);
            supportedBuy.Cost3Afford.SubscribePublish(afford => { m_diamon.Gray = !afford; m_diamonIcon.Gray = !afford; }).AddTo(Disposable);
        }

        // Gold pays when Cost1Afford is true: ConsumeGold runs with true and then the panel
        // closes. Otherwise the purchase layout opens with argument 1 and nothing is consumed.
        RespondButtonClick(m_gold.gameObject, go =>
        {
            if(supportedBuy == null) return;
            if(supportedBuy.Cost1Afford.Value)
            {
                stageUnlock.ConsumeGold.Execute(true);
                this.Close();
            }
            else
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 1);
                LayoutPurchase layOut = Singleton<UIManager>.Instance.FindUI<LayoutPurchase>();
                // Puts the purchase layout eight above this panel's depth; with m_nDepth 20 it is
                // set to 28.
                layOut.SetDepthRecursively(m_nDepth + 8);
            }
        });

        // Same flow for diamonds: Cost3Afford gates ConsumeDiamon, and a shortfall opens the
        // purchase layout with argument 0 instead of 1.
        RespondButtonClick(m_diamon.gameObject, go =>
        {
            if(supportedBuy == null) return;
            if(supportedBuy.Cost3Afford.Value) 
            {
                stageUnlock.ConsumeDiamon.Execute(true);
                this.Close();
            }
            else
            {
                Singleton<UIManager>.Instance.QuickEntrance(UIDefine.LAYOUT_TYPE.LayoutPurchase, 0);
                LayoutPurchase layOut = Singleton<UIManager>.Instance.FindUI<LayoutPurchase>();
                layOut.SetDepthRecursively(m_nDepth + 8);
            }
        });

        // Fills the captions of the gold and diamond blocks with messages 1518 and 1514, found by
        // path instead of through the cache.
        MGUtility.GetCompt<UILabel>(gameObject, "Center/gold/Label").text = MessageManager.Instance.GetMessageInfo(1518);
        MGUtility.GetCompt<UILabel>(gameObject, "Center/diamon/Label").text = MessageManager.Instance.GetMessageInfo(1514);
    }

    /// <summary>
    /// Hands cachedTex to Prerender.ReleaseTexture when the panel goes away.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        Prerender.ReleaseTexture(cachedTex);
    }
}
