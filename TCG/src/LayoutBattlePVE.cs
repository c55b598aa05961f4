/*
 * Drives a PVE screen with two tab toggles, Scenario and Battle. Each toggle is mapped to a prefab
 * that is popped up under the matching node beneath "MainWidget/Frames". Any toggle change pops
 * down every frame and any special-chapter overlay, then pops up only the frame of the toggle that
 * is on. A SHOW_SPACIAL_CHAPTER_INFO event layers a special-chapter view over the Battle frame,
 * and Back closes that view before it leaves the layout. The static StageInterface checks a
 * stage's entry rules and then opens a deck chooser or sends the PVE request, sometimes after a
 * cutscene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TCG;

public class LayoutBattlePVE : UIBase
{
    /// <summary>
    /// One record per tab. framePath is the parent node for the frame, resPath is the prefab to pop
    /// up, and frameObj is the current instance or null.
    /// </summary>
    private class ToggleFrameMetadata
    {
        public string framePath;
        public string resPath;
        public GameObject frameObj;
    }

    /// <summary>
    /// Filled by InitToggle. OnToggleChanged looks up the toggle that changed to find which frame
    /// to build.
    /// </summary>
    private readonly Dictionary<UIToggle, ToggleFrameMetadata> toggleFrameMap =
        new Dictionary<UIToggle, ToggleFrameMetadata>(3);

    /// <summary>
    /// Order matters: ShowTab and the onChange wiring treat index 0 as Scenario and index 1 as
    /// Battle.
    /// </summary>
    private string[] _tabs = new string[] {
        "MainWidget/Tabs/Scenario",
        "MainWidget/Tabs/Battle",
    };

    /// <summary>
    /// Set by ShowTab. OnToggleChanged falls back to it when it runs outside a toggle callback and
    /// UIToggle.current is null.
    /// </summary>
    private UIToggle defaultToggle;

    /// <summary>
    /// True from ShowChapterInfo until RemoveSpecialChapters. OnUIBack reads it to decide whether
    /// Back closes the overlay or leaves the layout.
    /// </summary>
    private bool _isInSpecialChapter = false;
    private GameObject _specialObj;
    private GameObject _frameBattle;

    private Dictionary<string, int> _redPointInfoDic;

    public LayoutBattlePVE() : base(UIDefine.LAYOUT_TYPE.LayoutBattlePVE, UIDefine.UI_DEPTH.LAYOUT) {}

    protected override void OnSafeStart() 
    {
        // Cached as the parent for the special-chapter popup in ShowChapterInfo.
        _frameBattle = MGUtility.GetObj(this.gameObject, "MainWidget/Frames/Battle");

        // These three handlers must be unregistered with the same delegates in OnSafeDestroy.
        EventManager.RegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
        EventManager.RegisterEvent(GameEvent.EventType.SHOW_SPACIAL_CHAPTER_INFO, ShowChapterInfo);
        EventManager.RegisterEvent(GameEvent.EventType.LAYOUT_BATTLE_PVE_REDPOINT_UPDATE, RefreshCampaignRedpoint);

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Battle/Label1").text = MessageManager.Instance.GetMessageInfo(922); 
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Battle/Label2").text = MessageManager.Instance.GetMessageInfo(922); 

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Scenario/Label1").text = MessageManager.Instance.GetMessageInfo(921); 
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Tabs/Scenario/Label2").text = MessageManager.Instance.GetMessageInfo(921);

        // True only when the unlock list exists and has entries. It decides whether the tabs are
        // visible and whether the "closetabs" node covers them.
        var scenarioEnabled = StaticData.ms_shopStageUnlock != null &&
                              StaticData.ms_shopStageUnlock.Count > 0;

        MGUtility.GetObj(gameObject, "MainWidget/closetabs").SetActive(!scenarioEnabled);

        for (var i = 0; i < _tabs.Length; i++)
        {
            var tog = MGUtility.GetCompt<UIToggle>(gameObject, _tabs[i]);
            tog.group = (int)UIDefine.TOGGLE_GROUP.PVE_BATTLE;
            tog.gameObject.SetActive(scenarioEnabled);
            // tog is declared inside the loop, so each click handler captures its own toggle.
            UIEventListener.Get(tog.gameObject).onClick = (go) =>
            {
                tog.value = true;
            };
        }

        // Initialize frame pages and add state change listeners
		InitToggle(_tabs[0], "Prefab/UI/TemplateUI/PVEPrefab/TemplateScenario");
        // Both tabs are registered before ShowTab sets any toggle value, so every change callback
        // finds its entry in toggleFrameMap.
        InitToggle(_tabs[1], "Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecialChapter");

        // Battle (index 1) opens only when the enter info has a campaign id above zero and
        // scenarios are enabled. For example, nCampaignID 3 with unlocks gives ShowTab(1), and
        // null enter info gives ShowTab(0).
        var nextTab = (BattleData.Instance.m_battleEnterInfo != null &&
                      BattleData.Instance.m_battleEnterInfo.nCampaignID > 0) && scenarioEnabled;
        ShowTab(nextTab ? 1 : 0);

        // Make sure the initial toggle state is handled
        OnToggleChanged();

        // Null args are passed because the handler does not read them.
        OnShowCardreplacetips(null);

        RefreshCampaignRedpoint(null);

        // The tab strip is hidden after setup, but the toggles' state still chooses which frame is
        // shown.
        MGUtility.GetObj(gameObject, "MainWidget/Tabs").SetActive(false);
	}

    /// <summary>
    /// Walks the chapter keys. For any key missing from the campaign red-point table, it stores 0
    /// if the stage package is owned and -1 otherwise. It lights the Battle red point as soon as
    /// one key maps to 0, and keys after that one are not filled in during this call.
    /// </summary>
    void RefreshCampaignRedpoint(object[] objs)
    {
        var dic = ScenarioDataModule.GetCampaignRedpointDic();

        var hasRedpoint = false;
        for (int i = 0; i < ScenarioDataModule.chapterStageList.Keys.Count; i++)
        {
            var key = ScenarioDataModule.chapterStageList.Keys.ElementAt(i);
            if (!ScenarioDataModule.GetCampaignRedpointDic().ContainsKey(key.ToString()))
            {
                // Example: key 5 with an owned package is stored as 0, so hasRedpoint becomes true
                // and the loop ends.
                ScenarioDataModule.SetCampaignRedointInfo(key, Globals.Instance.m_ShopMgr.OwnedStagePackage.Contains(key) ? 0 : -1);
            }

            if (!hasRedpoint)
            {
                // The table is keyed by the chapter key's string form, so lookups must use
                // ToString.
                hasRedpoint = ScenarioDataModule.GetCampaignRedpointDic()[key.ToString()] == 0;
            }

            if (hasRedpoint)
            {
                break;
            }
        }

        MGUtility.GetObj(gameObject, "MainWidget/Frames/Battle/redpoint").SetActive(hasRedpoint);
    }

    /// <summary>
    /// While a special chapter is open, Back removes it and restores the Battle tab and its frame
    /// instead of closing the whole layout.
    /// </summary>
    public override void OnUIBack() 
    {
        if (_isInSpecialChapter)
        {
            RemoveSpecialChapters();
            ShowTab(1);
            OnToggleChanged();
        }
        else
        {
            base.OnUIBack();
        }
    }

    protected override void OnSafeDestroy() 
    {
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_SHOW_CARDREPLACETIPS, OnShowCardreplacetips);
        EventManager.UnRegisterEvent(GameEvent.EventType.SHOW_SPACIAL_CHAPTER_INFO, ShowChapterInfo);
        EventManager.UnRegisterEvent(GameEvent.EventType.LAYOUT_BATTLE_PVE_REDPOINT_UPDATE, RefreshCampaignRedpoint);
    }

    /// <summary>
    /// Derives the frame parent from the tab path, so "MainWidget/Tabs/Battle" becomes
    /// "MainWidget/Frames/Battle". Registering the same toggle twice makes Dictionary.Add throw.
    /// </summary>
    private void InitToggle(string path, string resPath)
    {
        var tog = MGUtility.GetCompt<UIToggle>(gameObject, path);
        EventDelegate.Add(tog.onChange, OnToggleChanged);
        toggleFrameMap.Add(tog, new ToggleFrameMetadata {
            framePath = path.Replace("/Tabs", "/Frames"),
            resPath = resPath
        });
    }

    /// <summary>
    /// Pops down the overlay if one exists and always clears the flag, so it can be called when no
    /// special chapter is open.
    /// </summary>
    private void RemoveSpecialChapters()
    {
        if (_specialObj != null)
        {
            Singleton<UIManager>.Instance.Popdown(_specialObj);
            _specialObj = null;
        }

        _isInSpecialChapter = false;
    }

    /// <summary>
    /// Every call starts from a clean state: the special overlay and all tab frames are popped down
    /// and their references cleared before a new frame is built.
    /// </summary>
    private void OnToggleChanged()
    {
        RemoveSpecialChapters();

        foreach (var toggleFrame in toggleFrameMap)
        {
            Singleton<UIManager>.Instance.Popdown(toggleFrame.Value.frameObj);
            toggleFrame.Value.frameObj = null;
        }
        
        // UIToggle.current is set only while a toggle's change callback runs. Direct calls from
        // OnSafeStart and OnUIBack use the tab chosen by ShowTab.
        var toggle = UIToggle.current ?? defaultToggle;

        ToggleFrameMetadata data;
        // When the toggle turning off fires, the frames are only cleared. The toggle turning on
        // builds its frame in its own callback.
        if (!toggle.value || !toggleFrameMap.TryGetValue(toggle, out data))
        {
            return;
        }

        var parent = MGUtility.GetObj(gameObject, data.framePath);
        data.frameObj = Singleton<UIManager>.Instance.Popup(data.resPath, parent);
    }

    private void ShowTab(int tab)
    {
        // Remembered so that a later direct OnToggleChanged call knows which tab to build.
        defaultToggle = MGUtility.GetCompt<UIToggle>(gameObject, _tabs[tab]);

        for (var a = 0; a < _tabs.Length; a++)
        {
            MGUtility.GetCompt<UIToggle>(gameObject, _tabs[a]).value = (a == tab);
        }
    }

    private void ShowChapterInfo(object[] args)
    {
        // args[0] must be a boxed int; any other type makes the unboxing cast throw.
        var chapterId = (int)args[0];

        // The overlay is popped up under the Battle frame node. Its chapter id is then broadcast
        // through SWITCH_SPECIAL_TAB_PAGE.
        _specialObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/PVEPrefab/TemplateSpecial",
                                                          _frameBattle);
        EventManager.SendEvent(GameEvent.EventType.SWITCH_SPECIAL_TAB_PAGE, new object[] { chapterId });
        _isInSpecialChapter = true;
    }

    /// <summary>
    /// Shows the new-card-replacement tips only when the feature is open for the user and the
    /// replacement list is not empty. The tips are attached to this layout and drawn two depth
    /// steps above it.
    /// </summary>
    private void OnShowCardreplacetips(object[] args)
    {
        var replaceData = TCG.DataRepository.GlobalRepo.FetchDataModule<NewCardReplaceData>();

        if (!Globals.Instance.m_userData.IsOpenNewCardReplace)
        {
            return;
        }

        // A null module or an empty list both return without showing anything.
        if (replaceData == null || replaceData.replaceCardList.Value.Count == 0)
        {
            return;
        }

        GameObject replaceTipObj = Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/NewCardAutoReplace/TemplateNewCardReplaceTips");
        if (replaceTipObj != null)
        {
            Singleton<UIManager>.Instance.Attach(this.gameObject, replaceTipObj);
            replaceTipObj.GetComponent<TemplateNewCardReplaceTips>().SetParentDepth(m_nDepth + 2);
        }
    }

    /// <summary>
    /// 关卡附加功能
    /// </summary>
    /// <param name="nStageID">【1】关卡ID</param>
    public static void StageInterface(int nStageID)
    {
        // 判断关卡ID是否存在
        if (!StaticData.ms_dicEnterInfo.ContainsKey(nStageID))
        {
            // An unknown stage id only logs a warning; the player sees nothing.
            LogMgr.Log("关卡id为" + nStageID + "找不到！！！", LogType.Warning);
            return;
        }

        BattleEnterData data = new BattleEnterData(nStageID);
        // Records the stage's chapter as the current PVE chapter before any entry check runs.
        ModuleGIMainMenu.Instance.m_pveData.m_curPVEChapter = data.m_enterInfo.nChapter;

        // Platform EDG
        PlatformEDG.StageComplete(data.m_enterInfo.nChapter);

        bool bIsEnter = true;
        // 判断关卡是否通过
        if (data.m_enterInfo.nType == (int)BattleEnterInfo.BattleEnterType.Diff)
        {
            // Elite stages need the previous one cleared. For example, nStageNum 4 enters only
            // when m_nEliteStage is at least 3.
            bIsEnter = ((data.m_enterInfo.nStageNum - 1) <= ModuleGIMainMenu.Instance.m_pveData.m_nEliteStage);
        }

        // 关卡允许进入
        if (bIsEnter && data.m_nUnlockLv <= Globals.Instance.m_userData.m_nLv)
        {
            
            // 推荐卡组
            if (data.m_modeData.m_battleInfo.nPresetDeck == 0)
            {
                // With no preset deck the player must pick one first. The chooser receives the
                // pre-story id and stage id, and this callback only marks a new stage as arrived.
                TemplateGroupChooseWindow window = TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY, 
                    (int cardGroupID) =>
                {
                    var scenarioModule = DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>();
                    if (scenarioModule != null && scenarioModule.StageList.Value != null)
                    {
                        var stage = scenarioModule.StageList.Value.Find((ScenarioStageDataModule stageData) => {
                            return stageData.CurStageId.Value == nStageID;
                        });

                        if (stage != null && stage.IsNewStage)
                        {
                            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.STAGE_ARRIVED, stage.info.nStageNum.ToString(), true);
                        }
                    }
                }, data.m_enterInfo.nPreStroyID, data.m_nID);
            }
            else
            {
                // With a preset deck, the new stage is marked as arrived right away, before the
                // battle request is sent.
                var scenarioModule = DataRepository.GlobalRepo.FetchDataModule<ScenarioDataModule>();
                if (scenarioModule != null && scenarioModule.StageList.Value != null)
                {
                    var stage = scenarioModule.StageList.Value.Find((ScenarioStageDataModule stageData) => {
                        return stageData.CurStageId.Value == nStageID;
                    });

                    if (stage != null && stage.IsNewStage)
                    {
                        Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.STAGE_ARRIVED, stage.info.nStageNum.ToString(), true);
                    }
                }

                // 剧情关卡
                if (data.m_enterInfo.nPreStroyID != 0)
                {
                    Globals.Instance.m_cutSceneMgr.PlayCutScene(data.m_enterInfo.nPreStroyID, 
                        () => {
                        // The request is sent only after the cutscene finishes. A deck id of -1 is
                        // passed because the stage supplies its own deck.
                        Singleton<NetSender>.Instance.CS_ReqPVE(-1, data.m_nID,0);
                    });
                }
                // 战斗关卡
                else
                {
                    Singleton<NetSender>.Instance.CS_ReqPVE(-1, data.m_nID, 0);
                }
            }
        }
        // 关卡上级不开放,打飞机提示框
        else
        {
            // Shown both when the player level is below the unlock level and when the elite check
            // fails.
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, 1013, null, null);
            return;
        }

    }
}
