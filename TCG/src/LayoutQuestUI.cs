/*
 * Builds the quest screen, which has daily and main quest tabs, each filling a grid with one
 * template widget per quest in the global quest info. Named child widgets are found through a
 * cache keyed by property name, filled the first time each is asked for. OnSafeAwake starts an
 * async load of the template prefab, wires the back button, starts UI stay-time tracking in
 * Globals and registers refresh events; OnSafeDestroy unregisters them. OnSafeStart runs DoStart,
 * which waits for the prefab before wiring the tab clicks and picking the first tab.
 * TemplateQuestUIPrefab is assigned only there, and every Fill method instantiates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCG;

#pragma warning disable

using System;
using System.Collections;
using TCG;

[BindInterface(typeof(ILayoutQuestUI))]
public class LayoutQuestUI : UIBase, ILayoutQuestUI, IComBindExtension
{
    /// <summary>
    /// Paths are relative to this object's transform. The property getters below repeat these
    /// literals instead of using the constants, so a path change must be made in both places.
    /// </summary>
    private const string m_DailyBtn_PATH = "MainWidget/DaylyBtn";
	private const string m_MainBtn_PATH = "MainWidget/MainBtn";
	private const string m_challengeBtn_PATH = "MainWidget/ChallengeBtn";
	private const string m_backBtn_PATH = "MainWidget/BackBtnPanel/BackBtn";
	private const string m_DailyScrollView_PATH = "MainWidget/DaylyScrollView";
	private const string m_DailyGrid_PATH = "MainWidget/DaylyScrollView/DaylyGrid";
	private const string m_MainScrollView_PATH = "MainWidget/MainScrollView";
	private const string m_MainGrid_PATH = "MainWidget/MainScrollView/DaylyGrid";
	private const string m_ChallengeScrollView_PATH = "MainWidget/ChallengeScrollView";
	private const string m_ChallengeGrid_PATH = "MainWidget/ChallengeScrollView/DaylyGrid";

    /// <summary>
    /// Keys are the property names, not the paths.
    /// </summary>
    private Dictionary<string, UnityEngine.Object> _componentCache = new Dictionary<string, UnityEngine.Object>();

	public LayoutQuestUI() : 
			base(UIDefine.LAYOUT_TYPE.LayoutQuestUI, UIDefine.UI_DEPTH.LAYOUT)
	{
	}

	/// <summary>
	/// The same dictionary that both searchComponent overloads read and write.
	/// </summary>
	public virtual System.Collections.Generic.Dictionary<string, UnityEngine.Object> componentCache { get { return _componentCache; } }

	/// <summary>
	/// Each getter passes its own name as the cache key, so only the first access walks the
	/// transform hierarchy.
	/// </summary>
	public virtual UISprite m_DailyBtn
	{
		get
		{	        
			return this.searchComponent<UISprite>("m_DailyBtn", "MainWidget/DaylyBtn");
		}
	}
	public virtual UISprite m_MainBtn
	{
		get
		{	        
			return this.searchComponent<UISprite>("m_MainBtn", "MainWidget/MainBtn");
		}
	}
	public virtual UISprite m_challengeBtn
	{
		get
		{	        
			return this.searchComponent<UISprite>("m_challengeBtn", "MainWidget/ChallengeBtn");
		}
	}
	public virtual UISprite m_backBtn
	{
		get
		{	        
			return this.searchComponent<UISprite>("m_backBtn", "MainWidget/BackBtnPanel/BackBtn");
		}
	}
	public virtual UIScrollView m_DailyScrollView
	{
		get
		{	        
			return this.searchComponent<UIScrollView>("m_DailyScrollView", "MainWidget/DaylyScrollView");
		}
	}
	public virtual UIGrid m_DailyGrid
	{
		get
		{	        
			return this.searchComponent<UIGrid>("m_DailyGrid", "MainWidget/DaylyScrollView/DaylyGrid");
		}
	}
	public virtual UIScrollView m_MainScrollView
	{
		get
		{	        
			return this.searchComponent<UIScrollView>("m_MainScrollView", "MainWidget/MainScrollView");
		}
	}
	public virtual UIGrid m_MainGrid
	{
		get
		{	        
			return this.searchComponent<UIGrid>("m_MainGrid", "MainWidget/MainScrollView/DaylyGrid");
		}
	}
	public virtual UIScrollView m_ChallengeScrollView
	{
		get
		{	        
			return this.searchComponent<UIScrollView>("m_ChallengeScrollView", "MainWidget/ChallengeScrollView");
		}
	}
	public virtual UIGrid m_ChallengeGrid
	{
		get
		{	        
			return this.searchComponent<UIGrid>("m_ChallengeGrid", "MainWidget/ChallengeScrollView/DaylyGrid");
		}
	}
	

    /// <summary>
    /// TryGetValue leaves component null on a miss. The check is a plain reference test, so a
    /// cached entry is reused even if its Unity object was destroyed. Only a missing key or a
    /// stored null triggers a new lookup. If GetComponent finds nothing, null is cached and the
    /// next call searches again.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T: UnityEngine.Component
    {
        UnityEngine.Object component = null;
        componentCache.TryGetValue(name, out component);
        if(object.Equals(null, component))
        {
            component = transform.FindChild(path).GetComponent<T>();
            componentCache[name] = component;
        }
        return component as T;
    }

    /// <summary>
    /// Shares the cache with the generic overload, so a key must be used with one overload only.
    /// Otherwise the `as` cast returns null for an entry of the other type.
    /// </summary>
    private UnityEngine.GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component = null;
        componentCache.TryGetValue(name, out component);
        if(object.Equals(null, component))
        {
            component = transform.FindChild(path).gameObject;
            componentCache[name] = component;
        }

        return component as UnityEngine.GameObject;
    }

    /// <summary>
    /// Each wrapper fixes the widget path and component type for the base RespondData call.
    /// </summary>
    private void RespondData_DailyBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_DailyBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_MainBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_MainBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_challengeBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_challengeBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_backBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData<UISprite>(m_backBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DailyScrollView(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_DailyScrollView_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_DailyGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_DailyGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_MainScrollView(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_MainScrollView_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_MainGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_MainGrid_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ChallengeScrollView(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIScrollView> responder)
    {
        RespondData<UIScrollView>(m_ChallengeScrollView_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_ChallengeGrid(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData<UIGrid>(m_ChallengeGrid_PATH, interestDataMdl, interestDataField, responder);
    }
    #region custom ui logic
    const string TemplateQuestUIPrefabPath = "Prefab/UI/TemplateUI/QuestUI/TemplateQuestUI";

    /// <summary>
    /// Started in OnSafeAwake and polled each frame by DoStart.
    /// </summary>
    UnityEngine.ResourceRequest mReqTemplateQuestUIPrefab;

    /// <summary>
    /// Stays null until DoStart sees the request finish.
    /// </summary>
    GameObject TemplateQuestUIPrefab;

    /// <summary>
    /// Captured once on awake; the Fill methods read quest lists through it.
    /// </summary>
    QuestInfo m_questInfo;

    // Use this for initialization
    protected override void OnSafeAwake()
    {
        m_questInfo = Globals.Instance.m_questInfo;

        mReqTemplateQuestUIPrefab = UnityEngine.Resources.LoadAsync<GameObject>(TemplateQuestUIPrefabPath);
        // Putting both toggles in one group lets only one tab be active at a time. The challenge
        // tab is hidden, so only these two tabs can be reached.
        m_DailyBtn.GetComponent<UIToggle>().group = (int)UIDefine.TOGGLE_GROUP.QUEST;
        m_MainBtn.GetComponent<UIToggle>().group = (int)UIDefine.TOGGLE_GROUP.QUEST;
        m_challengeBtn.gameObject.SetActive(false);

        // On back, the layout is destroyed and any active stay time is sent. The event type is
        // then reset to None so the next screen starts tracking fresh.
        RespondButtonClick(m_backBtn.gameObject, (GameObject btn) =>
        {
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutQuestUI);
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
            }
            Globals.Instance.m_eventType = UIDefine.UIEventType.None;    
            
            base.OnUIBack();
        });

        // Flushes the time of whatever screen was tracked before, then starts tracking this one as
        // NormalQuest from now.
        if (Globals.Instance.m_eventType != UIDefine.UIEventType.None)
        {
            Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
        }
        Globals.Instance.m_eventType = UIDefine.UIEventType.NormalQuest;
        Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;

        EventManager.RegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_MAIN, onMainQuestRefreshed, false);
        EventManager.RegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, onDailyQuestRefreshed, false);
        EventManager.RegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_CHALLANE, onChallangeQuestRefreshed, false);
    }

    /// <summary>
    /// Counts completed main quests and publishes the count as the Quest_Main red point. For
    /// example, 3 quests with 2 complete give value 2 and flag 1; with none complete, both are 0.
    /// The update is skipped while the module's redPointList is null.
    /// </summary>
    public static void ShowMainQuestRedPoint()
    {
        int nRedPointValue = 0;
        for (int iIdx = 0; iIdx < Globals.Instance.m_questInfo.CurrentMainQuestProgress.Count; ++iIdx)
        {
            if (!Globals.Instance.m_questInfo.CurrentMainQuestProgress[iIdx].IsComplete)
                continue;

            nRedPointValue += 1;
        }

        RedPointModule mdl = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        if (mdl.redPointList != null)
        {
            RedPointData newData = new RedPointData(RedPointData.Type.Quest_Main, nRedPointValue, (nRedPointValue > 0) ? 1 : 0);
            mdl.UpdateRedPointData(newData);
        }
    }
    

    public override void OnUIBack()
    {
        base.OnUIBack();
    }

    public override void ReInit()
    {
        // Each scroll view panel is placed one above this layout's depth so its clipped content
        // draws over the base widgets.
        UIPanel pneDaily = MGUtility.GetCompt<UIPanel>(gameObject, m_DailyScrollView_PATH);
        if (pneDaily != null)
        {
            pneDaily.depth = m_nDepth + 1;
        }

        UIPanel pneMain = MGUtility.GetCompt<UIPanel>(gameObject, m_MainScrollView_PATH);
        if (pneMain != null)
        {
            pneMain.depth = m_nDepth + 1;
        }

        UIPanel pneChallange = MGUtility.GetCompt<UIPanel>(gameObject, m_ChallengeScrollView_PATH);
        if (pneChallange != null)
        {
            pneChallange.depth = m_nDepth + 1;
        }

        UIPanel pneBackPanel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/BackBtnPanel");
        if (pneBackPanel != null)
        {
            // The back button depth rises with the number of open layouts.
            pneBackPanel.depth = (int)UIDefine.UI_DEPTH.BACK_BTN + Singleton<UIManager>.Instance.m_nLayoutCount;
        }
        
        ShowMainQuestRedPoint();
    }

    /// <summary>
    /// DestroyImmediate removes the children now, so a grid refilled in the same frame does not
    /// still list the old ones. Destroy would only remove them at the end of the frame.
    /// </summary>
    void clearGrid(UIGrid grid)
    {
        foreach (var t in grid.GetChildList())
        {
            UnityEngine.Object.DestroyImmediate(t.gameObject);
        }
    }

    /// <summary>
    /// The event arguments are ignored; each refresh rebuilds the whole list.
    /// </summary>
    void onMainQuestRefreshed(object[] args)
    {
        FillMainQuest();
    }

    void onDailyQuestRefreshed(object[] args)
    {
        FillDailyQuest();
    }

    void onChallangeQuestRefreshed(object[] args)
    {
        FillChallengeQuest();
    }

    /// <summary>
    /// Unregisters the same handlers OnSafeAwake registered, so events stop reaching this destroyed
    /// screen.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_MAIN, onMainQuestRefreshed);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY, onDailyQuestRefreshed);
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_QUEST_REFRESHED_CHALLANE, onChallangeQuestRefreshed);
    }

    /// <summary>
    /// Clears the grid, then adds one template per main quest instance in list order. Each template
    /// is bound to its quest through ReInit.
    /// </summary>
    void FillMainQuest()
    {
        this.clearGrid(m_MainGrid);
        this.m_questInfo.CurrentMainQuestProgress.ForEach((QuestInfo.QuestInstance<QuestInfo.MainQuestInfo> inst) =>
        {
            GameObject ins = UnityEngine.Object.Instantiate(this.TemplateQuestUIPrefab) as GameObject;
            TemplateQuestUI comp = ins.GetComponent<TemplateQuestUI>();

            comp.ReInit(inst);
            m_MainGrid.AddChild(ins.transform);
            // Scale is forced back to one after the template is reparented into the grid.
            ins.transform.localScale = Vector3.one;
            
        });
    }
    void FillDailyQuest()
    {
        this.clearGrid(m_DailyGrid);
        this.m_questInfo.CurrentDailyQuestProgress.ForEach((QuestInfo.QuestInstance<QuestInfo.DailyQuestInfo> inst) =>
        {
            GameObject ins = UnityEngine.Object.Instantiate(this.TemplateQuestUIPrefab) as GameObject;
            TemplateQuestUI comp = ins.GetComponent<TemplateQuestUI>();

            comp.ReInit(inst);
            m_DailyGrid.AddChild(ins.transform);
            ins.transform.localScale = Vector3.one;
        });
    }

    /// <summary>
    /// No challenge entries are created; the grid is only emptied.
    /// </summary>
    void FillChallengeQuest()
    {
        this.clearGrid(m_ChallengeGrid);
    }

    

    protected override void OnSafeStart()
    {
        // StartCoroutine runs DoStart up to its first yield immediately. If the prefab is already
        // loaded, DoStart finishes before the labels are set.
        this.StartCoroutine(DoStart());
        InitLab();
    }

    void InitLab()
    {
        // Both labels on each tab get the same message text.
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DaylyBtn/Label1").text = MessageManager.Instance.GetMessageInfo(2407, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DaylyBtn/Label2").text = MessageManager.Instance.GetMessageInfo(2407, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/MainBtn/Label1").text = MessageManager.Instance.GetMessageInfo(2420, new string[0]);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/MainBtn/Label2").text = MessageManager.Instance.GetMessageInfo(2420, new string[0]);  
    }

    IEnumerator DoStart()
    {
        // Waits one frame at a time until the async load completes.
        while (!mReqTemplateQuestUIPrefab.isDone)
        {
            yield return null;
        }

        // Sorting None keeps children in insertion order, which is the quest list order.
        this.m_MainGrid.sorting = UIGrid.Sorting.None;
        this.m_DailyGrid.sorting = UIGrid.Sorting.None;
        this.m_ChallengeGrid.sorting = UIGrid.Sorting.None;

        TemplateQuestUIPrefab = mReqTemplateQuestUIPrefab.asset as GameObject;
        // A click rebuilds the grid every time. Stay time is sent and switched to NormalQuest only
        // when a different, non-None event is being tracked, so clicking daily right after opening
        // sends nothing.
        RespondButtonClick(m_DailyBtn.gameObject, (GameObject btn) =>
        {
            FillDailyQuest();
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.NormalQuest && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
                Globals.Instance.m_eventType = UIDefine.UIEventType.NormalQuest;
                Globals.Instance.nUIStayStartTime = TimeMgr.CurrentTime;
            }
        });

        // Opening sets NormalQuest, so the first main-tab click sends that stay time and switches
        // tracking to MainQuest.
        RespondButtonClick(m_MainBtn.gameObject, (GameObject btn) =>
        {
            FillMainQuest();
            if (Globals.Instance.m_eventType != UIDefine.UIEventType.MainQuest && Globals.Instance.m_eventType != UIDefine.UIEventType.None)
            {
                Singleton<UIStayManager>.Instance.SendUIStayTime(Globals.Instance.m_eventType, Globals.Instance.nUIStayStartTime);
                Globals.Instance.m_eventType = UIDefine.UIEventType.MainQuest;
                Globals.Instance.nUIStayStartTime = TimeMgr.ServerSyncTime;
            }
        });

        int nMainQuestCompleteCount = 0;
        for(int i=0; i<Globals.Instance.m_questInfo.CurrentMainQuestProgress.Count; ++i)
        {
            if (Globals.Instance.m_questInfo.CurrentMainQuestProgress[i].IsComplete)
            {
                nMainQuestCompleteCount++;
            }
        }

        int nDailyQuestCompleteCount = 0;
        for (int i = 0; i < Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Count; ++i)
        {
            if (Globals.Instance.m_questInfo.CurrentDailyQuestProgress[i].IsComplete)
            {
                nDailyQuestCompleteCount++;
            }
        }

        // Picks the first tab: daily if any daily quest is complete, else main if any main quest
        // is complete, else daily if the daily list is non-empty, else main. For example, 0 of 5
        // daily complete and 1 main complete gives main; two empty lists give main.
        bool bIsShowDialy = false;
        if (nDailyQuestCompleteCount > 0)
        {
            bIsShowDialy = true;
        }
        else if (nMainQuestCompleteCount > 0)
        {
            bIsShowDialy = false;
        }
        else if (Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Count > 0)
        {
            bIsShowDialy = true;
        }
        else
        {
            bIsShowDialy = false;
        }

        if (bIsShowDialy)
        {
            // Selects the chosen tab and fills its grid directly.
            m_DailyBtn.GetComponent<UIToggle>().Set(true);
            this.FillDailyQuest();
        }
        else
        {
            m_MainBtn.GetComponent<UIToggle>().Set(true);
            this.FillMainQuest();
        }
    }
    #endregion
}
