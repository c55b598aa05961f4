/*
 * Shows one hero's full-body picture, a lock label and an emotion face layer, all drawn from a
 * FavorHeroData. Create clones the prefab and stores the data, and OnSafeStart later reads that
 * data to fill the widgets, so the data must be set before start runs. Child widgets are found by
 * path on first use and kept in a weak-reference cache. A subscription to the data's ReactLv keeps
 * the face layer in step with each publish.
 */
using UnityEngine;
using System.Collections.Generic;
using TCG;
using System;
using UniRx;

[BindInterface(typeof(ITemplateGirlFull))]
public class TemplateGirlFull : TemplateBase
{
	const string Icon_PATH = "icon";
	const string LockLab_PATH = "lockLab";
	/// <summary>
	/// Set only by Create; OnSafeStart dereferences it, so a template started without Create fails
	/// there with a NullReferenceException.
	/// </summary>
	private FavorData.FavorHeroData data;
	public TemplateGirlFull() :
			base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	private const string TemplateGirlFullPrefab = "Prefab/UI/TemplateUI/GALUI/TemplateGirlFull";
	/// <summary>
	/// Maps a property name to a weak reference to its resolved child, so the cache by itself does
	/// not keep that object reachable.
	/// </summary>
	private Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();

	public virtual Dictionary<string, WeakReference> componentCache
	{
		get
		{
			return _componentCache;
		}
	}
	public virtual UITexture Icon
	{
		get
		{
			return searchComponent<UITexture>("Icon", Icon_PATH);
		}
	}
	public virtual UILabel LockLab
	{
		get
		{
			return searchComponent<UILabel>("LockLab", LockLab_PATH);
		}
	}
	private T searchComponent<T>(string name, string path) where T : Component
	{
		UnityEngine.Object _componentReferenceFromCache = null;
		WeakReference weakReference;
		componentCache.TryGetValue(name, out weakReference);
		// Searches again when the name has no entry or the weak target is null; a child without T
		// leaves a null target, so the search repeats on each call, and an unknown path makes
		// FindChild return null and the GetComponent call throw.
		if (object.Equals(null, weakReference) || object.Equals(null, (weakReference.Target)))
		{
			_componentReferenceFromCache = transform.FindChild(path).GetComponent<T>();
			weakReference = new WeakReference(_componentReferenceFromCache);
			this.componentCache[name] = weakReference;
		}
		else
		{
			_componentReferenceFromCache = (T)weakReference.Target;
		}
		return (T)_componentReferenceFromCache;
	}
	private GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object _componentReferenceFromCache = null;
		WeakReference weakReference;
		this.componentCache.TryGetValue(name, out weakReference);
		if (object.Equals(null, weakReference) || object.Equals(null, (weakReference.Target)))
		{
			_componentReferenceFromCache = transform.FindChild(path).gameObject;
			weakReference = new WeakReference(_componentReferenceFromCache);
			this.componentCache[name] = weakReference;
		}
		else
		{
			_componentReferenceFromCache = (GameObject)weakReference.Target;
		}
		return (GameObject)_componentReferenceFromCache;
	}


	private void RespondData_Icon(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
	{
		RespondData<UITexture>(Icon_PATH, interestDataMdl, interestDataField, responder);
	}
	private void RespondData_LockLab(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UILabel> responder)
	{
		RespondData<UILabel>(LockLab_PATH, interestDataMdl, interestDataField, responder);
	}

	public static TemplateGirlFull Create(FavorData.FavorHeroData model)
	{
		// The prefab is loaded and cloned on each call, and the component is added when the clone
		// carries none.
		GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateGirlFullPrefab);
		GameObject tplGo = GameObject.Instantiate(prefab) as GameObject;
		var view = tplGo.GetComponent<TemplateGirlFull>();
		if (view == null) view = tplGo.AddComponent<TemplateGirlFull>();
		view.data = model;
		return view;
	}

	protected override void OnSafeStart()
	{
		Icon.mainTexture = Singleton<GameDataManager>.Instance.LoadHeroTexture(data.CurHeroSkin.strFullBody);
		// Locked heroes are grayed out and get the lock label, placed one depth above the icon so
		// it draws on top.
		Icon.Gray = !data.IsHeroUnlock;
		TemplateAutoHeadFace t_AutoHeadFace = Icon.GetComponent<TemplateAutoHeadFace>();
		t_AutoHeadFace.Rebind(data.skinId,false);
		LockLab.gameObject.SetActive(!data.IsHeroUnlock);
		LockLab.depth = Icon.depth + 1;
		//顺便把表情也初始化一下
		var autoEmotion = Icon.GetComponent<TemplateAutoHeadFace>();
		//刷新表情对比上次，没有表情删除表情
		data.ReactLv.SubscribePublish(lv => {
                // Runs on each ReactLv publish: the face object is shown only while hasFaceIcon is
                // true, and only then is its texture reloaded, resized and rebound to the current
                // skin.
                autoEmotion.m_Face.gameObject.SetActive(data.hasFaceIcon);
                if(data.hasFaceIcon)
                {
			autoEmotion.m_Face.mainTexture = Singleton<GameDataManager>.Instance.LoadHeroTexture(data.FaceIcon);
                        autoEmotion.m_Face.MakePixelPerfect();
			autoEmotion.Rebind(data.skinId,false);
                }
		}).AddTo(Disposable);

	}
	public void FillDepth(int rootDepth)
	{
		// Stacks the three widgets in order so the lock label stays above the icon: with rootDepth
		// 10 the root gets 10, Icon 11 and LockLab 12.
		transform.GetComponent<UIWidget>().depth = rootDepth;
		Icon.depth = rootDepth + 1;
		LockLab.depth = rootDepth + 2;
	}
}
