/*
 * Builds a popup that previews the cards of a popular soul draw and lets the player draw, go back
 * or dismiss it. Create clones the prefab and returns its TemplateDrawPopular. Init stores the
 * CardShopInfo, wires the draw button and fills the card grid. OnSafeStart later reads that same
 * CardShopInfo to set the cost label, the button's grey state and the currency icon, so Init must
 * run before OnSafeStart. Widgets are found by child path on first use and held in a weak cache,
 * and each of the three click handlers destroys the whole popup object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[BindInterface(typeof(ITemplateDrawPopular))]
public class TemplateDrawPopular : TemplateBase
{
    #region Component

    /// <summary>
    /// Maps a widget name to a weak reference to its component or GameObject. The cache alone does
    /// not keep a widget alive, and an entry whose target has been collected is looked up again on
    /// the next access.
    /// </summary>
    Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache {
		get {
		    return _componentCache;
		}
	}

	// Component configure
    const string m_CardGrid_PATH = "Center/Scroll View/Cards";
    /// <summary>
    /// Paths are relative to this object's transform and must match the prefab hierarchy. If a path
    /// is not found, FindChild returns null and reading the matching property raises a
    /// NullReferenceException.
    /// </summary>
    const string m_Card1_PATH = "Center/Cards/Card1";
    const string m_Card2_PATH = "Center/Cards/Card2";
    const string m_Card3_PATH = "Center/Cards/Card3";
    const string m_DrawBtn_PATH = "Center/DrawSoulBtn";
    const string m_NeedNum_PATH = "Center/DrawSoulBtn/NeedNum";
    const string m_MoneyIcon_PATH = "Center/DrawSoulBtn/MoneyIcon";
    const string m_Back_PATH = "BackBtn";
    const string m_Tips_PATH = "Center/Tips";
    const string m_BigImg_PATH = "Center/BigImg";
    const string m_MidImg_PATH = "Center/MidImg";
    const string m_Grid_PATH = "Center/Panel/Grid";
    const string m_topUpBtn_PATH = "Center/TopUp";
    /// <summary>
    /// m_block is the whole Center node, which OnSafeStart makes a click target that closes the
    /// popup.
    /// </summary>
    const string m_block_PATH = "Center";

    public virtual UIGrid m_CardGrid {
	    get {
	        return searchComponent<UIGrid>("m_CardGrid", m_CardGrid_PATH);
	    }
    }

    public virtual UITexture m_Card1 {
	    get {
	        return searchComponent<UITexture>("m_Card1", m_Card1_PATH);
	    }
    }

    public virtual UITexture m_Card2 {
	    get {
	        return searchComponent<UITexture>("m_Card2", m_Card2_PATH);
	    }
    }

    public virtual UITexture m_Card3 {
	    get {
	        return searchComponent<UITexture>("m_Card3", m_Card3_PATH);
	    }
    }

    public virtual GameObject m_DrawBtn {
	    get {
	        return searchComponent("m_DrawBtn", m_DrawBtn_PATH);
	    }
    }

    public virtual UILabel m_NeedNum {
	    get {
	        return searchComponent<UILabel>("m_NeedNum", m_NeedNum_PATH);
	    }
    }

    public virtual UISprite m_MoneyIcon {
	    get {
	        return searchComponent<UISprite>("m_MoneyIcon", m_MoneyIcon_PATH);
	    }
    }

    public virtual GameObject m_Back {
	    get {
	        return searchComponent("m_Back", m_Back_PATH);
	    }
    }

    public virtual UILabel m_Tips {
	    get {
	        return searchComponent<UILabel>("m_Tips", m_Tips_PATH);
	    }
    }

    public virtual UITexture m_BigImg {
	    get {
	        return searchComponent<UITexture>("m_BigImg", m_BigImg_PATH);
	    }
    }

    public virtual UITexture m_MidImg {
	    get {
	        return searchComponent<UITexture>("m_MidImg", m_MidImg_PATH);
	    }
    }

    public virtual UIGrid m_Grid {
	    get {
	        return searchComponent<UIGrid>("m_Grid", m_Grid_PATH);
	    }
    }

    public virtual GameObject m_topUpBtn {
	    get {
	        return searchComponent("m_topUpBtn", m_topUpBtn_PATH);
	    }
    }

    public virtual GameObject m_block {
	    get {
	        return searchComponent("m_block", m_block_PATH);
	    }
    }

 	/// <summary>
	/// find components from dictionary "componentCache" first,if not exist then find from children and cacha them to the dictionary
	/// </summary>
	private T searchComponent<T>(string name, string path) where T : Component
	{
        
	    UnityEngine.Object comp = null;
	    WeakReference compWeakRef;
	    componentCache.TryGetValue(name, out compWeakRef);
        // object.Equals(null, x) tests the plain C# reference, not Unity's overloaded equality.
        // The entry is therefore refreshed only when nothing was stored under the name or the weak
        // target has been collected; otherwise the stored target is cast back to T.
        if (object.Equals(null, compWeakRef) || object.Equals(null, compWeakRef.Target))
        {
            comp = transform.FindChild(path).GetComponent<T>();
            compWeakRef = new WeakReference(comp);
            componentCache[name] = compWeakRef;
        }	    
	    else
	    {
	        comp = compWeakRef.Target as T;
	    }

	    return comp as T;
	}

	private GameObject searchComponent(string name, string path)
	{
	    UnityEngine.Object go = null;
	    WeakReference goWeakRef;
	    componentCache.TryGetValue(name, out goWeakRef);
        if (object.Equals(null, goWeakRef) || object.Equals(null, goWeakRef.Target))
        {
            // Same caching scheme as the generic overload, but it stores the child's GameObject,
            // for widgets used only as click targets.
            go = transform.FindChild(path).gameObject;
            goWeakRef = new WeakReference(go);
            componentCache[name] = goWeakRef;
        }
        else
        {
            go = goWeakRef.Target as GameObject;
        }

        return go as GameObject;
	}

	#endregion

	#region Property Binding Helpers

	// Binding helpers

    private void RespondData_CardGrid(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    { 
        // Each helper passes one fixed widget path to the base RespondData, together with a data
        // module, a field name and a responder typed to that widget's component.
        RespondData(m_CardGrid_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_Card1(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        RespondData(m_Card1_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_Card2(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        RespondData(m_Card2_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_Card3(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        RespondData(m_Card3_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_NeedNum(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    { 
        RespondData(m_NeedNum_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_MoneyIcon(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
    { 
        RespondData(m_MoneyIcon_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_Tips(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
    { 
        RespondData(m_Tips_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_BigImg(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        RespondData(m_BigImg_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_MidImg(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    { 
        RespondData(m_MidImg_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_Grid(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    { 
        RespondData(m_Grid_PATH, interestDataMdl, interestDataField, responder); 
    }

	#endregion

	const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateDrawPopular";

	public static TemplateDrawPopular Create()
	{
	    // The prefab asset is loaded through GameDataManager and cloned. The clone is returned
	    // without Init having run, so the caller has to call Init next.
	    var go = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        GameObject instance = Object.Instantiate(go) as GameObject;
	    var com = instance.GetComponent<TemplateDrawPopular>();
	    // The component is added only when the prefab lacks it, so Create never returns null.
	    if (com == null) com = instance.AddComponent<TemplateDrawPopular>();
	    return com;
    }

	#region constructor
	/// <summary>
	/// Fixes the template's UI depth layer at construction; cachedTex is created here because the
	/// field is readonly.
	/// </summary>
	public TemplateDrawPopular() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
        cachedTex = new List<Texture>();
	}
	#endregion

    CardShopInfo m_CardShopInfo;
	readonly List<Texture> cachedTex;

    /// <summary>
    /// model must be non-null, because drawSoulPopularInfo is read at once and OnSafeStart reads
    /// the stored value later.
    /// </summary>
    public void Init(CardShopInfo model, Action onDrawCard) {
        m_CardShopInfo = model;

        RespondButtonClick(m_DrawBtn.gameObject, delegate
        {
            // Object.Destroy is deferred to the end of the frame, so onDrawCard still runs after
            // the popup is marked for removal.
            Object.Destroy(gameObject);
            onDrawCard.Invoke();
        });

        // One TemplateGhostCard is created per card ID, in list order; an empty list leaves the
        // grid empty.
        m_CardShopInfo.drawSoulPopularInfo.CardIDs.ForEach(i =>
        {
            TemplateGhostCard card = TemplateGhostCard.Create(i, 1, 256, true, .8f, .3f, transform);
            m_CardGrid.AddChild(card.transform);
            // The scale is forced back to one after the card moves under the grid, so the card
            // keeps unit scale relative to the grid whatever its transform was at creation.
            card.transform.localScale = Vector3.one;
        });

    }

    protected override void OnSafeStart()
	{

        // The heading label is found by a path outside the cache and filled from message 4029.
        MGUtility.GetCompt<UILabel>(gameObject, "Center/Label").text = MessageManager.Instance.GetMessageInfo(4029);

        m_NeedNum.text = m_CardShopInfo.SoulDrawCostStr;
        // The button is greyed exactly when SoulDrawEnable is false.
        m_DrawBtn.GetComponent<UISprite>().Gray = !m_CardShopInfo.SoulDrawEnable;

        // SpecialIconTypeSoul.Key selects the currency icon data, whose atlas and sprite names are
        // applied to m_MoneyIcon.
        var iconData = GameDefine.GetSpecialIconData(m_CardShopInfo.SpecialIconTypeSoul.Key);
        MGUtility.ChangeAtlas(m_MoneyIcon, iconData.m_strAtlasName, iconData.m_strIconName, false);

        // A click on the Center area or on the back button destroys the popup without calling the
        // draw callback.
        RespondButtonClick(m_block.gameObject, delegate
        {
            Object.Destroy(gameObject);
        });
        RespondButtonClick(m_Back.gameObject, delegate
        {
            Object.Destroy(gameObject);
        });

    }

    protected override void OnSafeDestroy()
    {
        // Hands the texture list to Prerender.ReleaseTexture when the popup is destroyed.
        Prerender.ReleaseTexture(cachedTex);
    }
}
