/*
 * Shows a hero's date and bind entries as two tabbed scroll lists. Create stores the
 * FavorHeroData, which OnSafeStart dereferences at once. OnSafeStart sorts the hero's replays and
 * routes each one into the Date or Bind grid. It then appends story entries for the same hero,
 * taken from static config, to the Bind grid, repositions both grids and links the two tabs.
 * ReInit raises both scroll panels above this panel, and the back button closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[BindInterface(typeof(ITemplateFavorFun))]
public class TemplateFavorFun : TemplateBase
{
    #region Component

    /// <summary>
    /// Weak cache of found widgets by name; an entry whose target has been collected is looked up
    /// again on the next access.
    /// </summary>
    Dictionary<string, WeakReference> _componentCache = new Dictionary<string, WeakReference>();
    public virtual Dictionary<string, WeakReference> componentCache {
		get {
		    return _componentCache;
		}
	}

	// Component configure
    const string m_DateGrid_PATH = "MainWidget/DateScrollView/Grid";
    const string m_BindGrid_PATH = "MainWidget/BindScrollView/Grid";
    const string m_tab1_PATH = "MainWidget/Tabs/Tab1";
    const string m_tab2_PATH = "MainWidget/Tabs/Tab2";
    const string m_back_PATH = "MainWidget/BackBtn";

    public virtual UIGrid m_DateGrid {
	    get {
	        return searchComponent<UIGrid>("m_DateGrid", m_DateGrid_PATH);
	    }
    }

    public virtual UIGrid m_BindGrid {
	    get {
	        return searchComponent<UIGrid>("m_BindGrid", m_BindGrid_PATH);
	    }
    }

    public virtual UIToggle m_tab1 {
	    get {
	        return searchComponent<UIToggle>("m_tab1", m_tab1_PATH);
	    }
    }

    public virtual UIToggle m_tab2 {
	    get {
	        return searchComponent<UIToggle>("m_tab2", m_tab2_PATH);
	    }
    }

    public virtual GameObject m_back {
	    get {
	        return searchComponent("m_back", m_back_PATH);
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
        // object.Equals tests the C# reference, so a fresh FindChild runs only when the name is
        // missing or its weak target is null.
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
            // Same scheme as the generic overload, but it caches the child's GameObject.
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

    private void RespondData_DateGrid(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    { 
        // Each helper binds one fixed widget path to a data module field through the base
        // RespondData.
        RespondData(m_DateGrid_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_BindGrid(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    { 
        RespondData(m_BindGrid_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_tab1(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    { 
        RespondData(m_tab1_PATH, interestDataMdl, interestDataField, responder); 
    }

    private void RespondData_tab2(TCG.IDataModule interestDataMdl, 
		string interestDataField, TCG.ViewHandlerDelegate<UIToggle> responder)
    { 
        RespondData(m_tab2_PATH, interestDataMdl, interestDataField, responder); 
    }

	#endregion

	const string PrefabPath = "Prefab/UI/TemplateUI/GALUI/TemplateFavorFun";

	/// <summary>
	/// favorHero defaults to null, but OnSafeStart reads it without a check, so callers must pass a
	/// hero.
	/// </summary>
	public static TemplateFavorFun Create(FavorData.FavorHeroData favorHero = null) {
	    var go = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(PrefabPath);
        var instance = Object.Instantiate(go) as GameObject;
	    var script = instance.GetComponent<TemplateFavorFun>();
	    if (script == null) script = instance.AddComponent<TemplateFavorFun>();
        script.m_favorHero = favorHero;        
	    return script;
	}

	#region constructor
	/// <summary>
	/// Fixes the template's UI depth layer at construction.
	/// </summary>
	public TemplateFavorFun() : base(UIDefine.UI_DEPTH.TEMPLATE)
	{
	}
	#endregion

    FavorData.FavorHeroData m_favorHero;

    protected override void OnSafeStart() {

        RespondButtonClick(m_back, OnClickBack);

        // The replays are copied into a new list so that the sort below does not reorder the
        // hero's own collection.
        var replays = new List<FavorData.IDateReplable>(m_favorHero.FavorHero2IdateReplay);
        // Sort order is triggerable before non-triggerable, then lower ReplaySort, then unlocked
        // before locked, then fewer hearts. For example, a triggerable entry with ReplaySort 5
        // comes before a non-triggerable one with ReplaySort 1, because the first test already
        // decides.
        replays.Sort(
            delegate(FavorData.IDateReplable a, FavorData.IDateReplable b) {
                if (a.IsTriggerable != b.IsTriggerable) {
                    return a.IsTriggerable ? -1 : 1;
                }

                if (a.ReplaySort != b.ReplaySort)
                {
                    return a.ReplaySort < b.ReplaySort ? -1 : 1;
                }

                if (a.IsUnlock != b.IsUnlock)
                {
                    return a.IsUnlock ? -1 : 1;
                }

                if (a.HeartCount != b.HeartCount) {
                    return a.HeartCount < b.HeartCount ? -1 : 1;
                }
                return 0;
            }
        );
        
        replays.ForEach(delegate (FavorData.IDateReplable replable) {
            var item = TemplateFavorFunItem.Create(m_favorHero, replable);
            // A replay whose type is neither Date nor Bind is still created, but it is added to
            // neither grid.
            if (replable.replayType == FavorData.DateReplayType.Date) {
                m_DateGrid.AddChild(item.transform);
            }
            else if (replable.replayType == FavorData.DateReplayType.Bind) {
                m_BindGrid.AddChild(item.transform);
            }
            // Unit scale is set after the item moves under its grid.
            item.transform.localScale = Vector3.one;
        });
        
        // Keeps only stories whose HeroId matches the current hero and whose DateTitle is
        // non-empty.
        var story = StaticData.GetDataList<FavorInfo.FavorStory>(StaticData.DataType.DT_FavorStory_Config).FindAll(
            delegate(FavorInfo.FavorStory st) {
                return st.HeroId == m_favorHero.curFavorHero.ID && !string.IsNullOrEmpty(st.DateTitle);
            }
        );
        // Orders stories by FavorLevel, then by ID. For example, (level 2, ID 7), (level 1, ID 9)
        // and (level 2, ID 3) become (1, 9), (2, 3), (2, 7).
        story.Sort(delegate(FavorInfo.FavorStory a, FavorInfo.FavorStory b) {
                if (a.FavorLevel < b.FavorLevel) {
                    return -1;
                }
                else if (a.FavorLevel == b.FavorLevel) {
                    if (a.ID < b.ID) {
                        return -1;
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    return 1;
                }
            }
        );

        story.ForEach(delegate(FavorInfo.FavorStory bind) {
            var storyData = new FavorData.FavorStoryData(bind);

            var item = TemplateFavorFunItem.Create(m_favorHero, storyData);
            // Story entries follow the Bind replays already in the grid, wrapped as FavorStoryData
            // so that the same item template can show them.
            m_BindGrid.AddChild(item.transform);
            item.transform.localScale = Vector3.one;
        });
        
        // Reposition runs once, after every child has been added, so each grid is laid out in a
        // single pass.
        m_DateGrid.Reposition();

        m_BindGrid.Reposition();

        // Both toggles share one NGUI toggle group, so selecting one deselects the other; Tab1
        // starts selected.
        m_tab2.group = m_tab1.group = UIToggleExt.GetIdelGroup(m_tab1);
        m_tab1.value = true;
        
        // Label and Label2 of each tab get the same message text.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab1/Label").text = MessageManager.Instance.GetMessageInfo(970);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab1/Label2").text = MessageManager.Instance.GetMessageInfo(970);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab2/Label").text = MessageManager.Instance.GetMessageInfo(960);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Tab2/Label2").text = MessageManager.Instance.GetMessageInfo(960);


    }

    public override void ReInit() {
        base.ReInit();
        // The nearest UIPanel above each grid is set 2 and 3 above this panel's depth. With depth
        // 10, the Date panel gets 12 and the Bind panel gets 13.
        NGUITools.FindInParents<UIPanel>(m_DateGrid.transform).depth = GetComponent<UIPanel>().depth + 2;

        NGUITools.FindInParents<UIPanel>(m_BindGrid.transform).depth = GetComponent<UIPanel>().depth + 3;
    }

    bool isSecondTabInitialized;

    void OnClickBack(GameObject go) {
        // Clicking back calls the base Close.
        Close();
    }
}
