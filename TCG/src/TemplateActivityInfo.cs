/*
 * Shows a popup with detail text, built from a prefab. Create instantiates the prefab and stores
 * the text, and OnSafeStart writes a fixed header message and that text into the labels. A click
 * on the background destroys the popup. OnSafeStart reads detailInfo, so it must be set before
 * that runs, which Create does right after instantiating.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;


[BindInterface(typeof(ITemplateActivityInfo))]
public class TemplateActivityInfo : TemplateBase
{

	private const string m_DetailInfo_PATH = "Center/DetailInfo";
	private const string m_Background_PATH = "Background";
	/// <summary>
	/// Resource path of the prefab that Create loads through GameDataManager.
	/// </summary>
	private const string PrefabPath = "Prefab/UI/TemplateUI/Activity/TemplateActivityInfo";


	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	public TemplateActivityInfo() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }


	public virtual UILabel m_DetailInfo { get { return this.searchComponent<UILabel>("m_DetailInfo", m_DetailInfo_PATH); } }
	public virtual UISprite m_Background { get { return this.searchComponent<UISprite>("m_Background", m_Background_PATH); } }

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

	private void RespondData_DetailInfo(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder){
		this.RespondData<UILabel>(m_DetailInfo_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_Background(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder){
		this.RespondData<UISprite>(m_Background_PATH, interestDataMdl, interestDataField, responder);
	}

	private string detailInfo;

	/// <summary>
	/// Returns the template component of a fresh prefab instance; if the prefab lacks the script,
	/// one is added so the caller still gets a template.
	/// </summary>
	public static TemplateActivityInfo Create(string detailInfo)
	{
		GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.GameObject>(PrefabPath);
		GameObject instance = Instantiate(prefab) as GameObject;
		var template = instance.GetComponent<TemplateActivityInfo>();
		if (template == null) template = instance.AddComponent<TemplateActivityInfo>();
		template.detailInfo = detailInfo;
		return template;
	}
	protected override void OnSafeStart()
	{
		// The header under Center/Label is fetched through MGUtility rather than the property
		// cache, and it holds a fixed message, unlike m_DetailInfo, which shows the caller's text.
		MGUtility.GetCompt<UILabel>(gameObject, "Center/Label").text = MessageManager.Instance.GetMessageInfo(962);

		m_DetailInfo.text = detailInfo;
		// The background serves as the close target: clicking it destroys the whole popup at once.
		RespondButtonClick(m_Background.gameObject, go => {
			DestroyImmediate(this.gameObject);
		});
		
	}
}
