/*
 * Drives a story dialogue screen that plays cut-scene scripts one entry at a time. ReInit picks
 * the lowest-keyed entry of a group, shows the panel that matches its view type and hands the
 * entry to Run, which fills the page, background, sound and option buttons. Each tap on the next
 * area calls Next, which first completes the current talk, then either advances by ID+1 within the
 * story group, resumes from options saved on returnStack, or finishes. Choosing an option runs its
 * jump target and may push that option, so the story returns once the branch ends.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;
using System.Collections;
using LitJson;

[BindInterface(typeof(ILayoutStoryTalkUI))]
public class LayoutStoryTalkUI : UIBase
{
    private const string m_NextBtn_PATH = "MainWidget/FramWidget/BlackBG";
    private const string m_Bg_PATH = "MainWidget/BackGround";
    private const string m_SkipBtn_PATH = "MainWidget/SkipBtn";
    private const string m_StoryType1_PATH = "MainWidget/StoryType_1";
    private const string m_StoryType2_PATH = "MainWidget/StoryType_2";
    private const string m_storyOption_PATH = "Options/Grid";

    /// <summary>
    /// Keyed by the property name, not the path; weak references let a cached widget be collected,
    /// after which it is looked up again.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache;

    /// <summary>
    /// When true, finishing or skipping destroys this layout before the finish callback runs.
    /// </summary>
    private bool mAutoClose;
    /// <summary>
    /// The active page panel; set only for view types type1 and type2, so any other type keeps the
    /// previous value.
    /// </summary>
    private GameObject storyTypeObj;

    public LayoutStoryTalkUI() : base(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI, UIDefine.UI_DEPTH.STORY_UI)
    {
        _componentCache = new Dictionary<string, WeakReference>();
    }

    public virtual Dictionary<string, WeakReference> componentCache
    {
        get
        {
            return _componentCache;
        }
    }

    public virtual GameObject m_NextBtn
    {
        get
        {
            return this.searchComponent("m_NextBtn", m_NextBtn_PATH);
        }
    }

    public virtual UITexture m_Bg
    {
        get
        {
            return this.searchComponent<UITexture>("m_Bg", m_Bg_PATH);
        }
    }

    public virtual GameObject m_SkipBtn
    {
        get
        {
            return this.searchComponent("m_SkipBtn", m_SkipBtn_PATH);
        }
    }

    public virtual GameObject m_StoryType1
    {
        get
        {
            return this.searchComponent("m_StoryType1", m_StoryType1_PATH);
        }
    }

    public virtual GameObject m_StoryType2
    {
        get
        {
            return this.searchComponent("m_StoryType2", m_StoryType2_PATH);
        }
    }

    public virtual UIGrid m_storyOption
    {
        get
        {
            return this.searchComponent<UIGrid>("m_storyOption", m_storyOption_PATH);
        }
    }

    /// <summary>
    /// Returns the cached component when its weak reference is still alive, otherwise finds the
    /// child by path, takes its component of type T and stores a fresh weak reference under name.
    /// </summary>
    private T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object o = null;
        WeakReference weakReference;
        this.componentCache.TryGetValue(name, out weakReference);
        if (null == weakReference || null == weakReference.Target)
        {
            o = this.transform.FindChild(path).GetComponent<T>();
            weakReference = new WeakReference(o);
            this.componentCache[name] = weakReference;
        }
        else
        {
            o = (T)weakReference.Target;
        }
        return (T)o;
    }

    private GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object o = null;
        WeakReference weakReference;
        this.componentCache.TryGetValue(name, out weakReference);
        if (null == weakReference || null == weakReference.Target)
        {
            o = this.transform.FindChild(path).gameObject;
            weakReference = new WeakReference(o);
            this.componentCache[name] = weakReference;
        }
        else
        {
            o = (GameObject)weakReference.Target;
        }
        return (GameObject)o;
    }

    private void RespondData_Bg(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UITexture> responder)
    {
        this.RespondData<UITexture>(m_Bg_PATH, interestDataMdl, interestDataField, responder);
    }

    private void RespondData_storyOption(TCG.IDataModule interestDataMdl, string interestDataField, TCG.ViewHandlerDelegate<UIGrid> responder)
    {
        this.RespondData<UIGrid>(m_storyOption_PATH, interestDataMdl, interestDataField, responder);
    }

    CutSceneMgr.CutSceneScriptData m_currentCutSceneScript;

    /// <summary>
    /// Looks up the entry whose ID is one above the current one in the same StoryGroup, so ID 1005
    /// leads to 1006; a gap in the numbering ends the linear run and yields null.
    /// </summary>
    CutSceneMgr.CutSceneScriptData nextCutSceneScript
    {
        get
        {
            Dictionary<int, CutSceneMgr.CutSceneScriptData> dic = Globals.Instance.m_cutSceneMgr.GetCutSceneScriptWithGroup(m_currentCutSceneScript.scriptInfo.StoryGroup);
            if (dic.ContainsKey(m_currentCutSceneScript.scriptInfo.ID + 1))
                return dic[m_currentCutSceneScript.scriptInfo.ID + 1];

            return null;
        }
    }

    /// <summary>
    /// Options whose RequireReturn is set, most recent on top; Next pops them when a branch runs
    /// out of entries, and ReInit clears it.
    /// </summary>
    Stack<CutSceneMgr.StoryOptionsInfo> returnStack = new Stack<CutSceneMgr.StoryOptionsInfo>();

    const string BackGroundPATHPrefix = "Opening/StoryBackGround/";

    void ChangeBg(CutSceneMgr.CutSceneScriptData cutsceneScriptData)
    {
        // An empty BackGround name clears the texture; otherwise the name is appended to the
        // prefix, so "Forest" loads "Opening/StoryBackGround/Forest".
        this.m_Bg.mainTexture = string.IsNullOrEmpty(cutsceneScriptData.scriptInfo.BackGround) ? null : Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(BackGroundPATHPrefix + cutsceneScriptData.scriptInfo.BackGround);
    }

    System.Action m_onFinished;

    public void ReInit( Dictionary<int, CutSceneMgr.CutSceneScriptData> cutSceneGroupData ,System.Action onFinished = null,bool autoClose = true)
    {
        mAutoClose = autoClose;
        // The nested panels are given one above the layout depth, so they stay ordered above the
        // main panel whatever depth this layout gets.
        SetDepth(m_nDepth);
        MGUtility.GetCompt<UIPanel>(this.gameObject, "MainWidget/StoryType_2/IconLeftWidget").depth = m_nDepth + 1;
        MGUtility.GetCompt<UIPanel>(this.gameObject, "MainWidget/StoryType_2/IconRightWidget").depth = m_nDepth + 1;
        MGUtility.GetCompt<UIPanel>(this.gameObject, "MainWidget/StoryType_2/TalkPlayerWidget/IconSelf").depth = m_nDepth + 1;
        m_onFinished = onFinished;
        returnStack.Clear();

        // Starts from the lowest key, so keys {3, 1, 2} start at 1; an empty group leaves id at
        // int.MaxValue and the indexer below throws KeyNotFoundException.
        int id = int.MaxValue;
        foreach (int iter in cutSceneGroupData.Keys)
        {
            id = Mathf.Min(id, iter);
        }
        CutSceneMgr.CutSceneScriptData info = cutSceneGroupData[id];
        m_currentCutSceneScript = info;

        // Both pages are hidden first, so only the one matching the first entry's view type is
        // shown; later entries keep this page.
        this.m_StoryType1.SetActive(false);
        this.m_StoryType2.SetActive(false);
        if(info.viewType == CutSceneMgr.CutSceneScriptData.ViewType.type1)
        {
            this.m_StoryType1.SetActive(true);
            this.storyTypeObj = this.m_StoryType1;
        }
        else if(info.viewType == CutSceneMgr.CutSceneScriptData.ViewType.type2)
        {
            this.m_StoryType2.SetActive(true);
            this.storyTypeObj = this.m_StoryType2;
        }

        Run(m_currentCutSceneScript);
       
        // Skip performs the same finishing steps as the end branch of Next, without playing any
        // remaining entries.
        RespondButtonClick(m_SkipBtn, delegate(GameObject btn)
        {
            if (mAutoClose)
            {
                Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI);
            }

            if (null != m_onFinished)
            {
                m_onFinished();
            }

            if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN)
            {
                OnUIBack();
            }
        });
        
    }

    /// <summary>
    /// Each tap only advances one step: an unfinished talk is completed first, and only an already
    /// finished talk moves the story on.
    /// </summary>
    public void Next()
    {
        TemplateStoryType templatePage = this.storyTypeObj.GetComponent<TemplateStoryType>();
        if (!templatePage.IsTalkEnd(m_currentCutSceneScript))
        {
            templatePage.SetTalkEnd(m_currentCutSceneScript);

        }
        else
        {
            if (nextCutSceneScript != null)
            {
                // An entry with options waits for an option click, so tapping next at its end does
                // nothing.
                if(! m_currentCutSceneScript.HasOption)
                {
                    m_currentCutSceneScript =  nextCutSceneScript;
                    Run(m_currentCutSceneScript);
                }
                
            }
            else if (returnStack.Count != 0)
            {
                // Pops entries until one leads to an existing script; if none does, the stack ends
                // up empty and nothing runs, so the next tap falls through to the finish branch.
                CutSceneMgr.StoryOptionsInfo lastOptionInfo = null;
                Dictionary<int, CutSceneMgr.CutSceneScriptData> dic = null;
                while (returnStack.Count != 0)
                {
                    lastOptionInfo = returnStack.Pop();

                    // Return2CallStack resumes right after the entry that offered the option, at
                    // Option_L + 1 in the option's own group.
                    if (lastOptionInfo.Return2CallStack)
                    {
                        dic = Globals.Instance.m_cutSceneMgr.GetCutSceneScriptWithGroup(lastOptionInfo.GroupID);
                        if (dic.ContainsKey(lastOptionInfo.Option_L + 1))
                        {
                            Run(dic[lastOptionInfo.Option_L + 1]);
                            break;
                        }
                    }
                    else
                    {
                        // Otherwise the explicit return target is tried first, and Option_L + 1 in
                        // GroupID is the fallback when that target does not exist.
                        dic = Globals.Instance.m_cutSceneMgr.GetCutSceneScriptWithGroup(lastOptionInfo.Return2Group);
                        if (dic.ContainsKey(lastOptionInfo.Return2Idx))
                        {
                            Run(dic[lastOptionInfo.Return2Idx]);
                            break;
                        }

                        dic = Globals.Instance.m_cutSceneMgr.GetCutSceneScriptWithGroup(lastOptionInfo.GroupID);
                        if (dic.ContainsKey(lastOptionInfo.Option_L + 1))
                        {
                            Run(dic[lastOptionInfo.Option_L + 1]);
                            break;
                        }
                    }
                }
            }
            else
            {
                // End of story: optional close, then the callback, then OnUIBack only when the
                // current scene is the main scene.
                if (mAutoClose)
                {
                    Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI);
                }

                if (null != m_onFinished)
                {
                    m_onFinished();
                }

                if (Singleton<SceneManager>.Instance.getCurSceneType() == SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN)
                {
                    OnUIBack();
                }
            }
        }
    }

    /// <summary>
    /// fromOption is set only when the entry was reached by clicking an option, so only those runs
    /// can add to returnStack.
    /// </summary>
    public void Run(CutSceneMgr.CutSceneScriptData info, CutSceneMgr.StoryOptionsInfo fromOption = null)
    {
        m_currentCutSceneScript = info;

		// The page is re-initialised with the new entry each time, and Next later asks it whether
		// that entry's talk has ended.
		TemplateStoryType templatePage = this.storyTypeObj.GetComponent<TemplateStoryType>();
		templatePage.ReInit(info);
		ChangeBg (info);
	
        m_storyOption.gameObject.SetActive(info.HasOption);

        if (info.HasOption)
        {
            // Old option buttons are destroyed immediately, so the grid holds only the new options
            // when they are added.
            m_storyOption.GetChildList().ForEach(tran => 
            {
                DestroyImmediate(tran.gameObject);
            });

            info.Options.ForEach(option => 
            {
                // The click handler captures the option itself, so each button jumps to its own
                // Jump2Group and Jump2Idx; a missing target leaves the grid visible and nothing
                // changes.
                var optionView = TemplateStoryOption.Create(option, delegate   // when click option
                {
                    Dictionary<int, CutSceneMgr.CutSceneScriptData> dic = Globals.Instance.m_cutSceneMgr.GetCutSceneScriptWithGroup(option.Jump2Group);
                    if (dic.ContainsKey(option.Jump2Idx))
                    {
                        m_storyOption.gameObject.SetActive(false);
                        Run(dic[option.Jump2Idx], option);
                    }
                });

                m_storyOption.AddChild(optionView.transform);
                // Scale is reset after parenting, so each option is shown at unit size inside the
                // grid.
                optionView.transform.localScale = Vector3.one; 
            });
        }

        // The option is pushed only after its target has started, so Next returns to it once the
        // branch has no further ID+1 entry.
        if (null != fromOption && fromOption.RequireReturn)
        {
            returnStack.Push(fromOption);
        }

        // Voice is played only for entries that name a sound, after the page and options are in
        // place.
        if (!string.IsNullOrEmpty(info.scriptInfo.Sound))
        {
            Singleton<SoundManager>.Instance.PlayCV(info.scriptInfo.Sound);
        }
    }

    protected override void OnSafeStart()
    {
        EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, new object[2] { TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, 11 });
        // The next button is wired once on start, while ReInit adds the skip handler on each call.
        RespondButtonClick(m_NextBtn, delegate(GameObject btn)
        {
            Next();
        });

        UILabel label =  MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/SkipBtn/Label");
        label.text = MessageManager.Instance.GetMessageInfo(2937);
    }
}
