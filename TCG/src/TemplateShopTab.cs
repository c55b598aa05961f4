/*
 * Builds one tab button for the top-left of the shop's main screen from a prefab and places it
 * under a given parent. From type and subtype, Create works out where the tab sits relative to the
 * middle of its row. That position decides whether the active and inactive backgrounds are
 * mirrored and which sprite pair they use. Child widgets are found by fixed paths and cached by
 * name through weak references. SetWidth and UpdateAnchor let the caller resize the tab and
 * refresh its anchors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

[BindInterfaceAttribute(typeof(ITemplateShopTab))]
/// <summary> 
/// TemplateShopTab 
/// 商店的主界面中
/// 模板，是商店左上角的tab按钮，可以点击来切换商店的类型
/// </summary> 
public class TemplateShopTab : TemplateBase
{
    /* 选中后tab会变色，不选中会消失 */
    private const string m_ValidBlock_PATH = "ValidBlock";
    /* 选中后tab的背景 */
    private const string m_ActiveBg_PATH = "ValidBlock/Active";
    /* 未选中后时tab的背景 */
    private const string InActiveBg_PATH = "ValidBlock/InActive";
    /* 未选中后时tab的文字 */
    private const string m_Label1_PATH = "ValidBlock/Label1";
    /* 选中后tab的文字 */
    private const string m_Label2_PATH = "ValidBlock/Label2";
    /* 活动了后会显示的红点 */
    private const string m_TemplateRedPoint_PATH = "ValidBlock/TemplateRedPoint";
    /* TemplateShopTab Prefab path */
    private const string PrefabPath = "Prefab/UI/TemplateUI/ShopUI/TemplateShopTab";

	/// <summary>
	/// Name-keyed weak-reference cache shared by both searchComponent overloads.
	/// </summary>
	private Dictionary<string,WeakReference> _componentCache = new Dictionary<string,WeakReference>();
	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
	public virtual UIWidget m_ValidBlock { get { return searchComponent<UIWidget>("m_ValidBlock", m_ValidBlock_PATH); } } /// <summary> 选中后tab会变色，不选中会消失 </summary> 

	public virtual UISprite m_ActiveBg { get { return searchComponent<UISprite>("m_ActiveBg", m_ActiveBg_PATH); } } /// <summary> 选中后tab的背景 </summary> 

	public virtual UISprite InActiveBg { get { return searchComponent<UISprite>("InActiveBg", InActiveBg_PATH); } } /// <summary> 未选中后时tab的背景 </summary> 

	public virtual UILabel m_Label1 { get { return searchComponent<UILabel>("m_Label1", m_Label1_PATH); } } /// <summary> 未选中后时tab的文字 </summary> 

	public virtual UILabel m_Label2 { get { return searchComponent<UILabel>("m_Label2", m_Label2_PATH); } } /// <summary> 选中后tab的文字 </summary> 

	public virtual TemplateRedPoint m_TemplateRedPoint { get { return searchComponent<TemplateRedPoint>("m_TemplateRedPoint", m_TemplateRedPoint_PATH); } } /// <summary> 活动了后会显示的红点 </summary> 

        public TemplateShopTab() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {

    }

    /// <summary>
    /// Returns T on the child at path from the cache while the weak reference still holds a target.
    /// Otherwise it uses FindChild and GetComponent and caches the result under name; a path with
    /// no matching child throws.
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
	/// Same cache lookup, returning the child's GameObject instead of a component.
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
    /// Each wrapper forwards its child's path, the data module, the field name and the responder to
    /// the base RespondData.
    /// </summary>
    private void RespondData_ValidBlock(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIWidget> responder) { RespondData<UIWidget>(m_ValidBlock_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_ActiveBg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(m_ActiveBg_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_InActiveBg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder) { RespondData<UISprite>(InActiveBg_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Label1(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Label1_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_Label2(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder) { RespondData<UILabel>(m_Label2_PATH, interestDataMdl, interestDataField, responder); }

    private void RespondData_TemplateRedPoint(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<TemplateRedPoint> responder) { RespondData<TemplateRedPoint>(m_TemplateRedPoint_PATH, interestDataMdl, interestDataField, responder); }


	EGoodsType _goodsType;
	/// <summary>	Goods Type. </summary>
	public EGoodsType goodsType
	{
		get { return _goodsType; }
		set {
			_goodsType = value;
		}
	}

	TCG.ShopTabNameInfo m_ShopTabName;

	/// <summary>
	/// 静态函数。用于从[TemplateShopTab]构建一个 <see cref="TemplateShopTab" />
	/// </summary>
	public static TemplateShopTab Create(Transform parentObj, int type = 4, int subtype = 1, bool shopRedpoint = false)
	{
        Debug.Log("type: " + type + ", subtype: " + subtype);
        // halftype is the middle of positions 1 to type, and _halftype is this subtype's signed
        // distance from it. With type 4 the middle is 2.5, so subtypes 1 to 4 give -1.5, -0.5, 0.5
        // and 1.5. With type 3 the middle is 2, giving -1, 0 and 1.
        float halftype = type * 1.0f / 2 + 0.5f;
        float _halftype = subtype - halftype;
        Debug.Log("_halftype: " + _halftype);

		GameObject tempObj = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
		GameObject newObj = Instantiate(tempObj) as GameObject;
		TemplateShopTab script = newObj.GetComponent<TemplateShopTab>();
		if (script == null) script = newObj.AddComponent<TemplateShopTab>();

        // Parents the tab and resets its local position and scale, so it sits at the parent's
        // origin until the caller lays it out.
        newObj.transform.parent = parentObj;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;

        // Tabs left of the middle keep their sprites unflipped. A tab exactly at the middle
        // (distance 0) and those to its right are mirrored horizontally.
        if(_halftype < 0.0f)
        {
            script.m_ActiveBg.flip = UIBasicSprite.Flip.Nothing;
            script.InActiveBg.flip = UIBasicSprite.Flip.Nothing;
        }
        else
        {
            script.m_ActiveBg.flip = UIBasicSprite.Flip.Horizontally;
            script.InActiveBg.flip = UIBasicSprite.Flip.Horizontally;
        }

        // Tabs within 0.7 of the middle use the 2 sprites and the rest use the 1 sprites, with the
        // s suffix on the active background. With type 4, subtype 2 gets Page42s and Page42, and
        // subtype 1 gets Page41s and Page41.
        if(Mathf.Abs(_halftype) < 0.7f)
        {
            script.m_ActiveBg.spriteName = "Page" + type.ToString() + "2s";
            script.InActiveBg.spriteName = "Page" + type.ToString() + "2";
        }
        else
        {
            script.m_ActiveBg.spriteName = "Page" + type.ToString() + "1s";
            script.InActiveBg.spriteName = "Page" + type.ToString() + "1";
        }

        // The red point is only switched on here; a false flag leaves it as the prefab set it.
        if(shopRedpoint)
        {
            script.m_TemplateRedPoint.gameObject.SetActive(true);
        }

		return script;
	}

    /// <summary>
    /// Recomputes NGUI anchors on both backgrounds and both labels; the ValidBlock widget is not
    /// included.
    /// </summary>
    public void UpdateAnchor()
    {
        m_ActiveBg.UpdateAnchors();
        InActiveBg.UpdateAnchors();
        m_Label1.UpdateAnchors();
        m_Label2.UpdateAnchors();
    }

    /// <summary>
    /// Sets the same width on both labels, both backgrounds and the ValidBlock container, leaving
    /// heights unchanged.
    /// </summary>
    public void SetWidth(int width)
    {
        m_Label1.width = width;
        m_Label2.width = width;
        m_ActiveBg.width = width;
        InActiveBg.width = width;
        m_ValidBlock.width = width;
    }
}
