/*
 * Keeps the client's main and daily quest progress in step with server messages and derives the
 * quest reward indicators from it. Each ProcessNetMassage overload first closes the quests the
 * message removes. It then either rebuilds its list from the message (init flag 1) or hands every
 * update to every existing QuestInstance, which applies only the updates matching its own quest.
 * Afterwards it sorts both lists, refreshes the light point and red points, and raises a refresh
 * event. A QuestInstance pairs server progress with the static config row it finds in the lists
 * exposed below.
 */
using System; 
using System.Collections.Generic;
using UnityEngine;
using TCG;
using teltaRix;

public class QuestInfo
{
    #region Static; 
    /// <summary>
    /// Each read fetches the list from StaticData again; QuestInstance.Parse and the main Update
    /// search these lists with Find.
    /// </summary>
    public static List<MainQuestInfo> MainQuestConfigs { get { return StaticData.GetDataList<QuestInfo.MainQuestInfo>(StaticData.DataType.DT_MainQuest_Config); } }
    public static List<DailyQuestInfo> DailyQuestConfigs { get { return StaticData.GetDataList<QuestInfo.DailyQuestInfo>(StaticData.DataType.DT_DailyQuest_Config); } }
    public static List<ChallengeQuestInfo> ChallengeQuestConfigs { get { return StaticData.GetDataList<QuestInfo.ChallengeQuestInfo>(StaticData.DataType.DT_ChallengeQuest_Config); } }
    #endregion;

    /// <summary>
    /// Written by the RefreshCount setter, which makes it true while the remaining challenge
    /// refresh count is above zero.
    /// </summary>
    public bool ChallengeQuestRefreshed = false;
    #region 主线任务
    /// <summary>
    /// 主线任务列表；
    /// </summary>
    List<MainQuestInfo> _currentMainQuestList = new List<MainQuestInfo>(); 
    public List<MainQuestInfo> CurrentMainQuestList
    {
        get
        {
            return _currentMainQuestList;
        }
    }
    /// <summary>
    /// One QuestInstance per main quest the server reports; ProcessNetMassage replaces it wholesale
    /// on an init message, and SortQuest keeps completed quests first.
    /// </summary>
    public List<QuestInstance<MainQuestInfo>> CurrentMainQuestProgress = new List<QuestInstance<MainQuestInfo>>();

    /// <summary>
    /// Returns the same list object as CurrentMainQuestList, not a sorted copy, so a change made
    /// through either property shows in both.
    /// </summary>
    public List<MainQuestInfo> CurrentMainQuestSort { get { return _currentMainQuestList; } }
    #endregion;
      
    #region 每日任务
    public List<QuestInstance<DailyQuestInfo>> CurrentDailyQuestProgress = new List<QuestInstance<DailyQuestInfo>>();
    /// <summary>
    /// Counts completed main and daily quests together and sends the show event when the total is
    /// above zero, otherwise the hide event; either event carries QuestReward and 0.
    /// </summary>
    public void CheckLightPoint()
    {
        int nMainCount = CurrentMainQuestProgress.FindAll(quest => quest.IsComplete).Count;
        int nDayCount = CurrentDailyQuestProgress.FindAll(quest => quest.IsComplete).Count;
        EventManager.SendEvent(nMainCount + nDayCount > 0 ? GameEvent.EventType.UI_SHOW_LIGHTPOINT : GameEvent.EventType.UI_HIDE_LIGHTPOINT, new object[] { UIDefine.UILightPointType.QuestReward ,0});
    }
    /// <summary>
    /// Counts completed quests on Globals.Instance.m_questInfo and pushes three red point entries:
    /// a city entry with the total and one entry each for main and daily. The last constructor
    /// argument is 1 when that count is above zero, else 0. For example, 2 completed main and 0
    /// daily quests give City_Quest (2, 1), Quest_Main (2, 1) and Quest_Daily (0, 0).
    /// </summary>
    public void CheckRedPoint()
    {

        int nMainCount = 0;
        for (int i = 0; i < Globals.Instance.m_questInfo.CurrentMainQuestProgress.Count; ++i)
        {
            if (Globals.Instance.m_questInfo.CurrentMainQuestProgress[i].IsComplete)
            {
                nMainCount++;
            }
        }
        int nDayCount = 0;
        for (int i = 0; i < Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Count; ++i)
        {
            if (Globals.Instance.m_questInfo.CurrentDailyQuestProgress[i].IsComplete)
            {
                nDayCount++;
            }
        }
        RedPointModule module = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        // While the module has no red point list, no entry is updated, not even to clear a count
        // back to zero.
        if (module.redPointList != null)
        {
            bool questRedPoint = nMainCount + nDayCount > 0;
            RedPointData data = new RedPointData(RedPointData.Type.City_Quest, nMainCount + nDayCount, questRedPoint ? 1 : 0);
            module.UpdateRedPointData(data);
            data = new RedPointData(RedPointData.Type.Quest_Main, nMainCount, nMainCount > 0 ? 1 : 0);
            module.UpdateRedPointData(data);
            data = new RedPointData(RedPointData.Type.Quest_Daily, nDayCount, nDayCount > 0 ? 1 : 0);
            module.UpdateRedPointData(data);
        }
    }
    #endregion;

    /// <summary>
    /// Remaining challenge refreshes, written only by the RefreshCount setter as the VIP level's
    /// Quest_Challenge allowance minus the value assigned. For example, an allowance of 5 with 3
    /// used leaves 2, so ChallengeQuestRefreshed becomes true; assigning 5 leaves 0 and sets it
    /// false. Every assignment also raises the challenge refresh event.
    /// </summary>
    int m_challQueRefreshRemainCount = 0;
    /// <summary>
    /// 挑战任务刷新次数；
    /// </summary>
    public int RefreshCount { set { m_challQueRefreshRemainCount = Globals.Instance.m_vipMgr.CurrentVIP.Quest_Challenge - value; ChallengeQuestRefreshed = m_challQueRefreshRemainCount > 0 ? true : false; EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_CHALLANE); } }

    /// <summary>
    /// Reorders both progress lists in place so completed quests come first; within the same
    /// completion state, quests keep the order they had before the call.
    /// </summary>
    public void SortQuest()
    {
        // List.Sort does not keep the order of equal elements, so copies taken before sorting
        // supply each instance's earlier position as the tiebreak; IndexOf matches instances by
        // reference.
        List<QuestInstance<MainQuestInfo>> oldMainQuestOrder = new List<QuestInfo.QuestInstance<QuestInfo.MainQuestInfo>>(CurrentMainQuestProgress);
        List<QuestInstance<DailyQuestInfo>> oldDailyQuestOrder = new List<QuestInfo.QuestInstance<QuestInfo.DailyQuestInfo>>(CurrentDailyQuestProgress);
        CurrentMainQuestProgress.Sort((a, b) => 
        {
            // Example: old order [A incomplete, B complete, C complete] sorts to [B, C, A].
            // Completion decides first, and B stays ahead of C because its old index is smaller.
            if (a.IsComplete && !b.IsComplete)
                return -1;
            else if (!a.IsComplete && b.IsComplete)
                return 1;
            else if(oldMainQuestOrder.IndexOf(a) < oldMainQuestOrder.IndexOf(b))
                return -1;
            else
                return 0;
        });
        CurrentDailyQuestProgress.Sort((a, b) =>
        {
            if (a.IsComplete && !b.IsComplete)
                return -1;
            else if (!a.IsComplete && b.IsComplete)
                return 1;
            else if (oldDailyQuestOrder.IndexOf(a) < oldDailyQuestOrder.IndexOf(b))
                return -1;
            else
                return 0;
        });
    }

    #region Net Message Process;
    /// <summary>
    /// Applies a main quest message to Globals.Instance.m_questInfo. Removal runs before the init
    /// branch, so quests listed for removal fire their OnFinished callback even when the rest of
    /// the list is then rebuilt.
    /// </summary>
    public void ProcessNetMassage(S2C_MainQuestInfo info)
    {
        // Each removed group ID closes only the first instance whose config has that GroupId; the
        // instance leaves the list before CloseQuest fires its callback.
        info.removeQuestList.ForEach(groupID => 
        {
             var existTask = Globals.Instance.m_questInfo.CurrentMainQuestProgress.Find(questInstance => questInstance.QuestInfo.GroupId == groupID) ;
             if (existTask != null)
             {
                 Globals.Instance.m_questInfo.CurrentMainQuestProgress.Remove(existTask);
                 existTask.CloseQuest();
             }
        });

        if (info.bInit == 1)
        {
            // Clear drops the remaining instances without calling CloseQuest, so only quests named
            // in removeQuestList fire OnFinished here.
            Globals.Instance.m_questInfo.CurrentMainQuestProgress.Clear();
            info.mainQuests.ForEach(updateInfo =>
            {
                    Globals.Instance.m_questInfo.CurrentMainQuestProgress.Add( new QuestInfo.QuestInstance<QuestInfo.MainQuestInfo>().Parse(updateInfo));
            });
        }
        else
            info.mainQuests.ForEach(updateInfo => {
            
            // With N updates and M instances this makes N×M Update calls; each instance ignores
            // the updates for other groups, and an update whose group matches no instance adds
            // nothing.
            Globals.Instance.m_questInfo.CurrentMainQuestProgress.ForEach(questInstance =>
            {
                questInstance.Update(updateInfo);
            });
            
        });
        // Sorting runs before the indicators and the refresh event, so listeners see completed
        // quests first.
        SortQuest();
        CheckLightPoint();
        CheckRedPoint();
        EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_MAIN);
    }
    /// <summary>
    /// Same flow as the main quest overload, but removal and updates match on the daily config ID,
    /// and CloseQuest fires before the instance leaves the list.
    /// </summary>
    public void ProcessNetMassage(S2C_DailyQuestInfo info)
    {
        info.removeQuestList.ForEach(ID =>
        {
            var existTask = Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Find(m => m.QuestInfo.ID == ID);
            if (existTask != null)
            {
                existTask.CloseQuest();
                Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Remove(existTask);
            }
        });

        if (info.bInit == 1)
        {
            Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Clear();
            info.dailyQuests.ForEach(updateInfo =>
            {
                Debug.Log("$$$$$$$ add dailyQuest:" + updateInfo.QuestId);
                Globals.Instance.m_questInfo.CurrentDailyQuestProgress.Add(new QuestInfo.QuestInstance<QuestInfo.DailyQuestInfo>().Parse(updateInfo));
            });
        }
        else
            info.dailyQuests.ForEach(updateInfo =>
            {
                Globals.Instance.m_questInfo.CurrentDailyQuestProgress.ForEach(questInstance => 
                {
                    questInstance.Update(updateInfo);
                });
            });
        SortQuest();
        CheckLightPoint();
        CheckRedPoint();
        EventManager.SendEvent(GameEvent.EventType.UI_QUEST_REFRESHED_DAILY);
    }
    #endregion;

    #region DataConfigs
    /// <summary>
    /// One reward slot (item ID and amount) built by the AllRewards getters of the config classes.
    /// </summary>
    public class  RewardList : IRewardList
    {
        public  int RewardID { get; set; }
        public int RewardNum { get; set; }
        /// <summary>
        /// True when the reward ID is a key in the card config dictionary; the lookup runs on every
        /// read.
        /// </summary>
        public bool isCard { get { return StaticData.ms_cardConfigDic.ContainsKey(RewardID); } }
    }
    /// <summary>
    /// 主线任务数据配置；
    /// </summary>
    public class MainQuestInfo : IQuest
    {
        public string Comment { get; private set; }
        public int Condition { get; private set; }
        public int ConditionNum { get; private set; }
        public int GroupId { get; private set; }
        public int GroupNumber { get; private set; }
        public int Level { get; private set; }
        string _Name;
        /// <summary>
        /// The stored value is a language key, translated through MultiLanguageMgr on every read,
        /// so the text follows the current language.
        /// </summary>
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }
        public int QuestEntry { get; private set; }
        public int QuestEntryParameter { get; private set; }
        public int Reward1 { get; private set; }
        public int Reward2 { get; private set; }
        public int Reward3 { get; private set; }
        public int Reward4 { get; private set; }
        public int RewardNum1 { get; private set; }
        public int RewardNum2 { get; private set; }
        public int RewardNum3 { get; private set; }
        public int RewardNum4 { get; private set; }
        /// <summary>
        /// Copies one config row and returns this, so the result can be created and filled in one
        /// expression.
        /// </summary>
        public QuestInfo.MainQuestInfo Parse(tcgData.MainQuestConfig src)
        {
            this.Comment = src.Comment;
            this.Condition = src.Condition;
            this.ConditionNum = src.ConditionNum;
            this.GroupId = src.GroupId;
            this.GroupNumber = src.GroupNumber;
            this.Level = src.Level;
            this._Name = src.Name;
            this.QuestEntry = src.QuestEntry;
            this.QuestEntryParameter = src.QuestEntryParameter;
            this.Reward1 = src.Reward1;
            this.Reward2 = src.Reward2;
            this.Reward3 = src.Reward3;
            this.Reward4 = src.Reward4;
            this.RewardNum1 = src.RewardNum1;
            this.RewardNum2 = src.RewardNum2;
            this.RewardNum3 = src.RewardNum3;
            this.RewardNum4 = src.RewardNum4;
            return this;
        }

        List<IRewardList> _AllRewards = new List<IRewardList>();
        public List<IRewardList> AllRewards
        {
            get
            {
                // The same list object is cleared and refilled on every read, so a list taken
                // earlier changes on the next read. Slots whose reward ID is 0 are skipped:
                // Reward1 = 101, Reward2 = 0, Reward3 = 205 gives two entries, (101, RewardNum1)
                // and (205, RewardNum3).
                _AllRewards.Clear();
                if(Reward1 != 0)
                _AllRewards.Add(new RewardList() { RewardID = Reward1, RewardNum = RewardNum1 });
                if (Reward2 != 0)
                _AllRewards.Add(new RewardList() { RewardID = Reward2, RewardNum = RewardNum2 });
                if (Reward3 != 0)
                _AllRewards.Add(new RewardList() { RewardID = Reward3, RewardNum = RewardNum3 });
                if (Reward4 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward4, RewardNum = RewardNum4 });
                return _AllRewards;
            }
        }

        /// <summary>
        /// The target progress; QuestInstance.IsComplete compares the server count against it.
        /// </summary>
        public int ProgressNeedNum
        {
            get
            {
                return ConditionNum;
            }
        }
        /// <summary>
        /// Gives IQuest access to GroupId; QuestInstance.Update compares it with the group in each
        /// server update.
        /// </summary>
        public int GroudID
        {
            get
            {
                return GroupId;
            }
        }
        public int GroudNum
        {
            get
            {
                return GroupNumber;
            }
        }

        /// <summary>
        /// Main quests have no single ID here and are matched by GroupId and GroupNumber instead,
        /// so reading ID throws.
        /// </summary>
        public int ID
        {
            get { throw new NotSupportedException();}
        }
    }

    /// <summary>
    /// 每日任务数据配置；
    /// </summary>
    public class DailyQuestInfo : IQuest
    {
        public string Comment { get; set; }
        public int Condition { get; set; }
        public int ConditionNum { get; set; }
        /// <summary>
        /// The key that QuestInstance uses to find this row and to match server updates and
        /// removals.
        /// </summary>
        public int ID { get; set; }
        string _Name;
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }
        public int QuestEntry { get; set; }
        public int QuestEntryParameter { get; set; }
        public int Reward1 { get; set; }
        public int Reward2 { get; set; }
        public int Reward3 { get; set; }
        public int Reward4 { get; set; }
        public int RewardNum1 { get; set; }
        public int RewardNum2 { get; set; }
        public int RewardNum3 { get; set; }
        public int RewardNum4 { get; set; }
        public void Parse(tcgData.DailyQuestConfig src)
        {
            this.Comment = src.Comment;
            this.Condition = src.Condition;
            this.ConditionNum = src.ConditionNum;
            this.ID = src.ID;
            this._Name = src.Name;
            this.QuestEntry = src.QuestEntry;
            this.QuestEntryParameter = src.QuestEntryParameter;
            this.Reward1 = src.Reward1;
            this.Reward2 = src.Reward2;
            this.Reward3 = src.Reward3;
            this.Reward4 = src.Reward4;
            this.RewardNum1 = src.RewardNum1;
            this.RewardNum2 = src.RewardNum2;
            this.RewardNum3 = src.RewardNum3;
            this.RewardNum4 = src.RewardNum4;
        }
        public int ProgressNeedNum
        {
            get
            {
                return ConditionNum;
            }
        }
        /// <summary>
        /// Daily quests have no group, so both group members throw; only ID identifies them.
        /// </summary>
        public int GroudID
        {
            get {
                throw new NotSupportedException();
            }
        }
        public int GroudNum
        {
            get {
                throw new NotSupportedException();
            }
        }
        List<IRewardList> _AllRewards = new List<IRewardList>();
        public List<IRewardList> AllRewards
        {
            get
            {
                _AllRewards.Clear();
                if (Reward1 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward1, RewardNum = RewardNum1 });
                if (Reward2 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward2, RewardNum = RewardNum2 });
                if (Reward3 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward3, RewardNum = RewardNum3 });
                if (Reward4 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward4, RewardNum = RewardNum4 });
                return _AllRewards;
            }
        }
    }

    /// <summary>
    /// 挑战任务数据配置；
    /// </summary>
    public class ChallengeQuestInfo : IQuest
    {
        public string Comment { get; set; }
        public int Condition { get; set; }
        public int ConditionNum { get; set; }
        public int ID { get; set; }
        string _Name;
        public string Name { get { return MultiLanguageMgr.Instance.GetStr(_Name); } }
        public int Reward1 { get; set; }
        public int Reward2 { get; set; }
        public int Reward3 { get; set; }
        public int Reward4 { get; set; }
        public int RewardNum1 { get; set; }
        public int RewardNum2 { get; set; }
        public int RewardNum3 { get; set; }
        public int RewardNum4 { get; set; }
        /// <summary>
        /// Challenge completion does not use this value: IsComplete reads the server's finish flag
        /// for challenge quests.
        /// </summary>
        public int ProgressNeedNum
        {
            get
            {
                return ConditionNum;
            }
        }

        public void Parse(tcgData.ChallengeQuestConfig src)
        {
            this.Comment = src.Comment;
            this.Condition = src.Condition;
            this.ConditionNum = src.ConditionNum;
            this.ID = src.ID;
            this._Name = src.Name;
            this.Reward1 = src.Reward1;
            this.Reward2 = src.Reward2;
            this.Reward3 = src.Reward3;
            this.Reward4 = src.Reward4;
            this.RewardNum1 = src.RewardNum1;
            this.RewardNum2 = src.RewardNum2;
            this.RewardNum3 = src.RewardNum3;
            this.RewardNum4 = src.RewardNum4;
        }
        public int GroudID
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        public int GroudNum
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        List<IRewardList> _AllRewards = new List<IRewardList>();
        public List<IRewardList> AllRewards
        {
            get
            {
                _AllRewards.Clear();
                if (Reward1 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward1, RewardNum = RewardNum1 });
                if (Reward2 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward2, RewardNum = RewardNum2 });
                if (Reward3 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward3, RewardNum = RewardNum3 });
                if (Reward4 != 0)
                    _AllRewards.Add(new RewardList() { RewardID = Reward4, RewardNum = RewardNum4 });
                return _AllRewards;
            }
        }
    }

    /// <summary>
    /// 任务实例；
    /// </summary>
    public class QuestInstance<T> where T:IQuest
    {
        public Action OnRefresh;
        /// <summary>
        /// 任务完成时调用；
        /// </summary>
        public Action<T> OnFinished;


        public enum QuestType
        {
            Main,
            Daily,
            Challenge,
        }
        /// <summary>
        /// Set by the Parse overloads; it picks the completion rule in IsComplete and the label
        /// shown by the assert in QuestInfo.
        /// </summary>
        public QuestType eQuestType;

        /// <summary>
        /// 关闭(删除)任务时调用，触发OnFinished事件；
        /// </summary>
        public void CloseQuest()
        {
            // OnFinished is cleared after it fires, so closing a quest twice, or closing it after
            // the main Update has already fired the callback, does nothing further.
            if (OnFinished!=null)
            {
                OnFinished(QuestInfo);
                OnFinished = null;
            }
        }
        /// <summary>
        /// The matched config row, stored as IQuest and cast to T on read; it stays null when a
        /// Parse lookup finds no row.
        /// </summary>
        IQuest Progress;
        /// <summary>
        /// 前端当前进度；
        /// </summary>
        public int currentProgress { get; private set; }

        /// <summary>
        /// Used only for challenge quests; it is set from the server's finish flag being 1.
        /// </summary>
        bool isFinished;
        /// <summary>
        /// The cast requires the Parse overload to match T, for example MainQuestInfo instances
        /// parsed from main quest messages.
        /// </summary>
        public T QuestInfo
        {
            get
            {
                UAssert.Assert(Progress != null, "配置中没找到任务", eQuestType == QuestType.Main ? "主线任务" : string.Empty,
                    eQuestType == QuestType.Daily ? "每日任务" : string.Empty, eQuestType == QuestType.Challenge ? "挑战任务" : string.Empty);
                return (T)Progress;
            }
        }
        /// <summary>
        /// For example, a main or daily quest needing 10 counts as complete at a progress of 10 or
        /// more, while a challenge quest is complete only when the server flagged it finished. With
        /// no config row the quest is never complete.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                if (Progress == null) return false;
                if (eQuestType == QuestType.Challenge) return this.isFinished; else
                return  currentProgress >= Progress.ProgressNeedNum;
            }

        }

        public QuestInstance<T> Parse(teltaRix.MainQuestInfo info)
        {
            this.eQuestType = QuestType.Main;
            // A main quest is found by group and step number together; List.Find returns null when
            // no row matches.
            this.Progress = global::QuestInfo.MainQuestConfigs.Find(quest => quest.GroupId == info.GroupId && quest.GroupNumber == info.GroupNumber);
            currentProgress = info.num;
            return this;
        }
        public QuestInstance<T> Parse(teltaRix.DailyQuestInfo info)
        {
            this.eQuestType = QuestType.Daily;
            this.Progress = global::QuestInfo.DailyQuestConfigs.Find(quest => quest.ID == info.QuestId);
            currentProgress = info.num;
            return this;
        }

        public QuestInstance<T> Parse(teltaRix.ChallengeQuestInfo info)
        {
            this.eQuestType = QuestType.Challenge;
            this.Progress = global::QuestInfo.ChallengeQuestConfigs.Find(quest => quest.ID == info.QuestId);
            currentProgress = info.num;
            isFinished = info.finish == 1;
            return this;
        }

        /// <summary>
        /// Example: an instance at group 3, step 1 receives group 3, step 2 with num 0. Progress
        /// becomes 0, OnFinished fires with the step 1 config, and Progress is then replaced by the
        /// step 2 row.
        /// </summary>
        public void Update(teltaRix.MainQuestInfo update)
        {
            UAssert.Assert(Progress != null, "服务器配置和客户端配置不匹配");
            if (Progress.GroudID == update.GroupId)
            {
                currentProgress = update.num;
                // A different step number within the same group means the server has moved this
                // quest to another step of its group.
                if (Progress.GroudNum != update.GroupNumber)
                {
                    if (OnFinished != null)
                    {
                        // The callback runs before Progress is replaced, so it receives the config
                        // of the step being left.
                        OnFinished(QuestInfo);
                        OnFinished = null;
                    }
                    this.Progress = global::QuestInfo.MainQuestConfigs.Find(quest => quest.GroupId == update.GroupId && quest.GroupNumber == update.GroupNumber);
                }
            }
        }

        public void Update(teltaRix.DailyQuestInfo info)
        {
            UAssert.Assert(Progress != null, "服务器配置和客户端配置不匹配");
            // Updates for other daily IDs are ignored, so the caller can pass every update to
            // every instance.
            if (Progress.ID == info.QuestId)
            {
                currentProgress = info.num;
            }
        }
        public void Update(teltaRix.ChallengeQuestInfo info)
        {
            UAssert.Assert(Progress != null, "服务器配置和客户端配置不匹配");
            if (Progress.ID == info.QuestId)
            {
                currentProgress = info.num;
                // Unlike the main and daily overloads, this one also refreshes the finish flag
                // that IsComplete reads for challenge quests.
                this.isFinished = info.finish == 1;
            }
        }
    }
    #endregion;
    #region Region Child Interface;
    /// <summary>
    /// 任务数据接口；
    /// </summary>
    public interface IQuest
    {
        /// <summary>
        /// 需要达到的完成度；
        /// </summary>
        int ProgressNeedNum { get; }

        /// <summary>
        /// MainQuestInfo implements both group members and throws on ID; DailyQuestInfo and
        /// ChallengeQuestInfo implement ID and throw on both group members.
        /// </summary>
        int GroudID { get; }
        int GroudNum { get; }
        int ID { get; }

        List<IRewardList> AllRewards { get; }
    }

    public interface IRewardList
    {
        int RewardID { get; }
        int RewardNum { get; }
        bool isCard { get; }
    }
    #endregion;

    /// <summary>
    /// A sort key with three weights, whose enum values are compared as numbers.
    /// </summary>
    public struct RedPointWeight : IComparable<RedPointWeight>
    {
        public PointType pointTypeWeight;
        public enum PointType
        {
            Normal = 8,
            WithNumber = 2,
            Neither = 0,
        }

        public HasQuest hasQuestWeight;
        public enum HasQuest
        {
            Has = 7,
            NoQuest = 3,
        }

        public QuestType questTypeWeight;
        public enum QuestType
        {
            Main = 6,
            Daily = 3,
            Challenge = 1,
        }

        /// <summary>
        /// Orders by higher weight first: point type, then whether there is a quest, then quest
        /// type. For example, Normal (8) sorts ahead of WithNumber (2) regardless of the other two
        /// fields, and only a tie there moves on to HasQuest.
        /// </summary>
        public int CompareTo(RedPointWeight other)
        {
            if (pointTypeWeight > other.pointTypeWeight) return -1;
            else if (pointTypeWeight < other.pointTypeWeight) return 1;

            if (hasQuestWeight > other.hasQuestWeight) return -1;
            else if (hasQuestWeight < other.hasQuestWeight) return 1;

            if (questTypeWeight > other.questTypeWeight) return -1;
            else if (questTypeWeight < other.questTypeWeight) return 1;
            return 0;
        }
    }
}
