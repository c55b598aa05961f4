/*
 * Shows one story choice as a clickable label. Create instantiates the prefab and stores the
 * option data and a callback. OnSafeStart writes OptionText into the label and makes the whole
 * object a button that invokes the callback. The label is found by path and cached as a weak
 * reference under its accessor name.
 */
using System.Collections.Generic;
using TCG;
using UnityEngine;
using System;

[BindInterface(typeof(ITemplateStoryOption))]
public class TemplateStoryOption : TemplateBase
{
	private const string m_OptionName_PATH = "Label";
	private const string PrefabPath = "Prefab/UI/TemplateUI/Cutscene/TemplateStoryOption";
	/// <summary>
	/// model and onSubmit are set only by Create, and OnSafeStart and the click handler read them
	/// without null checks.
	/// </summary>
	private CutSceneMgr.StoryOptionsInfo model;
	private Action onSubmit;
	private System.Collections.Generic.Dictionary<string, System.WeakReference> _componentCache = new System.Collections.Generic.Dictionary<string, System.WeakReference>();

	public TemplateStoryOption()
		:base(UIDefine.UI_DEPTH.TEMPLATE)
	{}

	public virtual System.Collections.Generic.Dictionary<string, System.WeakReference> componentCache { get { return _componentCache; } }

	public virtual UILabel m_OptionName { get { return searchComponent <UILabel>("m_OptionName", m_OptionName_PATH); } }

	/// <summary>
	/// Returns the cached target while it is alive; otherwise it searches the child path again and
	/// caches a new weak reference.
	/// </summary>
	private T searchComponent<T> (string name, string path) where T : UnityEngine.Component
	{
		UnityEngine.Object ret = null;
		System.WeakReference weak;
		componentCache.TryGetValue (name, out weak);
		if (object.Equals (null, weak) || object.Equals (null, weak.Target)) {
			ret = transform.FindChild (path).GetComponent<T> ();
			weak = new System.WeakReference (ret); 
			componentCache [name] = weak; 
		} else {
			ret = (T)weak.Target;
		}
		return (T)ret; 
	}

	/// <summary>
	/// GameObject variant that shares the same cache and name keys.
	/// </summary>
	private UnityEngine.GameObject searchComponent (string name, string path)
	{
		UnityEngine.Object ret = null;
		System.WeakReference weak;
		componentCache.TryGetValue (name, out weak);
		if (object.Equals (null, weak) || object.Equals (null, weak.Target)) {
			ret = transform.FindChild (path).gameObject;
			weak = new System.WeakReference (ret); 
			componentCache [name] = weak; 
		} else {
			ret = (GameObject)weak.Target;
		}
		return (GameObject)ret; 
	}

	private void RespondData_OptionName (TCG.IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
	{
		this.RespondData (m_OptionName_PATH, interestDataMdl, interestDataField, responder);
	}

	static public TemplateStoryOption Create (CutSceneMgr.StoryOptionsInfo model, System.Action onSubmit)
	{
		GameObject pb = Singleton<GameDataManager>.Instance.LoadObject<GameObject> (TemplateStoryOption.PrefabPath);
		GameObject ins = GameObject.Instantiate (pb)as GameObject;
		TemplateStoryOption retScript = ins.GetComponent<TemplateStoryOption>();
		// ins is already the GameObject, so ins.gameObject refers to the same object.
		if (retScript == null) retScript = ins.gameObject.AddComponent<TemplateStoryOption>();
		retScript.model = model;
		retScript.onSubmit = onSubmit;
		return retScript;
	}

	protected override void OnSafeStart()
	{
		m_OptionName.text = model.OptionText;
		// The click is registered on the root object, so clicking anywhere on the option submits
		// it, not just on the label.
		RespondButtonClick (gameObject, (go) => {
			onSubmit.Invoke();
		});
	}
}
