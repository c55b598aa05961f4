/*
 * Keeps two server clocks, a main one and a "bat" one, by storing each received server timestamp
 * and the local real time it arrived at. It then works out the current server time from the real
 * seconds elapsed since that moment. SyncTime raises isWaitForSync and requests both clocks, and
 * assigning ServerSyncTime clears the flag. For the bat clock, GetRequestIndex records a send time
 * under an index, and SetBatTime uses half the round trip for that index to move the received time
 * forward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class TimeMgr
{
    private static float _timeScaleTmp; //时间缩放
    public static float PauseTime = 0f; //暂停时间 
    public static bool isWaitForSync = false;// 等待 时间同步
    public static float SyncedTime = 0.0f; //联网得到 服务器 系统时间调整 后 的时间时的real  time   
    private static int _serverTime = 0;//得到服务器时间
    private static int _serverTimeZone = 0;//得到服务器时间
    private static int nRequestIndex = 0;
    /// <summary>
    /// Pending bat time requests, keyed by the index that GetRequestIndex hands out; SetBatTime
    /// removes an entry once it handles it.
    /// </summary>
    static private Dictionary<int, BatRequstTimeInfo> dicReqTimeInfo = new Dictionary<int, BatRequstTimeInfo>();
    private class BatRequstTimeInfo
    {
        public BatRequstTimeInfo()
        {
            batDelayTime = 0.0f;
            batRequestDeltaTime = 0.0f;
        }

        public float batDelayTime { get; set; }
        public float batRequestDeltaTime { get; set; }
    }
    public struct Tone
    {
        public int TimeStamp;
        public Action callback;
    }
    public static float batSyncedTime = 0.0f;
    private static int _batServerTime = 0;
    private static int _batServerTimeZone = 0;
    static float SystemTime
    {
        get
        {
            return Time.realtimeSinceStartup;
        }
    }
    /// <summary>
    /// Gets or sets the server synchronize time.
    /// </summary>
    /// <value>The server synchronize time.</value>
    public static int ServerSyncTime
    {
        get { return _serverTime; }
        set {
            _serverTime = value;
            // CurrentTime measures elapsed seconds from the local real time stamped here, so this
            // must be set together with the server time.
            SyncedTime = SystemTime;
            if (isWaitForSync)
	        {
                isWaitForSync = false;
	        }
        }
    }
    public static int ServerTimeZone
    {
        get { return _serverTimeZone; }
        set
        {
            _serverTimeZone = value;
        }
    }
    public static System.Int32 CurrentTime
    {
        get
        {
            // Partial seconds round up: if the clock was synced at real time 100.2 and is read at
            // 103.5, the 3.3 seconds elapsed become 4, which is added to the server timestamp.
            return (Mathf.CeilToInt((SystemTime - SyncedTime)) + ServerSyncTime);
        }
    }

    public static System.DateTime CurrentDateTime
    {
        get
        {
            return TimeUtility.TimeStamp2DateTime(CurrentTime, ServerTimeZone);
        }
    }

    public static void SyncTime()
    {
        isWaitForSync = true;
        _timeScaleTmp = Time.timeScale;
        NetSender.Instance.C2S_RequestServerTime(null);
        NetSender.Instance.C2S_RequestBatServerTime(null);
    }

    public static System.DateTime TimeStamp2ServerDateTime(int time)
    {
        return TimeUtility.TimeStamp2DateTime(time, ServerTimeZone);
    }

    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale =  timeScale; 
    }


    public static int BatServerSyncTime
    {
        get { return _batServerTime; }
        set
        {
            _batServerTime = value;
            // Same stamping as the main clock, read by CurrentBatTime.
            batSyncedTime = TimeMgr.SystemTime;
        }
    }
    public static int BatServerTimeZone
    {
        get { return _batServerTimeZone; }
        set
        {
            _batServerTimeZone = value;
        }
    }
    public static System.Int32 CurrentBatTime
    {
        get
        {
            return (Mathf.CeilToInt((SystemTime - batSyncedTime)) + BatServerSyncTime);
        }
    }
    public static System.DateTime CurrentBatDateTime
    {
        get
        {
            return TimeUtility.TimeStamp2DateTime(CurrentBatTime, BatServerTimeZone);
        }
    }

    public static int GetRequestIndex()
    {
        BatRequstTimeInfo timeInfo = new BatRequstTimeInfo();
        timeInfo.batRequestDeltaTime = UnityEngine.Time.time;
        timeInfo.batDelayTime = 0.0f;
        dicReqTimeInfo[nRequestIndex] = timeInfo;
        // Post-increment returns the index just stored and advances the counter for the next call.
        return nRequestIndex++;
    }

    public static void SetBatTime(int nReqIndex, int timezone ,int serverTime)
    {
        BatRequstTimeInfo batRequstTimeInfo = null;

        dicReqTimeInfo.TryGetValue(nReqIndex, out batRequstTimeInfo);
        if (batRequstTimeInfo != null)
        {
            // One-way delay is taken as half the round trip: a request sent at 10.0 and answered
            // at 12.6 gives 1.3, which triggers another request and adds 1 second after the int
            // cast, while a 0.7 delay adds nothing.
            batRequstTimeInfo.batDelayTime = (UnityEngine.Time.time - batRequstTimeInfo.batRequestDeltaTime) * 0.5f;
            if (batRequstTimeInfo.batDelayTime < 0)
            {
                batRequstTimeInfo.batDelayTime = 0;
            }
            if (batRequstTimeInfo.batDelayTime >= 1.0f) //延迟比较大，再去获取一次
            {
                NetSender.Instance.C2S_RequestBatServerTime(null);
            }
            BatServerSyncTime = serverTime + (int)batRequstTimeInfo.batDelayTime;

            dicReqTimeInfo.Remove(nReqIndex);
        }
        else
        {
            // An index with no recorded request gets the raw server time with no delay correction.
            BatServerSyncTime = serverTime;
        }

        // The zone is stored whether or not the index was found.
        BatServerTimeZone = timezone;
    }

}
