/*
 * Tracks free-draw cooldown state per card shop pack and turns it into red point updates. Each
 * DrawCardCD combines server timestamps with its CardShopInfo row to decide whether a single draw
 * or a ten-draw is free. It uses either a per-use cooldown or a daily count that resets at 03:00.
 * CheckRedPoint scans the pack list, compares the results with the flags kept from its previous
 * run, and pushes only the changed red points to RedPointModule.
 */
using System;
using System.Collections.Generic;
using TCG;

public class UserCardShopCD
{
    /// <summary>
    /// Results of the previous CheckRedPoint run. They start false, so the first free state found
    /// fires updates.
    /// </summary>
    bool m_bHasOneFree = false;
    bool m_bHasTenFree = false;

    public Dictionary<int, DrawCardCD> m_dicPackID2ShopInfo = new Dictionary<int, DrawCardCD>();  // 团队ID -> 抽卡宝箱 团队内部ID不会重复
    public List<DrawCardCD> m_PackShopInfo = new List<DrawCardCD>();    // 按拆哪一个宝箱类型来分

    public DrawCardCD FindWithID( int id )
    {
        if (m_dicPackID2ShopInfo.ContainsKey(id))
        {
            return m_dicPackID2ShopInfo[id];
        }
        // A missing ID yields a default struct, with drawId 0 and zero timestamps, rather than
        // null.
        return new DrawCardCD();
    }
    public void CheckRedPoint()
    {
        bool bHasOneFree = false;
        bool bHasTenFree = false;

        // Only packs with drawId 2 count, and a single free pack is enough to set a flag.
        for (int i = 0, imax = m_PackShopInfo.Count; i < imax; ++i)
        {
            var o = m_PackShopInfo[i];
            if (o.drawId != 2)
            {
                continue;
            }
            if ((o.isCircleCD ? !o.CircleInCD : !o.isInCD && o.drawCountRemain > 0))
            {
                bHasOneFree = true;
            }
            if (!o.isInCDTen)
            {
                bHasTenFree = true;
            }
        }

        //检测总红点的变化
        if ((m_bHasOneFree|m_bHasTenFree) != (bHasOneFree|bHasTenFree))
        {
            // Reached only when the OR of the stored flags differs from the OR of the new ones.
            // The test reads the stored fields, so it has to come before they are overwritten
            // below. For example, old (true, false) and new (false, true) leaves the quick bar
            // alone but updates both draw points.
            ChangeRedPointData(RedPointData.Type.QuickBar_Shop, bHasOneFree || bHasTenFree);
        }

        if (m_bHasOneFree != bHasOneFree)
        {
            m_bHasOneFree = bHasOneFree;
            ChangeRedPointData(RedPointData.Type.Shop_OneDraw, m_bHasOneFree);
        }
        if (m_bHasTenFree != bHasTenFree)
        {
            m_bHasTenFree = bHasTenFree;
            ChangeRedPointData(RedPointData.Type.Shop_TenDraw, m_bHasTenFree);
        }
    }
    private void ChangeRedPointData(RedPointData.Type type, bool bIsShow)
    {
        var table = DataRepository.GlobalRepo.FetchDataModule<RedPointModule>();
        // Updates are dropped, not queued, while the module's list is null.
        if (table.redPointList != null)
        {
            RedPointData data = new RedPointData(type,0, bIsShow ? 1 : 0);//0不显示 1显示
            table.UpdateRedPointData(data);//更新全局红点
        }
    }

    /// <summary>
    /// A struct, so FindWithID results and the loop variable in CheckRedPoint are copies. A reset
    /// of _drawCount, or the config cached on a copy, does not reach the list element.
    /// </summary>
    public struct DrawCardCD
    {
        private int _drawCount;

        public int drawCount
        {
            set { _drawCount = value; }
            // Reading resets the count to 0 when the last free draw was at or before the most recent
            // 03:00 reset; e.g. a draw at 02:00 read at 09:00 gives 0.
            get
            {
                //全局刷新时刷新次数
                var beforeRefreshTime = DrawDateTime;
                var nowRefreshTime = TimeMgr.CurrentDateTime;
                var clock = new DateTime(nowRefreshTime.Year, nowRefreshTime.Month, nowRefreshTime.Day, RefreshClock, 0, 0);
                if (nowRefreshTime < clock)
                    clock = clock.AddDays(-1);

                //如果上次免费时间早于全局刷新时间,刷新免费次数
                if (beforeRefreshTime <= clock && nowRefreshTime >= clock)
                    _drawCount = 0;
                return _drawCount;
            }
        }

        /// <summary>
        /// Hour of the daily reset, applied to the date of TimeMgr.CurrentDateTime.
        /// </summary>
        private static int RefreshClock = 3;//全局刷次数时间3点

        public int drawId { get; set; }

        public int drawTime { get; set; }

        public int tenDrawTime { get; set; }

        public DateTime DrawDateTime { get { return TimeMgr.TimeStamp2ServerDateTime(drawTime); } }

        public int weeks { get; set; }

        /// <summary>
        /// MaxDailyFreeCounts 0 switches the pack to a per-use cooldown instead of a daily count.
        /// </summary>
        public bool isCircleCD
        {
            get { return cardShopInfo.MaxDailyFreeCounts == 0; }
        }
        public bool CircleInCD
        {
            // Free_CD 0 means permanently in cooldown, so a circle pack with no cooldown is never
            // free.
            get { return cardShopInfo.Free_CD == 0 || TimeMgr.CurrentTime - drawTime < cardShopInfo.Free_CD; }
        }
        public bool isInCD
        {
            get
            {
                var beforeRefreshTime = DrawDateTime;
                var nowRefreshTime = TimeMgr.CurrentDateTime;
                var clock = new DateTime(nowRefreshTime.Year, nowRefreshTime.Month, nowRefreshTime.Day, RefreshClock, 0, 0);
                if (nowRefreshTime < clock)
                    clock = clock.AddDays(-1);

                // The same 03:00 crossing test as drawCount: a draw from before the most recent
                // reset is never in cooldown after it.
                if (beforeRefreshTime <= clock && nowRefreshTime >= clock)
                    return false;
                return cardShopInfo.Free_CD == 0 || TimeMgr.CurrentTime - drawTime < cardShopInfo.Free_CD;
            }
        }
        public TimeSpan CDRemain
        {
            get
            {
                // With the daily count used up, the wait runs from now to the next 03:00 reset.
                if (!isCircleCD && drawCountRemain == 0)
                {
                    var nowRefreshTime = TimeMgr.CurrentDateTime;
                    var clock = new DateTime(nowRefreshTime.Year, nowRefreshTime.Month, nowRefreshTime.Day, RefreshClock, 0, 0);
                    // For example, at 22:00 the next reset is tomorrow's 03:00, 5 hours away; at
                    // 01:00 it is today's, 2 hours away.
                    if (nowRefreshTime >= clock)
                        clock = clock.AddDays(1);

                    return clock - nowRefreshTime;
                }
                // Otherwise returns the remaining per-use cooldown in seconds. For example,
                // Free_CD 600 with a draw 200 s ago gives 400 s. The value goes negative once the
                // cooldown has expired.
                return new TimeSpan(0, 0, cardShopInfo.Free_CD - (TimeMgr.CurrentTime - drawTime));
            }
        }
        public int drawCountRemain
        {
            // Goes through drawCount, so the daily reset applies. For example, MaxDailyFreeCounts
            // 3 with one draw today leaves 2.
            get { return cardShopInfo.MaxDailyFreeCounts - drawCount; }
        }

        /// <summary>
        /// Global settings, separate from the cardShopInfo.Free_CD that the single-draw cooldown
        /// checks use.
        /// </summary>
        public int Free_CD
        {
            get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_ONCE_CD); }
        }
        public int FreeCD_Ten
        {
            get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.FREE_TEN_DRAW_CD); }
        }
        public bool SupportCD
        {
            get { return Free_CD != 0; }
        }
        public bool SupportCD_Ten
        {
            get { return FreeCD_Ten != 0; }
        }
        public bool isInCDTen
        {
            // FreeCD_Ten 0 keeps the ten-draw in cooldown forever.
            get { return FreeCD_Ten == 0 || TimeMgr.CurrentTime - tenDrawTime < FreeCD_Ten; }
        }

        public TimeSpan CDRemainTen
        {
            // For example, a ten-draw at timestamp 1000 with FreeCD_Ten 3600, read at 2000, leaves
            // 2600 seconds.
            get { return TimeSpan.FromSeconds(tenDrawTime + (double)FreeCD_Ten - TimeMgr.CurrentTime); }
        }

        CardShopInfo _cardShopInfo;
        public CardShopInfo cardShopInfo
        {
            get
            {
                if (_cardShopInfo == null)
                {
                    var list = StaticData.GetDataList<CardShopInfo>(StaticData.DataType.DT_CardShop_Config);
                    // Copied to a local because a lambda inside a struct cannot capture this. A
                    // found row is cached on this copy only, and a null result is searched for
                    // again on the next read.
                    int id = drawId;
                    _cardShopInfo = list.Find(info => info.ID == id);
                }
                return _cardShopInfo;
            }
        }

        //供GuideDataValueGetter使用
        public bool IsFreeOnce
        {
            // Same test that CheckRedPoint uses for the single draw.
            get { return isCircleCD ? !CircleInCD : !isInCD && drawCountRemain > 0; }
        }
        public bool IsFreeTen
        {
            get { return !isInCDTen; }
        }

    }
}
