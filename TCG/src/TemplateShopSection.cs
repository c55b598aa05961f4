/*
 * Builds one section of the shop's main screen from a prefab. A section has a title frame, a grid
 * of goods, a label shown when there are no goods, and a red point. Child widgets are found by
 * fixed transform paths and cached by name through weak references, so a property only searches
 * the hierarchy when its cache entry is missing or its target has been collected. OnSafeStart
 * reads the goods type that Create stores to decide whether the red point is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

[BindInterfaceAttribute(typeof(ITemplateShopSection))]
/// <summary> 
/// TemplateShopSection 
/// 商店的主界面中
/// 模板，是商店里的一个Section，里面有seciton的名字和物品栏。物品栏列表在下面。可能会有多个。
/// </summary> 
public class TemplateShopSection : TemplateBase
{
    /* 商店内所有物品列表 */
    private const string m_SectionGrid_PATH = "Grid";
    /* 商店内所有物品列表2 */
    private const string m_TitleFram1_PATH = "TitleFram";
    /* 商店名字 */
    private const string m_Name_PATH = "TitleFram/Label";
    /* 没有商品时显示 */
    private const string m_noItemLabel_PATH = "Label";
    /* CustomGrid库 */
    private const string m_SectionCustomGrid_PATH = "CustomGrid";
    /* 奖励时显示的红点 */
    private const string m_TemplateRedPoint_PATH = "TemplateRedPoint";
    /* TemplateShopSection Prefab path */
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateShopSection";

    public TemplateShopSection() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

	/// <summary>
	/// Maps a property name, not its path, to a weak reference to the object found for it. Two
	/// properties sharing a name would share one entry.
	/// </summary>
	private Dictionary<string,WeakReference> _componentCache = new Dictionary<string,WeakReference>();
	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
	public virtual UIGrid m_SectionGrid { get { return searchComponent<UIGrid>("m_SectionGrid", m_SectionGrid_PATH); } } /// <summary> 商店内所有物品列表 </summary> 

	public virtual UIWidget m_TitleFram1 { get { return searchComponent<UIWidget>("m_TitleFram1", m_TitleFram1_PATH); } } /// <summary> 商店内所有物品列表2 </summary> 

	public virtual UILabel m_Name { get { return searchComponent<UILabel>("m_Name", m_Name_PATH); } } /// <summary> 商店名字 </summary> 

	public virtual UILabel m_noItemLabel { get { return searchComponent<UILabel>("m_noItemLabel", m_noItemLabel_PATH); } } /// <summary> 没有商品时显示 </summary> 

	public virtual CustomGrid m_SectionCustomGrid { get { return searchComponent<CustomGrid>("m_SectionCustomGrid", m_SectionCustomGrid_PATH); } } /// <summary> CustomGrid库 </summary> 

	public virtual TemplateRedPoint m_TemplateRedPoint { get { return searchComponent<TemplateRedPoint>("m_TemplateRedPoint", m_TemplateRedPoint_PATH); } } /// <summary> 奖励时显示的红点 </summary> 

        
    /// <summary>
    /// Returns the component T on the child at path, reusing the cached object while the weak
    /// reference still holds one. On a miss it looks the child up, wraps the result in a new weak
    /// reference and overwrites the entry under name, so a collected target is found again on the
    /// next call.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object thiz = null;
        WeakReference thizWeakRef;
		componentCache.TryGetValue(name, out thizWeakRef);
        if(object.Equals(null, thizWeakRef) || object.Equals(null, thizWeakRef.Target))
        {
            // FindChild yields null when no child matches path, so a wrong path throws on the
            // chained call instead of returning null.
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
	/// Same cache lookup as the generic version, but it stores and returns the child's GameObject.
	/// Both overloads share one dictionary keyed by name.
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
    /// Each RespondData_ wrapper passes its child's path, with the data module, field name and
    /// responder, to the base RespondData, fixing the component type to match that child.
    /// </summary>
    private void RespondData_SectionGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder) { RespondData<UIGrid>(m_SectionGrid_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_TitleFram1(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder) { RespondData<UIWidget>(m_TitleFram1_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Name(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Name_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_noItemLabel(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_noItemLabel_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_SectionCustomGrid(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<CustomGrid> responder) { RespondData<CustomGrid>(m_SectionCustomGrid_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_TemplateRedPoint(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<TemplateRedPoint> responder) { RespondData<TemplateRedPoint>(m_TemplateRedPoint_PATH, interestDataMdl, interestDataField, responder); }


	/// <summary>
	/// Serialized so the prefab can carry a value; it stays None until Create or another caller
	/// assigns it.
	/// </summary>
	[SerializeField]
	EGoodsType _goodsType = EGoodsType.None;	/// <summary>	goodsType	</summary>
	public EGoodsType goodsType
	{
		get { return _goodsType; }
		set {
			_goodsType = value;
		}
	}

	/// <summary>
	/// 静态函数。用于从[TemplateShopSection]构建一个 <see cref="TemplateShopSection" />
	/// </summary>
	public static TemplateShopSection Create(EGoodsType type)
	{
		// Loads the prefab through GameDataManager, instantiates a copy and stores type on its
		// script. The copy gets no parent here, so the caller must place it.
		GameObject tempObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
		GameObject newObj = Instantiate(tempObj) as GameObject;
		TemplateShopSection script = newObj.GetComponent<TemplateShopSection>();
		// Adds the script when the prefab lacks it, so a script is always returned.
		if (script == null) script = newObj.AddComponent<TemplateShopSection>();
		script.goodsType = type;
		return script;
	}

	protected override void OnSafeStart()
	{
		base.OnSafeStart();

		// Fetches the empty-goods label by path instead of through the cached property, and fills
		// it with message 4026.
		UILabel lable = MGUtility.GetCompt<UILabel>(gameObject, m_noItemLabel_PATH);
		lable.text = MessageManager.Instance.GetMessageInfo(4026);
        // Only the Preferential type turns the red point on; other types leave it as the prefab
        // set it.
        if(goodsType == EGoodsType.Preferential)
        {
            m_TemplateRedPoint.gameObject.SetActive(true);
        }
	}

    public void ShowLabel(bool isShow)
    {
        m_noItemLabel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// The red point object must carry a UIPanel; otherwise GetComponent returns null and the depth
    /// assignment throws.
    /// </summary>
    public override void ReInit()
    {
        //一定要让红点的层级是最上层
        m_TemplateRedPoint.GetComponent<UIPanel>().depth = 2;
    }
}
