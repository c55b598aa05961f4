/*
 * Shows an activity advert popup. On start, it fills the title from a message id, loads the banner
 * texture named by the activity manager from the advert folder, and wires three click targets. The
 * back button and the black background close the popup; tapping the banner opens the activity
 * layout and then closes it. When the popup is destroyed, it may queue the seven-bag popup window.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;


[BindInterface(typeof(ITemplateActivityAd))]
public class TemplateActivityAd : TemplateBase
{

	private const string m_title_PATH = "MainWidget/Title";
	private const string m_activityTexture_PATH = "MainWidget/ActivityTexture";
	/// <summary>
	/// Folder prefix for banners; the name from GetBannerName(true) is appended, so a banner named
	/// "summer" loads "Opening/Ad/summer".
	/// </summary>
	private const string AD_PATH = "Opening/Ad/"; 

	private AssetBundle textureBundle;

	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	public TemplateActivityAd() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }


	public virtual UILabel m_title { get { return this.searchComponent<UILabel>("m_title", m_title_PATH); } }
	public virtual UITexture m_activityTexture { get { return this.searchComponent<UITexture>("m_activityTexture", m_activityTexture_PATH); } }

	private T searchComponent<T>(string name, string path) where T : Component
	{
		object foundObject = null;
		WeakReference weakref = null;
		componentCache.TryGetValue(name, out weakref);
		if (object.Equals(null, weakref) || object.Equals(null, weakref.Target)) {
			foundObject = this.transform.FindChild(path).GetComponent<T>();
			weakref = new WeakReference(foundObject);
			componentCache[name] = weakref;
		} else {
			foundObject = (T)weakref.Target;
		}
		return (T)foundObject;
	}

	private GameObject searchComponent(string name, string path)
	{
		object foundObject = null;
		WeakReference weakref = null;
		componentCache.TryGetValue(name, out weakref);
		if (object.Equals(null, weakref) || object.Equals(null, weakref.Target)) {
			foundObject = this.transform.FindChild(path).gameObject;
			weakref = new WeakReference(foundObject);
			componentCache[name] = weakref;
		} else {
			foundObject = (GameObject)weakref.Target;
		}
		return (GameObject)foundObject;
	}

	private void RespondData_title(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_title_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_activityTexture(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder){
		this.RespondData<UITexture>(m_activityTexture_PATH, interestDataMdl, interestDataField, responder);
	}

	protected override void OnSafeStart()
	{
		m_title.text = MessageManager.Instance.GetMessageInfo(2104);
		// The loaded object is cast with as, so an asset that is not a Texture leaves the texture
		// null instead of throwing.
		m_activityTexture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject(AD_PATH + Globals.Instance.m_ActivityMgr.mActivityClasses.GetBannerName(true)) as Texture;
		RespondButtonClick("MainWidget/BackBtn", go => {
			DestroyImmediate(this.gameObject);
		});
		RespondButtonClick("MainWidget/BlackBG", go => {
			DestroyImmediate(this.gameObject);
		});
		// Tapping the banner opens the activity layout first, then removes the popup the same way
		// the two close targets do.
		RespondButtonClick(m_activityTexture_PATH, go => {
			UIManager.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutActivity, false);
			DestroyImmediate(this.gameObject);
		});
	}


	protected override void OnSafeDestroy()
	{
		// The seven-bag window is queued only while that event is not over and has something new;
		// if either check fails, nothing is queued.
		if (!Globals.Instance.m_SevenBagMgr.isSevenBagOver.Value && Globals.Instance.m_SevenBagMgr.isHaveNew.Value) {
			UIManager.Instance.AddPopupWindowData2(UIDefine.POPUPWINDOW_TYPE.Seven_Bag, true, false);
		}
	}
}
