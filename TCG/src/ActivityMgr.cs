/*
 * Keeps the client's view of in-game activities: server activities are parsed into ActivityData,
 * grouped into one ActivityClassData per configured activity class, and read back for active or
 * upcoming entries, banners, refresh times and red-point counts. Red-point state is a per-class
 * list of activity IDs already seen. It is loaded from the user-data common pair
 * NEW_ACTIVITY_ALERT when ActivityClasses is built and written back by UploadRedpointInfoToServer.
 * A class counts an active activity until its ID is in that list, and for some class types while a
 * reward or exchange is still pending. ActivitiesData is a separate flat list that merges server
 * activities with config-only ones.
 */
using teltaRix;
using UnityEngine;
using System;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using UniRx;

public class ActivityMgr
{
    private ActivityClasses _activityClasses;
    public bool isAppJustOpen = true;

    public void RefreshRedPointInPVPMenu()
    {
        // The badge value is the sum of the per-class counts from GetActivityClassRedPointNum,
        // passed as both numeric arguments of the red-point data.
        int redpointSum = mActivityClasses.GetAllRedpointSum();
        var data = new TCG.RedPointData(TCG.RedPointData.Type.Activity_ReceiveProfit, redpointSum, redpointSum);
        TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>().UpdateRedPointData(data);
    }

    /// <summary>
    /// Created lazily. The first access runs InitData, which reads the stored red-point state and
    /// StaticData.ms_activityClassConfig as they are at that moment.
    /// </summary>
    public ActivityClasses mActivityClasses
    {
        get
        {
            if (_activityClasses == null)
            {
                _activityClasses = new ActivityClasses();
            }
            return _activityClasses;
        }
    }

    /// <summary>
    /// One configured activity class. It holds its sub-activities and the IDs of those the player
    /// has already seen.
    /// </summary>
    public class ActivityClassData
    {
        private List<ActivityData> subActivityDatas;
        private List<int> redpointNum;
        public ActivityClassData(ActivityClassInfo classInfo, List<int> redpointNum)
        {
            subActivityDatas = new List<ActivityData>();
            ClassInfo = classInfo;
            ClassType = classInfo.Type;
            // The list is copied, so later changes through ClearRedPointState do not touch the
            // dictionary it came from.
            this.redpointNum = new List<int>(redpointNum);
        }

        public ActivityClassInfo.ActivityClassType ClassType { get; set; }
        public List<ActivityData> SubActivityDatas
        {
            get { return subActivityDatas; }
        }
        public ActivityClassInfo ClassInfo { get; set; }
        public string StopTimeDesc { get; set; }

        /// <summary>
        /// An activity is active while the current time lies strictly between its start and end. It
        /// also counts as active at any time while it still has an unclaimed reward, so an expired
        /// activity whose reward is pending stays listed.
        /// </summary>
        public List<ActivityData> ActiveSubActivitys
        {
            get
            {
                return subActivityDatas.FindAll(data => (data.EndDateTime > TimeMgr.CurrentDateTime && data.StartDateTime < TimeMgr.CurrentDateTime) || (data.HasReward2Get.Value ));
            }
        }
        public List<ActivityData> InactiveSubActivitys
        {
            get
            {
                // Upcoming only: the start is still in the future. Active and inactive can overlap
                // when an unstarted activity already has a pending reward.
                return subActivityDatas.FindAll(data => data.StartDateTime > TimeMgr.CurrentDateTime);
            }
        }

        /// <summary>
        /// Entries are matched on Activity.ID. A re-sent activity replaces the old entry in its
        /// existing slot, so list order follows first arrival and no duplicates build up.
        /// </summary>
        public void AddSubActivity(ActivityData data)
        {
            ActivityData rmData = subActivityDatas.Find(activity => activity.Activity.ID == data.Activity.ID);
            if (rmData == null)
            {
                subActivityDatas.Add(data);
            }
            else
            {
                subActivityDatas[subActivityDatas.IndexOf(rmData)] = data;
            }
        }
        public void SetRedPointState(int state)
        {
        }
        public List<int> GetRedPointState()
        {
            return redpointNum;
        }
        /// <summary>
        /// Marks every active sub-activity as seen by adding its ID. The excluded Recharge and
        /// ItemExchange entries stay unseen, so they keep adding to the count from
        /// GetActivityClassRedPointNum until they are claimed or exchanged.
        /// </summary>
        public void ClearRedPointState()
        {
            ActiveSubActivitys.ForEach(sub =>
            {
                if (redpointNum.Contains(sub.Activity.ID)) return; //曾经看过不重复加数
                if (ClassType == ActivityClassInfo.ActivityClassType.Recharge && sub.HasReward2Get.Value) return; //充值并且可以领取,不加数等待领取
                if (ClassType == ActivityClassInfo.ActivityClassType.ItemExchange && sub.IsExchangeable) return; //兑换并且可以兑换，不加数等待兑换
                redpointNum.Add(sub.Activity.ID);
            });
        }

        /// <summary>
        /// Counts the active sub-activities that still need attention. For reward-based classes an
        /// entry counts if it has a pending reward or is unseen. For ItemExchange it counts if it
        /// is exchangeable or unseen. For all other classes it counts only if unseen. Example,
        /// Recharge: three active entries, where A is seen with no reward, B is unseen and C is
        /// seen with a pending reward, gives 2.
        /// </summary>
        public int GetActivityClassRedPointNum()
        {
            if (ClassType == ActivityClassInfo.ActivityClassType.Recharge
                || ClassType == ActivityClassInfo.ActivityClassType.DealDamage
                || ClassType == ActivityClassInfo.ActivityClassType.SummonMinion
                || ClassType == ActivityClassInfo.ActivityClassType.VsBattle)
            {
                return ActiveSubActivitys.FindAll(sub => sub.HasReward2Get.Value || !redpointNum.Contains(sub.Activity.ID)).Count;
            }
            if (ClassType == ActivityClassInfo.ActivityClassType.ItemExchange)
            {
                return ActiveSubActivitys.FindAll(sub => sub.IsExchangeable || !redpointNum.Contains(sub.Activity.ID)).Count;
            }
            return ActiveSubActivitys.FindAll(sub => !redpointNum.Contains(sub.Activity.ID)).Count;
        }
    }

    public class ActivityClasses
    {
        private List<ActivityClassData> activityClasses;

        public ActivityClasses()
        {
            activityClasses = new List<ActivityClassData>();
            InitData();
        }
        public List<ActivityClassData> CurrActivityClasses { get { return activityClasses; } }

        private void InitData()
        {
            // The stored value is JSON that maps a class ID string to the list of seen activity
            // IDs. If it is missing or unparsable, the result is an empty map and the error is
            // only logged.
            Dictionary<string, List<int>> activityRedpointState = null;
            string redpointState = Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.NEW_ACTIVITY_ALERT);
            if (string.IsNullOrEmpty(redpointState))
            {
                activityRedpointState = new Dictionary<string, List<int>>();
            }
            else
            {
                try
                {
                    activityRedpointState = JsonReader.Deserialize<Dictionary<string, List<int>>>(redpointState);
                }
                catch (Exception e)
                {
                    LogMgr.Log(e.Message, LogType.Log);
                    activityRedpointState = new Dictionary<string, List<int>>();
                }

            }
            // One ActivityClassData is built per config entry, in config order. A class with no
            // stored state starts with an empty seen list.
            foreach (var rawActivityClassInfo in StaticData.ms_activityClassConfig)
            {
                //New need init redpointState
                if (!activityRedpointState.ContainsKey(rawActivityClassInfo.ID.ToString()))
                {
                    activityRedpointState[rawActivityClassInfo.ID.ToString()] = new List<int>();
                }
                ActivityClassData activityClassData = new ActivityClassData(rawActivityClassInfo, activityRedpointState[rawActivityClassInfo.ID.ToString()]);
                activityClasses.Add(activityClassData);
            }
        }

        /// <summary>
        /// Rebuilds the classes from the stored state. Sub-activities are dropped, and seen IDs
        /// added since the last upload are lost.
        /// </summary>
        public void ClearData()
        {
            activityClasses.Clear();
            InitData();
        }

        /// <summary>
        /// The activity goes to the first class whose SubTypes contains its activityId. If no class
        /// lists it, the activity is ignored.
        /// </summary>
        public void AddRawActivity(Activity rawActivity)
        {
            ActivityClassData targetClass = activityClasses.Find(activityClass => activityClass.ClassInfo.SubTypes.Contains(rawActivity.activityId));
            if (targetClass != null)
            {
                ActivityData activityData = new ActivityData();
                activityData.Parse(rawActivity);
                targetClass.AddSubActivity(activityData);
            }
        }
        /// <summary>
        /// Earliest future moment when the active set changes, taken as the nearest end of an
        /// active activity or the nearest start of an upcoming one. A result within 5 seconds of
        /// DateTime.MaxValue is reported as MaxValue.
        /// </summary>
        public DateTime NextRefreshTime
        {
            get
            {
                DateTime firstUpdateTime = DateTime.MaxValue;
                foreach (var activityClass in activityClasses)
                {
                    foreach (var data in activityClass.ActiveSubActivitys)
                    {
                        firstUpdateTime = data.EndDateTime > TimeMgr.CurrentDateTime && data.EndDateTime < firstUpdateTime ? data.EndDateTime : firstUpdateTime;
                    }
                    foreach (var data in activityClass.InactiveSubActivitys)
                    {
                        firstUpdateTime = data.StartDateTime > TimeMgr.CurrentDateTime && data.StartDateTime < firstUpdateTime ? data.StartDateTime : firstUpdateTime;
                    }
                }
                // TotalSeconds covers the whole span. When nothing is found the
                // difference is zero and the method returns MaxValue.
                TimeSpan sub = DateTime.MaxValue - firstUpdateTime;
                return (sub.TotalSeconds > 5) ? firstUpdateTime : DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Returns the first match in class order, then sub-activity order, or null.
        /// </summary>
        public ActivityData GetActiveActivityByType(int type)
        {
            foreach (var activityClass in activityClasses)
            {
                foreach (var data in activityClass.ActiveSubActivitys)
                {
                    if (data.Activity.ActivityType == type) return data;
                }
            }
            return null;
        }

        public ActivityData GetActiveActivityByID(int ID)
        {
            foreach (var activityClass in activityClasses)
            {
                foreach (var data in activityClass.ActiveSubActivitys)
                {
                    if (data.Activity.ID == ID) return data;
                }
            }
            return null;
        }

        public ActivityClassData GetActivityClassByClassType(ActivityClassInfo.ActivityClassType classType)
        {
            return activityClasses.Find(activityClass => activityClass.ClassType == classType);
        }

        public bool HasActiveActivity()
        {
            foreach (var activityClass in activityClasses)
            {
                if (activityClass.ActiveSubActivitys.Count > 0)
                    return true;
            }
            return false;
        }

        public void SetRedPointState(ActivityClassInfo.ActivityClassType classType, int state)
        {
            ActivityClassData data = GetActivityClassByClassType(classType);
            data.SetRedPointState(state);
        }

        /// <summary>
        /// Sums the per-class counts. Each call recomputes the active lists against the current
        /// time.
        /// </summary>
        public int GetAllRedpointSum()
        {
            int sum = 0;
            foreach (var activityClass in activityClasses)
            {
                sum += activityClass.GetActivityClassRedPointNum();
            }

            return sum;
        }

        /// <summary>
        /// Writes every class's seen-ID list under its class ID, in the same JSON shape that
        /// InitData reads back.
        /// </summary>
        public void UploadRedpointInfoToServer()
        {
            Dictionary<string, List<int>> activityRedpointState = new Dictionary<string, List<int>>();
            foreach (var activityClass in activityClasses)
            {
                activityRedpointState[activityClass.ClassInfo.ID.ToString()] = activityClass.GetRedPointState();
            }
            Globals.Instance.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.NEW_ACTIVITY_ALERT, JsonWriter.Serialize(activityRedpointState), true);
        }

        /// <summary>
        /// Sets the remaining purchases for each limited-shop entry in the server message. Example:
        /// config BuyCount 5 with a server buyCount of 2 leaves 3.
        /// </summary>
        public void UpdateLimitShopInfo(S2C_LimitShopInfo info)
        {
            ActivityClassData activityClass = GetActivityClassByClassType(ActivityClassInfo.ActivityClassType.ItemExchange);
            foreach (var _info in info.buyCountInfo)
            {
                LimitShopItemInfo limitShopItemInfo = StaticData.ms_limitShopItemConfig.Find(_limitShopItemInfo => _limitShopItemInfo.ID == _info.shopIndex);
                // Skips the entry if the shop index or its activity is not found among active
                // activities.
                if (limitShopItemInfo == null) continue;
                ActivityData targetData = GetActiveActivityByID(limitShopItemInfo.ActivityID);
                if (targetData == null) continue;
                targetData.LimitShopBuyCountLeft = limitShopItemInfo.BuyCount - _info.buyCount;
            }
        }

        /// <summary>
        /// Picks the banner of the class with active activities and the lowest BannerPriority. The
        /// comparison is strict, so ties keep the earlier class, and only priorities below 100 can
        /// win. A size suffix of "_L" or "_S" is appended.
        /// </summary>
        public string GetBannerName(bool isLarge = true)
        {
            string strActivityBannerName = string.Empty;
            int priority = 100;
            foreach (var activityClassData in activityClasses)
            {
                if (activityClassData.ActiveSubActivitys.Count > 0
                    && priority > activityClassData.ClassInfo.BannerPriority)
                {
                    priority = activityClassData.ClassInfo.BannerPriority;
                    strActivityBannerName = activityClassData.ClassInfo.BannerName;
                }
            }
            strActivityBannerName = isLarge ? strActivityBannerName + "_L" : strActivityBannerName + "_S";
            return strActivityBannerName;
        }
    }

    /// <summary>
    /// Runtime state for one activity: config info, progress counters, the pending-reward flag and
    /// the limited-shop buy count.
    /// </summary>
    public class ActivityData
    {
        private LimitShopItemInfo limitShopItemInfo;

        public ActivityData() { }
        public ActivityInfo Activity
        {
            get;
            set;
        }
        public int Num
        {
            get;
            set;
        }
        private int _MaxNum;
        public int MaxNum
        {
            get
            {
                // Falls back from the server value to the config's Var, and uses -1 when both are
                // 0. A -1 hides the progress display.
                return _MaxNum != 0 ? _MaxNum : Activity.Var != 0 ? Activity.Var : -1;
            }
            set
            {
                _MaxNum = value;
            }
        }

        public string ProgressStr
        {
            get
            {
                if (MaxNum == -1)
                    return string.Empty;
                // For example, Num 3 and MaxNum 10 give "3/10".
                return string.Format("{0}/{1}", Num, MaxNum);
            }
        }
        public bool DisplayProgressf
        {
            get
            {
                return MaxNum != -1;
            }
        }

        public float Progressf
        {
            get
            {
                return Num == 0 ? 0f : (float)Num / MaxNum;
            }
        }

        /// <summary>
        /// Readable reactive flag. Parse writes it through a cast to IReactiveProperty.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> HasReward2Get = new ReactiveProperty<bool>();

        public bool HasReward
        {
            get
            {
                return Activity.Reward1 != 0 || Activity.Reward2 != 0;
            }
        }

        public Dictionary<int, int> AllRewards
        {
            get
            {
                // Keyed by reward item ID, so rewards that share an ID (such as unused 0 slots)
                // overwrite each other and the last one wins.
                Dictionary<int, int> allRewards = new Dictionary<int, int>();
                allRewards[Activity.Reward1] = Activity.RewardNum1;
                allRewards[Activity.Reward2] = Activity.Reward2Num2;
                allRewards[Activity.Reward3] = Activity.RewardNum3;
                allRewards[Activity.Reward4] = Activity.RewardNum4;
                allRewards[Activity.Reward5] = Activity.RewardNum5;
                return allRewards;
            }
        }

        public DateTime StartDateTime
        {
            get
            {
                var strTime = Activity.StartTime.ToString();
                // A start time of 0 means there is no lower bound, so the activity is treated as
                // already started.
                return strTime.Equals("0") ? DateTime.MinValue : TimeMgr.TimeStamp2ServerDateTime(Activity.StartTime);
            }
        }
        public DateTime EndDateTime
        {
            get
            {
                var strTime = Activity.EndTime.ToString();
                // An end time of 0 means the activity never ends.
                return strTime.Equals("0") ? DateTime.MaxValue : TimeMgr.TimeStamp2ServerDateTime(Activity.EndTime);
            }
        }
        public string EndDate
        {
            get
            {
                // Empty when there is no end time; otherwise the date is formatted with a literal
                // label prefix.
                return Activity.EndTime != 0 ? EndDateTime.ToString("截止时间：yyyy年MM月dd日") : string.Empty;
            }
        }
        public string EndTime
        {
            get
            {
                return EndDateTime.ToString("HH:mm");
            }
        }
        public int LimitShopBuyCountLeft { get; set; }
        
        /// <summary>
        /// The activity ID must be present in ms_activityConfig, because the lines after the lookup
        /// read the result without checking it.
        /// </summary>
        public void Parse(Activity activity)
        {
            Num = activity.num;
            MaxNum = activity.maxNum;
            ActivityInfo activityInfo = StaticData.ms_activityConfig.Find(info => { return info.ID == activity.activityId; });
            Activity = activityInfo;
            ((IReactiveProperty<bool>)HasReward2Get).Value = Num > 0 && MaxNum > 0 && Num >= MaxNum;
            // The server's start and end times are written onto the ActivityInfo found in the
            // config list.
            Activity.StartTime = activity.startTime;
            Activity.EndTime = activity.endTime;

            limitShopItemInfo = StaticData.ms_limitShopItemConfig.Find(_limitShopItemInfo => { return _limitShopItemInfo.ActivityID == activity.activityId; });
            // Starts at the configured purchase limit. UpdateLimitShopInfo later lowers it by the
            // count the server reports.
            LimitShopBuyCountLeft = limitShopItemInfo == null ? 0 : limitShopItemInfo.BuyCount;
        }

        public bool IsExchangeable
        {
            get
            {
                // When no shop entry exists, LimitShopBuyCountLeft is 0. The && then stops
                // evaluation before limitShopItemInfo is read.
                return LimitShopBuyCountLeft > 0 && getCurrency(limitShopItemInfo.UseItemID) >= limitShopItemInfo.UseItemNum;
            }
        }

        private int getCurrency(int id)
        {
            // IDs 1 and 2 are read from the user's m_nRmb and m_nGold fields, and slot 0 of the
            // array only pads the index. Any other ID is looked up as an item count.
            if (id > 0 && id <= 2)
            {
                int[] currencys = { 0, Globals.Instance.m_userData.m_nRmb, Globals.Instance.m_userData.m_nGold };
                return currencys[id];
            }
            else
            {
                // item
                return Globals.Instance.m_Items.getItemNum(id);
            }
        }
    }

    public class ActivitiesData
    {
        public ActivitiesData()
        {

        }

        //运营活动
        public List<ActivityData> Activities = new List<ActivityData>();
        
        /// <summary>
        /// Builds a fresh ActivityData for every configured activity that has not yet ended,
        /// including ones not started. These carry only config info, so Num stays 0.
        /// </summary>
        public List<ActivityData> PostActivities
        {
            get
            {
                List<ActivityData> allActivities = new List<ActivityData>();
                StaticData.ms_activityConfig.ForEach(info =>
                {
                    ActivityData data = new ActivityData { Activity = info };
                    if (data.EndDateTime > TimeMgr.CurrentDateTime)
                    {
                        allActivities.Add(data);
                    }
                });
                return allActivities;
            }
        }

        public List<ActivityData> ActiveActivities
        {
            get
            {
                // Server activities inside their time window, followed by config activities in the
                // window whose IDs are not already present. Entries with Num -1 are removed, and
                // the result is sorted by activity ID in ascending order.
                var res = Activities.FindAll(data => data.Activity != null && data.StartDateTime < TimeMgr.CurrentDateTime && data.EndDateTime > TimeMgr.CurrentDateTime);
                var otherActivities = PostActivities.FindAll(data => res != null && data.Activity != null && !res.Exists(activityData => activityData.Activity.ID == data.Activity.ID) && data.StartDateTime < TimeMgr.CurrentDateTime && data.EndDateTime > TimeMgr.CurrentDateTime);
                if (res != null)
                {
                    res.AddRange(otherActivities);
                    res = res.FindAll(data => data.Num != -1);
                }
                res.Sort(((a1, a2) =>
                {
                    if (a1.Activity.ID < a2.Activity.ID) return -1;
                    else return 1;
                }));
                return res;
            }
        }

        /// <summary>
        /// Same rule as ActivityClasses.NextRefreshTime, applied to the merged active list and to
        /// the starts of configured activities.
        /// </summary>
        public DateTime NextRefreshTime
        {
            get
            {
                DateTime firstUpdateTime = DateTime.MaxValue;
                ActiveActivities.ForEach(data => { firstUpdateTime = data.EndDateTime > TimeMgr.CurrentDateTime && data.EndDateTime < firstUpdateTime ? data.EndDateTime : firstUpdateTime; });
                PostActivities.ForEach(data => { firstUpdateTime = data.StartDateTime > TimeMgr.CurrentDateTime && data.StartDateTime < firstUpdateTime ? data.StartDateTime : firstUpdateTime; });
                TimeSpan sub = DateTime.MaxValue - firstUpdateTime;
                return (sub.TotalSeconds > 5) ? firstUpdateTime : DateTime.MaxValue;
            }
        }
    }

}
