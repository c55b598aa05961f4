/*
 * Fills a hero card from a FavorHeroData: full-body icon, optional face layer, background,
 * level-up tip, heart level bar, experience bar and experience labels. Each widget is a property
 * that finds its child under MainWidget by a fixed path on first use and caches it by property
 * name. ReInit does all the drawing and can be called again with other data. The RespondData_
 * helpers pass a widget's path to the base RespondData together with a data module, a field name
 * and a responder.
 */
using UnityEngine;
using TCG;
using System.Collections.Generic;
using System;
using TMPro;

[BindInterface(typeof(ITemplateGirlView))]
public class TemplateGirlView : TemplateBase, ITemplateGirlView, IComBindExtension
{
	private const string m_btn_PATH = "MainWidget";
	private const string m_BackIcon_PATH = "MainWidget/HeroFram/BackIcon";
	private const string m_HeroIcon_PATH = "MainWidget/HeroFram/IconWidget/HeroIcon";
	private const string m_HeroFace_PATH = "MainWidget/HeroFram/IconWidget/HeroIcon/FaceIcon";
	private const string m_HearthProgress_PATH = "MainWidget/OtherWidget/OtherPanel/HeartWidget";
	private const string m_HeartSlider_PATH = "MainWidget/OtherWidget/OtherPanel/HeartSlider";
	private const string m_TipIcon_PATH = "MainWidget/OtherWidget/OtherPanel/TipIcon";
	private const string m_NowExp_PATH = "MainWidget/OtherWidget/OtherPanel/NowExp";
	private const string m_NeedExp_PATH = "MainWidget/OtherWidget/OtherPanel/NeedExp";
	/// <summary>
	/// Holds strong references keyed by property name; an entry is replaced only when it is missing
	/// or holds null.
	/// </summary>
	private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

	public virtual Dictionary<string, UnityEngine.Object> componentCache
	{
		get
		{
			return _componentCache;
		}
	}
	public virtual UnityEngine.GameObject m_btn
	{
		get
		{
			// The button is the MainWidget GameObject itself rather than a component on it.
			return searchComponent("m_btn", m_btn_PATH);
		}
	}
	public virtual UITexture m_BackIcon
	{
		get
		{
			return searchComponent<UITexture>("m_BackIcon", m_BackIcon_PATH);
		}
	}
	public virtual UITexture m_HeroIcon
	{
		get
		{
			return searchComponent<UITexture>("m_HeroIcon", m_HeroIcon_PATH);
		}
	}
	public virtual UITexture m_HeroFace
	{
		get
		{
			return searchComponent<UITexture>("m_HeroFace", m_HeroFace_PATH);
		}
	}
	public virtual UIProgressBar m_HearthProgress
	{
		get
		{
			return searchComponent<UIProgressBar>("m_HearthProgress", m_HearthProgress_PATH);
		}
	}
	public virtual UIProgressBar m_HeartSlider
	{
		get
		{
			return searchComponent<UIProgressBar>("m_HeartSlider", m_HeartSlider_PATH);
		}
	}
	public virtual UISprite m_TipIcon
	{
		get
		{
			return searchComponent<UISprite>("m_TipIcon", m_TipIcon_PATH);
		}
	}
	public virtual UILabel m_NowExp
	{
		get
		{
			return searchComponent<UILabel>("m_NowExp", m_NowExp_PATH);
		}
	}
	public virtual UILabel m_NeedExp
	{
		get
		{
			return searchComponent<UILabel>("m_NeedExp", m_NeedExp_PATH);
		}
	}
	private T searchComponent<T>(string name, string path) where T : Component
	{
		UnityEngine.Object _componentReferenceFromCache = null;

		componentCache.TryGetValue(name, out _componentReferenceFromCache);
		// Only a missing or null entry starts a search, so a resolved child is reused from then
		// on; if the child lacks T, null is cached and the search repeats on the next call, and an
		// unknown path makes FindChild return null and the call throw.
		if (object.Equals(null, _componentReferenceFromCache))
		{
			_componentReferenceFromCache = transform.FindChild(path)
					.GetComponent<T>();
			this.componentCache[name] = _componentReferenceFromCache;
		}
		return (T)_componentReferenceFromCache;
	}


	private GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object _componentReferenceFromCache = null;

		componentCache.TryGetValue(name, out _componentReferenceFromCache);
		if (object.Equals(null, _componentReferenceFromCache))
		{
			_componentReferenceFromCache = transform.FindChild(path)
					.gameObject;
			this.componentCache[name] = _componentReferenceFromCache;
		}
		return (GameObject)_componentReferenceFromCache;
	}





	/// <summary>
	/// Each RespondData_ helper supplies only its widget's path; the binding itself is done by the
	/// base RespondData.
	/// </summary>
	private void RespondData_BackIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
	{
		RespondData<UITexture>(m_BackIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_HeroIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
	{
		RespondData<UITexture>(m_HeroIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_HeroFace(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
	{
		RespondData<UITexture>(m_HeroFace_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_HearthProgress(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIProgressBar> responder)
	{
		RespondData<UIProgressBar>(m_HearthProgress_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_HeartSlider(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIProgressBar> responder)
	{
		RespondData<UIProgressBar>(m_HeartSlider_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_TipIcon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UISprite> responder)
	{
		RespondData<UISprite>(m_TipIcon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_NowExp(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_NowExp_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_NeedExp(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(m_NeedExp_PATH, interestDataMdl, interestDataField, responder);
	}


	public TemplateGirlView()

			: base(UIDefine.UI_DEPTH.TEMPLATE)
	{

	}

	/// <summary>
	/// Redraws every widget from the given data and may be called again with other data; the face
	/// layer is switched on for data with a face icon and off for data without one.
	/// </summary>
	public void ReInit(FavorData.FavorHeroData favorHeroData)
	{

                // Textures load from resource paths built by concatenation, here the hero icon
                // folder followed by the skin's full-body name; MakePixelPerfect then sizes the
                // widget to the new texture.
                m_HeroIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + favorHeroData.CurHeroSkin.strFullBody);
                m_HeroIcon.MakePixelPerfect();

                //存在表情路径
                if(favorHeroData.hasFaceIcon)
                {
			// The face widget is enabled only after its texture is set; for data without a face
			// icon it is disabled, so a face from earlier data does not stay visible.
			m_HeroFace.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Hero/HeroIcon/" + favorHeroData.FaceIcon);
                        m_HeroFace.MakePixelPerfect();
			m_HeroFace.enabled = true;
                }
		else
			m_HeroFace.enabled = false;
		//顺便把表情也初始化一下
		TemplateAutoHeadFace t_AutoHeadFace = m_HeroIcon.GetComponent<TemplateAutoHeadFace>();
		// The head-face component is optional on this prefab; when present it is rebound to the
		// skin id.
		if(t_AutoHeadFace != null)
			t_AutoHeadFace.Rebind(favorHeroData.skinId,false);
		m_BackIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture2D>("Opening/gal/back_" + favorHeroData.CurHeroSkin.nID);
		// The tip is hidden through alpha while its object stays active.
		m_TipIcon.alpha = favorHeroData.LevelUpable ? 1 : 0;

		// Level maps to the heart bar in steps of 0.2: Lv 3 gives 0.6 and Lv 5 gives 1.0.
		m_HearthProgress.value = favorHeroData.Lv * 0.2f;
		m_HeartSlider.value = favorHeroData.ExpProgress;
		// The experience bar is hidden when hasNext is false, though its value is still set just
		// above.
		m_HeartSlider.gameObject.SetActive(favorHeroData.hasNext);

		// Concatenating with an empty string turns Exp into its text form, while NextExpRequire is
		// assigned to the label directly.
		m_NowExp.text = "" + favorHeroData.Exp;
		m_NeedExp.text = favorHeroData.NextExpRequire;
	}
}
