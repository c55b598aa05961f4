/*
 * Lets the player pick which unlocked hero is used as the home hero, from a grid of hero icons.
 * Create instantiates the prefab and takes the favor data from Globals; OnSafeStart fills the grid
 * with one toggle per home hero and remembers the last one switched on. Confirm passes that choice
 * to the favor data, closes and notifies the main menu, while Back closes and notifies it without
 * changing anything. Widgets are found by path and cached through weak references.
 */
using System.Collections.Generic;
using TCG;
using UnityEngine;

[BindInterface(typeof(ITemplateSetHomeHero))]
public class TemplateSetHomeHero : TemplateBase
{
	/// <summary>
	/// Holds weak references, so a cached widget that has been collected is looked up again on the
	/// next access.
	/// </summary>
	private Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, System.WeakReference>();

	public TemplateSetHomeHero() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}

	public virtual Dictionary<string, System.WeakReference> componentCache { get { return _componentCache; } }

	const string m_Grid_PATH = "MainWidget/Scroll View/Grid";
	public virtual UIGrid m_Grid { get { return this.searchComponent<UIGrid>("m_Grid", m_Grid_PATH); } }

	const string m_back_PATH = "MainWidget/BackBtn";
	public virtual UnityEngine.GameObject m_back { get { return searchComponent("m_back", m_back_PATH); } }

	const string m_Confirm_PATH = "MainWidget/Confirm";
	public virtual UnityEngine.GameObject m_Confirm { get { return searchComponent("m_Confirm", m_Confirm_PATH); } }


	/// <summary>
	/// Searches again when the name has no entry or its weak target is null, and stores a fresh
	/// weak reference; otherwise returns the live target cast to T.
	/// </summary>
	T searchComponent<T>(string name, string path) where T : UnityEngine.Component
	{
		UnityEngine.Object obj = null;
		System.WeakReference objref;
		componentCache.TryGetValue(name, out objref);
		if(object.Equals(null, objref) || object.Equals(null,objref.Target))
		{
			obj = this.transform.FindChild(path).GetComponent<T>();
			objref = new System.WeakReference(obj);
			componentCache[name] = objref;
		}
		else
		{
			obj = (T)objref.Target;
		}
		return (T)obj;
	}
	/// <summary>
	/// GameObject version of the same weak-reference lookup.
	/// </summary>
	GameObject searchComponent(string name, string path)
	{
		UnityEngine.Object obj = null;
		System.WeakReference objref;
		componentCache.TryGetValue(name, out objref);
		if(object.Equals(null, objref) || object.Equals(null,objref.Target))
		{
			obj = this.transform.FindChild(path).gameObject;
			objref = new System.WeakReference(obj);
			componentCache[name] = objref;
		}
		else
		{
			obj = (GameObject)objref.Target;
		}
		return (GameObject)obj;
	}


	private void RespondData_Grid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
	{
		RespondData<UIGrid>(m_Grid_PATH, interestDataMdl, interestDataField, responder);
	}




	public static TemplateSetHomeHero Create() 
	{
		const string PrefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateSetHomeHero";
		GameObject container = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
		GameObject go = Instantiate(container) as GameObject;
		// Uses the component already on the prefab if present, otherwise adds one, so the returned
		// template is never null when instantiation succeeds.
		TemplateSetHomeHero tmpl = go.GetComponent<TemplateSetHomeHero>();
		if (tmpl == null) tmpl = go.AddComponent<TemplateSetHomeHero>();
		tmpl.m_favorInfo = Globals.Instance.m_favorInfo;
		return tmpl;
	}

	private FavorData m_favorInfo;

	protected override void OnSafeStart()
	{
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/TitleFram/Label").text = MessageManager.Instance.GetMessageInfo(2800);
		MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/Confirm/Label").text = MessageManager.Instance.GetMessageInfo(2306);
		// The same toggleGroup variable is passed by ref for every icon, so a value set by
		// UIToggleExt.GetIdelGroup carries into the later calls.
		int toggleGroup = int.MinValue;
		FavorData.FavorHeroData selectedFavorHero = null;
		this.m_favorInfo.AllHomeHeros.ForEach(delegate(FavorData.FavorHeroData data)
		{
			TemplateHeroIcon heroIconTmp = TemplateHeroIcon.Create(data);
			this.m_Grid.AddChild(heroIconTmp.transform);
			heroIconTmp.transform.localScale = Vector3.one;
			heroIconTmp.transform.localPosition = Vector3.zero;
			UIToggle toggle = heroIconTmp.GetComponent<UIToggle>();
			UIToggleExt.GetIdelGroup(toggle, ref toggleGroup);
			// The validator ignores the requested value and allows a change only for unlocked
			// heroes, so locked icons cannot be switched on.
			toggle.validator = ((bool choice) => data.IsHeroUnlock);
			toggle.onChange.Add(new EventDelegate(delegate()
			{
				if (toggle.value)
				{
					// Only switching on records a hero; switching off leaves the last choice,
					// which stays null if nothing was ever selected.
					selectedFavorHero = data;
				}
			}));
		});
		// Lays out the grid once, after every icon has been added.
		this.m_Grid.Reposition();
		RespondButtonClick(this.m_Confirm, delegate(GameObject go) 
        {
            // Passes whatever was selected, which may be null, to the same favor data that Create
            // stored in m_favorInfo.
            Globals.Instance.m_favorInfo.SetActiveHomeHero(selectedFavorHero);
            this.Close();
            ModuleGIMainMenu.Instance.OnPushSet();
        });
		RespondButtonClick(this.m_back, delegate(GameObject go) {
			this.Close();
			ModuleGIMainMenu.Instance.OnPushSet();
		});
	}
}
