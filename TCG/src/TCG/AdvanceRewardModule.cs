/*
 * Holds the data behind the advance-reward screen: one MonthSignInfo per sign-in day, a
 * MonthSignExtra for a month's extra reward, and AdvanceRewardModule for the screen state. The
 * module's derived views read the current month's sign-in map from
 * Globals.Instance.m_AdvanceRewardMgr, indexed by CurrentMonth, and the level rewards from
 * StaticData. The sign-in values are reactive NumDataHandler fields filled by the Parse methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TCG
{
    public class MonthSignInfo : DataContainer
    {
        public const string FIsSigned = "IsSigned";
        public NumDataHandler<int> Month;
        public NumDataHandler<int> Index;
        public NumDataHandler<int> Id;
        public NumDataHandler<int> Num;
        public NumDataHandler<bool> IsSigned;
        public NumDataHandler<bool> Signable;

        /// <summary>
        /// Month must hold at least six digits: the first four are read as the year and the next
        /// two as the month. Index is the day and must be a valid day in that month. If either
        /// parse fails the result is false. Otherwise the result compares that date with today's
        /// date from TimeMgr.
        /// </summary>
        public bool IsToday
        {
            get
            {
                int year = 2016;
                DateTime sign = new DateTime();
                string month = Month.Value.ToString();
                if (int.TryParse(month.Substring(0, 4), out year))
                {
                    int mon = 1;
                    int day = Index.Value;
                    if (int.TryParse(month.Substring(4, 2), out mon))
                    {
                        sign = new DateTime(year, mon, day);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                return sign.Date == TimeMgr.CurrentDateTime.Date;
            }
        }

        /// <summary>
        /// Copies one config row and resets both signing flags to false, whatever they held before.
        /// </summary>
        public void Parse(tcgData.MonthSignInConfig config)
        {
            Month.Value = config.Month;
            Index.Value = config.Day;
            Id.Value = config.ItemId;
            Num.Value = config.ItemNum;
            IsSigned.Value = false;
            Signable.Value = false;
        }
    }

    public class MonthSignExtra : DataContainer
    {
        public NumDataHandler<int> Month;
        public NumDataHandler<int> ExtraItemId;
        public NumDataHandler<int> ExtraNum;

        public bool HasExtraReward
        {
            get
            {
                return true;
            }
        }

        public ItemInfo RewardItem
        {
            get
            {
                // Null when the extra item ID has no entry in ms_itemInfoDic.
                ItemInfo item = null;
                if (StaticData.ms_itemInfoDic.ContainsKey(ExtraItemId.Value))
                {
                    item = StaticData.ms_itemInfoDic[ExtraItemId.Value];
                }
                return item;
            }
        }

        public void Parse(tcgData.MonthSignInExtraConfig config)
        {
            Month.Value = config.month;
            ExtraItemId.Value = config.extraItemID;
            ExtraNum.Value = config.extraNum;
        }
    }

    public class AdvanceRewardModule : DataContainer
    {
        public enum Tab
        {
            MonthReward,
            LevelReward,
            ExchangeReward
        }

        public NumDataHandler<int> CurrentTab;
        public NumDataHandler<int> CurrentMonth;
        public NumDataHandler<int> SignedDayCount;
        public NumDataHandler<bool> HasSignedToday;
        public NumDataHandler<int> AddSignCount;
        public NumDataHandler<bool> CanAddSign;

        public AdvanceRewardModule()
        {
            // CurrentMonth selects which map MonthSignMap returns from MonthSignInfos.
            CurrentMonth.Value = 1;
        }

        public bool IsSignWholeMonth
        {
            get
            {
                // True only if no day in the current map is unsigned, so an empty map also gives
                // true.
                foreach (var monthSign in MonthSignMap)
                {
                    if (!monthSign.Value.IsSigned.Value)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public int MonthDays
        {
            get
            {
                // Based on the real current date from TimeMgr, not on CurrentMonth.
                DateTime time = TimeMgr.CurrentDateTime;
                int day = DateTime.DaysInMonth(time.Year, time.Month);
                return day;
            }
        }

        public int RemainUnSigned
        {
            get
            {
                // Counts days in the map minus the server's signed count. For example, 30 days
                // with 12 signed leaves 18.
                return MonthSignMap.Count - SignedDayCount.Value;
            }
        }

        public MonthSignInfo LastSigned
        {
            get
            {
                // assume month sign info is sorted by index
                List<int> list
                    = new List<int>(MonthSignMap.Keys);
                foreach (var item in list)
                {
                    if (!MonthSignMap[item].IsSigned.Value)
                    {
                        return MonthSignMap[item];
                    }
                }
                return null;
            }
        }

        public MonthSignInfo FirstUnsigned
        {
            get
            {
                // Keys are copied and scanned in the dictionary's enumeration order. The first day
                // not yet signed is returned, or null once all are signed.
                List<int> list
                    = new List<int>(MonthSignMap.Keys);

                foreach (var item in list)
                {
                    if (!MonthSignMap[item].IsSigned.Value)
                    {
                        return MonthSignMap[item];
                    }
                }
                return null;
            }
        }

        public Dictionary<int, MonthSignInfo> MonthSignMap
        {
            get
            {
                return Globals.Instance.m_AdvanceRewardMgr.MonthSignInfos[CurrentMonth.Value];
            }
        }

        public Dictionary<int, LevelRewardModule> LevelRewards
        {
            get
            {
                return StaticData.ms_levelRewardInfos;
            }
        }

        public List<LevelRewardModule> LevelRewardSorded
        {
            get
            {
                List<LevelRewardModule> sorted = new List<LevelRewardModule>(LevelRewards.Values);
                return sorted;
            }
        }

        public LevelRewardModule MiniLevelReward
        {
            get
            {
                // Finds the lowest Level among the rewards currently awardable and returns null if
                // there are none. For example, awardable levels 10 and 20 give the level-10
                // reward.
                int minLevel = int.MaxValue;
                foreach (var reward in LevelRewards)
                {
                    if (reward.Value.Awardable)
                    {
                        minLevel = Mathf.Min(minLevel, reward.Value.Level);
                    }
                }

                if (minLevel == int.MaxValue)
                {
                    return null;
                }
                // The reward is looked up by its Level, so this relies on ms_levelRewardInfos
                // being keyed by level.
                return LevelRewards[minLevel];
            }
        }
    }
}
