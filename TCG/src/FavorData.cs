/** 亲密度系统
 * 
 *  客户端请求亲密度信息，显示亲密角色
 *      
 * **/
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Pathfinding.Serialization.JsonFx;
using TCG;

/// <summary>
/// Client-side store for the favor system. It holds the unlocked heroes, the action cards and the
/// shared date cooldown. It sends favor requests through NetSender. Process_S2C_HeroFavorInfo
/// applies the server's reply and then notifies listeners.
/// </summary>
public class FavorData
{
    public int m_nHeroIDByCardSource;

    private event Action _OnHeroDataChanged;
    public event Action OnHeroDataChanged
    {
        add
        {
            // The handler is removed before it is added, so subscribing the same delegate twice
            // still leaves only one registration and it fires once per update.
            _OnHeroDataChanged -= value;
            _OnHeroDataChanged += value;
        }
        remove
        {
            _OnHeroDataChanged -= value;
        }
    }

    /** <Data, Lv> 索引 **/
    #region
    DupKeyIndex<int, FavorInfo.FavorHero> _indexedFavorHero = new DupKeyIndex<int, FavorInfo.FavorHero>();
    /// <summary>
    /// HeroData ID的唯一索引
    /// </summary>
    public DupKeyIndex<int, FavorInfo.FavorHero> indexedFavorHero
    {
        get
        {
            // The index is built lazily from the favor-hero config the first time it reports
            // itself as not indexed. Rows are keyed first by level and then by hero ID, which is
            // how Process_S2C_HeroFavorInfo looks them up.
            if (!_indexedFavorHero.isIndexed)
            {
                List<FavorInfo.FavorHero> favorHeroDatas = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config);
                favorHeroDatas.ForEach((info) =>
                {
                    _indexedFavorHero.Add(info.Lv, info.ID, info);
                });
            }
            return _indexedFavorHero;
        }
    }
    #endregion

    #region 亲密语句配置数据

    private int lastTalkGroup = int.MaxValue;
    /// <summary>
    /// Holds the text of the talk returned last, so the next pick can skip it and the same line is
    /// not shown twice in a row.
    /// </summary>
    private string lastTalkHash = string.Empty;

    /// <summary>
    /// Picks a random talk line in three passes. The first pass filters on group, usage, body part
    /// and not the last text. If that finds nothing, it takes any talk in the group. If that also
    /// finds nothing, it takes every talk.
    /// </summary>
    public FavorData.FavorTalkData RandomFavorTalk(int favorTalkGroup,
        FavorTalkData.FavorTalkUsage usage = FavorTalkData.FavorTalkUsage.All,
        HeroBody part = HeroBody.None)
    {
        List<FavorInfo.FavorTalk> favorTalks = StaticData.GetDataList<FavorInfo.FavorTalk>(StaticData.DataType.DT_FavorTalk_Config);
        Predicate<FavorInfo.FavorTalk> combOp = (FavorInfo.FavorTalk info) =>
        {
            // int.TryParse writes 0 to its out value when parsing fails. A config row whose
            // TalkGroup is not a number therefore counts as group 0, not -1.
            int talkGp = -1;
            int.TryParse(info.TalkGroup, out talkGp);//只为了调试方便，所以使用字符串配置
            // Usage 0 rows suit every request. FavorTalkUsage.All is also 0, so asking for All
            // matches only those rows. The part test is a bit overlap: requesting Thorax (2)
            // matches a row with Part 3, because 3 & 2 = 2. Requesting None accepts any part.
            return talkGp == favorTalkGroup
                && (info.Usage == (int)usage || info.Usage == 0)
                && ((int)part == 0 || (info.Part & (int)part) != 0)
                && lastTalkHash != info.TalkTXT
                ;
        };
        var ableTalkGp = favorTalks.FindAll(combOp);
        if (ableTalkGp.Count == 0)
        {
            // First fallback: the group alone decides. This can bring back the line that was shown
            // last, when it is the only line in the group.
            ableTalkGp = favorTalks.FindAll((talk) =>
            {
                int talkGp = -1;
                int.TryParse(talk.TalkGroup, out talkGp);
                return talkGp == favorTalkGroup;
            });
        }
        if (ableTalkGp.Count == 0)
        {
            ableTalkGp = favorTalks;
        }
        // UnityEngine.Random.Range with int arguments excludes the upper bound. The next line
        // clamps the index to Count - 1 all the same, so it stays inside the list.
        int idx = UnityEngine.Random.Range(0, ableTalkGp.Count);
        if (idx == ableTalkGp.Count) idx = ableTalkGp.Count - 1;
        var talk = ableTalkGp[idx];
        int talkToGp = -1;
        // The group is recorded only when it parses, but the text is always recorded. The repeat
        // filter works on text, not on group.
        if (int.TryParse(talk.TalkGroup, out talkToGp))
        {
            this.lastTalkGroup = talkToGp;
        }
        this.lastTalkHash = talk.TalkTXT;
        return new FavorTalkData(talk);
    }
    #endregion
    #region 亲密剧情配置数据
    /// <summary>
    /// Returns the next dated story for this action card and hero that the player has not triggered
    /// yet. Progress is saved as JSON that maps action ID, then hero ID (both as strings), to the
    /// list of triggered story IDs.
    /// </summary>
    public FavorData.FavorStoryData RandomFavorStory(FavorActionData favorAction, FavorHeroData favorHero)
    {
        string trigedStory = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_STORY_PROGRESS);
        Dictionary<string, Dictionary<string, List<int>>> favorTrigedStories = null;
        try
        {
            // An empty saved value or one that fails to parse becomes an empty map. A corrupt save
            // is logged and treated as "nothing triggered" instead of throwing.
            if (!string.IsNullOrEmpty(trigedStory))
            {
                favorTrigedStories = JsonReader.Deserialize<Dictionary<string, Dictionary<string, List<int>>>>(trigedStory);
	        }
	        else
	        {
                favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
	        }
        }
        catch (System.Exception ex)
        {
            LogMgr.Log(ex.Message, LogType.Log);
            favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
        }

        List<FavorInfo.FavorStory> favorStorys = StaticData.GetDataList<FavorInfo.FavorStory>(StaticData.DataType.DT_FavorStory_Config);
        // Only stories with a DateTitle qualify. Rows with a Bind or Normal title alone are never
        // chosen here.
        List<FavorInfo.FavorStory> ableFavorStory = favorStorys.FindAll((info) =>
        {
            return info.ID == favorAction.favorAction.ID
                  && info.HeroId == favorHero.curFavorHero.ID
                  && !(string.IsNullOrEmpty(info.DateTitle));
        });

        if (ableFavorStory.Count == 0)
        {
            return null;
        }
        // When progress exists for this action and hero, the first untriggered story in config
        // order is returned, or null once all are triggered. Without progress, the first
        // qualifying story is returned.
        if (favorTrigedStories.ContainsKey(favorAction.favorAction.ID.ToString())
            && favorTrigedStories[favorAction.favorAction.ID.ToString()].ContainsKey(favorHero.curFavorHero.ID.ToString()))
        {
            foreach (var info in ableFavorStory)
            {
                if (favorTrigedStories[favorAction.favorAction.ID.ToString()][favorHero.curFavorHero.ID.ToString()].Contains(info.StoryId))
                {
                    continue;
                }
                else
                {
                    return new FavorData.FavorStoryData(info);
                }
            }
        }
        else
        {
            return new FavorData.FavorStoryData(ableFavorStory[0]);
        }
        return null;
    }

    #endregion

    #region 行动卡数据
    /// <summary>
    /// 当前能够使用的行动卡
    /// </summary>
    public readonly List<FavorActionData> m_CurrentActionCard = new List<FavorActionData>();

    #endregion

    #region 请求接口
    /// <summary>
    /// Sets IsLock until the server's favor info arrives. Process_S2C_HeroFavorInfo clears the lock
    /// at its end. The deck argument is sent as -1.
    /// </summary>
    public void UseActionCardWithIdx(int cardIdx, int heroId, Action<int> callback)
    {
        IsLock = true;
        Singleton<NetSender>.Instance.CS_FAVOR_INFO((int)TCG.ActionType.UseCard, cardIdx, heroId, -1, callback);
    }
    public void UseActionCard(int cardId, int heroId, Action<int> callback)
    {
        IsLock = true;
        Singleton<NetSender>.Instance.CS_FAVOR_INFO((int)TCG.ActionType.UseCard, cardId, heroId, -1, callback);
    }

    /// <summary>
    /// Card changes pass no callback. The result arrives only through Process_S2C_HeroFavorInfo,
    /// which also releases IsLock.
    /// </summary>
    public void ChangeCardWithIdx(int cardIdx)
    {
        IsLock = true;
        Singleton<NetSender>.Instance.CS_FAVOR_INFO((int)TCG.ActionType.ChangeCard, cardIdx, -1, -1, null);
    }
    [Obsolete]
    public void ChangeCard(int cardId)
    {
        IsLock = true;
        Singleton<NetSender>.Instance.CS_FAVOR_INFO((int)TCG.ActionType.ChangeCard, cardId, -1, -1, null);
    }
    /// <summary>
    /// Unlike the card requests, enhance requests leave IsLock unchanged.
    /// </summary>
    public void EnhanceCard(int heroId, int deckId, Action<int> callback = null)
    {
        Singleton<NetSender>.Instance.CS_FAVOR_INFO((int)TCG.ActionType.Enhance, -1, heroId, deckId, callback);
    }

    /// <summary>
    /// Same as EnhanceCard, but it also sends the battle index. PlayCutscene uses it to start the
    /// battle stored in LastTriggerBattle.
    /// </summary>
    public void EnhanceCardWithBattleIndex(int heroId, int deckId, int battleIndex, Action<int> callback = null)
    {
        Singleton<NetSender>.Instance.CS_FAVOR_INFO_BattleIndex((int)TCG.ActionType.Enhance, -1, heroId, deckId, battleIndex, callback);
    }
    #endregion

    #region 刷新数据

    /// <summary>
    /// True while refreshes remain. It is recomputed each time RefreshCount is assigned.
    /// </summary>
    public bool m_CardRefreshable { get; private set; }
    int m_cardRefreshRemainCount;
    /// <summary>
    /// 卡组刷新可用次数
    /// </summary>
    public int RefreshCount
    {
        // The value given is the number of refreshes already used. The remaining count is the VIP
        // level's Favor_Change allowance minus that number. With an allowance of 5 and 3 used, 2
        // remain and refreshing is allowed. With 5 used, 0 remain.
        set
        {
            m_cardRefreshRemainCount = Globals.Instance.m_vipMgr.CurrentVIP.Favor_Change - value;
            m_CardRefreshable = m_cardRefreshRemainCount > 0 ? true : false;
            // Tells the UI to redraw after the count changes, on every assignment.
            EventManager.SendEvent(GameEvent.EventType.UI_Favor_REFRESHED);
        }
    }
    #endregion

    #region H5数据

    /// <summary>
    /// 当前能够约会的英雄数据
    /// </summary>
    public List<FavorHeroData> CurrentFavorHero { get { return m_CurrentFavorHero; } }

    /// <summary>
    /// 所有首领角色，包括就首领未解锁的英雄
    /// </summary>
    public List<FavorHeroData> AllHomeHeros
    {
        get
        {
            // The list begins with the unlocked favor heroes. Every other hero in ms_heroIdDic is
            // added as a locked entry built from its level-0 config row. Heroes without a level-0
            // row are left out.
            List<int> unlock = AllHeroId;
            List<FavorHeroData> all = new List<FavorHeroData>();
            all.AddRange(m_CurrentFavorHero);
            foreach (var idInfo in StaticData.ms_heroIdDic)
            {
                int heroId = idInfo.Value.ID;
                if (unlock.Contains(heroId))
                {
                    continue;
                }
                FavorInfo.FavorHero lockHero = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config).Find((info) => { return info.ID == heroId && info.Lv == 0; });
                // The implicit conversion wraps the config row in a fresh FavorHeroData. Level,
                // exp and used cards stay at their defaults, so locked entries show no progress.
                FavorHeroData newData = lockHero;
                newData.curFavorHero = lockHero;
                if (lockHero != null)
                {
                    all.Add(newData);
                }
            }
            return all;
        }
    }

    /// <summary>
    /// Builds a new list on each call, in the same order as m_CurrentFavorHero. Callers may change
    /// it freely.
    /// </summary>
    public List<int> AllHeroId
    {
        get
        {
            List<int> heroIdList = new List<int>();
            foreach (var hero in m_CurrentFavorHero)
            {
                heroIdList.Add(hero.curFavorHero.ID);
            }
            return heroIdList;
        }
    }
    /// <summary>
    /// 能够使用的行动卡数据
    /// </summary>
    public List<FavorActionData> CurrentActionCard { get { return m_CurrentActionCard; } }

    /// <summary>
    /// 可匹配出礼物的女孩人数
    /// </summary>
    public int MatchGirlCount(FavorData.FavorActionData CurrentActionCard)
    {
        // Counts the unlocked heroes that pass MatchActionCard for this card. That check covers
        // the level requirement and the alignment.
        return CurrentFavorHero.FindAll((favor) => { return favor.MatchActionCard(CurrentActionCard); }).Count;
    }

    /// <summary>
    /// Server time when the next date may be used. Process_S2C_HeroFavorInfo writes the field
    /// directly, so the setter's timer is not scheduled from there.
    /// </summary>
    int _nextUseTime;
    public int nextUseTime
    {
        get { return _nextUseTime; }
        private set
        {
            _nextUseTime = value;
            // While a cooldown is running, this schedules a red-point check 2 seconds after the
            // cooldown should end. The extra seconds give room for clock drift.
            if (CoolSeconds > 0) TCGTimer.Timer.AddTimeListener(CheckFavorRedPoint, (float)(CoolSeconds + 2), TCGTimer.TimerListerType.NULL);
        }
    }
    public int CoolSeconds
    {
        get
        {
            // Mathf.Clamp(remain, 0, remain) turns negative values into 0 and leaves positive ones
            // as they are. For example, -5 becomes 0 and 40 stays 40. Every FavorActionData reads
            // this same value, so all cards share one cooldown.
            int remain = _nextUseTime - TimeMgr.CurrentTime;
            return Mathf.Clamp(remain, 0, remain);
        }
    }

    /// <summary>
    /// Total number of used action cards across all unlocked heroes. It is recomputed after each
    /// server update.
    /// </summary>
    public IReactiveProperty<int> UsedDateCount = new ReactiveProperty<int>();
    #endregion

    #region logic data

    /// <summary>
    /// Unlocked heroes. The server update keeps this list sorted with FavorHeroData.Sort, using the
    /// previous order to break ties. Other code compares its entries by reference.
    /// </summary>
    public readonly List<FavorHeroData> m_CurrentFavorHero = new List<FavorHeroData>();
    #region HomeHero Cache

    public FavorData.FavorHeroData CurrentHomeHero
    {
        get
        {
            // Int32.TryParse sets heroId to 0 when parsing fails, which overwrites the MaxValue
            // start. A missing or invalid saved value then falls back to the first unlocked hero,
            // or null if none are unlocked.
            var heroIdStr = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG);
            int heroId = Int32.MaxValue;
            Int32.TryParse(heroIdStr, out heroId);
            var homeHero = CurrentFavorHero.Find((data) => { return heroId == data.curFavorHero.ID; });
            if (homeHero != null)
            {
                return homeHero;
            }
            if (CurrentFavorHero.Count > 0)
            {
                return CurrentFavorHero[0];
            }
            return null;
        }
        set
        {
            // Only a hero that is in the unlocked list is saved. The list's own instance, not the
            // value passed in, is then pushed to the reactive property.
            int heroId = value.curFavorHero.ID;
            var homeHero = CurrentFavorHero.Find((data) => { return heroId == data.curFavorHero.ID; });
            if (homeHero != null)
            {
                Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG, heroId.ToString(), true);
                ReactCurrentHomeHero.Value = homeHero;
            }
        }
    }

    IReactiveProperty<FavorHeroData> _reactiveCurrentHomeHero;
    public IReactiveProperty<FavorHeroData> ReactCurrentHomeHero
    {
        get
        {
            // The property is created on first get and shared by all readers. Each get refreshes
            // its value from the current home hero.
            if (_reactiveCurrentHomeHero == null)
            {
                // The reactive property is created once and shared. Every read refreshes its value
                // from CurrentHomeHero.
                _reactiveCurrentHomeHero = new ReactiveProperty<FavorHeroData>(CurrentHomeHero);
            }
            else
            {
                _reactiveCurrentHomeHero.Value = CurrentHomeHero;
            }
            return _reactiveCurrentHomeHero;
        }
    }

    #endregion
    public void SetActiveHomeHero(FavorHeroData homeHero)
    {
        CurrentHomeHero = homeHero;
    }
    public List<FavorHeroData> CurrentFavorHeroOrderByUseCount
    {
        get
        {
            // Works on a copy sorted by useCount, highest first. Heroes who were never used sort
            // to the end, and the backward loop removes them there without upsetting the indices.
            List<FavorHeroData> retDateGirls = new List<FavorHeroData>(CurrentFavorHero);
            retDateGirls.Sort((a, b) =>
             {
                 if (a.useCount > b.useCount)
                 {
                     return -1;
                 }
                 else if (a.useCount < b.useCount)
                 {
                     return 1;
                 }
                 else
                 {
                     return 0;
                 }
             });
            for (int i = retDateGirls.Count - 1; i >= 0; i--)
            {
                if (retDateGirls[i].useCount == 0)
                {
                    retDateGirls.Remove(retDateGirls[i]);
                }
            }
            return retDateGirls;
        }
    }

    /// <summary>
    /// Maps the mask colours used for touch detection to body parts. GetHeroBody picks the nearest
    /// key. Several keys map to None on purpose, so touches near those colours count as no part.
    /// </summary>
    public readonly Dictionary<Color, HeroBody> ColorBodyMap = new Dictionary<Color, HeroBody>()
    {
        {new Color(0,0,0),HeroBody.None},
        {new Color(0,0,0.5f),HeroBody.Body},
        {new Color(0,0,1),HeroBody.Thorax},
        {new Color(0,0.5f,0),HeroBody.Haunch},
        {new Color(0,0.5f,0.5f),HeroBody.None},
        {new Color(0,1,1),HeroBody.None},
        {new Color(0,1,0),HeroBody.None},
    };

    #endregion

    /// <summary>
    /// Turns the City_Gal red point on when the FAVOR_ICON_NEW entry is empty or any of its values
    /// equals 1. Otherwise it turns the red point off.
    /// </summary>
    public void CheckFavorRedPoint()
    {
        if (CurrentFavorHero == null)
        {
            return;
        }
        bool result = false;
        Dictionary<string, int> data_1 = new Dictionary<string, int>();
        var data = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_ICON_NEW);
        if (string.IsNullOrEmpty(data))
        {
            result = true;
        }
        else
        {
            data_1 = JsonReader.Deserialize<Dictionary<string, int>>(data);
        }
        foreach (var info in data_1)
        {
            if (info.Value == 1)
            {
                result = true;
                break;
            }
        }
        TCG.RedPointModule module = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
        // The red point is pushed only once the red-point module has its list. Before that, the
        // update is dropped.
        if (module.redPointList != null)
        {
            TCG.RedPointData redPoint = new TCG.RedPointData(TCG.RedPointData.Type.City_Gal, 0, result ? 1 : 0);
            module.UpdateRedPointData(redPoint);
        }
    }

    /// <summary>
    /// True from any card-use or card-change request until the next server favor info is processed.
    /// The UI can use it to block input meanwhile.
    /// </summary>
    public bool IsLock { get; private set;}
    /// <summary>
    /// Applies the server's favor snapshot. When bInit is 1 it resets everything and reloads the
    /// action cards. Each hero entry is then created or updated, with its level rows, parsed
    /// counters, next battle trigger and used cards. Afterwards the used total is refreshed,
    /// new-hero popups are queued, the list is resorted, and listeners are told.
    /// </summary>
    public void Process_S2C_HeroFavorInfo(teltaRix.S2C_HeroFavorInfo info)
    {
        // Writes the backing field, not nextUseTime, so no red-point timer is scheduled here.
        _nextUseTime = info.useTime;
        if(info.bInit == 1)
        {
            CurrentFavorHero.Clear();
            CurrentActionCard.Clear();
            List<FavorInfo.FavorAction> favorActions = StaticData.GetDataList<FavorInfo.FavorAction>(StaticData.DataType.DT_FavorAction_Config);
            favorActions.ForEach((FavorInfo.FavorAction action) =>
            {
                // Every configured action card is loaded at once. CardIdx and the used-card lookup
                // below search this list.
                CurrentActionCard.Add(action);//暂时一次性获取
            });
        }
        CheckFavorRedPoint();
        LogMgr.Log("$$$$$$$$$ heroFavor count:" + info.heroFavors.Count, LogType.Log);
        List<int> m_ReadyHero = new List<int>();
        info.heroFavors.ForEach((teltaRix.HeroFavor heroFavorIt) =>
        {
            // Heroes already in the list are updated in place. Anyone holding a reference sees the
            // new values.
            var favorHeroData = CurrentFavorHero.Find(favorHeroIt => favorHeroIt.curFavorHero.ID == heroFavorIt.heroId);
            bool isCurrHero = favorHeroData != null;
            if (!isCurrHero)
            {
                FavorInfo.FavorHero hero = null;
                indexedFavorHero[heroFavorIt.lv].TryGetValue(heroFavorIt.heroId, out hero);
                favorHeroData = hero;
            }
            // On an incremental update, a level rise shows a reward popup. For an existing hero,
            // curFavorHero still holds the old level's row at this point, so its AllRewardDic
            // holds the rewards just earned.
            if (info.bInit != 1)
            {
                if (heroFavorIt.lv > favorHeroData.Lv)
                {
                    Dictionary<int, int> itemMap = favorHeroData.curFavorHero.AllRewardDic;
                    if (itemMap.Count != 0)
                    {
                        string ct = MessageManager.Instance.GetMessageInfo(958);
                        Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI, new object[] { ct, true, itemMap });
                    }
                }
            }
            FavorInfo.FavorHero tmpHero = null;
            indexedFavorHero[heroFavorIt.lv].TryGetValue(heroFavorIt.heroId, out tmpHero);
            favorHeroData.curFavorHero = tmpHero;
            // The next-level row is set only when that level exists in the index. At the top
            // level, nextFavorHero becomes null, which also clears hasNext.
            if (indexedFavorHero.HasKey(heroFavorIt.lv + 1))
            {
                FavorInfo.FavorHero tmpHero0 = null;
                indexedFavorHero[heroFavorIt.lv + 1].TryGetValue(heroFavorIt.heroId, out tmpHero0);
                favorHeroData.nextFavorHero = tmpHero0;
            }
            else
            {
                favorHeroData.nextFavorHero = null;
            }
            //新添加角色
            if (!isCurrHero && favorHeroData.curFavorHero != null)
            {
                // The "hero obtained" popup appears only for heroes unlocked by an incremental
                // update after login has ended. It does not appear while the initial snapshot is
                // loading.
                if (Globals.Instance.m_userData.m_bIsLoginEnd && info.bInit == 0)
                {
                    m_ReadyHero.Add(favorHeroData.curFavorHero.ID);
                }
                CurrentFavorHero.Add(favorHeroData);
            }
            // Parse must run before the battle search below, because it sets Lv and
            // UnlockedBattleIndex.
            favorHeroData.Parse(heroFavorIt);
            List<FavorInfo.FavorHero> nextUnlockBattleIndexs = new List<FavorInfo.FavorHero>();
            List<FavorInfo.FavorHero> favorheros = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config);
            // Looks for this hero's story or event rows below its current level whose battle index
            // is past the unlocked one. The lowest battle index becomes LastTriggerBattle.
            // Example: Lv 3 and UnlockedBattleIndex 1, with rows Lv0/BI1, Lv1/BI2 and Lv2/BI3,
            // gives candidates BI2 and BI3, so the Lv1 row is chosen.
            favorheros.ForEach((hero) =>
            {
                if (favorHeroData.curFavorHero.ID == hero.ID
                && favorHeroData.Lv > hero.Lv
                && favorHeroData.UnlockedBattleIndex < hero.BattleIndex)
                {
                    if (hero.StoryId != 0 || hero.UnlockEvent != 0)
                        nextUnlockBattleIndexs.Add(hero);
                }
            });
            nextUnlockBattleIndexs.Sort((x, y) => { return x.BattleIndex < y.BattleIndex ? -1 : 1; });
            UnityEngine.Debug.Log("battleIndex:" + favorHeroData.UnlockedBattleIndex);
            nextUnlockBattleIndexs.ForEach((hero) => { UnityEngine.Debug.Log(hero.BattleIndex); });
            if (nextUnlockBattleIndexs.Count > 0)
            {
                favorHeroData.LastTriggerBattle = nextUnlockBattleIndexs[0];
            }
            else
            {
                favorHeroData.LastTriggerBattle = null;
            }
            //已使用的卡片
            var usedActions = heroFavorIt.usedCardIdList;
            // A full snapshot or an empty server list clears the used cards. In other cases the
            // adds and removes below make the collection match the server's ID list while changing
            // as few items as possible.
            if (info.bInit == 1 || usedActions.Count == 0)
            {
                favorHeroData.UsedActions.Clear();
            }
            usedActions.ForEach((i) =>
            {
                FavorData.FavorActionData md = CurrentActionCard.Find((data) => { return data.favorAction.ID == i; });
                //去重
                if (!favorHeroData.UsedActions.Contains(md))
                {
                    favorHeroData.UsedActions.Add(md);
                }
            });
            //已匹配过的卡片不需要了
            var usedActionMap = new List<FavorData.FavorActionData>(favorHeroData.UsedActions).FindAll((FavorData.FavorActionData match) =>
            {
                //匹配未找到的
                return !usedActions.Exists((int id) => id == match.favorAction.ID);
            });
            usedActionMap.ForEach((FavorData.FavorActionData del) =>
            {
                favorHeroData.UsedActions.Remove(del);
            });
        });
        int count = 0;
        CurrentFavorHero.ForEach((act) =>
        {
            count += act.UsedActions.Count;
        });
        UsedDateCount.Value = count;
        if (m_ReadyHero.Count > 0)
        {
            for (int i = 0; i < m_ReadyHero.Count; ++i)
            {
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.HERO_GET, new System.Object[] { m_ReadyHero[i] });
            }
        }
        // List.Sort is not stable. Heroes that compare equal under FavorHeroData.Sort are
        // therefore ordered by their position before the sort.
        var currentFavorHeroOldSort = new List<FavorHeroData>(CurrentFavorHero);
        CurrentFavorHero.Sort((a, b) =>
        {
            var rst = FavorData.FavorHeroData.Sort(a, b);
            if (rst != 0) { return rst; }
            if (currentFavorHeroOldSort.IndexOf(a) < currentFavorHeroOldSort.IndexOf(b))
            {
                return -1;
            }
            return 0;
        });
        if (_OnHeroDataChanged != null)
        {
            _OnHeroDataChanged();
        }
        // The lock is released only after listeners have run. Any request sent from inside a
        // handler sets it again.
        IsLock = false;
        EventManager.SendEvent(GameEvent.EventType.UI_Favor_REFRESHED);
    }

    public HeroBody GetHeroBody(Color maskColor)
    {
        // The match radius is the distance between (0,1,0) and (0,0.5,0), which is 0.5. A mask
        // colour of (0,0,0.9) is 0.1 from (0,0,1) and 0.4 from (0,0,0.5), so the nearer key gives
        // Thorax. It is 0.9 from black, which is outside the radius.
        float maxSharkDist = Vector3.Distance(new Vector3(0, 1), new Vector3(0, 0.5f));
        Vector3 maskVec3 = new Vector3(maskColor.r, maskColor.g, maskColor.b);
        List<Color> colors = new List<Color>(ColorBodyMap.Keys);
        List<Color> nearColors = colors.FindAll((color) =>
        {
            Vector3 colorVec3 = new Vector3(color.r, color.g, color.b);
            return Vector3.Distance(maskVec3, colorVec3) < maxSharkDist;
        });
        if (nearColors.Count > 1)
        {
            nearColors.Sort((color, color1) =>
            {
                Vector3 colorVec3 = new Vector3(color.r, color.g, color.b);
                Vector3 color1Vec3 = new Vector3(color1.r, color1.g, color1.b);
                float dist = Vector3.Distance(maskVec3, colorVec3);
                float dist1 = Vector3.Distance(maskVec3, color1Vec3);
                return dist < dist1 ? -1 : 1;
            });
        }
        // When no key lies within the radius, the result is None.
        if (nearColors.Count == 0)
        {
            return HeroBody.None;
        }
        return ColorBodyMap[nearColors[0]];
    }

    /// <summary>
    /// Returns null for a hero not found in ms_heroDic. A hero that is not unlocked, or has skinId
    /// 0, gets its base hero entry. Otherwise the entry for its skin is returned.
    /// </summary>
    public HeroSkinInfo GetCurHeroSkinInfo(int heroId)
    {
        if (!StaticData.ms_heroDic.ContainsKey(heroId))
        {
            return null;
        }
        FavorHeroData favorHero = m_CurrentFavorHero.Find((t) => { return t.curFavorHero.ID == heroId; });
        if (favorHero == null || favorHero.skinId == 0)
        {
            return StaticData.ms_heroDic[heroId];
        }
        return StaticData.ms_heroDic[favorHero.skinId];
    }

    /// <summary>
    /// Float interval that includes both ends. With start 0 and end 1, isInRange(1) and
    /// isInRange(0) both return true.
    /// </summary>
    struct RangeFloat
    {
        public float start;
        public float end;
        public RangeFloat(float start = 0, float end = 0)
        {
            this.start = start;
            this.end = end;
        }
        public Boolean isInRange(float current)
        {
            return current >= start && current <= end;
        }
    }

    /// <summary>
    /// Favor state of one hero. It holds the config rows for the current and next level, the server
    /// counters, the used cards and reactive views for UI binding. It also serves as a date replay
    /// entry.
    /// </summary>
    public class FavorHeroData : IDateReplable
    {
        #region Const and Static var
        const int maxFavorLavel = 100;
        /// <summary>
        /// 1f / 100 gives 0.01, so LvProgress maps levels 0 to 100 onto 0 to 1.
        /// </summary>
        const float lvProgressFact = 1f/maxFavorLavel;
        public Dictionary<int, string> UnlockFeatureMap = new Dictionary<int, string>();
        const string HeroIconPath = "Hero/HeroIcon/";

        /// <summary>
        /// Orders heroes for the list. Heroes whose event can be triggered come first, then higher
        /// level, then higher exp. It returns 0 only when all three are equal.
        /// </summary>
        public static int Sort(FavorData.FavorHeroData a, FavorData.FavorHeroData b)
        {
            //事件随机的放在后面
            if (a.EventTriggable && !b.EventTriggable)
            {
                return -1;
            }
            else if (!a.EventTriggable && b.EventTriggable)
            {
                return 1;
            }
            //可解锁英雄等级
            else if (a.Lv > b.Lv)
            {
                return -1;
            }
            else if (a.Lv < b.Lv)
            {
                return 1;
            }
            //进度
            else if (a.Exp > b.Exp)
            {
                return -1;
            }
            else if (a.Exp < b.Exp)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion
        public FavorInfo.FavorHero curFavorHero { get; set; }

        #region 进度
        public float LvProgress
        {
            get
            {
                return Lv * lvProgressFact;
            }
        }
        /// <summary>
        /// Required exp of 0 gives 0. At the top level it gives 1. Otherwise it is exp over the
        /// current row's requirement: 30 of 120 gives 0.25.
        /// </summary>
        public float ExpProgress
        {
            get
            {
                if (curFavorHero.Exp == 0)
                {
                    return 0;
                }
                return hasNext ? ((float)Exp) / (curFavorHero.Exp) : 1;
            }
        }
        public IReactiveProperty<float> ReactExpProgress
        {
            get
            {
                // Every read builds a new derived property from ReactExp, using the same formula
                // as ExpProgress. Callers should keep one reference rather than read this
                // repeatedly.
                return ReactExp.Select(i =>
                    {
                        if (curFavorHero.Exp == 0)
                        {
                            return 0f;
                        }
                        return hasNext ? ((float)i) / curFavorHero.Exp : 1f;
                    }).ToReactiveProperty();
            }
        }
        public IReactiveProperty<string> ReactExpStr
        {
            get
            {
                return ReactExp.Select(i =>
                    {
                        // Shows "30/120" style text while a next level exists. At the top level it
                        // shows an empty string.
                        return hasNext ? string.Format("{0}/{1}", i, NextExpRequire) : string.Empty;
                    }).ToReactiveProperty();
            }
        }
        #endregion

        /// <value>The next favor hero.</value>
        public FavorInfo.FavorHero nextFavorHero
        {
            get
            {
                return _nextFavorHero;
            }

            set
            {
                _nextFavorHero = value;
                // Keeps hasNext in step with the next row. It is false exactly when no next level
                // exists.
                hasNext = !(_nextFavorHero == null);
            }
        }

        public bool hasNext
        {
            get;
            private set;
        }
        private FavorInfo.FavorHero _nextFavorHero;

        public bool EventTriggable
        {
            get
            {
                // True once the unlocked battle index has reached the current level row's battle
                // index.
                return UnlockedBattleIndex >= curFavorHero.BattleIndex;
            }
        }

        #region HeorIcon
        int heroSkinId;
        public HeroSkinInfo CurHeroSkin
        {
            get
            {
                // Looks up the skin via skinId, which falls back to the hero ID when no skin is
                // set.
                return StaticData.ms_heroDic[skinId];
            }
        }
        public string HeadIconPath
        {
            get
            {
                return HeroIconPath + CurHeroSkin.strIconName;
            }
        }

        public string HeadIcon
        {
            get
            {
                return CurHeroSkin.skinID.ToString();
            }
        }
        #endregion

        #region Story
        public bool LevelUpable
        {
            get
            {
                // Level-up is offered only when a next level exists, the requirement is not 0, and
                // exp has reached it.
                return hasNext && Exp >= curFavorHero.Exp && curFavorHero.Exp != 0;
            }
        }
        #endregion

        #region NormalTalkSection
        public bool hasFaceIcon
        {
            get
            {
                return curFavorHero.EmotionId != 0;
            }
        }

        public string FaceIcon
        {
            get
            {
                //事件表情 1-10
                string[] eventIcon = new[]{string.Empty,//0
                CurHeroSkin.strFaceIcon1,
                CurHeroSkin.strFaceIcon2,
                CurHeroSkin.strFaceIcon3,
                CurHeroSkin.strFaceIcon4,
                CurHeroSkin.strFaceIcon5,
                CurHeroSkin.strFaceIcon6,
                CurHeroSkin.strFaceIcon7,
                CurHeroSkin.strFaceIcon8,
                CurHeroSkin.strFaceIcon9,
                CurHeroSkin.strFaceIcon10};
                // The index is clamped to 1 through 9. EmotionId 10 therefore shows strFaceIcon9,
                // and values of 0 or below show strFaceIcon1.
                return eventIcon[Mathf.Clamp(curFavorHero.EmotionId, 1, 9)];
            }

        }
        #endregion

        #region NormalTalk
        public int FavorTalkId
        {
            get
            {
                return curFavorHero.FavorTalkId;
            }
        }
        /// <summary>
        /// Draws a home-hero talk from this hero's talk group and resolves the talk's FaceIcon
        /// number to an icon path. When a number is given, 0 clears the path and 1 to 10 select
        /// strFaceIcon1 to strFaceIcon10.
        /// </summary>
        public FavorTalkData RandTalk(HeroBody part = HeroBody.None)
        {
            var retTalk = Globals.Instance.m_favorInfo.RandomFavorTalk(this.FavorTalkId,
                FavorTalkData.FavorTalkUsage.HomeHero, part);
            string[] emotionIcon = new[]{string.Empty,//0
                CurHeroSkin.strFaceIcon1,
                CurHeroSkin.strFaceIcon2,
                CurHeroSkin.strFaceIcon3,
                CurHeroSkin.strFaceIcon4,
                CurHeroSkin.strFaceIcon5,
                CurHeroSkin.strFaceIcon6,
                CurHeroSkin.strFaceIcon7,
                CurHeroSkin.strFaceIcon8,
                CurHeroSkin.strFaceIcon9,
                CurHeroSkin.strFaceIcon10};
            int emoticonId = -1;
            // TryParse leaves 0 for text that is not a number, which clears the path below. Only a
            // parsed -1 leaves FaceIconPath as it is.
            Int32.TryParse(retTalk.favorTalk.FaceIcon, out emoticonId);
            if (emoticonId != -1)
            {
                UAssert.Assert(emoticonId >= 0 && emoticonId < emotionIcon.Length, "表情数值为0~10");
                //去掉自动生成表情
                if (emoticonId == -1 || emoticonId == 0)
                {
                    retTalk.FaceIconPath = string.Empty;
                }
                else
                {
                    retTalk.FaceIconPath = FavorData.FavorHeroData.HeroIconPath + emotionIcon[emoticonId];
                }
            }
            return retTalk;
        }

        IReactiveProperty<FavorData.FavorTalkData> _reactRandTalk;
        public IReadOnlyReactiveProperty<FavorData.FavorTalkData> ReactRandTalk
        {
            get
            {
                // Created on first read. While the delay flag is set, every read stores a fresh
                // random talk with part None before returning.
                _reactRandTalk = _reactRandTalk ?? new ReactiveProperty<FavorData.FavorTalkData>();
                if (delayCMDRankTalk)
                {
                    _reactRandTalk.Value = RandTalk();
                }
                return _reactRandTalk;
            }
        }

        bool delayCMDRankTalk = false;
        IReactiveCommand<bool> _reactCMDRankTalk;
        /// <summary>
        /// 请求随机对话库，到了主界面自动请求
        /// </summary>
        /// <value>The CMD rank talk.</value>
        public IReactiveCommand<bool> ReactCMDRandTalk
        {
            get
            {
                if (_reactCMDRankTalk == null)
                {
                    _reactCMDRankTalk = new ReactiveCommand<bool>();
                    // Executing the command with true or false switches whether reading
                    // ReactRandTalk draws a new talk.
                    _reactCMDRankTalk.Subscribe(b => { delayCMDRankTalk = b; });
                }
                return _reactCMDRankTalk;
            }
        }

        /// <summary>
        /// Sets the delay flag. When the reactive talk already exists and a part is given, it
        /// pushes a new talk for that part at once. The default All matches any row whose Part has
        /// a bit set.
        /// </summary>
        public void RequireRandTalk(Boolean isFromLogin, HeroBody body = HeroBody.All)
        {
            delayCMDRankTalk = isFromLogin;
            if (_reactRandTalk != null && body != HeroBody.None)
            {
                _reactRandTalk.Value = RandTalk(body);
            }
        }
        #endregion
        #region DateGirl
        /// <summary>
        /// Cards need the hero's level to be at or above FavorLevelRequire. Alignment 0 fits any
        /// hero. Otherwise the card's alignment must appear in the comma list of the element that
        /// matches the hero's main alignment: "1,3" accepts alignment 3. A hero whose element is
        /// not found matches nothing.
        /// </summary>
        public bool MatchActionCard(FavorActionData favorActionData)
        {
            //等级检查
            if (favorActionData.favorAction.FavorLevelRequire > this.Lv)
            {
                return false;
            }
            if (favorActionData.favorAction.Alignment == 0)
            {
                return true;
            }
            List<ElementInfo> elements = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);
            ElementInfo element = elements.Find((info) => { return info.nID == StaticData.ms_heroIdDic[curFavorHero.ID].mainAlign; });
            if (element != null)
            {
                string[] ables = element.nElementLibrary.Split(new char[] { ',' });//重双
                bool finded = Array.Exists(ables, info =>
                {
                    int ret = -1;
                    Int32.TryParse(info, out ret);
                    return ret != -1 && ret == favorActionData.favorAction.Alignment;
                });
                return finded;
            }
            return false;

        }
        #endregion

        public int Lv
        {
            // Lv and Exp read and write the reactive properties, so each assignment, including
            // those from Parse, reaches UI bindings.
            get { return ReactLv.Value; }
            set { ReactLv.Value = value; }
        }
        public int Exp
        {
            get { return ReactExp.Value; }
            set { ReactExp.Value = value; }
        }
        public IReactiveProperty<int> ReactLv = new ReactiveProperty<int>();
        public IReactiveProperty<int> ReactExp = new ReactiveProperty<int>();

        /// <summary>
        /// Action cards this hero has used. The server update keeps it equal to the server's ID
        /// list without duplicates, and their count feeds UsedDateCount.
        /// </summary>
        public IReactiveCollection<FavorActionData> UsedActions = new ReactiveCollection<FavorActionData>();

        public int UnlockedBattleIndex { get; private set; }
        public int stairWinCount { get; private set; }
        public int useCardCount { get; private set; }
        public int useCount { get; private set; }
        public int arenaWinCount { get; private set; }
        public int skinId
        {
            get
            {
                // A skin ID of 0 means no skin, and the hero's own ID is used instead.
                return heroSkinId == 0 ? curFavorHero.ID : heroSkinId;
            }
            private set
            {
                heroSkinId = value;
            }
        }
        /// <summary>
        /// Copies the server's counters. The caller must set curFavorHero and nextFavorHero
        /// separately.
        /// </summary>
        public void Parse(teltaRix.HeroFavor info)
        {
            Lv = info.lv;
            Exp = info.exp;
            stairWinCount = info.stairWinCount;
            useCardCount = info.useCardCount;
            useCount = info.useCount;
            arenaWinCount = info.arenaWinCount;
            UnlockedBattleIndex = info.battleIndex;
            skinId = info.skinId;
        }

        public bool IsHeroUnlock
        {
            get
            {
                // List.Contains uses reference equality, since the class does not override Equals.
                // Only the instance kept in CurrentFavorHero counts as unlocked.
                return Globals.Instance.m_favorInfo.CurrentFavorHero.Contains(this);
            }
        }

        /// <summary>
        /// Holds the config row of the next story or battle to trigger, or null when none is
        /// pending. Process_S2C_HeroFavorInfo sets it and PlayCutscene reads it.
        /// </summary>
        public IReactiveProperty<FavorInfo.FavorHero> ReactLastTriggerBattle = new ReactiveProperty<FavorInfo.FavorHero>();

        public FavorInfo.FavorHero LastTriggerBattle
        {
            get
            {
                return ReactLastTriggerBattle.Value;
            }
            set
            {
                ReactLastTriggerBattle.Value = value;
            }
        }

        /// <summary>
        /// Builds one replay entry for each of this hero's config rows that has a story or unlock
        /// event. Each copies the current level, exp and trigger state. Rows without a next-level
        /// row are skipped, so the top row never appears.
        /// </summary>
        public List<IDateReplable> FavorHero2IdateReplay
        {
            get
            {
                List<IDateReplable> map = new List<IDateReplable>();
                FavorHeroData heroFavor = this;
                int heroFavorID = heroFavor.curFavorHero.ID;
                var favorInfo = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config).FindAll((hero) => { return hero.ID == heroFavorID; });
                //构造一个FavorHeroData
                favorInfo.ForEach((hero) =>
                {
                    if (hero.StoryId != 0 || hero.UnlockEvent != 0)
                    {
                        FavorHeroData favorHeroData = hero;
                        favorHeroData.Lv = heroFavor.Lv;
                        favorHeroData.Exp = heroFavor.Exp;
                        favorHeroData.UnlockedBattleIndex = heroFavor.UnlockedBattleIndex;
                        favorHeroData.LastTriggerBattle = heroFavor.LastTriggerBattle;
                        favorHeroData.nextFavorHero = favorInfo.Find((s1) =>
                        {
                            return s1.Lv == hero.Lv + 1;
                        });
                        favorHeroData.hasNext = favorHeroData.nextFavorHero != null;

                        if (favorHeroData.hasNext)
                        {
                            map.Add(favorHeroData);
                        }
                    }
                });
                return map;
            }
        }


        /// <summary>
        /// Sorts this hero's rows by level and stores each row's rewards under the level it leads
        /// to. Rows Lv0, Lv1 and Lv2 give keys 1 and 2. The top row is skipped because no level
        /// follows it.
        /// </summary>
        public Dictionary<int, List<FavorInfo.FavorHero.Reward>> AllRewardOfCurrentHero
        {
            get
            {
                var favorHeroDatas = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config);
                var heroMap = favorHeroDatas.FindAll((info) => { return info.ID == curFavorHero.ID; });
                heroMap.Sort((a, b) =>
                { 
                    if (a.Lv < b.Lv)
                    {
                        return -1;
                    }
                    else if (a.Lv > b.Lv)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                });
                Dictionary<int, List<FavorInfo.FavorHero.Reward>> rewards = new Dictionary<int, List<FavorInfo.FavorHero.Reward>>();
                //最好一级的数据不读取
                var lastOnce = heroMap[heroMap.Count - 1];
                heroMap.ForEach((info) =>
                {
                    if (lastOnce == info)
                    {
                        return;
                    }
                    rewards[info.Lv + 1] = info.AllReward;
                });

                return rewards;
            }
        }

        public bool HasDefaultCardDeck
        {
            get
            {
                // Looks up the current row's unlock event in the battle config. A preset deck
                // other than 0 means the battle needs no deck choice.
                List<BattleInfo> battleInfoList = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config);
                var battleInfo = battleInfoList.Find((info) =>
                {
                    return info.nID == curFavorHero.UnlockEvent;
                });
                if(battleInfo != null)
                {
                    return battleInfo.nPresetDeck != 0;
                }
                else
                {
                    return false;
                }
            }
        }

        public string Title
        {
            get
            {
                // Uses the same priority as replayType: a date title first, then a bind title.
                // When neither title is set, replayType reports Date and this returns an empty
                // string.
                if(replayType == DateReplayType.Date)
                {
                    return curFavorHero.DateTitle;
                }
                if(replayType == DateReplayType.Bind)
                {
                    return curFavorHero.BindTitle;
                }
                return string.Empty;
            }
        }

        public DateReplayType replayType
        {
            get
            {
                if (!string.IsNullOrEmpty(curFavorHero.DateTitle))
                {
                    return DateReplayType.Date;
                }
                else if (!string.IsNullOrEmpty(curFavorHero.BindTitle))
                {
                    return DateReplayType.Bind;
                }
                else
                {
                    return DateReplayType.Date;
                }
            }
        }

        public bool IsUnlock
        {
            get
            {
                return this.EventTriggable;
            }
        }

        public bool IsTriggerable
        {
            get
            {
                return LastTriggerBattle != null;
            }
        }

        public int CurrentExpRequire
        {
            get{
                return curFavorHero.Exp;
            }
        }

        public string NextExpRequire
        {
            get
            {
                // Both branches return the current row's requirement, so the same number shows
                // whether or not a next level exists.
                if (hasNext)
                {
                    return "" + curFavorHero.Exp;
                }
                else
                {
                    return "" + curFavorHero.Exp;
                }
            }
        }

        public int CutSceneId
        {
            get
            {
                return curFavorHero.StoryId;
            }
        }

        public int HeartCount
        {
            get
            {
                // Level rows start at 0. Lv 2 shows 3 hearts.
                return curFavorHero.Lv + 1;
            }
        }

        public int ReplaySort
        {
            get
            {
                // Hero entries report 1 and story entries report 0, so a replay list can order the
                // two kinds by this value.
                return 1;
            }
        }

        public bool HasUnlockEvent
        {
            get
            {
                return curFavorHero.UnlockEvent != 0;
            }
        }

        public int UnlockEventID
        {
            get
            {
                return curFavorHero.UnlockEvent;
            }
        }

        /// <summary>
        /// Goes through PlayCutscene. onConfirm, which opens the current row's reward popup, runs
        /// only on the path without a battle and only after the server reports error 0.
        /// </summary>
        public void FavorLevelUp()
        {
            PlayCutscene((FavorData.FavorHeroData data) =>
            {
                string ct = MessageManager.Instance.GetMessageInfo(958);
                Singleton<UIManager>.Instance.AddPopupWindowData(UIDefine.POPUPWINDOW_TYPE.REWARD_UI, new object[] { ct, true, data.curFavorHero.AllRewardDic });
            }, false);
        }
        /// <summary>
        /// Needs LastTriggerBattle to be set. The story cutscene, if any, plays first. A battle
        /// with a preset deck is then requested at once. A battle without one opens the deck
        /// chooser, where -1 means cancelled. Without a battle, an enhance is sent and onConfirm
        /// runs on success.
        /// </summary>
        public void PlayCutscene(Action<FavorHeroData> onConfirm, Boolean isLevelUp = false)
        {
            var m_favorHeroData = this;
            bool hasDefaultCardDeck = false;
            bool needBattle = LastTriggerBattle.UnlockEvent != 0;
            if (needBattle)
            {
                List<BattleInfo> battleInfoList = StaticData.GetDataList<BattleInfo>(StaticData.DataType.DT_BattleInfo_Config);
                var battleInfo = battleInfoList.Find((info) =>
                {
                    return info.nID == LastTriggerBattle.UnlockEvent;
                });
                if(battleInfo != null)
                {
                    hasDefaultCardDeck = battleInfo.nPresetDeck != 0;
                }
                else
                {
                    hasDefaultCardDeck = false;
                }
            }

            if (LastTriggerBattle.StoryId == 0)
            {
                if (needBattle)
                {
                    if (hasDefaultCardDeck)
                    {
                        // In the battle paths no callback is passed, so onConfirm is never called
                        // there.
                        Globals.Instance.m_favorInfo.EnhanceCardWithBattleIndex(m_favorHeroData.curFavorHero.ID, -1, LastTriggerBattle.BattleIndex);
                    }
                    else
                    {
                        TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_FAVOR, (id) =>
                        {
                            if (id == -1)
                            {
                                return;
                            }
                            else
                            {
                                Globals.Instance.m_favorInfo.EnhanceCardWithBattleIndex(m_favorHeroData.curFavorHero.ID, id, LastTriggerBattle.BattleIndex);
                            }
                        });
                    }
                }
                else
                {
                    Globals.Instance.m_favorInfo.EnhanceCardWithBattleIndex(m_favorHeroData.curFavorHero.ID, -1, LastTriggerBattle.BattleIndex,
                        (int error) =>
                        {
                            if (error == 0)
                            {
                                onConfirm.Invoke(this);
                            }
                        });
                }
            }
            else
            {
                // The completion callbacks read LastTriggerBattle again when they run. A server
                // update that arrives during the cutscene changes the battle index that gets sent.
                Globals.Instance.m_cutSceneMgr.PlayCutScene(LastTriggerBattle.StoryId, () =>
                {
                    if (needBattle)
                    {
                        if (hasDefaultCardDeck)
                        {
                            Globals.Instance.m_favorInfo.EnhanceCardWithBattleIndex(m_favorHeroData.curFavorHero.ID, -1, LastTriggerBattle.BattleIndex);
                        }
                        else
                        {
                            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_FAVOR, (id) =>
                            {
                                if (id == -1)
                                {
                                    return;
                                }
                                else
                                {
                                    Globals.Instance.m_favorInfo.EnhanceCardWithBattleIndex(m_favorHeroData.curFavorHero.ID, id, LastTriggerBattle.BattleIndex);
                                }
                            });
                        }
                    }
                    else
                    {
                        Globals.Instance.m_favorInfo.EnhanceCardWithBattleIndex(m_favorHeroData.curFavorHero.ID, -1, LastTriggerBattle.BattleIndex,
                            (int error) =>
                            {
                                if (error == 0)
                                {
                                    onConfirm.Invoke(this);
                                }
                            });
                    }
                });
            }
        }

        /// <summary>
        /// Wraps a config row with default progress: level 0, exp 0, no next level and no skin.
        /// Process_S2C_HeroFavorInfo fills in the rest for real heroes.
        /// </summary>
        public static implicit operator FavorHeroData(FavorInfo.FavorHero info)
        {
            return new FavorData.FavorHeroData { curFavorHero = info };
        }

        #region 特性解锁
        private int feature1UnlockLevel
        {
            get
            {
                return CurHeroSkin.UnlockFeature1;
            }
        }

        private int feature2UnlockLevel
        {
            get
            {
                return CurHeroSkin.UnlockFeature2;
            }
        }

        public bool IsFeature1Unlock
        {
            get
            {
                // The unlock levels come from the current skin, so changing skin can change which
                // features count as unlocked.
                return Lv >= feature1UnlockLevel;
            }
        }

        public string Feature1UnlockStr
        {
            get
            {
                // Locked features show message 952 with the required level filled in. Unlocked
                // ones show the skin's own text.
                return IsFeature1Unlock ? CurHeroSkin.UnlockFeature1Str : string.Format(MessageManager.Instance.GetMessageInfo(952), feature1UnlockLevel.ToString());
            }
        }

        public bool IsFeature2Unlock
        {
            get
            {
                return Lv >= feature2UnlockLevel;
            }
        }

        public string Feature2UnlockStr
        {
            get
            {
                return IsFeature2Unlock ? CurHeroSkin.UnlockFeature2Str : string.Format(MessageManager.Instance.GetMessageInfo(952), feature2UnlockLevel.ToString());
            }
        }
        #endregion

    }

    /// <summary>
    /// View of one action card: cost icons and text, whether it can be paid, the shared cooldown,
    /// and its position in FavorData's card list.
    /// </summary>
    public class FavorActionData
    {
        public FavorInfo.FavorAction favorAction { get; private set; }

        #region 价格

        public GameDefine.IAtlasSpriteName AtlasSprite
        {
            get
            {
                // Gold cost is checked before vitality cost. A card with neither gets no icon.
                if (favorAction.Cost != 0)
                {
                    return GameDefine.GetSpecialIconData(GameDefine.SpecialIconType.GOLD);
                }
                else if (favorAction.CostVitality != 0)
                {
                    return GameDefine.GetSpecialIconData(GameDefine.SpecialIconType.Vitality);
                }
                else
                {
                    return null;
                }
            }
        }

        public IReadOnlyReactiveProperty<GameDefine.IAtlasSpriteName> ReactCostAltasName
        {
            get
            {
                // Each read creates a new property derived from the currency stream. It shows the
                // gold icon only while gold is not 0 and covers the cost.
                return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
                {
                    GameDefine.IAtlasSpriteName retName = null;
                    if (currency.GOLD != 0 && currency.GOLD >= favorAction.Cost)
                    {
                        retName = GameDefine.GetSpecialIconData(GameDefine.SpecialIconType.GOLD);
                    }
                    else
                    {
                        retName = null;
                    }
                    return retName;
                }).ToReadOnlyReactiveProperty();
            }
        }


        public IReadOnlyReactiveProperty<string> ReactCostStr
        {
            get
            {
                // With cost 50 and gold 30 this gives "[FF0000]50", colour markup around the price
                // the player cannot pay. With 60 gold it gives "-50". A free card gives an empty
                // string.
                return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
                {
                    if (favorAction.Cost != 0 && currency.GOLD >= favorAction.Cost)
                    {
                        return string.Format("-{0}", favorAction.Cost);
                    }
                    else if (favorAction.Cost != 0)
                    {
                        return string.Format("[FF0000]{0}", favorAction.Cost);
                    }
                    return string.Empty;
                }).ToReadOnlyReactiveProperty();
            }
        }

        public string CostStr
        {
            get
            {
                return ReactCostStr.Value;
            }
        }

        public bool isAfford
        {
            get
            {
                // A gold card needs enough gold. A card with no cost type is always affordable,
                // because SupportVitality is always false.
                return (SupportGold && Globals.Instance.m_userData.m_nGold >= favorAction.Cost) || (!SupportGold && !SupportVitality);
            }
        }


        public IReadOnlyReactiveProperty<bool> ReactIsAfford
        {
            get
            {
                return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
                    {
                        return (SupportGold && currency.GOLD >= favorAction.Cost) || (!SupportGold && !SupportVitality);
                    }).ToReadOnlyReactiveProperty();
            }
        }
        #endregion

        #region Cost & Cool timeline
        public bool SupportGold
        {
            get
            {
                return favorAction.Cost != 0;
            }
        }
        public bool SupportVitality
        {
            get
            {
                return false;
            }
        }
        public bool isCooldown
        {
            get
            {
                // 漂移是在服务器上的，所以，客户端会有误差
                return CoolSeconds == 0;
            }
        }
        public TimeSpan CoolRemain
        {
            get
            {
                return new TimeSpan(0, 0, CoolSeconds);
            }
        }

        
        /// <summary>
        /// Reads FavorData's one cooldown, so all cards are ready or waiting together.
        /// </summary>
        public int  CoolSeconds
        {
            get
            {
                return Globals.Instance.m_favorInfo.CoolSeconds;
            }
        }
        
        int lastUseTime
        {
            get { return Globals.Instance.m_favorInfo.nextUseTime; }
        }
        #endregion

        FavorData favorData
        {
            get { return Globals.Instance.m_favorInfo; }
        }
        /// <summary>
        /// The position is found by reference in FavorData's current list. It is -1 for an instance
        /// not in that list, for example one created again through the implicit conversion.
        /// </summary>
        public int CardIdx
        {
            get
            {
                return favorData.CurrentActionCard.IndexOf(this);
            }
        }

        public void ChangeCardWithIdx()
        {
            favorData.ChangeCardWithIdx(this.CardIdx);
        }

        public static implicit operator FavorActionData(FavorInfo.FavorAction data)
        {
            return new FavorActionData { favorAction = data };
        }
    }

    /// <summary>
    /// Wraps one talk config row. RandTalk fills FaceIconPath after the talk is chosen.
    /// </summary>
    public class FavorTalkData
    {
        public FavorInfo.FavorTalk favorTalk { get; private set; }
        public string FaceIconPath { get; set; }
        /// <summary>
        /// The values are compared as ints with the config's Usage column: All is 0, HomeHero is 1
        /// and DateGirl is 2. A row with Usage 0 suits every request.
        /// </summary>
        public enum FavorTalkUsage
        {
            All,
            HomeHero,
            DateGirl,
        }
        public FavorTalkData(FavorInfo.FavorTalk info)
        {
            favorTalk = info;
        }

    }

    /// <summary>
    /// A story entry in the date replay list. Whether it has been triggered is read from, and
    /// written to, the same saved JSON progress that RandomFavorStory checks.
    /// </summary>
    public class FavorStoryData : IDateReplable
    {
        public FavorStoryData(FavorInfo.FavorStory info)
        {
            this.favorStory = info;
        }
        FavorInfo.FavorStory favorStory { get; set; }

        /// <summary>
        /// Loads the progress map, or an empty one if it is missing or cannot be parsed. It creates
        /// the action and hero levels as needed, adds the story ID once, and saves the result back.
        /// </summary>
        void SetStoryIdTrigged(FavorInfo.FavorStory ID)
        {
            string trigedStory = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_STORY_PROGRESS);
            UnityEngine.Debug.Log("$$$ load Trigged story ID:" + trigedStory);
            Dictionary<string, Dictionary<string, List<int>>> favorTrigedStories = null;
            try
            {
                if (!string.IsNullOrEmpty(trigedStory))
                {
                    favorTrigedStories = JsonReader.Deserialize<Dictionary<string, Dictionary<string, List<int>>>>(trigedStory);
    	        }
    	        else
    	        {
                    favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
    	        }
            }
            catch (System.Exception ex)
            {
                LogMgr.Log(ex.Message, LogType.Log);
                favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
            }
            if (!favorTrigedStories.ContainsKey(ID.ID.ToString()))
            {
                favorTrigedStories[ID.ID.ToString()] = new Dictionary<string, List<int>>();
            }
            if (!favorTrigedStories[ID.ID.ToString()].ContainsKey(ID.HeroId.ToString()))
            {
                favorTrigedStories[ID.ID.ToString()][ID.HeroId.ToString()] = new List<int>();
            }
            if (!favorTrigedStories[ID.ID.ToString()][ID.HeroId.ToString()].Contains(ID.StoryId))
            {
                favorTrigedStories[ID.ID.ToString()][ID.HeroId.ToString()].Add(ID.StoryId);
            }
            string result = JsonWriter.Serialize(favorTrigedStories);
            UnityEngine.Debug.Log("$$$ save Trigged story ID:" + result);
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_STORY_PROGRESS, result, true);
        }
        /// <summary>
        /// Checks the current save first, so a story already recorded is not loaded and saved
        /// again.
        /// </summary>
        public void SetTrigged()
        {
            if (!IsTrigged)
            {
                SetStoryIdTrigged(this.favorStory);
            }
        }
        /// <summary>
        /// True when the saved map lists this story under its action and hero. Every read parses
        /// the save again, so it reflects writes made elsewhere.
        /// </summary>
        public Boolean IsTrigged
        {
            get
            {
                string trigedStory = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_STORY_PROGRESS);
                UnityEngine.Debug.Log("$$$ load Trigged story ID:" + trigedStory);
                Dictionary<string, Dictionary<string, List<int>>> favorTrigedStories = null;
                try
                {
                    if (!string.IsNullOrEmpty(trigedStory))
                    {
                        favorTrigedStories = JsonReader.Deserialize<Dictionary<string, Dictionary<string, List<int>>>>(trigedStory);
    	            }
    	            else
    	            {
                        favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
    	            }
                }
                catch (System.Exception ex)
                {
                    LogMgr.Log(ex.Message, LogType.Log);
                    favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
                }
                return favorTrigedStories.ContainsKey(favorStory.ID.ToString())
                    && favorTrigedStories[favorStory.ID.ToString()].ContainsKey(favorStory.HeroId.ToString())
                    && favorTrigedStories[favorStory.ID.ToString()][favorStory.HeroId.ToString()].Contains(favorStory.StoryId);
                      
            }
        }
        public int StoryID
        {
            get
            {
                // The first viewing uses StoryId. Once triggered, the story switches to
                // NormalStoryId.
                return IsTrigged ? this.favorStory.NormalStoryId : this.favorStory.StoryId;
            }
        }
        public string Title
        {
            get
            {
                if(replayType == DateReplayType.Date)
                {
                    return favorStory.DateTitle;
                }
                if (replayType == DateReplayType.Bind)
                {
                    return favorStory.BindTitle;
                }
                if (replayType == DateReplayType.Normal)
                {
                    return favorStory.NormalTitle;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Date wins over Bind, and Bind wins over Normal. With no title at all the result is
        /// Normal, and Title then returns the empty NormalTitle.
        /// </summary>
        public DateReplayType replayType
        {
            get
            {
                if (!string.IsNullOrEmpty(favorStory.DateTitle))
                {
                    return DateReplayType.Date;
                }
                else if (!string.IsNullOrEmpty(favorStory.BindTitle))
                {
                    return DateReplayType.Bind;
                }
                else if (!string.IsNullOrEmpty(favorStory.NormalTitle))
                {
                    return DateReplayType.Normal;
                }
                else
                {
                    return DateReplayType.Normal;
                }
            }
        }

        /// <summary>
        /// Uses the same saved-progress test as IsTrigged: a story is unlocked for replay once it
        /// has been triggered.
        /// </summary>
        public bool IsUnlock
        {
            get
            {
                string trigedStory = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.FAVOR_STORY_PROGRESS);
                UnityEngine.Debug.Log("$$$ load Trigged story ID:" + trigedStory);
                Dictionary<string, Dictionary<string, List<int>>> favorTrigedStories = null;
                try
                {
                    if (!string.IsNullOrEmpty(trigedStory))
                    {
                        favorTrigedStories = JsonReader.Deserialize<Dictionary<string, Dictionary<string, List<int>>>>(trigedStory);
    	            }
    	            else
    	            {
                        favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
    	            }
                }
                catch (System.Exception ex)
                {
                    LogMgr.Log(ex.Message, LogType.Log);
                    favorTrigedStories = new Dictionary<string, Dictionary<string, List<int>>>();
                }
                if (favorTrigedStories.ContainsKey(favorStory.ID.ToString()))
                {
                    if (favorTrigedStories[favorStory.ID.ToString()].ContainsKey(favorStory.HeroId.ToString()))
                    {
                        return favorTrigedStories[favorStory.ID.ToString()][favorStory.HeroId.ToString()].Contains(favorStory.StoryId);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Story entries are never triggered from the replay list. Only hero entries report pending
        /// triggers.
        /// </summary>
        public bool IsTriggerable { get { return false; } }

        public int CutSceneId
        {
            get
            {
                return favorStory.StoryId;
            }
        }

        public int HeartCount
        {
            get
            {
                // Story entries show the configured favor level as hearts. Hero entries instead
                // show their row level plus one.
                return favorStory.FavorLevel;
            }
        }

        public int ReplaySort
        {
            get
            {
                return 0;
            }
        }

        public bool HasUnlockEvent
        {
            get
            {
                return false;
            }
        }

        public int UnlockEventID
        {
            get
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Bit flags, so parts can be combined and tested with &amp;. All (0xFF) overlaps every nonzero
    /// part value, and None (0) tells RandomFavorTalk to skip the part filter.
    /// </summary>
    public enum HeroBody
    {
        None = 0x0,
        Body = 0x1,
        Thorax = 0x2,
        Haunch = 0x4,
        BodyPart3 = 0x8,
        BodyPart4 = 0x10,
        All = 0xFF,
    }

    /// <summary>
    /// Pairs a feature text with the level at which it unlocks.
    /// </summary>
    public struct HeroUnlockFeature
    {
        public int UnlockLv;
        public string feature;
    }

    #region Date Replay Data
    /// <summary>
    /// Kind of replay entry. It decides which title a FavorHeroData or FavorStoryData shows.
    /// </summary>
    public enum DateReplayType
    {
        Date,
        Bind,
        Normal
    }

    /// <summary>
    /// Common view of replay list entries, implemented by hero level entries and story entries.
    /// ReplaySort separates the two kinds, and HasUnlockEvent and UnlockEventID say whether an
    /// entry leads to a battle.
    /// </summary>
    public interface IDateReplable
    {
        string Title
        {
            get;
        }

        DateReplayType replayType { get; }
        bool IsUnlock { get; }
        bool IsTriggerable { get; }
        int CutSceneId { get; }
        int HeartCount { get; }
        int ReplaySort { get; }
        bool HasUnlockEvent { get; }
        int UnlockEventID { get; }

    }
    #endregion
}
