/*
 * Drives a two-tab store screen: one tab lists recommended decks from the server, filtered by
 * hero, and the other lists battle replays fetched over HTTP, filtered by hero and stair.
 * OnSafeStart fills the popups, groups the two tab toggles, wires the buttons and requests the
 * unfiltered deck list; OnSafeDestroy removes the popup handlers. Switching the replay tab on
 * starts a coroutine that downloads two record lists into Globals.Instance.m_BattleReplayMgr and
 * then rebuilds the replay grid from it. The replay filters never download again: they read the
 * manager's cached list, filter it and rebuild the grid. Child lookups behind the m_ properties
 * are cached by name as weak references.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TCG;
using System.IO;
using System;
using LitJson;

[BindInterface(typeof(ILayoutDeckStore))]
public class LayoutDeckStore : UIBase
{
    /// <summary>
    /// The stair config is read once here and shared by the stair popup, the replay filter and
    /// StairLevelToType; the component cache must exist before any m_ property is read.
    /// </summary>
    public LayoutDeckStore() : base(UIDefine.LAYOUT_TYPE.LayoutDeckStore, UIDefine.UI_DEPTH.LAYOUT)
    {
        stairListConfig = StaticData.GetDataList<StairInfo>(StaticData.DataType.DT_Stair_Config);
        _componentCache = new Dictionary<string, WeakReference>();
    }

    #region Components

    /// <summary>
    /// Paths are relative to this object's transform and serve both the cached m_ properties and
    /// the RespondData_ helpers.
    /// </summary>
    private const string m_DeckInfoObj_PATH = "MainWidget/ReplayContainer/ReplayDeckInfo";
    private const string m_HeroPopupList_PATH = "MainWidget/ReplayContainer/FilterContainer/HeroListBtn";
    private const string m_StairPopupList_PATH = "MainWidget/ReplayContainer/FilterContainer/StairListBtn";
    private const string m_ReplayBtn_PATH = "MainWidget/ReplayBtn";

    private const string BATTLE_REPLAY_ITEM_PATH = "Prefab/UI/TemplateUI/BattleReview/BattleReplayItem";

    /// <summary>
    /// Keyed by property name; a missing entry or a collected Target makes searchComponent search
    /// the hierarchy again.
    /// </summary>
    private Dictionary<string, WeakReference> _componentCache;
    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }
    public virtual GameObject m_DeckInfoObj { get { return searchComponent("m_DeckInfoObj", m_DeckInfoObj_PATH); } }
    public virtual UIPopupList m_HeroPopupList { get { return this.searchComponent<UIPopupList>("m_HeroPopupList", m_HeroPopupList_PATH); } }
    public virtual UIPopupList m_StairPopupList { get { return this.searchComponent<UIPopupList>("m_StairPopupList", m_StairPopupList_PATH); } }
    public virtual UIToggle m_ReplayBtn { get { return this.searchComponent<UIToggle>("m_ReplayBtn", m_ReplayBtn_PATH); } }

    /// <summary>
    /// Returns the cached component when its weak reference is still alive, otherwise finds the
    /// child at path, takes its T and caches it; if no child matches, FindChild yields null and the
    /// GetComponent call throws.
    /// </summary>
    T searchComponent<T>(string name, string path) where T : Component
    {
        UnityEngine.Object component_obj = null;
        WeakReference weak;
        componentCache.TryGetValue(name, out weak);

        // The static Equals compares references, so this test does not use Unity's
        // destroyed-object equality, only whether the managed wrapper is still reachable.
        if (Equals(null, weak) || Equals(null, weak.Target))
        {
            component_obj = this.transform.FindChild(path).GetComponent<T>();
            weak = new WeakReference(component_obj);
            componentCache[name] = weak;
        }
        else
        {
            component_obj = (T)weak.Target;
        }

        return (T)component_obj;
    }

    /// <summary>
    /// Same caching as the generic overload, but caches and returns the child's GameObject instead
    /// of a component.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object component_obj = null;
        WeakReference weak;
        componentCache.TryGetValue(name, out weak);

        if (Equals(null, weak) || Equals(null, weak.Target))
        {
            component_obj = this.transform.FindChild(path).gameObject;
            weak = new WeakReference(component_obj);
            componentCache[name] = weak;
        }
        else
        {
            component_obj = (GameObject)weak.Target;
        }

        return (GameObject)component_obj;
    }
    #endregion

    #region Fields

    /// <summary>
    /// Filled by injection and may be null, which is why the grid binding in OnSafeStart is
    /// guarded.
    /// </summary>
    [InjectData] RecommendDeckModule rdMdl;

    private string strReplayList1;
    private string strReplayList2;


    // store stair info, won't change in playing till restart app
    private List<StairInfo> stairListConfig;
    #endregion

    /// <summary>
    /// Each helper binds a responder for the view at the matching path to one field of a data
    /// module, through the base RespondData.
    /// </summary>
    void RespondData_HeroPopupList(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIPopupList> responder)
    {
        this.RespondData<UIPopupList>(m_HeroPopupList_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_StairPopupList(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIPopupList> responder)
    {
        this.RespondData<UIPopupList>(m_StairPopupList_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_ReplayBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIToggle> responder)
    {
        this.RespondData<UIToggle>(m_ReplayBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    protected override void OnSafeStart()
    {
        // Deck-tab hero filter: the first item is the "all" text with data 0, then every hero
        // except key 100 with its ID as data; OnHeroFilter sends that data as the job ID.
        UIPopupList popupList = MGUtility.GetCompt<UIPopupList>(gameObject, "MainWidget/DeckContainer/FilterContainer/PopupListBtn");
        EventDelegate.Add(popupList.onChange, OnHeroFilter);
        string strAll = MessageManager.Instance.GetMessageInfo(151);
        popupList.Clear();
        popupList.AddItem(strAll, 0);
        foreach (KeyValuePair<int, HeroIdInfo> kvp in StaticData.ms_heroIdDic)
        {
            if (kvp.Key == 100) continue;
            popupList.AddItem(kvp.Value.heroName, kvp.Value.ID);
        }
        popupList.value = strAll;

        // Giving both toggles the same group makes them exclusive tabs; the deck tab is switched
        // on and the job-0 list is requested at once.
        UIToggle deckBtn = MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/DeckBtn");
        UIToggle replayBtn = MGUtility.GetCompt<UIToggle>(gameObject, m_ReplayBtn_PATH);
        const int group = (int)UIDefine.TOGGLE_GROUP.DECK_STORE;
        deckBtn.group = replayBtn.group = group;
        var deckBtnCom = MGUtility.GetCompt<UIToggle>(gameObject, "MainWidget/DeckBtn");
        deckBtnCom.Set(true);
        ReqDeckRecommendList(0);
        (MGUtility.GetCompt<UISprite>(gameObject, m_ReplayBtn_PATH)).Gray = false;
        (MGUtility.GetCompt<Collider>(gameObject, m_ReplayBtn_PATH)).enabled = true;

        // InitReplayList runs on every change of the replay toggle but only acts when it turns on.
        EventDelegate.Add(m_ReplayBtn.onChange, InitReplayList);

        RespondButtonClick("MainWidget/BackBtnPanel/BackBtn", (GameObject go) => { OnUIBack(); });
        // Greys out and disables the share button unless the player's stair qualifies.
        CheckShareState();

        // Share flow: pick a card group, send C2S_START_SHOW_CARD, and on errorCode 0 show an
        // OK-only confirm with message 1600.
        RespondButtonClick("MainWidget/DeckContainer/ShareBtn", (GameObject go) =>
           {
               TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.DECK_SHARE, (groupCardId) =>
               {
                   Singleton<NetSender>.Instance.C2S_START_SHOW_CARD(groupCardId, (errorCode) =>
                   {
                       if (errorCode == 0)
                           Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 1600, null, null);
                   });
               });
           });
        RespondButtonClick("MainWidget/DeckBtn", (GameObject go) => { ReqDeckRecommendList(0); });

        // Binds the deck grid to the module's serverRecommendList field, building cells from the
        // share-cell prefab.
        if (rdMdl != null)
            this.RespondData<UIGrid>("MainWidget/DeckContainer/DeckScrollView/Grid", rdMdl, rdMdl.serverRecommendList.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/DeckStore/TemplateDeckShareCell"));

        // Replay hero popup: the first item uses -1 as data, meaning any hero; other items carry
        // the dictionary key, which OnReplayFilter compares as a string against heroId1 and
        // heroId2.
        m_HeroPopupList.Clear();
        m_HeroPopupList.AddItem(MessageManager.Instance.GetMessageInfo(1603), -1);
        int hs = 1;
        foreach (var pair in StaticData.ms_heroIdDic)
        {
            if (pair.Key == 100) continue;
            m_HeroPopupList.AddItem(pair.Value.heroName, pair.Key);
            hs++;
        }
        m_HeroPopupList.value = m_HeroPopupList.items[0];
        m_HeroPopupList.onChange.Add(new EventDelegate(OnReplayFilter));

        // Replay stair popup: data is always boxed as short, starting with -1 for any stair,
        // because OnReplayFilter unboxes it as short and an int box would throw
        // InvalidCastException.
        m_StairPopupList.Clear();
        m_StairPopupList.AddItem(MessageManager.Instance.GetMessageInfo(1604), (short)-1);
        int stairCount = 1;
        foreach (StairType type in Enum.GetValues(typeof(StairType)))
        {
            var typeValue = type;
            // Matches config rows whose StairRank text equals the enum name, such as "Level_1", so
            // StairType values with no config row get no popup item.
            StairInfo stairInfo = stairListConfig.Find(config => config.StairRank.Equals(typeValue.ToString()));

            if (stairInfo != null)
            {
                var stairRank = MultiLanguageMgr.Instance.GetStr(stairInfo.BattleName);
                // Every name except Level_L loses its last character; a localized name of length 0
                // would make Substring throw.
                var stairRankString = typeValue == StairType.Level_L ? stairRank : stairRank.Substring(0, stairRank.Length - 1);
                m_StairPopupList.AddItem(stairRankString, (short)type);
                stairCount++;
            }
        }
        m_StairPopupList.value = m_StairPopupList.items[0];
        m_StairPopupList.onChange.Add(new EventDelegate(OnReplayFilter));

        // When the flag is set, the replay tab is switched on right away, which starts the
        // download, and the flag is cleared so this happens once.
        if (Globals.Instance.m_isRecord)
        {
            Globals.Instance.m_isRecord = false;
            m_ReplayBtn.value = true;
        }

        InitLab();
    }

    /// <summary>
    /// Unhooks the three popup handlers added in OnSafeStart and clears the replay manager's
    /// HasListInitialized flag.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        UIPopupList popupList = MGUtility.GetCompt<UIPopupList>(gameObject, "MainWidget/DeckContainer/FilterContainer/PopupListBtn");
        EventDelegate.Remove(popupList.onChange, OnHeroFilter);
        EventDelegate.Remove(m_HeroPopupList.onChange, OnReplayFilter);
        EventDelegate.Remove(m_StairPopupList.onChange, OnReplayFilter);

        Globals.Instance.m_BattleReplayMgr.HasListInitialized = false;
    }

    /// <summary>
    /// Sets the tab, share and filter captions from message IDs; each tab has two labels that get
    /// the same text.
    /// </summary>
    void InitLab()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckBtn/Label1").text = MessageManager.Instance.GetMessageInfo(1605);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckBtn/Label2").text = MessageManager.Instance.GetMessageInfo(1605);

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ReplayBtn/Label1").text = MessageManager.Instance.GetMessageInfo(1620);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/ReplayBtn/Label2").text = MessageManager.Instance.GetMessageInfo(1620);

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/ShareBtn/Label").text = MessageManager.Instance.GetMessageInfo(1621);

        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/FilterContainer/Label").text = MessageManager.Instance.GetMessageInfo(1622);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/FilterContainer/PopupListBtn/Label").text = MessageManager.Instance.GetMessageInfo(151);
    }

    /// <summary>
    /// Puts both scroll panels one above the screen depth and the filter panels above them, the
    /// replay filter highest at m_nDepth + 3.
    /// </summary>
    public override void ReInit()
    {
        UIPanel panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/DeckContainer/DeckScrollView");
        panel.depth = m_nDepth + 1;

        panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ReplayContainer/ReplayScrollView");
        panel.depth = m_nDepth + 1;

        panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/DeckContainer/FilterContainer");
        panel.depth = m_nDepth + 2;

        panel = MGUtility.GetCompt<UIPanel>(gameObject, "MainWidget/ReplayContainer/FilterContainer");
        panel.depth = m_nDepth + 3;
    }

    /// <summary>
    /// Job ID 0 comes from the deck popup's "all" item; any other value is a hero ID.
    /// </summary>
    void ReqDeckRecommendList(int nJobID)
    {
        Singleton<NetSender>.Instance.C2S_SHOW_CARD_INFO(nJobID, null);
    }

    /// <summary>
    /// Share is enabled only when myStair is positive and no greater than the configured minimum:
    /// with a minimum of 5, stair 3 enables it while 7 or 0 disable it.
    /// </summary>
    private void CheckShareState()
    {
        int minStair = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DECK_SHARE_NEED_STAIR);
        int myStair = Globals.Instance.m_userData.m_stair;
        if (myStair > 0 && myStair <= minStair)
        {
            (MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/DeckContainer/ShareBtn")).Gray = false;
            (MGUtility.GetCompt<Collider>(gameObject, "MainWidget/DeckContainer/ShareBtn")).enabled = true;
            MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/ShareTipsLabel").text = string.Empty;
        }
        else
        {
            (MGUtility.GetCompt<UISprite>(gameObject, "MainWidget/DeckContainer/ShareBtn")).Gray = true;
            (MGUtility.GetCompt<Collider>(gameObject, "MainWidget/DeckContainer/ShareBtn")).enabled = false;

            StairInfo stair = null;
            // The tip names the required stair via message 1602; if minStair has no entry the tip
            // label is left unchanged.
            StaticData.ms_stairlistDic.TryGetValue(minStair, out stair);
            if (stair != null)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/DeckContainer/ShareTipsLabel").text = String.Format(MessageManager.Instance.GetMessageInfo(1602), stair.BattleName);
            }
        }

    }

    /// <summary>
    /// Does nothing when the popup or its data is missing; the data is unboxed as int, matching the
    /// int values added in OnSafeStart.
    /// </summary>
    void OnHeroFilter()
    {
        UIPopupList popupList = MGUtility.GetCompt<UIPopupList>(gameObject, "MainWidget/DeckContainer/FilterContainer/PopupListBtn");
        if (popupList == null)
            return;
        if (popupList.data == null)
            return;
        int nJobID = (int)popupList.data;
        ReqDeckRecommendList(nJobID);
    }

    /// <summary>
    /// Clears the old rows at once so none linger during the download; the coroutine clears again
    /// before rebuilding.
    /// </summary>
    void InitReplayList()
    {
        if (m_ReplayBtn.value)
        {
            ClearReplayList();
            StartCoroutine(CreateReplayListCoroutine());
        }
    }

    /// <summary>
    /// With no list argument it builds from the manager's full list and removes every REP
    /// preference key except those of the listed replays; a filtered list skips that pruning, so
    /// keys of hidden replays are kept.
    /// </summary>
    private void CreateReplayList(IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> replayList = null)
    {
        UIToggle replayBtn = MGUtility.GetCompt<UIToggle>(gameObject, m_ReplayBtn_PATH);
        // Returns when the replay tab is off, so a download finishing after the user switches tabs
        // leaves the grid empty.
        if (null == replayBtn || !replayBtn.value)
        {
            return;
        }

        IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> _replayList = null;
        if (replayList == null)
        {
            if (Globals.Instance.m_BattleReplayMgr.GetBattleReplayList(out _replayList))
            {
                List<string> keys = new List<string>();
                int i = 1;
                foreach (var kv in _replayList)
                {
                    var item = BattleReplayItem.Create(kv.Value, i, this);
                    item.transform.parent = MGUtility.GetObj(gameObject, "MainWidget/ReplayContainer/ReplayScrollView/Grid").transform;
                    item.transform.localScale = Vector3.one;
                    // Key is REP, then the isFvf flag as text, then recordIndex, for example REP +
                    // "True" + 12.
                    keys.Add(PrefsListType.REP + kv.Value.isFvf.ToString() + kv.Value.recordIndex);
                    i++;
                }
                Singleton<PlayerPrefsManager>.Instance.DeleteKeysExcept(PrefsListType.REP, keys);
                // repositionNow asks the UIGrid to lay out the newly parented rows on its next
                // update.
                MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplayContainer/ReplayScrollView/Grid").repositionNow = true;
            }
        }
        else
        {
            int i = 1;
            foreach (var kv in replayList)
            {
                var item = BattleReplayItem.Create(kv.Value, i, this);
                item.transform.parent = MGUtility.GetObj(gameObject, "MainWidget/ReplayContainer/ReplayScrollView/Grid").transform;
                item.transform.localScale = Vector3.one;
                i++;
            }
            MGUtility.GetCompt<UIGrid>(gameObject, "MainWidget/ReplayContainer/ReplayScrollView/Grid").repositionNow = true;
        }
    }

    /// <summary>
    /// Swaps the arguments, so sorting with this comparison orders transforms by name in descending
    /// order.
    /// </summary>
    private int CustomSortByName(Transform a, Transform b)
    {
        return String.Compare(b.name, a.name);
    }

    void RefreshReplayList(IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> replayList = null)
    {
        ClearReplayList();
        CreateReplayList(replayList);
    }

    // destroy all replay items
    void ClearReplayList()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and each child is visited by index.
        var replayItems = MGUtility.GetObj(gameObject, "MainWidget/ReplayContainer/ReplayScrollView/Grid").transform;
        if (null != replayItems)
        {
            for (int i = 0; i < replayItems.childCount; i++)
            {
                GameObject childItem = replayItems.GetChild(i).gameObject;
                GameObject.Destroy(childItem);
            }
        }
    }

    /// <summary>
    /// Rebuilds after the download even when it failed or timed out, using whatever the manager
    /// already holds.
    /// </summary>
    IEnumerator CreateReplayListCoroutine()
    {
        yield return StartCoroutine(GetReplayListWWW());
        ClearReplayList();
        CreateReplayList();
    }

    /// <summary>
    /// Fetches the FVF record list, which ParseReplayList loads, and then the record list, which
    /// AddReplayList adds to; each request has its own time budget, so the wait can reach twice
    /// timeLimit.
    /// </summary>
    IEnumerator GetReplayListWWW(float timeLimit = 5f)
    {
        // The waiting overlay receives timeLimit before the negative value is clamped.
        Singleton<TemplateWaiting>.Instance.OnShowWaiting(true, string.Empty, true, true, timeLimit);

        if (timeLimit < 0)
            timeLimit = 0;

        WWW _www = new WWW(urls.getFvfRecordListURL());
        float _timePassed = 0;
        // Time is summed from frame deltas; once it exceeds the limit the overlay is unlocked and
        // the coroutine stops, skipping the second request.
        while (!_www.isDone)
        {
            _timePassed += Time.deltaTime;
            if (_timePassed > timeLimit)
            {
                Singleton<TemplateWaiting>.Instance.UnLock();
                yield break;
            }

            yield return null;
        }

        if (!string.IsNullOrEmpty(_www.error))
        {
            _www.Dispose();
            Singleton<TemplateWaiting>.Instance.UnLock();
            yield break;
        }

        JsonData _jsonData = JsonMapper.ToObject<JsonData>(_www.text);
        _www.Dispose();
        // result is read back from its JSON text, so a non-integer value makes int.Parse throw; a
        // nonzero result only logs msg and still goes on to the second request.
        if (int.Parse(_jsonData["result"].ToJson()) == 0)
        {
            LogMgr.Log(_jsonData["data"].ToJson(), LogType.Log);
            Globals.Instance.m_BattleReplayMgr.ParseReplayList(_jsonData["data"]);
            Singleton<TemplateWaiting>.Instance.UnLock();
        }
        else
        {
            Singleton<TemplateWaiting>.Instance.UnLock();
            LogMgr.Log(_jsonData["msg"].ToJson(), LogType.Log);
        }

        // Reached after the first response is handled, whether its result was zero or not.
        _www = new WWW(urls.getRecordListURL());
        _timePassed = 0;
        while (!_www.isDone)
        {
            _timePassed += Time.deltaTime;
            if (_timePassed > timeLimit)
            {
                Singleton<TemplateWaiting>.Instance.UnLock();
                yield break;
            }
            yield return null;
        }

        if (!string.IsNullOrEmpty(_www.error))
        {
            _www.Dispose();
            Singleton<TemplateWaiting>.Instance.UnLock();
            yield break;
        }

        _jsonData = JsonMapper.ToObject<JsonData>(_www.text);
        if (int.Parse(_jsonData["result"].ToJson()) == 0)
        {
            LogMgr.Log(_jsonData["data"].ToJson(), LogType.Log);
            Globals.Instance.m_BattleReplayMgr.AddReplayList(_jsonData["data"], true);
            Singleton<TemplateWaiting>.Instance.UnLock();
        }
        else
        {
            Singleton<TemplateWaiting>.Instance.UnLock();
            LogMgr.Log(_jsonData["msg"].ToJson(), LogType.Log);
        }
    }

    /// <summary>
    /// Shows the replay deck panel and passes it the replay and which player's deck to show.
    /// </summary>
    public void ShowPlayerCardDetail(BattleReplayMgr.BattleReplayInfo info, bool isPlayer1 = true)
    {
        m_DeckInfoObj.SetActive(true);
        m_DeckInfoObj.GetComponent<ReplayDeckInfo>().ShowPlayerDeck(info, isPlayer1);
    }

    /// <summary>
    /// Rebuilds the grid from the manager's cached list through a lazy filter that is evaluated
    /// while CreateReplayList enumerates it.
    /// </summary>
    void OnReplayFilter()
    {
        IEnumerable<KeyValuePair<int, BattleReplayMgr.BattleReplayInfo>> replayList = null;
        Globals.Instance.m_BattleReplayMgr.GetBattleReplayList(out replayList);
        if (replayList == null)
        {
            return;
        }

        RefreshReplayList(replayList.Where(pair =>
        {
            // Both popups are read for every replay, so their current selections apply at the
            // moment the rows are built.
            string heroId = m_HeroPopupList.data.ToString();
            short rank = (short)m_StairPopupList.data;

            if (heroId == "-1" && rank == -1)
                return true;
            if (rank == -1)
                return pair.Value.heroId1 == heroId || pair.Value.heroId2 == heroId;
            if (heroId == "-1")
            {
                // A stair ID with no config row leaves Find returning null, and the StairRank
                // access then throws.
                var stairInfo1 = stairListConfig.Find(config => pair.Value.stair1 == config.ID);
                var stairInfo2 = stairListConfig.Find(config => pair.Value.stair2 == config.ID);
                short stair1, stair2;
                // Substring(6) drops the "Level_" prefix: "Level_2" gives 2, while "Level_L" fails
                // to parse and becomes Int16.MaxValue, the same as StairType.Level_L, so the top
                // stair still matches its popup item.
                stair1 = short.TryParse(stairInfo1.StairRank.Substring(6), out stair1) ? stair1 : Int16.MaxValue;
                stair2 = short.TryParse(stairInfo2.StairRank.Substring(6), out stair2) ? stair2 : Int16.MaxValue;
                return stair1 == rank || stair2 == rank;
            }

            {
                // With both filters set, a replay must involve the hero and have either player at
                // the chosen stair, though not necessarily the same player.
                var stairInfo1 = stairListConfig.Find(config => pair.Value.stair1 == config.ID);
                var stairInfo2 = stairListConfig.Find(config => pair.Value.stair2 == config.ID);
                short stair1, stair2;
                stair1 = short.TryParse(stairInfo1.StairRank.Substring(6), out stair1) ? stair1 : Int16.MaxValue;
                stair2 = short.TryParse(stairInfo2.StairRank.Substring(6), out stair2) ? stair2 : Int16.MaxValue;

                return (pair.Value.heroId1 == heroId || pair.Value.heroId2 == heroId) && (stair1 == rank || stair2 == rank);
            }
        }
            ));
    }

    #region popup list data mangement

    /// <summary>
    /// These values are what the stair popup stores as short; Level_L uses Int16.MaxValue to match
    /// the parse fallback in OnReplayFilter.
    /// </summary>
    enum StairType : int
    {
        Level_1 = 1,
        Level_2 = 2,
        Level_L = Int16.MaxValue
    }

    /// <summary>
    /// Maps a stair ID to its popup value: "Level_2" gives 2, "Level_L" gives Int16.MaxValue, any
    /// other suffix gives 0; an ID with no config row throws at StairRank.
    /// </summary>
    short StairLevelToType(int stairLevel)
    {
        StairInfo item = stairListConfig.Find(config => config.ID == stairLevel);
        string level = item.StairRank.Replace("Level_", string.Empty);
        int enumValue = 0;

        if (Int32.TryParse(level, out enumValue))
        {
            return (short)enumValue;
        }
        else
        {
            if (level.Equals("L"))
                return (short)StairType.Level_L;
            return 0;
        }
    }

    #endregion
}
