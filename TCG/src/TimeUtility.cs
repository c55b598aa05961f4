/*
 * Converts timestamps in seconds to DateTime values shifted by a zone, and builds localized
 * "offline for" strings from the gap between a timestamp and TimeMgr's current server time.
 */
using System;
using UnityEngine;
public static class TimeUtility
{
    public static DateTime TimeStamp2DateTime(long time, int timeZone = 8)
    {
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // The zone is applied as a plain hour offset from the epoch, so time 3600 with zone 8
        // gives nine hours past the epoch.
        DateTime t = startTime.AddHours(timeZone).AddSeconds(time);
        return t;
    }

    public static TimeSpan GetTimeSpan(long timestamp)
    {
        // This side uses the default zone 8, while the other side uses TimeMgr.ServerTimeZone.
        DateTime dateTimeEnd = TimeUtility.TimeStamp2DateTime(timestamp);
        DateTime dateTimeStart = TimeMgr.CurrentDateTime;
        var timeSpanStart = new TimeSpan(dateTimeEnd.Ticks);
        var timeSpanEnd = new TimeSpan(dateTimeStart.Ticks);
        // Duration makes the gap absolute, so past and future timestamps give the same span.
        var timeSpan = timeSpanStart.Subtract(timeSpanEnd).Duration();
        return timeSpan;
    }
    public static string OfflineTimeStr(long timestamp)
    {
        // int.MaxValue marks a player who is online now.
        if (timestamp == int.MaxValue)
        {
            return MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_NowOnline);
        }

        TimeSpan timeSpan = GetTimeSpan(timestamp);
        if (timeSpan.Days >= 365)
        {
            // Years round up: 400 days gives 1.1, shown as 2.
            int year = Mathf.CeilToInt(timeSpan.Days/ 365.0f);
            return String.Format(MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_OfflineYear), year);
        }
        else if (timeSpan.Days >= 30 && timeSpan.Days < 365)
        {
            // Months round to the nearest whole number: 50 days gives 1.67, shown as 2.
            int month = Mathf.RoundToInt(timeSpan.Days / 30.0f);
            return String.Format(MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_OfflineMonth), month);
        }
        else if (timeSpan.Days >= 1 && timeSpan.Days < 30)
        {
            return String.Format(MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_OfflineDay), timeSpan.Days);
        }
        else if (timeSpan.Hours > 0 && timeSpan.Hours < 24)
        {
            return String.Format(MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_OfflineHour), timeSpan.Hours);
        }
        else if (timeSpan.Minutes > 0 && timeSpan.Minutes < 60)
        {
            return String.Format(MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_OfflineMinute), timeSpan.Minutes);
        }
        else
        {
            // Gaps under one minute are shown as one minute.
            return String.Format(MessageManager.Instance.GetMessageInfo((int)tcg.ErrorMsg.ERR_OfflineMinute), 1);
        }
    }
}
