using System;
using System.Collections.Generic;
using TCG;
using teltaRix;

/// <summary>
/// The player's gift rewards: monthly sign-in, level rewards, first top-up and the seven-day
/// deposit event. It keeps the modules the reward screens bind to, fills them from the server's
/// messages and sends the claim requests.
/// </summary>
public class AdvanceRewardMgr : IDisposable
{
    public AdvanceRewardModule AdvanceRewardMdule { get; private set; }
    public FirstTopUpModule FirstTopUpModule { get; private set; }
    public SevenDepositModule SevenDepositModule { get; private set; }

    /// <summary>
    /// Sign-in rewards by month (yyyyMM, as MonthSignInConfig holds it), then by day.
    /// </summary>
    public Dictionary<int, Dictionary<int, MonthSignInfo>> MonthSignInfos { get; private set; }

    private int m_signCount;
    private bool m_canSign;
    private int m_lvRewardCount;

    public AdvanceRewardMgr()
    {
        AdvanceRewardMdule = new AdvanceRewardModule();
        FirstTopUpModule = new FirstTopUpModule();
        SevenDepositModule = new SevenDepositModule();
        MonthSignInfos = new Dictionary<int, Dictionary<int, MonthSignInfo>>();
    }

    /// <summary>
    /// Builds the sign-in tables from the config once, then applies the last sign-in state to them.
    /// </summary>
    public void Init()
    {
        if (MonthSignInfos.Count == 0)
        {
            foreach (tcgData.MonthSignInConfig config in StaticData.ms_monthSignInfosList)
            {
                Dictionary<int, MonthSignInfo> month;
                if (!MonthSignInfos.TryGetValue(config.Month, out month))
                {
                    month = new Dictionary<int, MonthSignInfo>();
                    MonthSignInfos[config.Month] = month;
                }
                MonthSignInfo info = new MonthSignInfo();
                info.Parse(config);
                month[config.Day] = info;
            }
        }
        RefreshMonthSign();
        RefreshLevelRewards();
    }

    /// <summary>
    /// signMonth is the month being signed (yyyyMM); signCount days of it are signed, in day order.
    /// </summary>
    public void Process(S2C_SignInfo info)
    {
        int month;
        if (int.TryParse(info.signMonth, out month))
        {
            AdvanceRewardMdule.CurrentMonth.Value = month;
        }
        m_signCount = info.signCount;
        m_canSign = info.canSign != 0;
        AdvanceRewardMdule.SignedDayCount.Value = info.signCount;
        AdvanceRewardMdule.HasSignedToday.Value = !m_canSign;
        AdvanceRewardMdule.AddSignCount.Value = info.addSignCount;
        AdvanceRewardMdule.CanAddSign.Value = info.canAddSign != 0;
        RefreshMonthSign();
        CheckRedPoint();
    }

    /// <summary>
    /// Level rewards are taken in level order; rewardIndex of them are taken.
    /// </summary>
    public void Process(S2C_LvRewardInfo info)
    {
        m_lvRewardCount = info.rewardIndex;
        RefreshLevelRewards();
        CheckRedPoint();
    }

    public void Process(S2C_MonthInfo info)
    {
        FirstTopUpModule.hasDeposit.Value = info.hasDeposit != 0;
        FirstTopUpModule.hasFirstDeposit.Value = info.hasFirstDeposit != 0;
        FirstTopUpModule.canGetMonthReward.Value = info.canGetMonthReward != 0;
        FirstTopUpModule.endTime.Value = info.endTime;
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE);
    }

    public void Process(S2C_SevenDepositInfo info)
    {
        SevenDepositModule.rewardId.Value = info.rewardId;
        SevenDepositModule.rewardIndex.Value = info.rewardIndex;
        SevenDepositModule.hasReward.Value = info.hasReward;
        SevenDepositModule.depositCount.Value = info.depositCount;
        EventManager.SendEvent(GameEvent.EventType.UI_UPDATE_MONTH_CARD_STATE);
    }

    public void Sign(Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MONTH_SIGN(callback);
    }

    public void SignAdd(Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_MONTH_SIGN_ADDITION(callback);
    }

    public void GetLevelReward(Action<int> callback)
    {
        Singleton<NetSender>.Instance.C2S_LV_REWARD(callback);
    }

    public void GetFirstTopUpReward()
    {
        Singleton<NetSender>.Instance.C2S_FIRST_DEPOSIT();
    }

    /// <summary>
    /// The days of the seven-day deposit event that the server names.
    /// </summary>
    public List<SevenDepositInfo> GetSevenDepositInfosByID()
    {
        return StaticData.ms_sevenDepositConfig.FindAll(info => info.ID == SevenDepositModule.rewardId.Value);
    }

    /// <summary>
    /// Whether the config holds the seven-day deposit event that the server names.
    /// </summary>
    public bool IsContainSpecificInfoByID()
    {
        return GetSevenDepositInfosByID().Count > 0;
    }

    public void CheckRedPoint()
    {
        RedPointModule redPointModule = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        // The markers are only updated once the red point list exists.
        if (redPointModule.redPointList == null)
        {
            return;
        }
        redPointModule.UpdateRedPointData(new RedPointData(RedPointData.Type.GiftReward_MonthSign, 0, m_canSign ? 1 : 0));
        redPointModule.UpdateRedPointData(new RedPointData(RedPointData.Type.GiftReward_Level, 0, AdvanceRewardMdule.MiniLevelReward != null ? 1 : 0));
    }

    public void Dispose()
    {
        MonthSignInfos.Clear();
    }

    private void RefreshMonthSign()
    {
        Dictionary<int, MonthSignInfo> month;
        if (!MonthSignInfos.TryGetValue(AdvanceRewardMdule.CurrentMonth.Value, out month))
        {
            return;
        }
        foreach (MonthSignInfo info in month.Values)
        {
            info.IsSigned.Value = info.Index.Value <= m_signCount;
            info.Signable.Value = m_canSign && info.Index.Value == m_signCount + 1;
        }
    }

    private void RefreshLevelRewards()
    {
        List<LevelRewardModule> rewards = new List<LevelRewardModule>(StaticData.ms_levelRewardInfos.Values);
        rewards.Sort((a, b) => a.Level.CompareTo(b.Level));
        for (int i = 0; i < rewards.Count; i++)
        {
            rewards[i].HasRetrive.Value = i < m_lvRewardCount;
            rewards[i].CheckAwardable();
        }
    }
}
